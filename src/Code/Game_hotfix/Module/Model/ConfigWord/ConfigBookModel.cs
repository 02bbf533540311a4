/*
 * Keeps vocabulary book config rows in bookList, keyed by Id. updateCommandData fills it after
 * initDataListener subscribes to "CONFIG_BOOK". The other methods answer grouping queries over
 * each book's order and another_order strings.
 */
namespace Code.Game_hotfix.Module.Model.ConfigWord
{
    using Code.Game_hotfix.GameLib;
    using Code.Game_hotfix.Module.Model.ConfigWord.Vo;
    using LitJson;
    using System.Collections.Generic;

    public class ConfigBookModel : BaseModel<ConfigBookModel>, IBaseModel
    {
        /// <summary>
        /// 词汇书列表
        /// </summary>
        public Dictionary<int, ConfigBookVo> bookList = new Dictionary<int, ConfigBookVo>();

        //获取其绑定的维度----一级
        public Dictionary<string,string> bookOrderNames()
        {
            Dictionary<string, string> orderNames = new Dictionary<string, string>();
            // Each distinct order value appears once, stored as both key and value, in bookList's
            // enumeration order. An empty bookList gives an empty dictionary.
            foreach (var entry in this.bookList)
            {
                if (!orderNames.ContainsKey(entry.Value.order))
                {
                    orderNames[entry.Value.order] = entry.Value.order;
                }
            }
            return orderNames;
        }

        public Dictionary<string, string> anotherBookOrderNames()
        {
            Dictionary<string, string> orderNames = new Dictionary<string, string>();
            foreach (var entry in this.bookList)
            {
                // Books whose another_order is "0" add nothing to this set.
                if (entry.Value.another_order == "0")
                {
                    continue;
                }
                if (!orderNames.ContainsKey(entry.Value.another_order))
                {
                    orderNames[entry.Value.another_order] = entry.Value.another_order;
                }
            }
            return orderNames;
        }
        //获取其绑定的维度----二级
        public List<ConfigBookVo> getOrderBookList(string orderKey)
        {
            //根据维度获取所有的词库
            List<ConfigBookVo> configBooks = new List<ConfigBookVo>();
            foreach (var entry in this.bookList)
            {
                // For key "1", a book matches if its another_order is "1" or its order is "1", and
                // it is added once. For any other key, a book matches on order alone.
                if(orderKey == "1" && entry.Value.another_order == "1")
                    configBooks.Add(entry.Value);
                else
                {
                    if(entry.Value.order == orderKey)
                    configBooks.Add(entry.Value);
                }
            }
            return configBooks;
        }

    

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_BOOK");
        }

        public override void updateCommandData(JsonData obj)
        {
            var configvo = new ConfigBookVo();
            configvo.initData(obj);
            // A book with an Id already present replaces the earlier entry.
            this.bookList[configvo.Id] = configvo;
        }
    }
}
