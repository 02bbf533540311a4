/*
 * Keeps daily-reward config rows under the key CONFIG_DAILY_REWARD. After initDataListener
 * registers that key, each JSON row given to updateCommandData becomes a ConfigDailyRewardVo,
 * filled by initData and stored in confs by Id.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 登录每日奖励
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class ConfigDailyRewardModel : BaseModel<ConfigDailyRewardModel>, IBaseModel
    {
    
        public Dictionary<int, ConfigDailyRewardVo> confs = new Dictionary<int,ConfigDailyRewardVo>();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_DAILY_REWARD");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new ConfigDailyRewardVo();
            vo.initData(obj);
            // A row with an Id already in confs replaces the stored one rather than throwing.
            this.confs[vo.Id] = vo;
        }

    }

    

}
