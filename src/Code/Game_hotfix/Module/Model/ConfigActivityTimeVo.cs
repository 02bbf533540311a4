/*
 * Holds one activity-time config row: an Id, name and desc text, integer start_time and end_time,
 * the isopen value, and start_day and end_day kept as strings.
 */
using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;


namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 活动时间表
    /// </summary>
	public class ConfigActivityTimeVo : BaseVo
    {
		public int Id { get; set; }

		public string name { get; set; }


		public string desc { get; set; }


		public int start_time { get; set; }


		public int end_time { get; set; }


		public int isopen { get; set; }


		public string start_day { get; set; }


		public string end_day { get; set; }

	}
}
