/*
 * Controller for the waiting progress popup. It stores the module id and sets isCLoseAndUnloader
 * true but isCloseOtherModule and isNoUseScaleWindow false, so it differs from most pages here
 * only in the scale-window flag. init adds nothing.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 等待进度条弹窗窗口
    /// </summary>
    public class AlertPageController : BaseController
    {
        public AlertPageController(WinEnum module_name)
        {
            controller_name = module_name;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;
            isNoUseScaleWindow = false;
        }

        public override void init()
        {
            base.init();
        }
    }
}
