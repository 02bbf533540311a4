/*
 * Holds the logged-in user's record and wraps account server calls and locally stored consent
 * switches. Pushes under DATA_USER fill data and raise update_user_book_info. After a login call
 * gets its reply, user_id and the session pass_key are copied into ModelHelper's shared extra
 * hash, so they must already have been filled by the time that callback runs. Agreement flags and
 * the personalised-ad switch live in SysPlayerPrefs, not on the server.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.User.VO;
using Game.GameCore;
using Game.Library;
using LitJson;
using ServiceStack;
using System;
using System.Collections;
using UnityEngine;

namespace Code.Game_hotfix.Module.Model.User
{
    public class UserModel : BaseModel<UserModel>, IBaseModel
    {
        public UserVo data = new UserVo();

        public override void updateCommandData(JsonData obj)
        { 
            data.initData(obj);
            // Raised after every push, whether or not any field changed.
            GameEventManager.DispatchEvent("update_user_book_info", null);
        }


        /// <summary>
        /// 获取用户注册时间到现在是第几天
        /// </summary>
        /// <returns></returns>
        public int gapDaysWithRegister()
        {
            // Only the part of register_date before the first space is converted; a value with no
            // space is used whole.
            string[] dateAndTime = data.register_date.Split(' ');
            // Integer division by 86400 drops partial days, and a count too large for int makes
            // int.Parse throw. Example: a gap of 90000 gives 1 and a gap of 3600 gives 0, which is
            // returned as 1, so day 0 and day 1 both read as 1.
            int day = int.Parse(((GameSysModel.getInstance().getGameServerTime() - GameSysModel.getInstance().getSecondFromDate(dateAndTime[0])) / 86400).ToString());
            if (day == 0)
            {
                return 1;
            }
            return day;
        }

        /// <summary>
        /// 是否通过协议弹窗注册
        /// </summary>
        /// <returns></returns>
        public bool isAllowXY()
        {
            // Both the YHXY and YSXY flags must be stored as "1".
            return isAgreeYHXY() && isAgreeYSXY();
        }


        /// <summary>
        /// 获取个性化推荐开关，默认为开
        /// </summary>
        /// <returns></returns>
        public bool isAdPrivacy()
        {
            // An empty stored value is read as never set, so personalised ads default to on; once
            // saved, the stored bool is returned.
            if (SysPlayerPrefs.GetValue("isAdPrivacy") == "")
            {
                return true;
            }
            else
            {
                return SysPlayerPrefs.GetValue<bool>("isAdPrivacy");
            }

        }

        public void setAdPrivacy(bool isOpen)
        {
            // The ad SDK gets the inverse of the choice, so turning personalised ads on passes
            // false to setPrivacyConfig.
            SysPlayerPrefs.Save("isAdPrivacy", isOpen);
            ByteDance.Union.Singeton<GromoreFunctionScript>.Instance.setPrivacyConfig(!isOpen);
        }


        public bool isAgreeYHXY()
        {
            // Only the exact string "1" counts as agreed; any other saved value, or none, reads as
            // not agreed.
            return SysPlayerPrefs.GetValue("UserModel_yhxy") == "1";
        }
        public void setAgreeYHXY(string allow)
        {
            SysPlayerPrefs.Save("UserModel_yhxy", allow);
        }

        public void setAgreeYSXY(string allow)
        {
            SysPlayerPrefs.Save("UserModel_ysxy", allow);
        }

        public bool isAgreeYSXY()
        {
            return SysPlayerPrefs.GetValue("UserModel_ysxy") == "1";
        }




        public void API_report(string msg)
        {
            // A null or empty message sends nothing; when one is sent, the reply is ignored.
            if (msg.IsNullOrEmpty())
            {
                return;
            }
            string api = "User/ad_report";
            Hashtable ht = new Hashtable();
            ht.Add("report_msg", msg);
            request(api,
                 ht,
                  () =>
                  {

                  },
                  reqerr: null);
        }

        public void API_DesotryUserData(Action cb)
        {
            string api = "User/destory_user";
            Hashtable ht = new Hashtable();
            // cb is called from the success callback only; this method passes no error handler.
            request(api,
               ht,
                () =>
                {
                    cb();
                },
                reqerr: null);
        }
        public void API_RESETDATA(Action cb)
        {
            string api = "User/reset_all";
            Hashtable ht = new Hashtable();
            // Like the destroy call, cb runs only from the success callback and no error handler
            // is given.
            request(api,
                ht,
                () =>
                {
                    cb();
                },
                reqerr: null);
        }



        public void API_set_DailyLearnCount(int count, Action cb)
        {
            string api = "Word/set_DailyLearnCount";
            Hashtable ht = new Hashtable();
            // The count goes to the server as an int; the local data changes only if the server
            // pushes new user data.
            ht.Add("daily_learn_count", count);
            request(api, ht, cb);

        }

        /// <summary>
        /// 认证支付宝账号
        /// </summary>
        /// <param name="aliName"></param>
        /// <param name="aliRoot"></param>
        /// <param name="cb"></param>
        public void API_AliCheck(string aliName, string aliRoot, Action cb)
        {
            string api = "User/ali_check";
            Hashtable ht = new Hashtable();
            ht.Add("aliName", aliName);
            ht.Add("aliRoot", aliRoot);
            request(api, ht, cb);

        }

        /// <summary>
        /// 是否完成身份认证
        /// </summary>
        /// <returns></returns>
        public bool isIdCheck()
        {
            // Both id fields must differ from the empty string for the check to pass.
            return data.id_name != "" && data.id_number != "";
        }

        /// <summary>
        /// 是否完成支付宝认证
        /// </summary>
        /// <returns></returns>
        public bool isBindingAliAccount()
        {
            // Both the Alipay name and account must be non-empty for the binding to count.
            if(data.ali_name == "" || data.ali_account == ""){
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取总广告数据
        /// </summary>
        /// <param name="cb"></param>
        public void API_ADData(Action cb)
        {
            string api = "User/ad_data";
            Hashtable ht = new Hashtable();
            request(api, ht, cb);
        }

        public void clearUserData()
        {
            // data is replaced with a new object instead of being cleared in place, so code still
            // holding the old UserVo keeps its old values.
            this.data = new UserVo();
        }
 
        public override void initDataListener()
        {
            setDataListen("DATA_USER", false, false);
        }

        public void API_IdCheck(string name, string id_number, Action cb)
        {
            string api = "User/id_valide";
            Hashtable ht = new Hashtable();
            ht.Add("id_name", name);
            ht.Add("id_number", id_number);
            request(api,
                ht,
                cb);
        }
        /// <summary>
        /// 使用设备信息登录
        /// </summary>
        /// <param name="device_id"></param>
        /// <param name="device_type"></param>
        /// <param name="imei"></param>
        /// <param name="channel_id"></param>
        /// <param name="deviceJsonInfo"></param>
        /// <param name="package_name"></param>
        /// <param name="is_visual"></param>
        /// <param name="cb"></param>
        public void API_LoginNormal(string device_id,
            string device_type,
            string imei,
            string channel_id,
            string deviceJsonInfo,
            string package_name,
            bool is_visual,
            Action cb)
        {
            string api = "User/loginnormal";
            Hashtable ht = new Hashtable();
            ht.Add("device_type", device_type);
            ht.Add("device_id", device_id);
            ht.Add("channel_id", channel_id);
            ht.Add("package_name", package_name);
            // is_visual is sent as 1 or 0.
            ht.Add("is_visual", is_visual ? 1 : 0);
            ht.Add("imei", imei);
            ht.Add("android_device_info", deviceJsonInfo);

            request(api,
                ht,
                () =>
                {
                    // user_id and pass_key are read when the reply callback runs, so their values
                    // depend on pushes handled before it; cb is called only after both are stored.
                    ModelHelper.getInstance().setExtHash("user_id", this.data.user_id.ToString());
                    ModelHelper.getInstance().setExtHash("pass_key", UserSessionModel.getInstance().data.pass_key);
                    cb();
                },
                reqerr: null);
        }

        /// <summary>
        /// Same flow as API_LoginNormal, but it goes to User/login and also sends platform_uid,
        /// token and openID.
        /// </summary>
        public void API_Login(string platform_uid,
            string openid, string token, string device_type,
            string device_id,
            string imei,
            string channel_id,
            string deviceJsonInfo,
            string package_name,
            bool is_visual,
            Action cb)
        {
            string api = "User/login";
            Hashtable ht = new Hashtable();
            ht.Add("platform_uid", platform_uid);
            ht.Add("device_type", device_type);
            ht.Add("device_id", device_id);
            ht.Add("channel_id", channel_id);
            ht.Add("package_name", package_name);
            ht.Add("is_visual", is_visual ? 1 : 0);
            ht.Add("imei", imei);
            ht.Add("android_device_info", deviceJsonInfo);
            ht.Add("token", token);
            ht.Add("openID", openid);
            request(api,
                ht,
                () =>
                {
                    // As in API_LoginNormal, the user id and session key are copied into the
                    // shared extra hash before cb runs.
                    ModelHelper.getInstance().setExtHash("user_id", this.data.user_id.ToString());
                    ModelHelper.getInstance().setExtHash("pass_key", UserSessionModel.getInstance().data.pass_key);
                    cb();
                },
                reqerr: null);
        }
    }
}
