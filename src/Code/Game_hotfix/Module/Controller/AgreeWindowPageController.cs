/*
 * Page controller that stores its module id in controller_name. It sets isCLoseAndUnloader and
 * isNoUseScaleWindow true and isCloseOtherModule false, and init only calls BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    public class AgreeWindowPageController : BaseController
    {
        public AgreeWindowPageController(WinEnum module_name)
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
    }
}
