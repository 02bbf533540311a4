/*
 * Word-search page controller. The constructor stores the module id and sets isCLoseAndUnloader
 * and isNoUseScaleWindow true with isCloseOtherModule false, and init adds nothing beyond
 * BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 搜英语界面控制器(搜索单词功能)
    /// </summary>
    public class SearchWordPageController : BaseController
    {
        public SearchWordPageController(WinEnum module_name)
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
