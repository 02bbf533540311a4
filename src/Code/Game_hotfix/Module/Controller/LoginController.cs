/*
 * Login controller that sets isCLoseAndUnloader, isCloseOtherModule and isNoUseScaleWindow all
 * true and stores the module id in controller_name. init defers entirely to BaseController.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 登陆
    /// </summary>
    public class LoginController : BaseController
    {
        public LoginController(WinEnum module_name)
        {
            controller_name = module_name;
            isCLoseAndUnloader = true;
            isCloseOtherModule = true;
            isNoUseScaleWindow = true;
        }

        public override void init()
        {
            base.init();
        }
    }
}
