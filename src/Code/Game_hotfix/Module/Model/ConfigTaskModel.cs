/*
 * Keeps task config rows under the key CONFIG_TASK. After initDataListener registers that key,
 * each JSON row given to updateCommandData becomes a ConfigTaskVo, filled by initData and stored
 * in confs by Id.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 任务
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class ConfigTaskModel : BaseModel<ConfigTaskModel>, IBaseModel
    {
    
        public Dictionary<int, ConfigTaskVo> confs = new Dictionary<int,ConfigTaskVo>();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_TASK");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new ConfigTaskVo();
            vo.initData(obj);
            // Indexer assignment lets a repeated Id overwrite the earlier task row.
            this.confs[vo.Id] = vo;
        }

    }

    

}
