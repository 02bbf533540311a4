/*
 * Red-coin page whose close event closes it and whose record event opens the red-coin record page;
 * Init only wires these two events and fills no labels.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine;
using Code.Game_hotfix.GameLib;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.UserRedCoinPageController, "Windows/Word/UserRedCoinPageView")]
    public class UserRedCoinPageView : BaseView
    {
        private Text redcoin_value;
        private Text today_val;

        public UserRedCoinPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            AddEventListener("CLICK_TO_CLOSE_REDCOINVIEW", (o) =>
            {
                closeSelf();
            });
            AddEventListener("CLICK_TO_COIN_RECORD", (o) =>
            {
                ModuleManager.OpenModule(WinEnum.UserRedRecordPageVIEW);
            });
        }
    }
}
