/*
 * Controller for the memory practice page. The constructor stores the module id and sets
 * isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule false. init only forwards
 * to BaseController.init and adds no state.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 记忆持续练习界面控制器
    /// </summary>
    public class PractiseMemoryPageControllerr : BaseController
    {
        public PractiseMemoryPageControllerr(WinEnum module_name)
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
