/*
 * Controller for the word-learning page. Its constructor stores the module id and sets
 * isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule false, and init only calls
 * BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 单词学习界面控制器
    /// </summary>
    public class LearnPageController : BaseController
    {
        public LearnPageController(WinEnum module_name)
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
