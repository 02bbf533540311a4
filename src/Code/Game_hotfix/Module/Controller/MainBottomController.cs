/*
 * Controller that stores the module id and sets isCLoseAndUnloader and isNoUseScaleWindow true and
 * isCloseOtherModule false. init forwards to BaseController.init without adding anything.
 */
using DG.Tweening;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller
{
    public class MainBottomController : BaseController
    {
        public MainBottomController(WinEnum module_name)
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
