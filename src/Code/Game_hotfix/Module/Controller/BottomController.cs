/*
 * Controller that stores the module id and, unlike most pages here, sets isCLoseAndUnloader false.
 * isCloseOtherModule is false and isNoUseScaleWindow is true. init adds nothing beyond
 * BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 用户首页
    /// </summary>
    public class BottomController : BaseController
    {
        public BottomController(WinEnum module_name)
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
