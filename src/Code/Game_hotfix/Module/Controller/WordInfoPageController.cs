/*
 * Controller for the word meaning page. It stores the module id, sets isCLoseAndUnloader and
 * isNoUseScaleWindow true and isCloseOtherModule false, and init only calls BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 单词释义信息界面控制器(搜索单词功能)
    /// </summary>
    public class WordInfoPageController : BaseController
    {
        public WordInfoPageController(WinEnum module_name)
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
