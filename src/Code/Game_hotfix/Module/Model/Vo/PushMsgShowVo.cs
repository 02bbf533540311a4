namespace Code.Game_hotfix.Module.Model.Vo
{
    /// <summary>
    /// Reward amounts shown in a push message, with singular and plural forms of each.
    /// </summary>
    public class PushMsgShowVo : Code.Game_hotfix.GameLib.BaseVo
    {
        /// <summary>
        /// 体力
        /// </summary>
        public int spin { set; get; }
        public int spins { set; get; }
        public double redcoin { set; get; }
        /// <summary>
        /// 盾牌
        /// </summary>
        public int shield { set; get; }
        public int shields { set; get; }
        /// <summary>
        /// 金币
        /// </summary>
        public int coin { set; get; }
        public int coins { set; get; }
        /// <summary>
        /// 铜宝箱
        /// </summary>
        public int box_cuprum { set; get; }
        /// <summary>
        /// 银宝箱
        /// </summary>
        public int box_siller { set; get; }
        /// <summary>
        /// 金宝箱
        /// </summary>
        public int box_golden { set; get; }
        /// <summary>
        /// 钻箱
        /// </summary>
        public int box_diamond { set; get; }
    }
}
