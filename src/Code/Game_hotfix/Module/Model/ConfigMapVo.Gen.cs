/*
 * Holds one map config row: an Id, which ConfigMapModel uses as its dictionary key, and five
 * building prices stored as 64-bit integers.
 */
namespace Code.Game_hotfix.Module.Model {
    using System;
    using LitJson;
    using Game.GameCore;

    public class ConfigMapVo : Code.Game_hotfix.GameLib.BaseVo {
        public System.Int32 Id {get;set;}
        public System.Int64 buildinga_price {get;set;}
        public System.Int64 buildingb_price {get;set;}
        public System.Int64 buildingc_price {get;set;}
        public System.Int64 buildingd_price {get;set;}
        public System.Int64 buildinge_price {get;set;}
    }
}
