/*
 * Day summary window. showThisDayInfo splits a dash-joined date and asks two models for the words
 * learned and collected that day. It then shows either an empty-day text or one or two panels with
 * the counts. Init must run first, since it stores the panels' starting positions, which
 * showThisDayInfo restores before recentring a lone panel. The listeners close the window on two
 * different events, open the word list page, and start a daily practice for the stored date before
 * closing the window.
 */
using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.Word;
using Game.GameCore;
using ServiceStack;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.View
{

    [UIAttribute((int)WinEnum.MainBottomWin, "Windows/Word/MainBottomWin")]
    public class MainBottomView : BaseView
    {
        [TransformPath("bg/curr_date")]
        public Text curr_date;


        [TransformPath("bg/exists/pratice1")]
        RectTransform pratice1;
        [TransformPath("bg/exists/pratice2")]
        RectTransform pratice2;
        [TransformPath("bg/exists")]
        RectTransform exists;

        [TransformPath("bg/null_desc")]
        Text null_desc;
        [TransformPath("bg/exists/btn_enter")]
        GameButton btn_enter;
        // Where the two panels sit before one of them is centred.
        Vector3 pratice1Pos, pratice2Pos;
        public MainBottomView(string path) : base(path)
        {

        }
        /// <summary>
        /// The date is expected as year-month-day joined by '-', for example "2020-01-05". With
        /// fewer than three parts, ymd[1] or ymd[2] throws.
        /// </summary>
        public void showThisDayInfo(string date)
        {
            curr_date.text = date;

            string[] ymd = date.Split('-');
            List<string> learned_words = BaseModel<UserLearnWordsModel>.getInstance().getAddWordsFromDate(ymd[0], ymd[1], ymd[2]);
            List<string> collected_words = BaseModel<UserCollectWordModel>.getInstance().getAddWordsFromDate(ymd[0], ymd[1], ymd[2]);

            // Kept on the enter button as its event parameter; it is set before the empty check,
            // so it is updated even on a day with no words.
            btn_enter.game_event_param = date;

            if (learned_words.Count <= 0 && collected_words.Count <= 0)
            {
                //当天无任何练习情况显示文案
                exists.gameObject.SetActive(false);
                null_desc.gameObject.SetActive(true);
            }
            else
            {
                exists.gameObject.SetActive(true);
                null_desc.gameObject.SetActive(false);
                pratice1.gameObject.SetActive(true);
                pratice2.gameObject.SetActive(true);
                // Restoring the positions stored in Init undoes any centring from an earlier call,
                // so showing several days in a row never leaves a panel stuck at x = 0.
                pratice1.transform.localPosition = pratice1Pos;
                pratice2.transform.localPosition = pratice2Pos;

                // Rich-text markup: with 3 learned words the label reads the prefix, then 3 in
                // size 38 yellow, then the suffix.
                pratice1.transform.Find("curr_learn_desc").GetComponent<Text>().text = "当日新学<size=38><color=\"yellow\">" + learned_words.Count + "</color></size>个单词";
                pratice2.transform.Find("curr_learn_desc").GetComponent<Text>().text = "当日收藏<size=38><color=\"yellow\">" + collected_words.Count + "</color></size>个单词";
            }
            // When only one list has words, the other panel is hidden and the remaining one is
            // moved to x = 0 so it sits centred; both are shown at their places again above.
            if (learned_words.Count > 0 && collected_words.Count <= 0)
            {
                pratice2.gameObject.SetActive(false);
                pratice1.transform.localPosition = new Vector3(0, pratice1.transform.localPosition.y, pratice1.transform.localPosition.z);
            }
            if (collected_words.Count > 0 && learned_words.Count <= 0)
            {
                pratice1.gameObject.SetActive(false);
                pratice2.transform.localPosition = new Vector3(0, pratice2.transform.localPosition.y, pratice2.transform.localPosition.z);
            }
        }


        /// <summary>
        /// Captures the panels' layout positions once, before any showThisDayInfo call can move
        /// them.
        /// </summary>
        public override void Init()
        {
            base.Init();
            pratice1Pos = pratice1.transform.localPosition;
            pratice2Pos = pratice2.transform.localPosition;

            AddEventListener(MainBottomWinEvt.CLICK_TO_CLOSE_MAIN_BOTTOM_WIN, o =>
            {
                ModuleManager.CLoseModule(WinEnum.MainBottomWin);
            });

            AddEventListener(DainlyEvt.CLICK_TO_HIDE_BOTTOM_WINDOW, o =>
            {
                ModuleManager.CLoseModule(WinEnum.MainBottomWin);
            });

            AddEventListener(MainBottomWinEvt.CLICK_TO_OPEN_PRACTISE_WORD_LIST, o =>
            {
                ModuleManager.OpenModule(WinEnum.CurrWordListPage);
            });

            AddEventListener(MainBottomWinEvt.CLICK_TO_LOAD_START_PRACTISE, o =>
            {
                string date = o.ToString();
                // Passes both the shown date text and the event's date string; the second callback
                // opens the main page. closeSelf runs right after this call returns, not from a
                // callback.
                ModuleHelper.ShowSwitchPractiseModth("TYPE_daily", "", curr_date.text, date, "", () => { }, () => {
                    ModuleManager.OpenModule(WinEnum.MAIN_PAGE);
                });
                closeSelf();
                
            });
        }
    }

}
