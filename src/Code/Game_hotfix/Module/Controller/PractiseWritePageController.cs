/*
 * Writing-practice controller that stores the module id in controller_name and sets
 * isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule false. init only calls
 * BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 书写练习界面控制器
    /// </summary>
    public class PractiseWritePageController : BaseController
    {
        public PractiseWritePageController(WinEnum module_name)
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
