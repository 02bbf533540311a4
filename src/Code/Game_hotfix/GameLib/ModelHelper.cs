/*
 * Holds the process-wide settings that the BaseModel request path reads: base URL, extra fields
 * for every request, the signing key, before and after send hooks, and error callbacks.
 * initModelBase must run before any request, since it supplies baseUrl and _extHash; setExtHash
 * also needs _extHash to be non-null. initModeListen creates the listed model singletons so their
 * data listeners exist before responses are dispatched, and clearData empties the user-side
 * models.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.Ad;
using Code.Game_hotfix.Module.Model.ConfigAd;
using Code.Game_hotfix.Module.Model.ConfigWord;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;
using Game.GameCore;
using LitJson;
using UnityEngine;

namespace Code.Game_hotfix.GameLib
{
    public class ModelHelper
    {
        /// <summary>
        /// Created on the first getInstance call, with no locking.
        /// </summary>
        private static ModelHelper instance;
        private string _secret_key = "SECRET_KEY_PLACEHOLDER";
        /// <summary>
        /// Merged into every request with Hashtable.Add after module and action are set. A key here
        /// that matches module, action, server_time, server_imei or version makes that Add throw.
        /// </summary>
        public Hashtable _extHash;
        public string baseUrl;
        public Action _sendBeforeAction;
        public Action<string> _sendAfterAction;
        private Action<string, JsonData> _CheckErrorBreakFunc;
        private Action CallNetErrorCallbackIFunc;
        public Dictionary<string, bool> modalWhiteList = new Dictionary<string, bool>();

        public static ModelHelper getInstance()
        {
            if (instance == null)
            {
                instance = new ModelHelper();
            }

            return instance;
        }

        public void initModeListen()
        {
            // Each call creates its model on first use, which runs init, initDataListener and
            // initDataVo; later calls return the existing instance.
            BaseModel<ConfigModelConfigAdSplashModel>.getInstance();
            BaseModel<ConfigAdHalfNewNativeModel>.getInstance();
            BaseModel<ConfigAdBottomModel>.getInstance();
            BaseModel<ConfigModelConfigAdNormalVideoModel>.getInstance();
            BaseModel<ConfigModelConfigAdRewardVideoModel>.getInstance();
            BaseModel<ConfigMapModel>.getInstance();
            BaseModel<ConfigActivityRankModel>.getInstance();
            BaseModel<ConfigActivityTimeModel>.getInstance();
            BaseModel<ConfigDailyRewardModel>.getInstance();
            BaseModel<ConfigGameModel>.getInstance();
            BaseModel<ConfigSlotTimerModel>.getInstance();
            BaseModel<ConfigTaskModel>.getInstance();
            BaseModel<ConfigWheelRewardModel>.getInstance();
            BaseModel<UserModel>.getInstance();
            BaseModel<UserSessionModel>.getInstance();
            BaseModel<UserBookModel>.getInstance();
            BaseModel<ConfigBookModel>.getInstance();
            BaseModel<ConfigXyModel>.getInstance();
            BaseModel<UserLearnWordsModel>.getInstance();
            BaseModel<UserCollectWordModel>.getInstance();
            BaseModel<WordInfoModel>.getInstance();
            BaseModel<UserEbbinghausCollectModel>.getInstance();
            BaseModel<UserEbbinghausLearnModel>.getInstance();
            BaseModel<BookInfoModel>.getInstance();
            BaseModel<UserErrorWordModel>.getInstance();
        }

        public void clearData()
        {
            // Only the user-owned models are cleared here; the config models are not touched.
            BaseModel<UserModel>.getInstance().clearUserData();
            BaseModel<UserBookModel>.getInstance().clearAll();
            BaseModel<UserEbbinghausCollectModel>.getInstance().clear();
            BaseModel<UserEbbinghausLearnModel>.getInstance().clear();
            BaseModel<UserErrorWordModel>.getInstance().clear();
            BaseModel<UserLearnWordsModel>.getInstance().clear();
            BaseModel<UserCollectWordModel>.getInstance().clear();
        }


        /// <summary>
        /// 设置发送数据附加数据设置
        /// </summary>
        /// <param name="key_name"></param>
        /// <param name="val"></param>
        public void setExtHash(string key_name, string val)
        {
            // Overwrites an existing key and adds a new one otherwise, so repeated calls do not
            // throw. A string value and a long value under the same key replace each other.
            if (_extHash.ContainsKey(key_name))
            {
                _extHash[key_name] = val;
            }
            else
            {
                _extHash.Add(key_name, val);
            }
        }

        /// <summary>
        /// 设置发送数据附加数据设置
        /// </summary>
        /// <param name="key_name"></param>
        /// <param name="val"></param>
        public void setExtHash(string key_name, long val)
        {
            if (_extHash.ContainsKey(key_name))
            {
                _extHash[key_name] = val;
            }
            else
            {
                _extHash.Add(key_name, val);
            }
        }

        public string getSecretKey()
        {
            return _secret_key;
        }

        /// <summary>
        /// _sendAfterAction is not part of this setup; it is assigned through its public field.
        /// </summary>
        public void initModelBase(string url, Hashtable extHash, System.Action sendBeforeAction,
            Action netErrorCallbackFunc,
            System.Action<string, JsonData> CheckErrorBreakFunc)
        {
            baseUrl = url;
            _extHash = extHash;
            _sendBeforeAction = sendBeforeAction;
            CallNetErrorCallbackIFunc = netErrorCallbackFunc;
            _CheckErrorBreakFunc = CheckErrorBreakFunc;
        }

        /// <summary>
        /// Dictionary.Add rejects keys that are already present, so calling this a second time
        /// throws.
        /// </summary>
        public void addModalWhiteList()
        {
            modalWhiteList.Add("Service/update", true);
            modalWhiteList.Add("index/user/login", true);
            modalWhiteList.Add("user/login", true);
        }

        public void NetErrorCallbackI()
        {
            // With no callback registered, the failure path does nothing further here.
            if (CallNetErrorCallbackIFunc != null)
            {
                CallNetErrorCallbackIFunc();
            }
        }

        /// <summary>
        /// Calls the hook when one is set and returns true in every case. BaseModel therefore stops
        /// handling a response at its first error_msg row.
        /// </summary>
        public bool CheckErrorBreak(string command_key, JsonData rowData)
        {
            if (_CheckErrorBreakFunc != null)
            {
                _CheckErrorBreakFunc(command_key, rowData);
            }

            return true;
        }
    }
}
