/*
 * Row of a per-user action counter: a numeric action_count tied to a flag_id and a time_key
 * string, with key_type and action_type as further string labels.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    public class UserActionCountVo : BaseVo
    {
        /// action_count表主键 */
        public long id { get; set; }

        /// user_id */
        public string user_id { get; set; }

        /// flag_id是 time_key动态组合; 如本周新增金币数就是：reward_get_gold_week */
        public string flag_id { get; set; }

        public long action_count { get; set; }

        /// 时间戳, 表示日、周、月、年的时间 */
        public string time_key { get; set; }

        public string key_type { get; set; }

        public string action_type { get; set; }
    }
}
