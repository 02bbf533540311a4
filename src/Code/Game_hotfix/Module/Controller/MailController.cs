/*
 * Controller that stores its module id, sets isCLoseAndUnloader true, and leaves
 * isNoUseScaleWindow and isCloseOtherModule false. init adds nothing to BaseController.init.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Game.GameCore;
using UnityEngine;
namespace Code.Game_hotfix.Module.Controller
{
    public class MailController : BaseController
    {
        public MailController(WinEnum module_name)
        {
            controller_name = module_name;
            isNoUseScaleWindow = false;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;
        }

        public override void init()
        {
            base.init();
        }
    }
}
