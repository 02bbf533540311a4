/*
 * Keeps a single wheel-reward config object rather than a table. Each update under
 * CONFIG_WHEEL_REWARD refills the same ConfigWheelRewardVo, and getDatas splits its items string
 * into key and value pairs for callers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 时间转轮
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class ConfigWheelRewardModel : BaseModel<ConfigWheelRewardModel>, IBaseModel
    {
    
        /// <summary>
        /// This single instance is created once, and every update calls initData on it instead of
        /// replacing it.
        /// </summary>
        public ConfigWheelRewardVo data = new ConfigWheelRewardVo();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_WHEEL_REWARD");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            this.data.initData(obj);
        }
        ////////////////////////////////
        //接口
        ////////////////////////////////
        public List<WheelRewardInfo> getDatas()
        {
            List<WheelRewardInfo> lists = new List<WheelRewardInfo>();
            // items must be comma-separated key:value pieces. For example, "a:1,b:2" yields two
            // entries, (a, 1) and (b, 2). Each piece needs a colon, because itemStr[1] is read
            // without a check.
            var strs = data.items.Split(',');
            foreach (var item in strs)
            {
                var itemStr = item.Split(':');
                WheelRewardInfo info = new WheelRewardInfo();
                info.item_key = itemStr[0];
                info.item_value = itemStr[1];

                lists.Add(info);
            }
            return lists;
        }

    }

    /// <summary>
    /// Holds one parsed wheel reward: the text before the colon as item_key and the text after it
    /// as item_value.
    /// </summary>
    public class WheelRewardInfo
    {
        public string item_key;
        public string item_value;
    }

}
