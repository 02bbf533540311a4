/*
 * Profile record for one user, mixing identity, account, currency and timer fields. Types vary by
 * group: gold and gold_length are long, redcoin is double and all_get_money is float. The
 * next-time fields and quick_make_time are long, while dates such as register_date and
 * last_login_date are strings, so comparing across groups needs an explicit conversion. The 0/1
 * flags is_deny_login and black_user are long, while daily_mark is int.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.User.VO
{
    /// <summary>
    /// Every member is an auto-property with a public getter and setter, so any caller holding the
    /// object can change any field.
    /// </summary>
    public class UserVo : BaseVo
    {
        /// user_id */
        public long user_id { get; set; }

        /// 用户昵称 */
        public string user_name { get; set; }

        /// 每天最多学word */
        public int daily_learn_count { get; set; }

        /// 金币数 */
        public long gold { get; set; }

        /// 红包余额 */
        public double redcoin { get; set; }

        /// Facebook open_id */
        public string platform_uid { get; set; }

        /// 设备类型 */
        public string device_type { get; set; }

        /// 设备id */
        public string device_id { get; set; }

        /// 渠道ID */
        public long channel_id { get; set; }

        /// 安装包名 */
        public long packet_name { get; set; }

        /// 邀请人uid */
        public long invote_uid { get; set; }

        /// 头像地址 */
        public string head_url { get; set; }

        /// 注册日期 */
        public string register_date { get; set; }

        /// 从gold累计的上限 */
        public long gold_length { get; set; }

        /// 1=禁止登录  0=允许登录（考虑到红包，正常用户默认为0） */
        public long is_deny_login { get; set; }

        /// real_name */
        public string id_name { get; set; }

        /// id_number */
        public string id_number { get; set; }

        /// 用户微信open_id */
        public string open_id { get; set; }

        /// 上次登陆时间 */
        public string last_login_date { get; set; }

        /// 最后登录的Ip */
        public string last_login_ip { get; set; }

        /// 用户微信公众号open_id */
        public string wechatgzh_open_id { get; set; }

        /// 0 不是黑色用户 1是黑色用户 */
        public long black_user { get; set; }

        /// 记录领取红包的数量 */
        public long get_rp_count { get; set; }

        /// 支付宝账号 */
        public string ali_account { get; set; }

        /// 支付宝名称 */
        public string ali_name { get; set; }

        /// 领取到目前为止总的金额 */
        public float all_get_money { get; set; }

        /// 极速领取时间 */
        public long quick_make_time { get; set; }

        /// 允许登录的时间 为零时就是可登录 */
        public int is_allow_time { get; set; }

        /// 转盘的转动次数 */
        public int spins { get; set; }

        /// 当天打卡标示 为0  为未打卡 1 为已打卡 */
        public int daily_mark { get; set; }

        /// 当天打卡时间戳 年月日 */
        public string daily_time_key { get; set; }

        /// 幸运转盘下次领取时间 */
        public long wheel_next_time { get; set; }

        /// 随机金块下次领取时间 */
        public long gift_next_time { get; set; }

        /// 红包糕点下次领取时间 */
        public long red_next_time { get; set; }

        /// <summary>
        /// Declared double like redcoin, whereas all_get_money uses float.
        /// </summary>
        public double swap_redcoin_gift { get; set; }
    }
}
