/*
 * Controller that stores the module id and sets isNoUseScaleWindow, isCLoseAndUnloader and
 * isCloseOtherModule all true. These are the same flags as MainController, but this controller
 * does not open the bottom view on show.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller.Main
{
    /// <summary>
    /// 游戏主页
    /// </summary>
    public class MainSHController : BaseController
    {
        public MainSHController(WinEnum module_name)
        {
            controller_name = module_name;
            isNoUseScaleWindow = true;
            isCLoseAndUnloader = true;
            isCloseOtherModule = true;
        }

        public override void init()
        {
            base.init();
        }
    }
}
