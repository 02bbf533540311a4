/*
 * Controller for the practice switch page. Its constructor copies the module id into
 * controller_name and sets isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule
 * false. init only forwards to BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 练习切换界面控制器
    /// </summary>
    public class SwitchPractiseModelPageController : BaseController
    {
        public SwitchPractiseModelPageController(WinEnum module_name)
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
