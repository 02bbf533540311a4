/*
 * Collects map config rows. After initDataListener subscribes to "CONFIG_MAP", each
 * updateCommandData call builds a ConfigMapVo from the JSON and stores it in confs by its Id.
 */
namespace Code.Game_hotfix.Module.Model {
    using System;
    using System.Collections.Generic;
    using LitJson;
    using Game.GameCore;
    using Code.Game_hotfix.GameLib;

    public class ConfigMapModel : BaseModel<ConfigMapModel>, IBaseModel {
        public Dictionary<Int32, Code.Game_hotfix.Module.Model.ConfigMapVo> confs = new Dictionary<Int32, Code.Game_hotfix.Module.Model.ConfigMapVo>();
        public override void initDataListener()
        {
            this.setDataListen("CONFIG_MAP");
        }

        public override void updateCommandData(JsonData obj)
        {
            var configvo = new Code.Game_hotfix.Module.Model.ConfigMapVo();
            configvo.initData(obj);
            // A later row with the same Id replaces the earlier one.
            this.confs[configvo.Id] = configvo;
        }
    }
}
