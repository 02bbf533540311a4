/*
 * Boot-ad controller that stores the module id and sets all three flags true: isCLoseAndUnloader,
 * isCloseOtherModule and isNoUseScaleWindow. init only calls the base.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 开屏广告
    /// </summary>
    public class BootAdController : BaseController
    {
        public BootAdController(WinEnum module_name)
        {
            controller_name = module_name;
            isCLoseAndUnloader = true;
            isCloseOtherModule = true;
            isNoUseScaleWindow = true;
        }

        public override void init()
        {
            base.init();
        }
    }
}
