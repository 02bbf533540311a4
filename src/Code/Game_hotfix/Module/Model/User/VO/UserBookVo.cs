/*
 * One of a user's books with its learning progress. UserBookModel stores these by id, treats the
 * one with curr_flag 1 as current, and counts that book finished when curr_learn_id equals
 * last_word_id.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    /// <summary>
    /// 用户书本信息
    /// </summary>
    public class UserBookVo : BaseVo
    {
        /// 表主键 */
        public long id { get; set; }

        /// 用户id */
        public long user_id { get; set; }

        /// 书本名称 */
        public string book_name { get; set; }

        /// 外部对应关系键值 */
        public string book_key { get; set; }

        /// 外部对应排序规则 */
        public string book_sorts_key { get; set; }

        /// 书籍id */
        public string book_id { get; set; }

        /// 每天学习多少个词 */
        public long daily_study_count { get; set; }

        /// 词汇量 */
        public int word_amount { get; set; }

        /// 当前学习的id */
        public long curr_learn_id { get; set; }

        /// 最后一个词汇 */
        public long last_word_id { get; set; }

        /// 已学习过的单词数量 */
        public int learned_count { get; set; }

        /// 熟悉单词数 */
        public int familiar_count { get; set; }

        /// <summary>
        /// UserBookModel only tests this for the value 1; any other value counts as not current.
        /// </summary>
        public int curr_flag { get; set; }
    }
}
