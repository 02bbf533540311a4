/*
 * Controller for the user's red-packet page. The constructor stores the module id and sets
 * isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule false. init and show both
 * only forward to BaseController, and show opens no extra view.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 用户红包界面控制器
    /// </summary>
    public class UserRedCoinPageController : BaseController
    {
        public UserRedCoinPageController(WinEnum module_name)
        {
            controller_name = module_name;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;
            isNoUseScaleWindow = true;
        }

        public override void init()
        {
            base.init();
        }

        public override void show()
        {
            base.show();
        }
    }
}
