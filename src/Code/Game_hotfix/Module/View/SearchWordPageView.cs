/*
 * Search page for words. Each change of the input text clears the old result rows and rebuilds
 * them from word and explain matches in the local ConfigLocalBookWords table, cloning a hidden
 * history_row template per result. Row buttons open word details or toggle the word's collected
 * state. After a toggle, the list is rebuilt from the current text so the collect buttons match
 * the model. Other events clear the input or close the page.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.Word;
using Game.Data.Local;
using Game.GameCore;
using ServiceStack;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)BDFramework.UI.WinEnum.SearchWordPageController, "Windows/Word/SearchPageView")]
    public class SearchWordPageView : BaseGameView
    {
        #region  UI Binder 

        [TransformPath("bg/search_border/SearchInputField")]
        public InputField SearchInputField;

        /// <summary>
        /// Hidden template row; each result is a clone of it placed under the same parent.
        /// </summary>
        [TransformPath("bg/Scroll View/Viewport/Content/history_row")]
        RectTransform history_row;

        [TransformPath("bg/Scroll View/Viewport/Content")]
        RectTransform content;

        #endregion

        /// <summary>
        /// Rows cloned for the current results, destroyed and cleared on every text change.
        /// </summary>
        List<RectTransform> rows = new List<RectTransform>();


        public SearchWordPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();

            AddEventListener("CLICK_TO_CLEAN_SERARCH_WORD", (o) => {
                // Clearing the text fires onValueChanged, which removes the rows through
                // onInputFieldValueChanged.
                SearchInputField.text = "";
            });

            AddEventListener("CLICK_TO_CLOSE_SEARCH_PAGE", (o) => {
                ModuleManager.CLoseModule(WinEnum.SearchWordPageController);
            });

            AddEventListener("CLICK_TO_OPEN_WORD_INFO", (o) => {
                ModuleHelper.showWordInfo(o.ToString());
            });

            AddEventListener("CLICK_TO_COLLECT_THIS_WORD", (o) => {
                // After a collect toggle the search reruns on the current text, so each row's
                // collect button shows the new state; nothing is rebuilt when the field is empty.
                UserCollectWordModel.getInstance().API_addOrRemoveCollectWord(o.ToString(), () => {
                    if (SearchInputField.text != "")
                    {
                        onInputFieldValueChanged(SearchInputField.text);
                    }
                });
            });

            AddEventListener("CLICK_THIS_WORD_TOINFO", (o) => {
                ModuleHelper.showWordInfo(o.ToString());
            });


            SearchInputField.ActivateInputField();
            // Every edit, including text set from code, rebuilds the result list.
            SearchInputField.onValueChanged.AddListener(onInputFieldValueChanged);
            // The template starts hidden, so only clones appear as results.
            history_row.gameObject.SetActive(false);
        }

        
        private void clearScrollRows()
        {
            foreach (var row in rows)
            {
                UnityEngine.Object.Destroy(row.gameObject);
            }
            // The list is emptied right away, so the next build starts from zero rows.
            rows.Clear();
        }

        private void onInputFieldValueChanged(string str)
        {
            // The template is hidden again before each rebuild so it never shows among the
            // results.
            history_row.gameObject.SetActive(false);
            clearScrollRows();
            // Empty text leaves the list empty after the clear above.
            if (str != "") {
                // like searches the word column and likeBetween searches the explain column, both
                // with " group by word ". The two lists are then concatenated as they are, so a
                // word found by both searches gets two rows.
                var wordMatches = ExcelConfig.getInstance().like<ConfigLocalBookWords>("word",str,10," group by word ");
                var explainMatches = ExcelConfig.getInstance().likeBetween<ConfigLocalBookWords>("explain", str, 10, " group by word ");
                foreach (var item in wordMatches.Concat(explainMatches).ToList())
                {
                    var row = GameObject.Instantiate(history_row.gameObject).GetComponent<RectTransform>();
                    row.transform.Find("word").GetComponent<Text>().text = item.word;
                    row.transform.Find("explain").GetComponent<Text>().text = item.explain;
                    
                    // SetParent keeps world position and scale by default, so scale and local
                    // position are reset after reparenting; final placement is left to CalcScroll.
                    row.transform.SetParent(history_row.transform.parent);
                    row.transform.localScale = Vector3.one;
                    row.transform.localPosition = Vector3.zero;
                    row.gameObject.SetActive(true);


                    // The collect button, the word label and the whole row each carry the word as
                    // their event parameter.
                    row.transform.Find("btn_collect").GetComponent<GameButton>().game_event_param = item.word;

                    if (UserCollectWordModel.getInstance().isExistsWord(item.word))
                    {
                        row.transform.Find("btn_collect").GetComponent<GameButton>().showSelectStatus(true);
                    }

                    row.transform.Find("word").GetComponent<GameButton>().game_event_param = item.word;

                    row.GetComponent<GameButton>().game_event_param = item.word;

                    // The collect button's selected state is set both ways from the collect model,
                    // so clones never keep the template's state.
                    if (UserCollectWordModel.getInstance().isExistsWord(item.word))
                    {
                        row.transform.Find("btn_collect").GetComponent<GameButton>().showSelectStatus(true);
                    }
                    else { 
                        row.transform.Find("btn_collect").GetComponent<GameButton>().showSelectStatus(false);
                    }
                    rows.Add(row);
                }
                // Runs once after all rows exist, so the content is sized and laid out for every
                // result.
                CalcScroll.updateScrollContext(history_row.rectTransform().sizeDelta, 1, 3f, rows, content);
            }
        }

       
    }
}
