/*
 * Holds the normal video ad configs pushed under CONFIG_AD_CONFIG_NORMAL_VIDEO, keyed by Id, and
 * picks one by weight through ConfigAdVo.roundAdConfig, logging the pick.
 */
using UnityEngine;
using System.Collections.Generic;
using Code.Game_hotfix.GameLib;
using LitJson;

namespace Code.Game_hotfix.Module.Model.ConfigAd
{
    using Code.Game_hotfix.Module.Model.ConfigAd.Vo;

    public class ConfigModelConfigAdNormalVideoModel : BaseModel<ConfigModelConfigAdNormalVideoModel>, IBaseModel
    {
        
        public Dictionary<string, ConfigAdVo> confs = new Dictionary<string, ConfigAdVo>();

        public override void initDataListener()
        {
            setDataListen("CONFIG_AD_CONFIG_NORMAL_VIDEO", false, false);
        }


        public override void updateCommandData(JsonData obj)
        {
            ConfigAdVo vo = new ConfigAdVo();
            vo.initData(obj);
            // A push with an existing Id overwrites the earlier config.
            this.confs[vo.Id] = vo;
        }
        public void clearConfigs()
        {
            this.confs.Clear();
        }

        public ConfigAdVo roundAd()
        {
            ConfigAdVo ad = ConfigAdVo.roundAdConfig(this.confs);
            // roundAdConfig returns a new config when the map is empty, so the log runs even
            // before any config has arrived.
            Debug.Log("roundAd=============" + ad.Id);
            return ad;
        }
    }
}
