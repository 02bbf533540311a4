/*
 * Practice-page controller that stores the module id and sets isCLoseAndUnloader and
 * isNoUseScaleWindow true and isCloseOtherModule false. init forwards to BaseController.init
 * without adding work.
 */
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Game.Library;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 辨义练习界面控制器
    /// </summary>
    public class PractiseMixPageController : BaseController
    {
        public PractiseMixPageController(WinEnum module_name)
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
