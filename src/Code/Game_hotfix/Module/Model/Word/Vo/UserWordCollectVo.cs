/*
 * A collected-word record shaped like UserLearnWordVo but with last_learn_time and no Words
 * helper.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.Word.Vo {
 public class UserWordCollectVo : BaseVo {
  public long id { get; set; }
  public long user_id { get; set; }
  public string words { get; set; }
  public string add_time { get; set; }
  public int last_id_flag { get; set; }
  public string last_learn_time { get; set; }
 }
}
