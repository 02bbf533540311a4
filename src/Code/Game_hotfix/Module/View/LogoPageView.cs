/*
 * Splash view that, on Init, starts all SDK initialisation only when the user model reports the
 * agreement as accepted; otherwise the SDKs are left untouched here.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.LogoPageView, "Windows/Word/LogoPageView")]
    public class LogoPageView : BaseView
    {
        public LogoPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            if (BaseModel<UserModel>.getInstance().isAllowXY())
            {
                GameEnv.instance.AllSDKStartInit();
            }
        }
    }
}
