using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    /// <summary>
    /// 兑换记录
    /// </summary>
    public class UserSwapRedCoinRecordVo : BaseVo
    {
        /// id */
        public long id { get; set; }

        /// user_id */
        public long user_id { get; set; }

        /// 兑换方式：alipay(支付宝) ，wx(微信) */
        public string send_type { get; set; }

        /// 兑换时间 */
        public string send_time { get; set; }

        /// 订单号，批次号 */
        public string order_id { get; set; }

        /// 兑换金额 */
        public float price { get; set; }
    }
}
