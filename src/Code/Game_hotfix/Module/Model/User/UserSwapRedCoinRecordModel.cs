/*
 * Stores redeem records by id as they arrive on the USER_SWAP_REDCOIN_RECORD listener, and
 * requests the list through User/swap_record via API_getRecord.
 */
using System.Collections;
using System.Collections.Generic;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User.VO;
using Game.Library;

namespace Code.Game_hotfix.Module.Model.User
{
    /// <summary>
    /// 兑换记录表
    /// </summary>
    public class UserSwapRedCoinRecordModel : BaseModel<UserSwapRedCoinRecordModel>, IBaseModel
    {
        public Dictionary<long, UserSwapRedCoinRecordVo> datas = new Dictionary<long, UserSwapRedCoinRecordVo>();

        public override void initDataListener()
        {
            setDataListen("USER_SWAP_REDCOIN_RECORD");
        }

        /// <summary>
        /// A record whose id already exists replaces the old one. Nothing in this class removes
        /// entries.
        /// </summary>
        public override void updateCommandData(LitJson.JsonData obj)
        {
            UserSwapRedCoinRecordVo vo = new UserSwapRedCoinRecordVo();
            vo.initData(obj);
            datas[vo.id] = vo;
        }

        /// <summary>
        /// Sends an empty parameter table and passes cb to request as is.
        /// </summary>
        public void API_getRecord(System.Action cb)
        {
            string url = "User/swap_record";
            Hashtable ht = new Hashtable();

            request(url, ht, cb);
        }
    }
}
