/*
 * Two data objects filled from server data: one carries the close-window ad flag and ad type, the
 * other a diamond amount.
 */
namespace Code.Game_hotfix.Module.Model.Ad.Vo
{
    using Code.Game_hotfix.GameLib;
    using ServiceStack.Text.Json;

    /// <summary>
    /// 广告观看数据结构
    /// </summary>
    public class WatchAdVo : BaseVo
    {
        public int is_show_closewin_ad { get; set; }
        public string show_ad_type { get; set; }
        
    }


    public class FlyScoreDiamondVo : BaseVo
    {
        public long diamond { get; set; }
        
    }
}
