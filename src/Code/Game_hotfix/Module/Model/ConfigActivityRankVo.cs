/*
 * Holds one activity-rank config row: its Id, a rank_index and the rewards kept as an unparsed
 * string.
 */
using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;


namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 活动排行领取奖励
    /// </summary>
	public class ConfigActivityRankVo : BaseVo
    {
		public int Id { get; set; }

		public int rank_index { get; set; }


		public string rewards { get; set; }

	}
}
