/*
 * Matching round for a practice session. Up to five words are taken from the practice model, with
 * the words on the left buttons and their explanations on the right, each column in its own random
 * order. Clicks select one button per column. A correct pair removes both buttons, while a wrong
 * one shakes the last clicked button and records the word as an error. When no active left button
 * remains, control passes to the next practice step; the selection state lives in
 * currSelectLeftBtn and currSelectRightBtn across clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using Game.GameCore;
using Code.Game_hotfix.GameLib;
using BDFramework.UFlux;

using DG.Tweening;
using Code.Game_hotfix.Module.Model.Word;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.GameSys;

namespace Code.Game_hotfix.Module.View
{
    [UIAttribute((int)BDFramework.UI.WinEnum.PractisePairPage, "Windows/Word/PractisePairPage")]
    public class PractisePairPageView : BasePractisePageView
    {
        [TransformPath("bg/top/desc_text")]
        Text desc_text;


        [TransformPath("bg/l1")]
        GameButton l1;
        [TransformPath("bg/l2")]
        GameButton l2;
        [TransformPath("bg/l3")]
        GameButton l3;
        [TransformPath("bg/l4")]
        GameButton l4;
        [TransformPath("bg/l5")]
        GameButton l5;

        [TransformPath("bg/r1")]
        GameButton r1;
        [TransformPath("bg/r2")]
        GameButton r2;
        [TransformPath("bg/r3")]
        GameButton r3;
        [TransformPath("bg/r4")]
        GameButton r4;
        [TransformPath("bg/r5")]
        GameButton r5;

        /// <summary>
        /// Hides all ten buttons, so a round with fewer than five words leaves the spare ones
        /// inactive.
        /// </summary>
        private void hideItemBtn()
        {
            foreach (var item in rightItem)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in leftItem)
            {
                item.gameObject.SetActive(false);
            }
        }

        GameButton currSelectLeftBtn;
        GameButton currSelectRightBtn;

        List<GameButton> leftItem = new List<GameButton>();
        List<GameButton> rightItem = new List<GameButton>();

        /// <summary>
        /// Maps each shown word to its explanation. A match is checked by looking up the left
        /// button's word here and comparing the result with the right button's text. Entries stay
        /// across calls, and a repeated word overwrites its entry.
        /// </summary>
        Dictionary<string, string> wordDic = new Dictionary<string, string>();
        public PractisePairPageView(string path) : base(path)
        {

        }

        public override void Init()
        {
            base.Init();
            desc_text.text = BaseModel<SwitchPractiseModel>.getInstance().getCurrPractiseCountDesc();
            AddEventListener(PackPairEvt.CLICK_TO_CLOSE_PRACTISE_PAGE, o =>
            {
                closeSelf();
            });

            AddEventListener(PackPairEvt.CLICK_TO_CHOOSE_LETTER_BUTTON, o => { checkBtnSelectStatus(leftItem, o.ToString(), "left"); });
            AddEventListener(PackPairEvt.CLICK_TO_CHOOSE_EXPLAIN_BUTTON, o => { checkBtnSelectStatus(rightItem, o.ToString(), "right"); });



            // initView must fill the button lists before showCurrData indexes into them.
            initEvent();
            initView();


            showCurrData();
        }

        private void updateCurrPractiseWordCoutDesc()
        {
           
        }
        private void checkBtnSelectStatus(List<GameButton> btnList, string key, string type)
        {
            // Selection is by parameter string, so every button whose text equals the key is
            // highlighted and the last one in the list becomes current; the others are cleared.
            foreach (var b in btnList)
            {
                if (b.game_event_param == key)
                {
                    switch (type)
                    {
                        case "left":
                            currSelectLeftBtn = b;
                            break;
                        case "right":
                            currSelectRightBtn = b;
                            break;
                    }
                    b.showSelectStatus(true);
                }
                else
                {
                    b.showSelectStatus(false);
                }
            }
            // A lone left pick plays that word's audio; picking a right button first plays
            // nothing.
            if (currSelectLeftBtn != null && currSelectRightBtn == null)
            {
                playWordAudio(currSelectLeftBtn.game_event_param);
            }
            if (currSelectLeftBtn != null && currSelectRightBtn != null)
            {
                if (wordDic[currSelectLeftBtn.game_event_param] == currSelectRightBtn.game_event_param)
                {
                    //处理正确
                    GameObject.Destroy(currSelectLeftBtn.gameObject);
                    GameObject.Destroy(currSelectRightBtn.gameObject);
                    // Removing the buttons from the lists matters because Unity's Destroy takes
                    // effect only at the end of the frame, so the completion check below would
                    // otherwise still see them as active.
                    leftItem.Remove(currSelectLeftBtn);
                    rightItem.Remove(currSelectRightBtn);
                    currSelectLeftBtn = null;
                    currSelectRightBtn = null;
                }
                else
                {
                    //处理错误
                    switch (type)
                    {
                        case "left":
                            currSelectLeftBtn.transform.DOShakePosition(0.5f, 5, 10, 90, false, true);
                            currSelectLeftBtn.transform.DOShakeRotation(0.5f, strength: 10, vibrato: 10, randomness: 90, fadeOut: true);
                            break;
                        case "right":
                            currSelectRightBtn.transform.DOShakePosition(0.5f, 5, 10, 90, false, true);
                            currSelectRightBtn.transform.DOShakeRotation(0.5f, strength: 10, vibrato: 10, randomness: 90, fadeOut: true);
                            break;
                    }

                    // The error is recorded under the left word, whichever side was clicked last.
                    addErrorTestWord(currSelectLeftBtn.game_event_param);
                    currSelectLeftBtn.showSelectStatus(false);
                    currSelectRightBtn.showSelectStatus(false);

                    currSelectLeftBtn = null;
                    currSelectRightBtn = null;
                }
            }

            // When every pair in this round is matched, control moves on to the next practice
            // step; the buttons a short round left unused stay hidden and do not count.
            if (!leftItem.Exists(b => b.gameObject.activeSelf))
            {
                SwitchPractiseModelPageView.continnueCurrPracicePage();
            }
        }

        void initEvent()
        {

        }


        private void initView()
        {
            leftItem.Add(l1);
            leftItem.Add(l2);
            leftItem.Add(l3);
            leftItem.Add(l4);
            leftItem.Add(l5);
            rightItem.Add(r1);
            rightItem.Add(r2);
            rightItem.Add(r3);
            rightItem.Add(r4);
            rightItem.Add(r5);
        }


        /// <summary>
        /// 显示内容
        /// </summary>
        public void showCurrData()
        {
            hideItemBtn();
            List<UserPractiseWordVo> wordList = new List<UserPractiseWordVo>();
            // Stops at five words or at the first null from the model; with zero words, no button
            // is shown.
            for (int i = 0; i < 5; i++)
            {
                UserPractiseWordVo word = BaseModel<SwitchPractiseModel>.getInstance().getCurrPopPractiseWord();
                if (word == null)
                {
                    break;
                }
                wordDic[word.word] = word.Explain;
                wordList.Add(word);
            }
            // Each column gets its own shuffled copy of the words.
            List<UserPractiseWordVo> leftWordList = CommonsFunc.RandomSortList(wordList);
            int index = 0;
            foreach (var w in leftWordList)
            {
                // At most five words are taken, so index never passes the five buttons of each
                // column.
                var item = leftItem[index++];
                item.gameObject.SetActive(true);
                item.transform.Find("text").GetComponent<Text>().text = w.word;
                item.game_event_param = w.word;
            }
            index = 0;
            wordList = CommonsFunc.RandomSortList(wordList);
            foreach (var w in wordList)
            {
                var item = rightItem[index++];
                item.gameObject.SetActive(true);
                item.transform.Find("text").GetComponent<Text>().text = w.Explain;
                item.game_event_param = w.Explain;
            }
        }
    }
}
