/*
 * Practice-mode chooser that slides its bottom panel in and stores the practice source passed
 * through initShow or initShowMyWord. On a mode choice it shows a loading page, which loads the
 * practice words into SwitchPractiseModel and opens the chosen practice page. The static
 * continnueCurrPracicePage is what each practice page calls to move on: it reopens the last chosen
 * mode, or shows the finish page once the model reports the practice finished. Mode, module name
 * and finish callback are static so this static path can reach them without an instance.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Word;
using UnityEngine;
using DG.Tweening;
using ServiceStack;
using Code.Game_hotfix.Module.Model.User;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.SwitchPractiseModelPage, "Windows/Word/SwitchPractiseModelPage")]
    public class SwitchPractiseModelPageView : BaseView
    {
        [TransformPath("bottom_bg")]
        public RectTransform bottom_bg;

        private string _SWITCH_TYPE;
        private string _date;
        private string _eb_practise_iddate;
        private string _practise_unit;
        private System.Action _loadingfinishcb;
        /// <summary>
        /// Static, shared by every instance and overwritten by each initShow or initShowMyWord
        /// call; continnueCurrPracicePage invokes it from the finish page.
        /// </summary>
        private static System.Action _practisefinishcb;
        private static string _modulename;
        /// <summary>
        /// Mode code last passed to openPracticePage, reused when a practice page asks to continue.
        /// </summary>
        private static string currModel;

        public SwitchPractiseModelPageView(string path) : base(path)
        {
        }

        public void initShow(string SWITCH_TYPE, string modulename, string date, string eb_practise_iddate, string practise_unit, System.Action loadingfinishcb, System.Action practisefinishcb)
        {
            _SWITCH_TYPE = SWITCH_TYPE;
            _date = date;
            // Stored as the absolute value of the parsed number, e.g. "-12" becomes "12"; a
            // non-numeric string makes int.Parse throw, and null or empty leaves the earlier
            // value.
            if (!eb_practise_iddate.IsNullOrEmpty())
            {
                _eb_practise_iddate = System.Math.Abs(int.Parse(eb_practise_iddate)).ToString();
            }
            _practise_unit = practise_unit;
            _loadingfinishcb = loadingfinishcb;
            _practisefinishcb = practisefinishcb;
            _modulename = modulename;
        }

        public void initShowMyWord(string SWITCH_TYPE, System.Action loadingfinishcb, System.Action practisefinishcb)
        {
            // Sets neither _modulename nor the date fields, so the loading page uses whatever an
            // earlier initShow left in the static _modulename.
            _SWITCH_TYPE = SWITCH_TYPE;
            _loadingfinishcb = loadingfinishcb;
            _practisefinishcb = practisefinishcb;
        }

        public override void Init()
        {
            base.Init();
            // Starts the panel one panel height below its resting spot, then tweens it up to y = 0
            // in 0.25 seconds.
            bottom_bg.anchoredPosition = Vector3.zero + new Vector3(0, -bottom_bg.sizeDelta.y, 0);
            bottom_bg.DOAnchorPosY(0, 0.25f);

            AddEventListener("CLICK_TO_OPEN_PRACTISE_MODEL", (o) =>
            {
                // The collect and wrong-word sources load from the user's own word lists and keep
                // this chooser open; every other source loads by date, id and unit and closes the
                // chooser when the practice page opens.
                switch (_SWITCH_TYPE)
                {
                    case "TYPE_ALL_COLLECT":
                        ModuleHelper.showLoadingPage(_modulename, () => 
                        {
                            openPracticePage(o.ToString());

                        }, () =>
                        {
                            BaseModel<SwitchPractiseModel>.getInstance().setUserPractiseMyWords(_SWITCH_TYPE, _loadingfinishcb, _practisefinishcb);
                        }, 3f);

                        break;
                    case "TYPE_ALL_WRONG":
                        ModuleHelper.showLoadingPage(_modulename, () =>
                        {
                            openPracticePage(o.ToString());

                        }, () =>
                        {
                            BaseModel<SwitchPractiseModel>.getInstance().setUserPractiseMyWords(_SWITCH_TYPE, _loadingfinishcb, _practisefinishcb);
                        }, 3f);
                        break;
                    default:
                        ModuleHelper.showLoadingPage(_modulename, () =>
                        {
                            openPracticePage(o.ToString());
                            closeSelf();
                        }, () =>
                        {
                            BaseModel<SwitchPractiseModel>.getInstance().setUserPractiseWords(_SWITCH_TYPE, _date, _eb_practise_iddate, _practise_unit, _loadingfinishcb, _practisefinishcb);
                        }, 3f);
                        break;
                }
            });
            AddEventListener("CLICK_TO_HIDE_SWITCH_PRACTISE_MeTHOD_PAGE", (o) =>
            {
                closeSelf();
            });
        }

        public static void continnueCurrPracicePage()
        {
            // Finish page type 2 is the practice panel in FinishPageView.
            if (BaseModel<SwitchPractiseModel>.getInstance().isPractiseFinish())
            {
                ModuleHelper.showFinishPage(2, () =>
                {
                    _practisefinishcb();
                });
            }
            else
            {
                openPracticePage(currModel);
            }
        }

        private static void openPracticePage(string model)
        {
            switch (model)
            {
                case "1":
                    ModuleManager.OpenModule(WinEnum.PractiseMemoryPage);
                    break;
                case "2":
                    ModuleManager.OpenModule(WinEnum.PractiseChooseExplainPage);
                    break;
                case "3":
                    ModuleManager.OpenModule(WinEnum.PractisePairPage);
                    break;
                case "4":
                    ModuleManager.OpenModule(WinEnum.PractiseWritePage);
                    break;
                case "5":
                    ModuleManager.OpenModule(WinEnum.PractiseMixPage);
                    break;
            }
            // Recorded even for unknown codes, which open nothing.
            currModel = model;
        }
    }
}
