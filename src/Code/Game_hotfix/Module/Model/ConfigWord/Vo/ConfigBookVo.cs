/*
 * Holds one vocabulary book row. ConfigBookModel keys it by Id and groups rows by order and
 * another_order, skipping another_order "0" when it lists the latter.
 */
namespace Code.Game_hotfix.Module.Model.ConfigWord.Vo
{
    using Code.Game_hotfix.GameLib;

    public class ConfigBookVo : BaseVo
    {
        /// <summary>
        /// 词汇书名称
        /// </summary>
        public string book_name { set; get; }
        public int Id { set; get; }
        /// <summary>
        /// 词汇对应的key
        /// </summary>
        public string book_key { set; get; }
        /// <summary>
        /// 词汇是属于什么类型的标记
        /// </summary>
        public string book_sorts_key { get; set; }

        public string order { set; get; }
        public string another_order { set; get; }
    }
}
