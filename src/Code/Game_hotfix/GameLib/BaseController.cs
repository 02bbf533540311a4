/*
 * Drives one UI window through UIManager. show loads the window once, shows it on the chosen layer
 * and plays a pop-in scale animation unless that is turned off. It then tags the view with its
 * module id and gives it an overriding Canvas whose sorting order is ModuleManager.moduleCount
 * times GameConfig.layerIndexGap. close hides the window; when isCLoseAndUnloader is set, it also
 * unloads the window and clears isLoad, so the next show loads it again. The constructor calls the
 * virtual init, so a subclass override sets layer and flags before the subclass constructor body
 * runs.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using DG.Tweening;
using Game.GameCore;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.GameLib
{
    public class BaseController : IController
    {
        protected UILayer layer;
        /// <summary>
        /// Records whether LoadWindow has run for controller_name; show sets it and only the unload
        /// branch of close clears it.
        /// </summary>
        protected bool isLoad;
        protected bool resetMask;
        public bool isCloseOtherModule;
        protected WinEnum controller_name;
        protected bool isNoRayClick;
        protected bool isCLoseAndUnloader = false;
        public bool isNoUseScaleWindow;
        public bool isNoUseScaleCloseWindow;
        public bool isMainUI;

        public WinEnum ControllerName
        {
            get { return controller_name; }
            set
            {
                controller_name = value;
            }
        }

        /// <summary>
        /// Looks the window up by the integer value of controller_name, so controller_name must be
        /// set first; the result is null while the window is not loaded, which close checks for.
        /// </summary>
        public IWindow getWindow()
        {
            return UIManager.Inst.GetWindow((int) controller_name);
        }

        public virtual void close()
        {
            // Closing a window that was never loaded is a no-op.
            if (getWindow() == null)
            {
                return;
            }

            UIManager.Inst.CloseWindow(controller_name);
            if (isCLoseAndUnloader)
            {
                isLoad = false;
                UIManager.Inst.UnLoadWindow(controller_name);
            }
        }

        public virtual void hide()
        {
        }

        public virtual void init()
        {
            // 窗口层级
            layer = UILayer.Bottom;
        }

        public virtual void initData(System.Action cb)
        {
        }

        /// <summary>
        /// Requires the window to be loaded and to be a BaseView, since the cast result is used
        /// directly.
        /// </summary>
        public void after()
        {
            (getWindow() as BaseView).OnInitFinish();
        }

        public virtual void show()
        {
            if (isMainUI)
            {
                // A main UI resets the shared module count to 1, so its canvas sorts at 1 ×
                // layerIndexGap.
                ModuleManager.moduleCount = 1;
            }

            //初始化/resources/ui下的窗口
            if (!isLoad)
            {
                UIManager.Inst.LoadWindow(controller_name);
                isLoad = true;
            }

            UIManager.Inst.ShowWindow(controller_name, null, resetMask, layer, true);

            Debug.Log("show window");
            Debug.Log(controller_name);
            // Runs after ShowWindow so the window transform exists; it sets the scale to zero and
            // animates it back up.
            checkAndSetPopWindow();
            (UIManager.Inst.GetWindow((int) controller_name) as BaseView).module_name = controller_name;
            Transform windowTrans = (UIManager.Inst.GetWindow((int) controller_name) as BaseView).Transform;

            // Example: moduleCount 3 and layerIndexGap 100 give sortingOrder 300. A window that
            // already has a Canvas only gets its order updated.
            if (windowTrans.GetComponent<RectTransform>() != null)
            {
                if (windowTrans.gameObject.GetComponent<Canvas>() == null)
                {
                    //设置层级
                    var canvas = windowTrans.gameObject.AddComponent<Canvas>();
                    canvas.overrideSorting = true;
                    canvas.sortingOrder = ModuleManager.moduleCount * GameConfig.layerIndexGap;
                    // A raycaster is added only together with a new Canvas, and not at all when
                    // isNoRayClick is set.
                    if (isNoRayClick == false && windowTrans.gameObject.GetComponent<GraphicRaycaster>() == null)
                    {
                        //添加可射线投射图片
                        windowTrans.gameObject.AddComponent<GraphicRaycaster>();
                    }
                }
                else
                {
                    windowTrans.gameObject.GetComponent<Canvas>().sortingOrder =
                        ModuleManager.moduleCount * GameConfig.layerIndexGap;
                }
            }
        }

        protected BaseController()
        {
            // Virtual call from the base constructor: a subclass init runs before the subclass
            // constructor body, so it must not rely on anything that body sets.
            init();
        }

        /// <summary>
        /// 设置弹窗样式显示
        /// </summary>
        private void checkAndSetPopWindow()
        {
            if (isNoUseScaleWindow)
            {
                return;
            }

            Transform windowTrans = (getWindow() as BaseView).Transform;
            windowTrans.localScale = Vector3.zero;
            // Timeline: grow to 1.05 over 0.35 s, settle to 1 in 0.05 s, dip to 0.95 in 0.1 s and
            // return to 1 in 0.1 s. That is a 0.6 s bounce that ends at normal scale.
            Sequence sequence = DOTween.Sequence();
            sequence.Append(windowTrans.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 0.35f));
            sequence.Append(windowTrans.DOScale(Vector3.one, 0.05f));
            sequence.Append(windowTrans.DOScale(Vector3.one * 0.95f, 0.1f));
            sequence.Append(windowTrans.DOScale(Vector3.one, 0.1f));
        }
    }
}
