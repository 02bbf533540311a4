/*
 * Stores server protocol-text rows under CONFIG_XY, keyed by a long Id. API_conf sends the
 * User/init_conf request, adding is_ios=1 on iOS builds, and calls the caller's callback from
 * inside the request's completion callback.
 */
using Code.Game_hotfix.GameLib;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Code.Game_hotfix.Module.Model
{

    /// <summary>
    /// 协议数据
    /// </summary>
    public class ConfigXyModel : BaseModel<ConfigXyModel>, IBaseModel
    {
        public Dictionary<long, ConfigXyVo> datas = new Dictionary<long, ConfigXyVo>();

        public override void initDataListener()
        {
            this.setDataListen("CONFIG_XY");
        }

        /// <summary>
        /// 初始化协议内容，(用来与服务器通信的，不是配置信息)
        /// </summary>
        public void API_conf(Action cb)
        {
            string method = "User/init_conf";
            Hashtable req = new Hashtable();

            //Android苹果包苹果支付专用,提审时需要
            if (GameEnv.isIos())
            {
                Debug.Log("ios=======================ios");
                // Only iOS builds send is_ios; on other platforms the request table stays empty.
                req.Add("is_ios", "1");
            }
            else
            {
                Debug.Log("not ios=======================not ios");
            }

            this.request(method, req, () =>
            {
                Debug.Log("rid================" + cb?.ToString());
                // cb is called without a null check, so callers must always pass a callback.
                cb();
            });
        }
        override public void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new ConfigXyVo();
            vo.initData(obj);
            // A row with an existing Id replaces the stored one.
            this.datas[vo.Id] = vo;
        }

    }
}
