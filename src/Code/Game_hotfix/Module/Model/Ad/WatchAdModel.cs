/*
 * Tracks ad state in a singleton model: a server flag asking for a close-window ad, a queue of
 * watched-ad records, and per-window timestamps that space out normal ads. Pushes under
 * DATA_CheckCloseWinAdShowINFO reach updateCommandData, and checkShowCloseWinAd uses up that flag
 * once. addWatchRecord fills the queue, and ExtWatchRecord later empties it into request
 * parameters as a JSON array string with a time value and a shortened double MD5 check. Four API
 * methods post to Advideo endpoints with no parameters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;

namespace Code.Game_hotfix.Module.Model.Ad
{
    using Code.Game_hotfix.Module.Model.Ad.Vo;
    using Code.Game_hotfix.Module.Model.GameSys;
    using Code.Game_hotfix.Module.Model.User;
    using Game.GameCore;
    using Game.Library;
    using Newtonsoft.Json;

    public class WatchAdModel : BaseModel<WatchAdModel>, IBaseModel
    {

        

        /// <summary>
        /// Ad records waiting to be sent; addWatchRecord appends to it and ExtWatchRecord empties
        /// it once the records are serialized.
        /// </summary>
        public List<AdInfo> watchRecord = new List<AdInfo>();
        /// <summary>
        /// First part of the string hashed in ExtWatchRecord.
        /// </summary>
        private string hashkey = "HASH_KEY_PLACEHOLDER";

        
        public override void initDataListener()
        {
            setDataListen("DATA_CheckCloseWinAdShowINFO", false, false);
        }

        
        public WatchAdVo data = new WatchAdVo();

        

        /// <summary>
        /// Returns data only while the flag is 1 and resets the flag to 0 first, so a second call
        /// returns null until another push sets the flag again.
        /// </summary>
        public WatchAdVo checkShowCloseWinAd()
        {
            if (data.is_show_closewin_ad == 1)
            {
                data.is_show_closewin_ad = 0;
                return data;
            }
            return null;
        }

        /// <summary>
        /// trans_id of the last accepted record; addWatchRecord compares against it to drop an
        /// immediate repeat of the same transaction.
        /// </summary>
        public string lastTrainId = "";
        public override void updateCommandData(JsonData obj)
        {
            WatchAdVo pushed = new WatchAdVo();
            pushed.initData(obj);
            // A push whose flag is 0 is discarded entirely, so it can't clear a pending
            // close-window ad request; only pushes with a nonzero flag overwrite data.
            if (pushed.is_show_closewin_ad == 0)
            { 
                return;
            }
            data.initData(obj);
        }

        /// <summary>
        /// Each of the four Advideo calls sends an empty parameter table and hands cb straight to
        /// request.
        /// </summary>
        public void API_quickReconvertSpin(Action cb)
        {
            string api = "Advideo/spin_cd";
            Hashtable ht = new Hashtable();
            request(api, ht, cb);
        }

        public void API_AdGiftReward(Action cb)
        {
            string api = "Advideo/gift_reward";
            Hashtable ht = new Hashtable();
            request(api, ht, cb);
        }

        public void API_AnswerRewardAd(Action cb)
        {
            string api = "Advideo/answer_reward";
            Hashtable ht = new Hashtable();
            request(api, ht, cb);
        }

        public void API_ADRedReward(Action cb) {
            string api = "Advideo/red_reward";
            Hashtable ht = new Hashtable();
            request(api, ht, cb);
        }

        public void addWatchRecord(AdInfo info)
        {
            // Only the most recent id is compared, so a repeat with another record in between is
            // still added.
            if (!lastTrainId.IsNullOrEmpty() && lastTrainId == info.trans_id)
            {
                return;
            }

            // Records with an ecpm of zero or less are dropped and leave lastTrainId unchanged.
            if (info.ecpm <= 0)
            {
                return;
            }
            lastTrainId = info.trans_id;
            watchRecord.Add(info);
        }

        public bool checkShowCloseWindowNormalAd(string window_key = "default")
        {

            string key = "show_ad_" + window_key;
            // Each window_key gets its own stored time under "show_ad_" plus the key, so windows
            // are spaced out separately using GameSysModel's show_normal_ad_timegap.
            return getAndSetPlayTime(key, GameSysModel.getInstance().data.show_normal_ad_timegap);
        }

        public bool checkShowBottomAd(string window_key = "bottom")
        {
            return false;
        }

        /// <summary>
        /// Returns true and stores the current server time (cast to int) when no time is stored yet
        /// or the gap has passed; otherwise returns false and stores nothing. Example: stored 1000,
        /// gap 60: at time 1060 it returns false, at 1061 it returns true and stores 1061.
        /// </summary>
        private bool getAndSetPlayTime(string key, long paly_gap_time)
        {
            int play_time = SysPlayerPrefs.GetValue<int>(key);
            //默认是0 表示啥都没有，需要特殊更新
            if (play_time <= 0)
            {
                SysPlayerPrefs.Save(key, (int)BaseModel<GameSysModel>.getInstance().getGameServerTime());
                return true;
            }
            if (BaseModel<GameSysModel>.getInstance().getGameServerTime() > play_time + paly_gap_time)
            {
                SysPlayerPrefs.Save(key, (int)BaseModel<GameSysModel>.getInstance().getGameServerTime());
                return true;
            }
            return false;
        }

        public Hashtable ExtWatchRecord(Hashtable hash)
        {
            // With no user id yet, the hash is returned as is and the queue is kept for a later
            // call.
            if (BaseModel<UserModel>.getInstance().data.user_id <= 0)
            {
                return hash;
            }
            if (watchRecord.Count <= 0)
            {
                return hash;
            }
            string watchVideo = "";

            foreach (var item in watchRecord)
            {
                // The current user id is stamped onto each record when it is sent, not when it is
                // recorded.
                item.user_id = BaseModel<UserModel>.getInstance().data.user_id;
                if (item.user_id <= 0)
                {
                    return hash;
                }
                // Records are joined by commas and then wrapped in brackets, giving a JSON array
                // string such as [{...},{...}] for two records.
                if (watchVideo != "")
                {
                    watchVideo += "," + JsonConvert.SerializeObject(item);
                }
                else
                {
                    watchVideo = JsonConvert.SerializeObject(item);
                }
            }
            if (watchVideo != "")
            {
                watchVideo = "[" + watchVideo + "]";
            }
            // The queue is emptied here, before the request that carries these records is made,
            // whatever its outcome.
            watchRecord.Clear();
            // Hashtable.Add throws if the hash already holds wr, wrt or wrhash, so one hash can go
            // through this method at most once.
            hash.Add("wr", watchVideo);
            string wrt = BaseModel<GameSysModel>.getInstance().getGameServerTime().ToString();
            hash.Add("wrt", wrt);
            
            string wruKey = "WRU_KEY_PLACEHOLDER";
            // The check is MD5 of hashkey, wruKey, the array string and the time joined together;
            // the first third of that digest is hashed again and the first third of the result is
            // kept. For a 32-character digest, 10 characters are hashed and 10 kept.
            string wr_md5 = CommonsFunc.MD5P(this.hashkey + wruKey + watchVideo + wrt);
            string wrhash = CommonsFunc.MD5P(wr_md5.Substring(0, wr_md5.Length / 3));
            wrhash = wrhash.Substring(0, wrhash.Length / 3);
            hash.Add("wrhash", wrhash);
            return hash;
        }
    }
}
