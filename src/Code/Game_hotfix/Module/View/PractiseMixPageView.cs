/*
 * Opens one of four practise pages, picked by CommonsFunc.Range(1, 4), as soon as initialization
 * finishes, then closes itself, so this page only routes to another.
 */
using System;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.View
{
    [UIAttribute((int)WinEnum.PractiseMixPage, "Windows/Word/PractiseMixPage")]
    public class PractiseMixPageView : BaseView
    {
        public PractiseMixPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();

            AddEventListener("CLICK_TO_CLOSE_PRACTISE_PAGE",
                o => { closeSelf(); });
        }

        public override void OnInitFinish()
        {
            showCurrData();
        }

        public void showCurrData()
        {
            // A result with no matching case opens no page, but the mix page still closes.
            var pager = CommonsFunc.Range(1, 4);
            switch (pager)
            {
                case 1:
                    ModuleManager.OpenModule(WinEnum.PractiseMemoryPage, null);
                    break;
                case 2:
                    ModuleManager.OpenModule(WinEnum.PractiseChooseExplainPage, null);
                    break;
                case 3:
                    ModuleManager.OpenModule(WinEnum.PractisePairPage, null);
                    break;
                case 4:
                    ModuleManager.OpenModule(WinEnum.PractiseWritePage, null);
                    break;
            }

            // Closing runs after OpenModule, so the chosen page is opened before this one goes.
            closeSelf();
        }
    }
}
