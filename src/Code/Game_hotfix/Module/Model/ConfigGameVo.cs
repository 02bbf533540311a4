/*
 * Holds one game config row: an Id, name and desc text, and a value kept as a string.
 */
using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;


namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 游戏配置表
    /// </summary>
	public class ConfigGameVo : BaseVo
    {
		public int Id { get; set; }

		public string name { get; set; }


		public string desc { get; set; }

		public string value { get; set; }

	}
}
