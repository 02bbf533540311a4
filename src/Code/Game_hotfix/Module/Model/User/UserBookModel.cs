/*
 * Keeps the user's books in memory keyed by id and answers questions about them. Data arrives
 * through the DATA_USER_BOOK listener. Each updateCommandData builds a UserBookVo from JSON,
 * stores it, and fires update_user_book_info. getCurrBookVo picks the book flagged as current, the
 * finish check builds on it, and both count methods total learned_count over every stored book.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User.VO;
using Game.GameCore;
using Game.Library;

namespace Code.Game_hotfix.Module.Model.User
{
    /// <summary>
    /// 用户选择的书本信息
    /// </summary>
    public class UserBookModel : BaseModel<UserBookModel>, IBaseModel
    {
        /// <summary>
        /// Keyed by UserBookVo.id. A later update with the same id replaces the earlier vo instead
        /// of adding a second one.
        /// </summary>
        public Dictionary<long, UserBookVo> datas = new Dictionary<long, UserBookVo>();

        public override void initDataListener()
        {
            setDataListen("DATA_USER_BOOK");
        }

        public void searchWordLocal(string word)
        {
        }

        public void clearAll()
        {
            datas.Clear();
        }

        public int allLearnCount()
        {
            int total = 0;
            foreach (KeyValuePair<long, UserBookVo> item in datas)
            {
                total += item.Value.learned_count;
            }

            return total;
        }

        public override void initDataVo()
        {
            base.initDataVo();
        }

        /// <summary>
        /// Returns the first book with curr_flag 1 in dictionary enumeration order, so when several
        /// books are flagged the pick is not fixed. When none is flagged it returns a new
        /// UserBookVo rather than null.
        /// </summary>
        public UserBookVo getCurrBookVo()
        {
            foreach (KeyValuePair<long, UserBookVo> item in datas)
            {
                if (item.Value.curr_flag == 1)
                {
                    return item.Value;
                }
            }

            return new UserBookVo();
        }

        /// <summary>
        /// Same sum as allLearnCount. Books with learned_count 30 and 12 give 42, and an empty
        /// store gives 0.
        /// </summary>
        public int userLearnWordsCount()
        {
            int total = 0;
            foreach (KeyValuePair<long, UserBookVo> item in datas)
            {
                total += item.Value.learned_count;
            }

            return total;
        }

        /// <summary>
        /// getCurrBookVo never returns null; with no current book (an empty vo) this returns false.
        /// </summary>
        public bool isFinishLearnWithTHisBook()
        {
            UserBookVo curBook = getCurrBookVo();
            if (curBook.curr_flag == 1)
            {
                if (curBook.curr_learn_id == curBook.last_word_id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The event is dispatched only after the store holds the new vo, so listeners read the
        /// updated value.
        /// </summary>
        public override void updateCommandData(LitJson.JsonData obj)
        {
            UserBookVo vo = new UserBookVo();
            vo.initData(obj);
            datas[vo.id] = vo;
            GameEventManager.DispatchEvent("update_user_book_info");
        }

        /// <summary>
        /// book_id is sent as a string parameter, and cb is handed to request unchanged.
        /// </summary>
        public void API_switchBook(string book_id, System.Action cb)
        {
            string url = "Word/set_book";
            Hashtable ht = new Hashtable();
            ht.Add("book_id", book_id);

            request(url, ht, cb);
        }
    }
}
