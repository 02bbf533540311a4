/*
 * Controller that stores its module id and sets isCLoseAndUnloader and isNoUseScaleWindow true and
 * isCloseOtherModule false. init forwards to BaseController.init and adds no state or listeners.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 已学单词数量弧度图界面控制器
    /// </summary>
    public class WordLearnCountController : BaseController
    {
        public WordLearnCountController(WinEnum module_name)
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
