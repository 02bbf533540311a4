/*
 * Completion page controller that, like BottomController, sets isCLoseAndUnloader false.
 * isCloseOtherModule is false and isNoUseScaleWindow is true, and init only calls
 * BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 完成界面
    /// </summary>
    public class FinishPageController : BaseController
    {
        public FinishPageController(WinEnum module_name)
        {
            controller_name = module_name;
            isCLoseAndUnloader = false;
            isCloseOtherModule = false;
            isNoUseScaleWindow = true;
        }

        public override void init()
        {
            base.init();
        }
    }
}
