/*
 * Learn-word version of the review plan model: it connects the shared base logic to pushes under
 * DATA_USER_EBBINGHAUS_LEARN, which fill this model's own datas.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.User.VO;
using LitJson;
using ServiceStack;

namespace Code.Game_hotfix.Module.Model.User
{
    /// <summary>
    /// 艾宾浩斯查询入口
    /// </summary>
    public class UserEbbinghausLearnModel : BaseUserEbbinghausModel<UserEbbinghausLearnModel>, IBaseModel
    {
        public override void initDataListener()
        {
            setDataListen("DATA_USER_EBBINGHAUS_LEARN", false, false);
        }
    }
}
