/*
 * Holds one mail record whose items field is a JSON object mapping item keys to amounts.
 * getRewardItem flattens it into UserMailVoItems, and isRedCoinReward scans that list for the
 * "redcoin" key.
 */
namespace Code.Game_hotfix.Module.Model.Vo
{
    using Code.Game_hotfix.GameLib;
    using LitJson;
    using System.Collections.Generic;
    /// <summary>
    /// Pairs a reward key with its parsed amount.
    /// </summary>
    public class UserMailVoItems
    {
        public string item_key;
        public double item_value;

        public UserMailVoItems(string key,double value)
        {
            this.item_key = key;
            this.item_value = value;
        }
    }
    public class UserMailVo : BaseVo
    {       
        public long id { set; get; }       
        public long user_id { set; get; }
        public string title { set; get; }
        public string content { set; get; }
        public JsonData items { set; get; }
        public string mail_type { set; get; }
        public long sender_id { set; get; }
        public string send_time { set; get; }
        public string read_time { set; get; }
        public int is_get { set; get; }

        /// <summary>
        /// 奖励项中是否含有redcoin
        /// </summary>
        /// <returns></returns>
        public bool isRedCoinReward()
        {                
            // Builds a new list on every call; an empty items object gives false.
            var items = getRewardItem();
            if(items.Count > 0)
            {
                foreach(var item in items)
                {
                    if (item.item_key == "redcoin")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取奖励项
        /// </summary>
        /// <returns></returns>
        public List<UserMailVoItems> getRewardItem()
        {
            List<UserMailVoItems> items = new List<UserMailVoItems>();

            // Each value goes through ToString and double.Parse, so a non-numeric value throws.
            // items must be set, because foreach over null throws.
            foreach(KeyValuePair<string, JsonData> entry in this.items)
            {
                items.Add(new UserMailVoItems(entry.Key, double.Parse(entry.Value.ToString())));
            }
            return items;
        }


    }
}
