/*
 * Controller that only sets flags: isNoUseScaleWindow and isCLoseAndUnloader true and
 * isCloseOtherModule false. It overrides neither init nor show.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller.TestAd
{
    public class TestAdController : BaseController
    {
        public TestAdController(WinEnum module_name)
        {
            controller_name = module_name;
            isNoUseScaleWindow = true;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;
        }
    }
}
