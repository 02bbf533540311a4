/*
 * Holds the half-screen native ad configs pushed under CONFIG_AD_CONFIG_HALF_NEW_NATIVE, keyed by
 * Id, and picks one by weight through ConfigAdVo.roundAdConfig.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.ConfigAd
{
    using Code.Game_hotfix.Module.Model.ConfigAd.Vo;

    public class ConfigAdHalfNewNativeModel : BaseModel<ConfigAdHalfNewNativeModel>, IBaseModel
    {
        
        public Dictionary<string, ConfigAdVo> confs = new Dictionary<string, ConfigAdVo>();

        public override void initDataListener()
        {
            setDataListen("CONFIG_AD_CONFIG_HALF_NEW_NATIVE", false, false);
        }


        public override void updateCommandData(JsonData obj)
        {
            ConfigAdVo vo = new ConfigAdVo();
            vo.initData(obj);
            // A push with an existing Id overwrites the earlier config.
            this.confs[vo.Id] = vo;
        }
        /// <summary>
        /// After this, roundAd returns a new empty config until fresh pushes arrive.
        /// </summary>
        public void clearConfigs()
        {
            this.confs.Clear();
        }

        public ConfigAdVo roundAd()
        {
            return ConfigAdVo.roundAdConfig(this.confs);
        }

    }
}
