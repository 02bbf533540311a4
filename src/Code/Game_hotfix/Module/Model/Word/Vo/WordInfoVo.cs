/*
 * Holds the details for one word. SwitchPractiseModel keys these by word in datas and reads their
 * explain for practise items.
 */
using LitJson;

namespace Code.Game_hotfix.Module.Model.Word.Vo {
 public class WordInfoVo : GameLib.BaseVo{

  /// <summary>
  /// word 、explain 、 more_explain、note 、pronounce 
  /// 
  /// </summary>
  public long id { get; set; }
  public string word { get; set; }
  public string explain { get; set; }
  public string more_explain { get; set; }
  public string pronounce { get; set; }
  public string centence { get; set; }
  public string note { get; set; }
 }
}
