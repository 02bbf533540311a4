/*
 * Holds the user's building state pushed under DATA_USER_BUILDING_INFO, sends building upgrade
 * requests, and looks up building prices in the map config for the user's current city. Each push
 * is merged into the same data object by initData.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User.VO;
using Game.GameCore;
using LitJson;
using System;
using System.Collections;

namespace Code.Game_hotfix.Module.Model.User
{
    public class UserBuildingsModel : BaseModel<UserBuildingsModel>, IBaseModel
    {
        public UserBuildingsVo data = new UserBuildingsVo();

        public override void initDataListener()
        {
            setDataListen("DATA_USER_BUILDING_INFO", false, false);
        }

        public override void updateCommandData(JsonData obj)
        {
            data.initData(obj);

        }

        public void API_upBuilding(string building_type, Action cb)
        {
            string api = "Buildings/upBuildings";
            Hashtable ht = new Hashtable();
            ht.Add("building_type", building_type);
            // Only the building type is sent; cb is handed straight to request.
            request(api, ht, cb);

        }


        /// <summary>
        /// Picks the price field for type letters "a" to "e" from ConfigMapModel's entry for
        /// data.city_id; any other type returns 0. If confs has no entry for that city_id, the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public long getNextBuildingPirce(string buildingType, int level)
        {
            
            // city_id comes from the last building push, so the price follows whatever city that
            // push set.
            int city_id = this.data.city_id;
            long nextBuildingPrice = 0;

            switch (buildingType)
            {
                case "a":
                    //当后一位需要的价格
                    nextBuildingPrice = ConfigMapModel.getInstance().confs[city_id].buildinga_price;
                    break;
                case "b":
                    //当后一位需要的价格
                    nextBuildingPrice = ConfigMapModel.getInstance().confs[city_id].buildingb_price;
                    break;
                case "c":
                    //当后一位需要的价格
                    nextBuildingPrice = ConfigMapModel.getInstance().confs[city_id].buildingc_price;
                    break;
                case "d":
                    //当后一位需要的价格
                    nextBuildingPrice = ConfigMapModel.getInstance().confs[city_id].buildingd_price;
                    break;
                case "e":
                    //当后一位需要的价格
                    nextBuildingPrice = ConfigMapModel.getInstance().confs[city_id].buildinge_price;
                    break;
            }
            return nextBuildingPrice;
        }

    }
}
