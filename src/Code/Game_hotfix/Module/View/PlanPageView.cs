/*
 * Plan page for picking a book. updateItemBtn turns the template button into the fixed "1"
 * category and clones it once per category name. updateBookList rebuilds the book grid for the
 * chosen category whenever CLICK_SELECT_categorize fires. Each book row is a clone of base_row
 * holding the book id as its event parameter, and switching books through the model closes the
 * page.
 */
using System.Collections.Generic;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.ConfigWord;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;
using Game.GameCore;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
    //计划页
    [UIAttribute((int)WinEnum.PLAN_PAGE, "Windows/Word/PlanPage")]
    public class PlanPageView : BaseView
    {
        [TransformPath("items/base_btn")] public GameButton baseItemBtn;
        [TransformPath("ScrollView/Viewport/Content/base_row")] public RectTransform base_row;

        [TransformPath("ScrollView/Viewport/Content")]
        public RectTransform content;

        /// <summary>
        /// Maps each book id to its cloned row, so the next rebuild can destroy the rows and the
        /// layout can place them; it is emptied and refilled on every category change.
        /// </summary>
        private Dictionary<string, RectTransform> rects = new Dictionary<string, RectTransform>();

        public PlanPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            AddEventListener("CLICK_CLOSE_PLAN_PAGE",
                o => { ModuleManager.OpenModule(WinEnum.MAIN_PAGE, null); });

            AddEventListener("CLICK_TO_OPEN_WORDCOUNT_PAGE",
                o => { ModuleManager.OpenModule(WinEnum.WordLearnCountPage, null); });

            AddEventListener("CLICK_SELECT_categorize",
                o => { updateBookList(o.ToString()); });

            AddEventListener("CLICK_TO_SWITCH_BOOK",
                o =>
                {
                    BaseModel<UserBookModel>.getInstance().API_switchBook(o.ToString(), () =>
                    {
                        closeSelf();
                    });
                });

            updateItemBtn();
            updateBookList("1");
        }

        private void clearListBook()
        {
            var rectList = new List<RectTransform>();
            foreach (var r in rects)
            {
                rectList.Add(r.Value);
            }

            foreach (var r in rectList)
            {
                // Rows are hidden at once because Object.Destroy only removes them at the end of
                // the frame, so otherwise they would still show and be laid out this frame.
                r.gameObject.SetActive(false);
                UnityEngine.Object.Destroy(r.gameObject);
            }

            rects = new Dictionary<string, RectTransform>();
        }

        private void updateBookList(string bookorder)
        {
            clearListBook();
            // The template stays hidden; only its clones are shown.
            base_row.gameObject.SetActive(false);
            rects = new Dictionary<string, RectTransform>();
            // getOrderBookList takes the category key; "1" is the fixed first button set up in
            // updateItemBtn.
            foreach (var _book in BaseModel<ConfigBookModel>.getInstance().getOrderBookList(bookorder))
            {
                var item = GameObject.Instantiate(base_row.gameObject).GetComponent<GameButton>();

                item.transform.Find("book_image/book_name").GetComponent<Text>().text = _book.book_name;

                item.transform.Find("book_image/word_count").GetComponent<Text>().text =
                    $"{BaseModel<BookInfoModel>.getInstance().getBookWordCount(_book.Id)}词";

                // Clones are parented next to the template and their scale is reset to 1, since
                // reparenting can leave a changed local scale.
                item.transform.SetParent(base_row.transform.parent);
                item.transform.localScale = Vector3.one;

                item.GetComponent<GameButton>().game_event_param =
                    $"{_book.Id}";
                // Rows are keyed by book id, so two books with the same name both keep their row.
                rects[$"{_book.Id}"] = item.GetComponent<RectTransform>();
                item.gameObject.SetActive(true);
            }

            // Passes every row in rects, the template size and content to CalcScroll for layout,
            // so this must run after all rows are added.
            CalcScroll.updateScaleContextRowsAndCols(base_row.rectTransform().sizeDelta, 3, 100, 30, rects, content, true);
        }

        private void updateItemBtn()
        {
            // The template itself becomes the first category button with key "1"; each clone gets
            // its category name as its key.
            baseItemBtn.game_event_param = "1";
            baseItemBtn.transform.Find("checked/text").GetComponent<Text>().text = "热门";

            var order_names = BaseModel<ConfigBookModel>.getInstance().bookOrderNames();
            var index = 1;
            foreach (var order_name in order_names)
            {
                var h_row = GameObject.Instantiate(baseItemBtn.gameObject).GetComponent<GameButton>();
                h_row.game_event_param = order_name.Value;
                h_row.transform.SetParent(baseItemBtn.transform.parent);
                // Each clone sits 121 units to the right of the one before; for example, index 3
                // lands 363 units right of the template.
                h_row.rectTransform().anchoredPosition = baseItemBtn.rectTransform().anchoredPosition +
                                                         new Vector2(121 * index, 0);
                h_row.transform.Find("checked/text").GetComponent<Text>().text = order_name.Value;
                // Clones start unselected; the template's own selection state is not touched here.
                h_row.showSelectStatus(false);
                index++;
            }
        }
    }
}
