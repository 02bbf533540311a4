using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;


namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 任务
    /// </summary>
	public class ConfigTaskVo : BaseVo
    {
		/// <summary>
		/// Task definition row. Type, time type, conditions and rewards are all raw strings, parsed
		/// elsewhere.
		/// </summary>
		public int Id { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
		public string task_title { get; set; }

        /// <summary>
        /// 任务类型
        /// </summary>
		public string task_type { get; set; }

        /// <summary>
        /// 时间类型
        /// </summary>
		public string time_type { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
		public string task_desc { get; set; }

        /// <summary>
        /// 条件
        /// </summary>
		public string conditions { get; set; }

        /// <summary>
        /// 奖励
        /// </summary>
		public string rewards { get; set; }

	}
}
