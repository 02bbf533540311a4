/*
 * Holds one slot-timer config row: an Id, an integer timer and a condition string.
 */
using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;


namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 时间转轮定时配置表
    /// </summary>
	public class ConfigSlotTimerVo : BaseVo
    {
		public int Id { get; set; }

		public int timer { get; set; }


		public string condition { get; set; }

	}
}
