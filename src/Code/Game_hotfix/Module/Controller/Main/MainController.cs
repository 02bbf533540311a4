/*
 * Home-page controller that stores the module id and sets all three flags true, isCloseOtherModule
 * included. It opens the bottom view each time it is shown.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller.Main
{
    /// <summary>
    /// 游戏主页
    /// </summary>
    public class MainController : BaseController
    {
        public MainController(WinEnum module_name)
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
        /// BOTTOM_VIEW is opened after base.show, on each show call.
        /// </summary>
        public override void show()
        {
            base.show();
            ModuleManager.OpenModule(WinEnum.BOTTOM_VIEW);
        }
    }
}
