/*
 * Describes one ad config entry and picks one entry from a map at random, in proportion to each
 * entry's weight; the five ad config models call the picker.
 */
using UnityEngine;
using System.Collections.Generic;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.ConfigAd.Vo
{
    public class ConfigAdVo : BaseVo
    {

        public string Id { get; set; }
        public string name { get; set; }
        public int weight { get; set; }
        public string special_id { get; set; }

        public int first_weight { get; set; }
        public int first_count { get; set; }


        /// <summary>
        /// 按权重随机选取一个广告配置
        /// </summary>
        /// <param name="datas"></param>
        public static ConfigAdVo roundAdConfig(Dictionary<string, ConfigAdVo> datas)
        {
            // With no config pushed yet there is nothing to pick: an empty config comes back.
            if (datas.Count == 0)
            {
                return new ConfigAdVo();
            }
            // Only weight feeds the pick; the weights are copied into a key-to-weight map for
            // CommonsFunc.weightRound.
            Dictionary<string, int> weights = new Dictionary<string, int>();
            foreach (var item in datas)
            {
                weights[item.Key] = item.Value.weight;
            }
            // The returned key is used to index datas directly, so it must be one of the keys
            // passed in.
            string key = CommonsFunc.weightRound(weights);
            return datas[key];
        }
    }
}
