/*
 * Session record for one user: the last sync time as a long, the open date and key as strings, and
 * the user id and name. UserSessionModel fills it.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    public class UserSessionVo : BaseVo
    {
        /// 上次的同步时间 */
        public long up_time { get; set; }

        /// open_date */
        public string open_date { get; set; }

        /// 秘钥 */
        public string pass_key { get; set; }

        /// user_id */
        public long user_id { get; set; }

        /// user_name */
        public string user_name { get; set; }
    }
}
