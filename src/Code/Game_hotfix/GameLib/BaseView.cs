/*
 * Base window for the hotfix UI. Init resizes the root RectTransform to the design resolution and
 * subscribes the per-frame and per-second game events. Listeners go through AddEventListener,
 * which records each key and handler so that Destroy can unregister all of them before the base
 * window is torn down. closeSelf and CloseViewDisAppearAni connect the view to ModuleManager: a
 * close request is routed by module_name, and the manager plays this scale-out animation before
 * closing the controller.
 */
using BDFramework.UI;
using DG.Tweening;
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;
using BDFramework.Mgr;
using Game.GameCore;
using UnityEngine.UI;
using Random = System.Random;
using BDFramework.UFlux;

namespace Code.Game_hotfix.GameLib
{
    public class BaseView : BDFramework.UFlux.AWindow
    {
        /// <summary>
        /// One handler per key: registering the same key again is refused, not stacked.
        /// </summary>
        protected Dictionary<string, Action<object>> listenDatas;//管理listen
        protected Dictionary<string, Action<object>> listenMainThreadDatas;//管理listen

        /// <summary>
        /// Must be set to this view's own module key, because closeSelf closes whatever module it
        /// names.
        /// </summary>
        public WinEnum module_name;
        public void closeSelf()
        {
            ModuleManager.CLoseModule(module_name);
        }

        private float CloseViewDoleyTimetobig = 0.1f;
        private float CloseViewDoleyTime = 0.05f;

        public BaseView(string path) : base(path)
        {
            this.listenDatas = new Dictionary<string, Action<object>>();
            this.listenMainThreadDatas = new Dictionary<string, Action<object>>();

         
        }
        public virtual void OnInitFinish(){}
         
        /// <summary>
        /// The resize component is added before base.Init so that it exists during the base
        /// initialisation.
        /// </summary>
        public override void Init()
        {
            Transform.gameObject.AddComponent<AutoUIResizeComponent>();

            base.Init();

            float height_ratio = Screen.height / GameConfig.BASE_HEIGHT;
            float width_ratio = Screen.width / GameConfig.BASE_WIDTH;

            if (Transform.GetComponent<RectTransform>() != null)
            {
                // The size keeps the screen's aspect ratio and fixes one side to the design size.
                // For example, a 2160x4680 screen with a 1080-wide design gives width_ratio 2 and
                // a 1080x2340 root.
                if (GameConfig.isFllowerWidth) {
                    Transform.GetComponent<RectTransform>().sizeDelta = new Vector2(GameConfig.BASE_WIDTH, Screen.height / width_ratio);
                }
                else
                {
                    Transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width / height_ratio, GameConfig.BASE_HEIGHT);
                }
            }

            // These three subscriptions go through AddEventListener, so Destroy removes them
            // together with any that subclasses add.
            AddEventListener("GAME_FixedUpdate", GAME_FixedUpdate);
            this.AddEventListener("GAME_Update", GAME_Update);
            this.AddEventListener("GAME_SecondUpdate", SecondUpdate);
        }  
        protected virtual void GAME_FixedUpdate(object obj)
        {
            this.FixedUpdate();
        }
        public virtual void FixedUpdate()
        { 
        }
        protected virtual void SecondUpdate(object obj)
        {

        }
        protected virtual void GAME_Update(object obj)
        {

        }
        /// <summary>
        /// Registering the same key twice is logged and ignored, so only the first handler for a
        /// key is subscribed.
        /// </summary>
        protected void AddEventListener(string key, Action<object> listener)
        {
            if (listenDatas.ContainsKey(key))
            {
                Debug.LogError("该类已经存在此重复监听" + key);
                return;
            }
            listenDatas.Add(key, listener);
            GameEventManager.AddEventListener(key, listener);
        }
        /// <summary>
        /// This only unsubscribes from GameEventManager. The key stays in listenDatas until
        /// clearAllEventListen runs.
        /// </summary>
        protected void RemoveEventListner(string key, Action<object> listener)
        {
            GameEventManager.RemoveEventListner(key, listener);
        }
        protected void clearAllEventListen()
        {
            // Removes one entry per pass and then breaks out, because removing an entry from a
            // dictionary while enumerating it would invalidate the enumerator.
            while (listenDatas.Count > 0)
            {
                foreach (var item in listenDatas)
                {
                    RemoveEventListner(item.Key, item.Value);
                    listenDatas.Remove(item.Key);
                    break;
                }
            }
        }
        #region MainThread
        protected void AddMainThreadEventListener(string key, Action<object> listener)
        {
            // Dictionary.Add throws on a repeated key before the handler reaches GameEventManager,
            // unlike AddEventListener, which only logs.
            listenMainThreadDatas.Add(key, listener);
             
            GameEventManager.AddMainThreadEventListener(key, listener);
        }
        protected void RemoveMainThreadEventListner(string key, Action<object> listener)
        {
            GameEventManager.RemoveMainThreadEventListener(key, listener);
        }
        protected void clearAllMainThreadEventListen()
        {
            while (listenMainThreadDatas.Count > 0)
            {
                foreach (var item in listenMainThreadDatas)
                {
                    RemoveMainThreadEventListner(item.Key, item.Value);
                    listenMainThreadDatas.Remove(item.Key);
                    break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Both listener sets are cleared before base.Destroy, so no game event reaches a destroyed
        /// view.
        /// </summary>
        public override void Destroy()
        {
            this.clearAllEventListen();
            this.clearAllMainThreadEventListen();
            base.Destroy();
        }

        /// <summary>
        /// Needs a child named "bg". Without one, the callback runs at once. Otherwise it runs only
        /// after both tweens end, about 0.15 s later.
        /// </summary>
        public virtual void CloseViewDisAppearAni(Action callback = null)
        {
            var bg = Transform.Find("bg");

            if (bg == null)
            {
                if (callback != null)
                {
                    callback();
                }
                return;
            }

            Sequence mySequence = DOTween.Sequence();
            // First grows bg slightly to 1.05 over 0.1 s. The callback then shrinks it to 0.3 over
            // 0.05 s before invoking the caller's callback.
            mySequence.Append(bg.DOScale(Vector3.one * 1.05f, CloseViewDoleyTimetobig));
            mySequence.AppendCallback(() =>
            {
                Sequence innerSequence = DOTween.Sequence();
                innerSequence.Append(bg.DOScale(Vector3.one * 0.3f, CloseViewDoleyTime));
                innerSequence.AppendCallback(() =>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                });
            });
        }
    }
}
