/*
 * Holds one word of a learn batch, whose id is sent back as curr_learn_id, with its meaning and
 * book keys.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.Word.Vo {
 public class UserBookLearnWordsVo : BaseVo {
  public long id { get; set; }
  public string word { get; set; }
  public string prounce { get; set; }
  public string explain { get; set; }
  public string book_name { get; set; } 
  public string book_key { get; set; }
  public string book_sorts_key { get; set; }
 }
}
