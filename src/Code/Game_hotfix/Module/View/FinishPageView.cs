/*
 * Result panel shown at the end of a session: showFinishView picks between a learning summary
 * (type 1) and a practice panel (any other type), shows a bottom ad and stores a callback. When
 * the close event fires, executeFinishcb closes all ads and runs that callback once.
 */
using System;
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine.UI;
using UnityEngine;
using Game.GameCore;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.FinishPage, "Windows/Word/FinishPage")]
    public class FinishPageView : BaseView
    {
        [TransformPath("bg/light_bg")]
        private Image light_bg;

        [TransformPath("bg/bar_bg/bar")]
        private Image bar;

        [TransformPath("bg/desc")]
        private Text desc;

        [TransformPath("bg/btn_continue")]
        private GameButton btn_continue;

        [TransformPath("bg/btn_back")]
        private GameButton btn_back;

        [TransformPath("bg")]
        private RectTransform bg;

        [TransformPath("bg_practise")]
        private RectTransform bg_practise;

        /// <summary>
        /// Callback from showFinishView; cleared after it runs so a second close event cannot
        /// invoke it again.
        /// </summary>
        private Action _finishCB;

        public FinishPageView(string path) : base(path)
        {
        }

        public void showFinishView(int type, Action finishcb, float showTime = 3f)
        {
            _finishCB = finishcb;
            if (type == 1)
            {
                bg_practise.gameObject.SetActive(false);
                bg.gameObject.SetActive(true);
                int currentlearn = BaseModel<UserModel>.getInstance().data.daily_learn_count;
                // Text reads roughly "you learned N more words", with N in a larger yellow
                // rich-text span; e.g. daily_learn_count 20 renders the number 20 at size 50.
                this.desc.text = "恭喜您又学了<color=\"yellow\"><size=50>" + currentlearn + "</size></color>个单词";
            }
            else
            {
                bg_practise.gameObject.SetActive(true);
                bg.gameObject.SetActive(false);
            }
            HotAdTools.showBottomAd();
        }

        private void executeFinishcb()
        {
            // With no stored callback nothing happens here, not even the ad cleanup.
            if (_finishCB != null)
            {
                HotAdTools.closeAllAd();
                _finishCB();
                _finishCB = null;
                closeSelf();
            }
        }

        public override void Init()
        {
            base.Init();
            AddEventListener("CLICK_TO_CLOSE_FINISHPAGE", (o) =>
            {
                executeFinishcb();
                closeSelf();
            });
        }
    }
}
