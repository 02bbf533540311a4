/*
 * Keeps activity-rank config rows under the key CONFIG_ACTIVITY_RANK. After initDataListener
 * registers that key through setDataListen, each JSON row passed to updateCommandData becomes a
 * ConfigActivityRankVo, filled by initData and stored in confs by Id.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 活动排行
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class ConfigActivityRankModel : BaseModel<ConfigActivityRankModel>, IBaseModel
    {
    
        public Dictionary<int, ConfigActivityRankVo> confs = new Dictionary<int,ConfigActivityRankVo>();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_ACTIVITY_RANK");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new ConfigActivityRankVo();
            vo.initData(obj);
            // This uses indexer assignment, not Add, so a row whose Id is already stored replaces
            // the old one instead of throwing.
            this.confs[vo.Id] = vo;
        }

    }

    

}
