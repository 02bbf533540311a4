/*
 * Controller with isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule false. It
 * opens WinEnum.BOTTOM_VIEW every time it is shown.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    public class MyWordPageController : BaseController
    {
        public MyWordPageController(WinEnum module_name)
        {
            controller_name = module_name;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;
            isNoUseScaleWindow = true;
        }

        /// <summary>
        /// The base show runs before the bottom view is opened.
        /// </summary>
        public override void show()
        {
            base.show();
            ModuleManager.OpenModule(WinEnum.BOTTOM_VIEW);
        }

        public override void init()
        {
            base.init();
        }
    }
}
