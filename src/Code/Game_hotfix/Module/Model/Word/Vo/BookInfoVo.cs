/*
 * Holds one book's record: its id, its names and keys, order strings and a word count, which
 * BookInfoModel reads.
 */
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.Word.Vo {
 public class BookInfoVo : BaseVo {
  public int id { get; set; }
  public string book_name { get; set; }
  public string book_key { get; set; }
  public string book_sorts_key { get; set; }
  public string order { get; set; }
  public string another_order { get; set; }
  public int word_count { get; set; }
 }
}
