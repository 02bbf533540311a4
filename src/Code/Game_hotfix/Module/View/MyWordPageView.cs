/*
 * Shows the learned, collected or wrong-word lists in one recycled scroll view, switched by the
 * tab buttons. updateWordList pulls the chosen list from its model, and _updateWordList feeds it
 * to the dynamic scroll, whose item callback fills each recycled row through updateRows.
 * wordRowDic maps each word to the row last drawn for it, so click events carrying a word can find
 * and update that row. wordsExplain caches explanations so a row keeps showing them after
 * recycling. currlistType records which list is shown, and it decides whether the delete button
 * appears and which practise mode opens.
 */
using System.Collections.Generic;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;
using Game.Data.Local;
using Game.GameCore;
using Game.Library.GDynamicScroll;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
    // 我的单词
    [UIAttribute((int)WinEnum.MyWordPageController, "Windows/Word/MyWordPage")]
    public class MyWordPageView : BaseGameView
    {
        [TransformPath("GdScrollViewController")]
        private GDynamicScroll gdScrollViewController;

        [TransformPath("ScrollView_TopToBottom/Viewport/Content/base_row")]
        private RectTransform base_row;

        [TransformPath("ScrollView_TopToBottom")]
        private RectTransform ScrollView_TopToBottom;

        [TransformPath("list_bg")]
        private RectTransform list_bg;

        //类型按钮
        [TransformPath("top/btn_1")]
        private GameButton btn_1;

        [TransformPath("top/btn_4")]
        private GameButton btn_4;

        [TransformPath("top/btn_6")]
        private GameButton btn_6;

        [TransformPath("ScrollView_TopToBottom/Viewport/Content/null_desc")]
        private Text null_desc; //空文本提示

        [TransformPath("btn_practise")]
        private GameButton btn_practise;

        /// <summary>
        /// Holds the tab key last sent by CLICK_TO_CHOOSE_WORD_LIST, kept so the practise page can
        /// reopen this page on the same tab.
        /// </summary>
        private string curr_type_objstr = "1";
        private List<string> wordlist = new List<string>();
        /// <summary>
        /// Key of the list now shown: "1" learned, "4" collected, "6" wrong words. It starts as "0"
        /// until initView loads "1", and any other key leaves the list empty.
        /// </summary>
        private string currlistType = "0";
        /// <summary>
        /// True until the scroll view is first set up; the first load calls init, and later loads
        /// reset the item count instead.
        /// </summary>
        private bool isInit = true;

        /// <summary>
        /// Maps each word to the row GameObject most recently drawn for it; rows are recycled, so
        /// an entry can point to a row now showing another word.
        /// </summary>
        public Dictionary<string, GameObject> wordRowDic =
            new Dictionary<string, GameObject>();

        /// <summary>
        /// Caches explanations already opened, so recycled rows and list reloads show them without
        /// another config lookup; empty explanations are not stored.
        /// </summary>
        public Dictionary<string, string> wordsExplain =
            new Dictionary<string, string>();

        public MyWordPageView(string path) : base(path)
        {
        }

        public override void OnInitFinish()
        {
            // Grows the scroll view's height by BottomView.HeightGap and gives list_bg that same
            // size, width included; for example, height 300 with gap 100 becomes 400 for both.
            list_bg.sizeDelta =
                (ScrollView_TopToBottom.sizeDelta = new Vector2(ScrollView_TopToBottom.sizeDelta.x,
                    ScrollView_TopToBottom.sizeDelta.y +
                    BottomView.HeightGap));
        }

        public override void Init()
        {
            base.Init();
            initEvent();
            initView();
        }

        private void initView()
        {
            updateTitleBtnWordCount();
            updateWordList("1");
        }

        public void updateTitleBtnWordCount()
        {
            // Each tab button's child named "count" gets its model's total, so this must be called
            // again after any change that adds or removes words.
            btn_1.transform.Find("count").GetComponent<Text>().text = BaseModel<UserLearnWordsModel>.getInstance()
                                                                          .allWordCount()
                                                                          .ToString() ??
                                                                      "";
            btn_4.transform.Find("count").GetComponent<Text>().text = BaseModel<UserCollectWordModel>.getInstance()
                                                                          .allWordCount()
                                                                          .ToString() ??
                                                                      "";
            btn_6.transform.Find("count").GetComponent<Text>().text = BaseModel<UserErrorWordModel>.getInstance()
                                                                          .allWordCount()
                                                                          .ToString() ??
                                                                      "";
        }

        //初始化一些按钮的事件监听
        private void initEvent()
        {
            // The parameter is the list key handled by updateWordList; it is also saved for the
            // practise page's return path.
            AddEventListener("CLICK_TO_CHOOSE_WORD_LIST", o =>
            {
                curr_type_objstr = o.ToString();
                updateWordList(o.ToString());
            });

            AddEventListener("CLICK_TO_PLAY_WORD_AUDIO", o => { playWordAudio(o.ToString()); });

            AddEventListener("CLICK_TO_SHOW_WORD_INFO",
                o => { showWordInfoPage(o.ToString()); });


            AddEventListener("CLICK_TO_SHOW_EXPLAIN", o => { showExplain(o.ToString()); });

            AddEventListener("CLICK_TO_OPEN_SEARCH",
                o => { ModuleManager.OpenModule(WinEnum.SearchWordPageController, null); });

            AddEventListener("CLICK_TO_COLLECT_WORD",
                o =>
                {
                    // After the server call the visible row and the tab counts are redrawn. The word
                    // page's collect button sends the same key with no word: that one is not ours.
                    if (!wordRowDic.ContainsKey(o.ToString())) return;
                    BaseModel<UserCollectWordModel>.getInstance().API_addOrRemoveCollectWord(o.ToString(), () =>
                    {
                        // A row recycled for another word meanwhile is left as it is.
                        if (wordRowDic[o.ToString()].transform.Find("word").GetComponent<Text>().text == o.ToString())
                            updateRows(wordRowDic[o.ToString()], o.ToString());
                        updateTitleBtnWordCount();
                    });
                });
            // The word is deleted only after the user confirms the alert; the reload uses
            // currlistType, so whichever list is on screen is rebuilt.
            AddEventListener("CLICK_TO_DELETE_ERROR_WORD",
                o =>
                {
                    ModuleHelper.ShowAlertWindow("确定删除该错词吗?", () =>
                    {
                        BaseModel<UserErrorWordModel>.getInstance().API_deleteWord(o.ToString(), () =>
                        {
                            // Reloads the whole current list so the deleted word disappears and
                            // the row indexes shift, and redraws the tab counts.
                            updateWordList(currlistType);
                            updateTitleBtnWordCount();
                        });
                    }, null, "", "", "", false);
                });


            // Practises collected words when the collected list is shown, and wrong words for any
            // other list, the learned list included; an empty source shows an alert and stops.
            AddEventListener("CLICK_TO_OPEN_PRACTISE", o =>
            {
                var practise_type = "";
                if (currlistType == "4") //收藏单词
                {
                    practise_type = "TYPE_ALL_COLLECT";

                    if (BaseModel<UserCollectWordModel>.getInstance().allCollectWOrd().Count <= 0)
                    {
                        ModuleHelper.ShowOnlyAlertWindow("当前没有收藏词", () => { });
                        return;
                    }
                }
                else
                {
                    practise_type = "TYPE_ALL_WRONG";

                    if (BaseModel<UserErrorWordModel>.getInstance().allTestErrorWord().Count <= 0)
                    {
                        ModuleHelper.ShowOnlyAlertWindow("当前没有错词", () => { });
                        return;
                    }
                }


                // The second callback reopens this page and re-sends the saved tab key to restore
                // the list that was shown.
                ModuleHelper.ShowSwitchPractiseMyWord(practise_type, () => { },
                    () =>
                    {
                        ModuleManager.OpenModule(WinEnum.MyWordPageController, null);
                        GameEventManager.DispatchEvent("CLICK_TO_CHOOSE_WORD_LIST", curr_type_objstr);
                    });
            });
        }

        /// <summary>
        /// Reveals a word's explanation only if the word has a row on record, reading the cache
        /// first and the local book config otherwise.
        /// </summary>
        private void showExplain(string word)
        {
            if (wordRowDic.ContainsKey(word))
            {
                if (wordsExplain.ContainsKey(word))
                {
                    wordRowDic[word].transform.Find("btn_explain").gameObject.SetActive(false);
                    wordRowDic[word].transform.Find("explain").gameObject.SetActive(true);
                    wordRowDic[word].transform.Find("explain").GetComponent<Text>().text = wordsExplain[word];
                }
                else
                {
                    wordRowDic[word].transform.Find("btn_explain").gameObject.SetActive(false);
                    wordRowDic[word].transform.Find("explain").gameObject.SetActive(true);
                    // Looks the word up by its word column in the local book config.
                    var wordBase = ExcelConfig.getInstance().selectOne<ConfigLocalBookWords>("word", word);
                    wordRowDic[word].transform.Find("explain").GetComponent<Text>().text = wordBase.explain;
                    // An empty explanation is shown but not cached, so the next click looks it up
                    // again.
                    if (wordBase.explain != "")
                    {
                        wordsExplain[word] = wordBase.explain;
                    }
                }
            }
        }

        /// <summary>
        /// Starts from an empty list so an unknown key shows the empty hint; each known key takes
        /// its model's list and reverses the order the model returns.
        /// </summary>
        private void updateWordList(string listType)
        {
            wordlist = new List<string>();
            // The practise button is shown on every tab, the learned one included.
            btn_practise.gameObject.SetActive(true);
            switch (listType)
            {
                case "1": //已学单词
                    wordlist = BaseModel<UserLearnWordsModel>.getInstance().allLearnedWord();
                    wordlist.Reverse();
                    break;
                case "4": //收藏单词
                    wordlist = BaseModel<UserCollectWordModel>.getInstance().allCollectWOrd();
                    wordlist.Reverse();
                    break;
                case "6": //错词单词
                    wordlist = BaseModel<UserErrorWordModel>.getInstance().allTestErrorWord();
                    wordlist.Reverse();
                    break;
            }

            currlistType = listType;

            if (wordlist.Count <= 0)
            {
                null_desc.gameObject.SetActive(true);
            }
            else
            {
                null_desc.gameObject.SetActive(false);
            }

            _updateWordList();
        }

        //更新词列表
        private void _updateWordList()
        {
            //事件回调
            gdScrollViewController.OnGetItemByIndexCbFunc =
                (LoopListView2 listView, int index) =>
                {
                    // The scroll view asks for rows by index; each one is a recycled base_row item
                    // filled from the word stored at that index, which also re-points wordRowDic
                    // at it.
                    LoopListViewItem2 item = listView.NewListViewItem("base_row");
                    GDynamicScrollData data = gdScrollViewController.getDGScrollData(index);
                    updateRows(item.gameObject, data.simple_flag_1);
                    return item;
                };
            //设置数据
            if (isInit)
            {
                isInit = false;
                gdScrollViewController.setInitDatas(initDatas());
                gdScrollViewController.init();
            }
            else
            {
                // Later loads swap the data, drop every shown row by setting the count to 0, then
                // set the count to the new length so all visible rows are rebuilt from the new
                // words.
                gdScrollViewController.setInitDatas(initDatas());
                clearItemView();
                reflushItemVIew();
            }
        }

        private void clearItemView()
        {
            gdScrollViewController.mLoopListView.SetListItemCount(0, false);
            gdScrollViewController.mLoopListView.RefreshAllShownItem();
        }

        private void reflushItemVIew()
        {
            // The count comes from wordlist, which matches the data list that initDatas built from
            // it.
            gdScrollViewController.mLoopListView.SetListItemCount(wordlist.Count, false);
            gdScrollViewController.mLoopListView.RefreshAllShownItem();
        }

        private List<GDynamicScrollData> initDatas()
        {
            // Builds one scroll entry per word, carried in simple_flag_1 and read back by the item
            // callback; the order follows wordlist.
            var returnData = new List<GDynamicScrollData>();
            foreach (var word in wordlist)
            {
                var data = new GDynamicScrollData();
                data.simple_flag_1 = word;
                returnData.Add(data);
            }


            return returnData;
        }

        private void updateRows(GameObject row, string word)
        {
            // Every field is rewritten because the row may have shown another word before.
            row.transform.Find("word").GetComponent<Text>().text = word;

            // The buttons carry the word as their event parameter, and the click handlers above
            // use it as the lookup key.
            row.transform.Find("word").GetComponent<GameButton>().game_event_param = word;
            row.transform.Find("btn_explain").GetComponent<GameButton>().game_event_param = word;

            if (!wordsExplain.ContainsKey(word))
            {
                row.transform.Find("explain").gameObject.SetActive(false);
                row.transform.Find("btn_explain").gameObject.SetActive(true);
            }
            else
            {
                row.transform.Find("explain").gameObject.SetActive(true);
                row.transform.Find("btn_explain").gameObject.SetActive(false);
                row.transform.Find("explain").GetComponent<Text>().text = wordsExplain[word];
            }


            // Registers this row as the word's row; after recycling, the old word's entry still
            // points here, which is why the collect callback checks the row's word text.
            wordRowDic[word] = row;
            row.transform.Find("btn_collect").GetComponent<GameButton>().game_event_param = word;
            // The collect button's selected state mirrors whether the word is in the collected
            // model at draw time.
            var collected = BaseModel<UserCollectWordModel>.getInstance().isExistsWord(word);
            row.transform.Find("btn_collect").GetComponent<GameButton>().showSelectStatus(collected);
            row.transform.Find("btn_play").GetComponent<GameButton>().game_event_param = word;
            row.transform.Find("deleteBtn").GetComponent<GameButton>().game_event_param = word;
            // The delete button appears only on the wrong-word list, "6", matching the delete
            // handler above.
            if (currlistType == "6")
            {
                row.transform.Find("deleteBtn").GetComponent<GameButton>().gameObject.SetActive(true);
            }
            else
            {
                row.transform.Find("deleteBtn").GetComponent<GameButton>().gameObject.SetActive(false);
            }
        }
    }
}
