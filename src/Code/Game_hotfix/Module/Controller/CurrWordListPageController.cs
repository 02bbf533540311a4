/*
 * Controller for the day's word list. The constructor stores the module id and sets
 * isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule false. init and show both
 * only forward to BaseController and add no behaviour of their own.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 当天学习词汇列表界面
    /// </summary>
    public class CurrWordListPageController : BaseController
    {
        public CurrWordListPageController(WinEnum module_name)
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

        public override void show()
        {
            base.show();
        }
    }
}
