/*
 * Start-page controller that stores the passed module id and sets isCLoseAndUnloader and
 * isNoUseScaleWindow true but isCloseOtherModule false. init only forwards to BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 初始化公司logo启动页
    /// </summary>
    public class LogoPageController : BaseController
    {
        public LogoPageController(WinEnum module_name)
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
