/*
 * Plan-page controller whose constructor stores the module id and sets isCLoseAndUnloader and
 * isNoUseScaleWindow true and isCloseOtherModule false. init only calls BaseController.init, so
 * the page's behaviour comes from the base class.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 计划界面管理器
    /// </summary>
    public class PlanPageController : BaseController
    {
        public PlanPageController(WinEnum module_name)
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
