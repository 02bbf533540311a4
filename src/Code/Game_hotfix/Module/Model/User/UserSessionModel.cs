/*
 * Holds one UserSessionVo filled from DATA_USER_SESSION data. Each push updates that same object
 * in place.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User.VO;

namespace Code.Game_hotfix.Module.Model.User
{
    /// <summary>
    /// 用户session
    /// </summary>
    public class UserSessionModel : BaseModel<UserSessionModel>, IBaseModel
    {
        public UserSessionVo data;

        public void initDataListener()
        {
            setDataListen("DATA_USER_SESSION");
        }

        public void initDataVo()
        {
            data = new UserSessionVo();
        }

        /// <summary>
        /// data stays null until initDataVo runs, so initDataVo has to come first.
        /// </summary>
        public override void updateCommandData(LitJson.JsonData obj)
        {
            data.initData(obj);
        }
    }
}
