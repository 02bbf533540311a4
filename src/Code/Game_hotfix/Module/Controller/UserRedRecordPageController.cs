/*
 * Controller for the income and expense record page. It sets isCLoseAndUnloader true and both
 * isCloseOtherModule and isNoUseScaleWindow false, the last unlike most pages here. init and show
 * forward to BaseController, so opening this page does not bring up the bottom view.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model.User.VO;
using Game.GameCore;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 用户收支记录界面控制器
    /// </summary>
    public class UserRedRecordPageController : BaseController
    {
        public UserRedRecordPageController(WinEnum module_name)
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

        public override void show()
        {
            base.show();
        }
    }
}
