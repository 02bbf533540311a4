using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    /// <summary>
    /// 用户分糕点信息
    /// </summary>
    public class UserCakesVo : BaseVo
    {
        ///user_id */
        public long user_id { get; set; }

        /// 当前分享的糕点 */
        public long cake_id { get; set; }

        /// 1 用户是否收集到此格子 */
        public int seat_1 { get; set; }

        /// 2 用户是否收集到此格子 */
        public int seat_2 { get; set; }

        /// 3 用户是否收集到此格子 */
        public int seat_3 { get; set; }

        /// 4 用户是否收集到此格子 */
        public int seat_4 { get; set; }

        /// 5 用户是否收集到此格子 */
        public int seat_5 { get; set; }

        /// 6 用户是否收集到此格子 */
        public int seat_6 { get; set; }

        /// 7 用户是否收集到此格子 */
        public int seat_7 { get; set; }

        /// 8 用户是否收集到此格子 */
        public int seat_8 { get; set; }

        /// 9 用户是否收集到此格子 */
        public int seat_9 { get; set; }

        /// 10 用户是否收集到此格子 */
        public int seat_10 { get; set; }

        /// 11 用户是否收集到此格子 */
        public int seat_11 { get; set; }

        /// 12 用户是否收集到此格子 */
        public int seat_12 { get; set; }

        /// 此次蛋糕是否合并过 */
        public int is_merger { get; set; }
    }
}
