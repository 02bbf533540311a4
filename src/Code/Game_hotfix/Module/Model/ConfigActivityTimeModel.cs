/*
 * Keeps activity-time config rows under the key CONFIG_ACTIVITY_TIME. After initDataListener
 * registers that key, each JSON row given to updateCommandData becomes a ConfigActivityTimeVo,
 * filled by initData and stored in confs by Id.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 活动时间
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class ConfigActivityTimeModel : BaseModel<ConfigActivityTimeModel>, IBaseModel
    {
    
        public Dictionary<int, ConfigActivityTimeVo> confs = new Dictionary<int,ConfigActivityTimeVo>();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_ACTIVITY_TIME");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new ConfigActivityTimeVo();
            vo.initData(obj);
            // Indexer assignment means a repeated Id overwrites the earlier row instead of
            // throwing.
            this.confs[vo.Id] = vo;
        }

    }

    

}
