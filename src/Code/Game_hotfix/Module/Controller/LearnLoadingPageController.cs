/*
 * Controller with the common flag set: isCLoseAndUnloader and isNoUseScaleWindow true and
 * isCloseOtherModule false. controller_name comes from the constructor argument, and init adds
 * nothing.
 */
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Game.Library;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    public class LearnLoadingPageController : BaseController
    {
        public LearnLoadingPageController(WinEnum module_name)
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
