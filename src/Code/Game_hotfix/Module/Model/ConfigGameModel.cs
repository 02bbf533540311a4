/*
 * Keeps game config rows under the key CONFIG_GAME. After initDataListener registers that key,
 * each JSON row given to updateCommandData becomes a ConfigGameVo, filled by initData and stored
 * in confs by Id.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 游戏配置
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class ConfigGameModel : BaseModel<ConfigGameModel>, IBaseModel
    {
    
        public Dictionary<int, ConfigGameVo> confs = new Dictionary<int,ConfigGameVo>();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_GAME");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new ConfigGameVo();
            vo.initData(obj);
            // Indexer assignment lets a later row with the same Id overwrite the earlier one.
            this.confs[vo.Id] = vo;
        }

    }

    

}
