/*
 * Popup controller that stores its module id in controller_name, sets isCLoseAndUnloader true, and
 * leaves isNoUseScaleWindow and isCloseOtherModule false. This matches MailController and
 * ReconvertSpinController. Its init only defers to BaseController.
 */
using Code.Game_hotfix.GameLib;
using Game.Library;
using BDFramework.UI;
using DG.Tweening;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller
{
    public class AlertWindowController : BaseController
    {
        public AlertWindowController(WinEnum module_name)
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

        /// <summary>
        /// 展示弹窗信息
        /// </summary>
        /// <param name="str">显示的内容</param>
        /// <param name="cb">关闭按钮的回调</param>
        /// <param name="showCLoseBtn">是否显示关闭按钮</param>
        public void showMsg(string str, System.Action cb = null, bool showCLoseBtn = true)
        {
        }
    }
}
