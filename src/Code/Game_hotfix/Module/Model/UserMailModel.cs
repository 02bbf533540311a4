/*
 * Keeps the user's mail under DATA_USER_MAIL, keyed by mail id. API_readMail sends the
 * user/read_mail request for one mail, and getMail returns a mail whose is_get is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Vo;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 用户邮件
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class UserMailModel : BaseModel<UserMailModel>, IBaseModel
    {
    
        public Dictionary<long, UserMailVo> datas = new Dictionary<long,UserMailVo>();

        public override void initDataListener()
        {
            this.setDataListen("DATA_USER_MAIL");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new UserMailVo();
            vo.initData(obj);
            // A mail whose id is already stored is replaced, so later server data overwrites the
            // earlier state.
            this.datas[vo.id] = vo;
        }
        ////////////////////////////////
        //接口
        ////////////////////////////////
        public void API_readMail(long mail_id,Action cb)
        {
            string method = "user/read_mail";
            Hashtable req = new Hashtable();
            req.Add("mail_id", mail_id);
            // cb is handed straight to request, and the local datas entry is not changed here.
            this.request(method, req, cb);
        }

        public UserMailVo getMail()
        {
            UserMailVo vo = null;
            // Returns the first mail with is_get equal to 0 that the dictionary enumeration
            // yields. It returns null when there is no mail or every mail has is_get set.
            foreach (var item in datas)
            {
                if (item.Value.is_get==0)
                {
                    vo = item.Value;
                    break;
                }
            }
            return vo;
        }

    }

    

}
