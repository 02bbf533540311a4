/*
 * Gives each model type one lazily created instance and a shared HTTP request path that feeds
 * server results to models through ModelEventManager. getInstance builds the instance under a lock
 * and calls init, initDataListener and initDataVo in that order, so listeners registered with
 * setDataListen exist before data setup. A request adds module and action fields, ModelHelper's
 * extra fields, a uuid-based MD5 signature and the version, then posts to baseUrl plus "api". It
 * walks the returned JSON array, dispatches each action_data under its action_key, and only then
 * calls the caller's callback.
 */
using System;
using System.Collections;
using Code.Game_hotfix.Module;
using Code.Game_hotfix.Module.Model.Ad;
using DG.Tweening;
using Game.GameCore;
using LitJson;

namespace Code.Game_hotfix.GameLib
{
    /// <summary>
    /// The static instance is kept per closed generic type, so BaseModel&lt;A&gt; and
    /// BaseModel&lt;B&gt; each hold their own singleton.
    /// </summary>
    public class BaseModel<T> where T : class, IBaseModel, new()
    {
        static readonly object syslock = new object();
        private static T _instance;

        /// <summary>
        /// 获取当前对象类单例
        /// </summary>
        /// <returns></returns>
        public static T getInstance()
        {
            // Double-checked locking: the outer check avoids the lock once the instance exists,
            // and the inner one stops a thread that waited on the lock from creating a second
            // instance. _instance is assigned before init runs, so a nested getInstance for the
            // same type during init returns the partly set-up object.
            if (_instance == null)
            {
                lock (syslock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                        _instance.init();
                        _instance.initDataListener();
                        _instance.initDataVo();
                    }
                }
            }

            return _instance;
        }

        public virtual void init()
        {
        }

        public virtual void initDataVo()
        {
        }

        public virtual void initDataListener()
        {
        }

        /// <summary>
        /// 设置数据监听状态
        /// </summary>
        public void setDataListen(string listenKey, bool isBothOnBeforeListen = false, bool isBothOnAfterListen = false)
        {
            // The main listener receives the JsonData. The optional before and after listeners
            // take no arguments and fire around it, because DispatchEvent raises key_before, key
            // and key_after in that order.
            ModelEventManager.AddEventListener(listenKey, updateCommandData);
            if (isBothOnBeforeListen)
            {
                ModelEventManager.AddEventListenerOnBefore(listenKey, updateCommandDataOnBefore);
            }

            if (isBothOnAfterListen)
            {
                ModelEventManager.AddEventListenerOnAfter(listenKey, updateCommandDataOnAfter);
            }
        }

        protected virtual void updateCommandDataOnAfter()
        {
        }

        protected virtual void updateCommandDataOnBefore()
        {
        }

        /// <summary>
        /// 数据更新
        /// </summary>
        public virtual void updateCommandData(JsonData obj)
        {
        }

        protected void updateData(string common_key, JsonData data)
        {
        }

        /// <summary>
        /// 网络请求接口
        /// </summary>
        /// <param name="key"></param>
        /// <param name="datas"></param>
        /// <param name="cb"></param>
        protected void request(string key, Hashtable datas, Action cb, Action beforeAction = null,
            bool isShowModalRun = true, Action reqerr = null)
        {
            // Always sends with isResendData false, so module, action and the extra fields are
            // added. cb is wrapped in a lambda and invoked on success, so it must not be null.
            _request(key, datas, () => { cb(); }, beforeAction, isShowModalRun);
        }

        /// <summary>
        /// 添加额外的网络请求数据
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        protected Hashtable addExtServerData(Hashtable datas)
        {
            // Copies every entry of ModelHelper._extHash into datas and returns the same table.
            // Hashtable.Add throws if datas already holds one of those keys.
            ModelHelper modelHelper = ModelHelper.getInstance();
            if (modelHelper._extHash != null)
            {
                foreach (DictionaryEntry item in ModelHelper.getInstance()._extHash)
                {
                    datas.Add(item.Key, item.Value);
                }
            }

            return datas;
        }

