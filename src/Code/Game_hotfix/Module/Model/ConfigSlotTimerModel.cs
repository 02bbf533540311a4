/*
 * Keeps slot-timer config rows under the key CONFIG_SLOT_TIMER. After initDataListener registers
 * that key, each JSON row given to updateCommandData becomes a ConfigSlotTimerVo, filled by
 * initData and stored in confs by Id.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 时间转轮定时配置
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class ConfigSlotTimerModel : BaseModel<ConfigSlotTimerModel>, IBaseModel
    {
    
        public Dictionary<int, ConfigSlotTimerVo> confs = new Dictionary<int,ConfigSlotTimerVo>();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_SLOT_TIMER");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new ConfigSlotTimerVo();
            vo.initData(obj);
            // A duplicate Id replaces the stored row instead of throwing.
            this.confs[vo.Id] = vo;
        }

    }

}
