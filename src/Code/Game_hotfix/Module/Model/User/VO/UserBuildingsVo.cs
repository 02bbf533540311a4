/*
 * Per-user building record. It holds an id, the owner, the current city_id, and five slots
 * lettered a to e, each with an int building_seat_level and an int next_spend value.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    /// <summary>
    /// 存储城市建筑信息
    /// </summary>
    public class UserBuildingsVo : BaseVo
    {
        /// id */
        public long id { get; set; }

        /// user_id */
        public long user_id { get; set; }

        /// 建筑水平 */
        public int building_seat_level_a { get; set; }

        public int building_seat_level_b { get; set; }

        public int building_seat_level_c { get; set; }

        public int building_seat_level_d { get; set; }

        public int building_seat_level_e { get; set; }

        /// 当前所在的城市 */
        public int city_id { get; set; }

        /// 下次建造花费 */
        public int next_spend_a { get; set; }

        public int next_spend_b { get; set; }

        public int next_spend_c { get; set; }

        public int next_spend_d { get; set; }

        public int next_spend_e { get; set; }
    }
}