        /// <summary>
        /// 网络请求
        /// </summary>
        /// <param name="key"></param>
        /// <param name="datas"></param>
        /// <param name="cb"></param>
        /// <param name="isShowModalRun">是否显示模态图层</param>
        /// <param name="isResendData">是否重新发送请求</param>
        private void _request(string key, Hashtable datas, Action cb, Action beforeAction = null,
            bool isShowModalRun = true, bool isResendData = false)
        {
            // The global before-send hook runs first on every request, before any field is added.
            if (ModelHelper.getInstance()._sendBeforeAction != null)
            {
                ModelHelper.getInstance()._sendBeforeAction();
            }

            string url = ModelHelper.getInstance().baseUrl;
            // Example: "index/user/login" splits into 3 parts, giving module "user" and action
            // "login", and "user/login" gives the same. Any other part count adds neither field.
            string[] tempStrs = key.Split('/');

            //如果是自动登录模式，不存在key的分布参数，所有检测关键层级格式
            if (!isResendData)
            {
                if (tempStrs.Length == 3)
                {
                    datas.Add("module", tempStrs[1]);
                    datas.Add("action", tempStrs[2]);
                }
                else if (tempStrs.Length == 2)
                {
                    datas.Add("module", tempStrs[0]);
                    datas.Add("action", tempStrs[1]);
                }

                datas = addExtServerData(datas);
                // datas is passed through WatchAdModel's ExtWatchRecord, and the table it returns
                // is what gets sent.
                datas = BaseModel<WatchAdModel>.getInstance().ExtWatchRecord(datas);
            }

            // The key from ModelHelper, joined with a fixed suffix, forms the base of the request
            // signature.
            string s = ModelHelper.getInstance().getSecretKey() + "SECRET_SALT_PLACEHOLDER";

            // Signature: CommonsFunc.uuid gives the per-request value. str_to_key is the MD5 of
            // key, suffix and uuid, and server_imei is the MD5 of the first 10 characters of
            // str_to_key plus the uuid again. The uuid and server_imei are both sent.
            string date_time = CommonsFunc.uuid();
            string str_to_key = CommonsFunc.MD5P(s + date_time);
            string server_imei = CommonsFunc.MD5P(str_to_key.Substring(0, 10) + date_time);
            // Hashtable.Add throws on duplicate keys, so the caller's datas must not already
            // contain server_time, server_imei or version.
            datas.Add("server_time", date_time);
            datas.Add("server_imei", server_imei);
            datas.Add("version", GameConfig.version);

            // The after-send hook receives the request key once every field is in place.
            if (ModelHelper.getInstance()._sendAfterAction != null)
            {
                ModelHelper.getInstance()._sendAfterAction(key);
            }

            url += "api";
            if (isShowModalRun)
            {
                // The modal shown here is hidden at the start of the response callback, for
                // success and failure alike.
                Module.ModuleHelper.ShowModal();
            }

            HttpClient.getInstance().post(url, datas, (issucc, result) =>
            {
                if (isShowModalRun)
                {
                    Module.ModuleHelper.HideModal();
                }


                if (issucc)
                {
                    if (beforeAction != null)
                    {
                        beforeAction();
                    }

                    if (GameConfig.isDebug)
                    {
                        debuglog("http url=>" + url + "===" + datas["module"] + "/" + datas["action"]);
                        debuglog("http result=>" + result);
                    }

                    // The response must be a JSON array of rows, each carrying action_key and
                    // action_data.
                    JsonData root = JsonMapper.ToObject(result);
                    for (int i = 0; i < root.Count; i++)
                    {
                        JsonData rowData = root[i];
                        string common_key = rowData["action_key"].ToString();
                        JsonData data = rowData["action_data"];

                        // For an error_msg row the error hook runs, and
                        // ModelHelper.CheckErrorBreak returns true after it. The callback
                        // therefore returns here: later rows are not dispatched and cb is not
                        // called.
                        if (common_key == "error_msg")
                        {
                            if (ModelHelper.getInstance().CheckErrorBreak(common_key, rowData))
                            {
                                return;
                            }
                        }

                        if (common_key == "command_key")
                        {
                            debuglog(JsonMapper.ToJson(rowData));
                            debuglog("errorcode=" + data);
                        }

                        // A listener exception is logged, and the loop continues with the next
                        // row.
                        try
                        {
                            ModelEventManager.DispatchEvent(common_key, data);
                        }
                        catch (Exception e)
                        {
                            debuglog(e.Message);
                            debuglog(common_key + "=============error:" + JsonMapper.ToJson(data));
                        }
                    }

                    // cb runs only after every row has been dispatched, so models hold the new
                    // data before the caller reads them.
                    cb();
                }
                else
                {
                    // The alert appears only in debug builds, while the network error hook runs in
                    // every failure case.
                    if (GameConfig.isDebug)
                    {
                        debuglog("http url=>" + url + "===" + datas["module"] + "/" + datas["action"]);
                        debuglog("http result=>" + result);
                        Module.ModuleHelper.ShowAlertWindow("网络异常,请稍后尝试.", () => { }, null, "系统提示", "", "", true);
                    }
                    ModelHelper.getInstance().NetErrorCallbackI();
                    debuglog("请求失败。。。。。返回");
                }
            });
        }

        /// <summary>
        /// Writes to the Unity log only when GameConfig.isDebug is set.
        /// </summary>
        public void debuglog(string msg)
        {
            if (GameConfig.isDebug)
            {
                UnityEngine.Debug.Log(msg);
            }
        }
    }
}
