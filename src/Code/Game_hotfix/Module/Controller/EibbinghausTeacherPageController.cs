/*
 * Controller for the Ebbinghaus selection page. It stores the module id, sets all three flags true
 * including isCloseOtherModule, and reopens WinEnum.BOTTOM_VIEW on each show.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model.Word;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 艾宾浩斯钦定选择界面管理器
    /// </summary>
    public class EibbinghausTeacherPageController : BaseController
    {
        public EibbinghausTeacherPageController(WinEnum module_name)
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

        /// <summary>
        /// BOTTOM_VIEW is opened after base.show on every show call, not only the first.
        /// </summary>
        public override void show()
        {
            base.show();
            ModuleManager.OpenModule(WinEnum.BOTTOM_VIEW);
        }
    }
}
