/*
 * Holds one daily-reward config row: an Id, a title, the is_on integer, keep_day, and the items
 * string left unparsed.
 */
using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;


namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 每日奖励
    /// </summary>
	public class ConfigDailyRewardVo : BaseVo
    {
		public int Id { get; set; }

		public string title { get; set; }


		public int is_on { get; set; }


		public int keep_day { get; set; }


		public string items { get; set; }

	}
}
