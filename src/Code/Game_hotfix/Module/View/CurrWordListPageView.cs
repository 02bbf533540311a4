/*
 * Word list page whose close event closes both itself and the practice-mode chooser, so closing
 * the list also dismisses the chooser; Init wires nothing else.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.CurrWordListPage, "Windows/Word/CurrWordListPage")]
    public class CurrWordListPageView : BaseView
    {
        public CurrWordListPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            AddEventListener("CLICK_TO_CLOSE_WORD_LIST_PAGE", (o) =>
            {
                ModuleManager.CLoseModule(WinEnum.CurrWordListPage);
                ModuleManager.CLoseModule(WinEnum.SwitchPractiseModelPage);
            });
        }

        public override void OnInitFinish()
        {
            base.OnInitFinish();
        }
    }
}
