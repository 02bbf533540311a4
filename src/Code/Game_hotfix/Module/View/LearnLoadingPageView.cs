/*
 * Loading page shown before a study session. show starts a one-second tween that fills the bar to
 * 10 percent; finishLoading then runs the start callback and fills the rest over show_time seconds
 * before revealing the enter button. Pressing enter runs cb, closes all ads and closes the page. A
 * bottom ad is shown while loading, and all ads close on destroy or on the close-ad event.
 */
using System;
using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using DG.Tweening;
using Game.GameCore;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;


namespace Code.Game_hotfix.Module.View
{
    //加载页
    [UIAttribute((int)BDFramework.UI.WinEnum.LearnLoadingPage, "Windows/Word/LearnLoadingPage")]
    public class LearnLoadingPageView : BaseView
    {
        [TransformPath("bg/bar/bar")] public Image bar; //进度条

        [TransformPath("bg/btn_closead")] public GameButton btn_closead; //关闭广告按钮

        public Action cb; //回调函数委托
        public Action _startcb; //回调函数委托

        [TransformPath("bg/word_value")] private Text word_value; //学习单词数


        private string _modulename;

        public float show_time = 5; //进度条倒数秒数

        [TransformPath("bg/btn_enter")] private GameButton btn_enter; //开始学习按钮


        public LearnLoadingPageView(string path) : base(path)
        {
        }

        /// <summary>
        /// showTime defaults to 3 and replaces the field's initial 5 for the second fill stage.
        /// </summary>
        public void show(Action _cb, Action startcb, float showTime = 3, string modulename = "")
        {
            _modulename = modulename;
            cb = _cb;
            _startcb = startcb;
            show_time = showTime;
            var se = DOTween.Sequence();
            bar.fillAmount = 0;
            btn_enter.gameObject.SetActive(false);
            se.Append(bar.DOFillAmount(0.1f, 1f));
            se.AppendCallback(() => { finishLoading(); });

            showAdFinish();
        }

        private void showAdFinish()
        {
            HotAdTools.showBottomAd();
        }

        public override void Destroy()
        {
            base.Destroy();
            HotAdTools.closeAllAd();
        }

        public void finishLoading()
        {
            if (_startcb != null)
            {
                _startcb();
            }

            var se = DOTween.Sequence();
            // Fills from wherever the bar stands to full; for example, show_time 3 takes the bar
            // from 0.1 to 1 over three seconds.
            se.Append(bar.DOFillAmount(1f, show_time));
            se.AppendCallback(() => { btn_enter.gameObject.SetActive(true); });
        }

        private void finishAndDoLastAction()
        {
            // Without a completion callback, pressing enter does nothing: the ads stay up and the
            // page stays open.
            if (cb != null)
            {
                cb();
                HotAdTools.closeAllAd();
                closeSelf();
            }
        }

        public override void Init()
        {
            base.Init();
            bar.fillAmount = 0;

            word_value.text = BaseModel<UserBookModel>.getInstance().userLearnWordsCount()
                                  .ToString() ?? "";

            AddEventListener("CLICK_TO_CLOSE_BOTTOM_AD", o =>
            {
                HotAdTools.closeAllAd();
            });

            // The close-ad button is shown only for one channel name and hidden for every other.
            if (Game.Library.GromoreFunctionScript.Instance.getChannelName() == "huawei")
            {
                btn_closead.gameObject.SetActive(true);
            }
            else
            {
                btn_closead.gameObject.SetActive(false);
            }

            AddEventListener("CLICK_ENTER_PRACTISE_LOADINGPAGE",
                o => { finishAndDoLastAction(); });
        }
    }
}
