/*
 * Keeps per-user action counters pushed under DATA_USER_ACTION_COUNT in a two-level map, flag_id
 * then key_type, and reads the daily swap_redcoin count from it.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User.VO;
using Game.GameCore;
using LitJson;
using System.Collections.Generic;

namespace Code.Game_hotfix.Module.Model.User
{
    /// <summary>
    /// 这个Model是 累加的用户计数 易于获取 适用于领取 签到 等各方功能
    /// </summary>
    public class UserActionCountModel : BaseModel<UserActionCountModel>, IBaseModel
    {
        /// <summary>
        /// 数据结构 第一级FlagID 第二级别key_type
        /// </summary>
        public Dictionary<string, Dictionary<string, UserActionCountVo>> datas = new Dictionary<string, Dictionary<string, UserActionCountVo>>();

        public override void initDataListener()
        {
            setDataListen("DATA_USER_ACTION_COUNT", false, false);
        }

        public override void updateCommandData(JsonData obj)
        {

            UserActionCountVo vo = new UserActionCountVo();
            vo.initData(obj);
            if (!datas.ContainsKey(vo.flag_id))
            {
                datas[vo.flag_id] = new Dictionary<string, UserActionCountVo>();
            }
            // The inner map is created the first time a flag_id is seen; a later push with the
            // same flag_id and key_type replaces the earlier counter.
            datas[vo.flag_id][vo.key_type] = vo;
        }



        /// <summary>
        /// Returns 0 when either the swap_redcoin flag or its "day" entry is missing, so callers
        /// get 0 before the first push rather than an exception.
        /// </summary>
        public long getSwapCount()
        {
            if (!datas.ContainsKey("swap_redcoin"))
            {
                return 0;
            }
            if (!datas["swap_redcoin"].ContainsKey("day"))
            {
                return 0;
            }
            return datas["swap_redcoin"]["day"].action_count;
        }


    }
}
