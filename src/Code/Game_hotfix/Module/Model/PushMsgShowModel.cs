/*
 * Queues server push notices that arrive under PUSH_MSG_SHOW, in arrival order, so they can be
 * shown one at a time. isExistsOther reports whether any are waiting, and getAdnRemove takes the
 * oldest one off the front.
 */
using System.Collections.Generic;
using UnityEngine;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Vo;

namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// serve推送通知
    ///  当服务端下发的时候，会存储到模型层 方便统一
    /// </summary>
    public class PushMsgShowModel : BaseModel<PushMsgShowModel>, IBaseModel
    {
    
        public List<PushMsgShowVo> datas = new List<PushMsgShowVo>();

        public override void initDataListener()
        {
            this.setDataListen("PUSH_MSG_SHOW");
        }

        public override void updateCommandData(LitJson.JsonData obj)
        {
            var vo = new PushMsgShowVo();
            vo.initData(obj);
            // Notices are appended, not keyed, so repeated notices queue up as separate entries.
            this.datas.Add(vo);

        }

        public bool isExistsOther()
        {
            return this.datas.Count > 0;
        }

    

        public PushMsgShowVo getAdnRemove()
        {
            // On an empty queue this returns a fresh PushMsgShowVo rather than null; call
            // isExistsOther first to tell a real notice from an empty one.
            var vo = new PushMsgShowVo();
            if (this.datas.Count > 0)
            {
                vo = this.datas[0];
                this.datas.RemoveAt(0);
            }
           
            return vo;
        }

    }

    

}
