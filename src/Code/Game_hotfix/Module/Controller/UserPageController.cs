/*
 * User-page controller with isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule
 * false. Each show also opens WinEnum.BOTTOM_VIEW.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    public class UserPageController : BaseController
    {
        public UserPageController(WinEnum module_name)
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
        /// BOTTOM_VIEW opens only after base.show has returned.
        /// </summary>
        public override void show()
        {
            base.show();
            ModuleManager.OpenModule(WinEnum.BOTTOM_VIEW);
        }
    }
}
