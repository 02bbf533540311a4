/*
 * Controller that copies the module id into controller_name, sets isCLoseAndUnloader and
 * isNoUseScaleWindow true and isCloseOtherModule false, and leaves init to BaseController.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 游戏状态界面管理器
    /// </summary>
    public class YXPageController : BaseController
    {
        public YXPageController(WinEnum module_name)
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
