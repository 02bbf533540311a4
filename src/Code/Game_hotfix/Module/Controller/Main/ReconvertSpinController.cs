/*
 * Controller that stores the module id, sets isCLoseAndUnloader true, and leaves
 * isNoUseScaleWindow and isCloseOtherModule false. MailController and AlertWindowController share
 * this combination. init only calls BaseController.init, and the class defines no other member.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.User.VO;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller.Main
{
    public class ReconvertSpinController : BaseController
    {
        public ReconvertSpinController(WinEnum module_name)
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
