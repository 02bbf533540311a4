/*
 * Controller for the top bar. The constructor copies the module id into controller_name and sets
 * isNoUseScaleWindow and isCLoseAndUnloader true and isCloseOtherModule false. init only forwards
 * to BaseController, and no events or models are touched here.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.User.VO;
using DG.Tweening;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller.Main
{
    /// <summary>
    /// 游戏顶部
    /// </summary>
    public class GameTopController : BaseController
    {
        public GameTopController(WinEnum module_name)
        {
            controller_name = module_name;
            isNoUseScaleWindow = true;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;
        }

        public override void init()
        {
            base.init();
        }
    }
}
