/*
 * Holds one protocol-text row: a long Id, a name and its context text.
 */
using Code.Game_hotfix.GameLib;
using LitJson;
using ServiceStack;


namespace Code.Game_hotfix.Module.Model
{
    /// <summary>
    /// 服务端协议内容表
    /// </summary>
	public class ConfigXyVo : BaseVo
    {
		public long Id { get; set; }

		public string name { get; set; }


		public string context { get; set; }

	}
}
