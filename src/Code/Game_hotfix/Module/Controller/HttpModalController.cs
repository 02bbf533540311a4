/*
 * Modal controller that stores the module id and sets isNoUseScaleWindow and isCLoseAndUnloader
 * true and isCloseOtherModule false. init only calls the base implementation.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    public class HttpModalController : BaseController
    {
        public HttpModalController(WinEnum module_name)
        {
            controller_name = module_name;
            isNoUseScaleWindow = true;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;
        }

        public override void init()
        {
            base.init();
        }
    }
}
