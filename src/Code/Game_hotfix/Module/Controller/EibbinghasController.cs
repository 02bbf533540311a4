/*
 * Controller that sets isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule
 * false. It also brings up the bottom view whenever it is shown.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    public class EibbinghasController : BaseController
    {
        public EibbinghasController(WinEnum module_name)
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

        /// <summary>
        /// base.show runs first, so the bottom view opens after this page's own show logic.
        /// </summary>
        public override void show()
        {
            base.show();
            ModuleManager.OpenModule(WinEnum.BOTTOM_VIEW);
        }
    }
}
