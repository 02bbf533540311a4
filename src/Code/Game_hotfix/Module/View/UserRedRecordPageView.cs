/*
 * Handles the red record page by registering one listener in Init, which closes the
 * UserRedRecordPageVIEW module when its close event fires.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using Game.Data.Local;
using Game.GameCore;
using UnityEngine.UI;
using UnityEngine.Networking;
using Code.Game_hotfix.Module.Model.Word.Vo;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.UserRedRecordPageVIEW, "Windows/Word/UserRedRecordPage")]
    public class UserRedRecordPageView : BaseGameView
    {
		public UserRedRecordPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            this.AddEventListener("CLICK_TO_CLOSE_USER_RED_RECORDPAGEVIEW", o => 
            {
                ModuleManager.CLoseModule(WinEnum.UserRedRecordPageVIEW);
            });
        }
    }

}
