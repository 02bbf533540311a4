/*
 * Controller for the choose-the-meaning practice page. It copies the module id into
 * controller_name and sets isCLoseAndUnloader and isNoUseScaleWindow true and isCloseOtherModule
 * false. init adds nothing to the base.
 */
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Game.Library;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 辨选释义 界面控制器
    /// </summary>
    public class PractiseChooseExplainPageController : BaseController
    {
        public PractiseChooseExplainPageController(WinEnum module_name)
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
