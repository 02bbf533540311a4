/*
 * Model that listens on DATA_USER_EBBINGHAUS_COLLECT and takes all its storage and update logic
 * from BaseUserEbbinghausModel.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User
{
    /// <summary>
    /// 我的单词本中艾宾浩斯复习进度的进度
    /// </summary>
    public class UserEbbinghausCollectModel : BaseUserEbbinghausModel<UserEbbinghausCollectModel>,
        IBaseModel
    {
        public override void initDataListener()
        {
            setDataListen("DATA_USER_EBBINGHAUS_COLLECT");
        }
    }
}
