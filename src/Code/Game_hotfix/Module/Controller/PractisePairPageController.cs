/*
 * Practice-page controller set up like the other practice controllers: isCLoseAndUnloader and
 * isNoUseScaleWindow true, isCloseOtherModule false, and controller_name taken from the argument.
 * init only calls the base.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 辨义练习界面控制器
    /// </summary>
    public class PractisePairPageController : BaseController
    {
        public PractisePairPageController(WinEnum module_name)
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
