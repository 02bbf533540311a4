/*
 * Holds the words a user first learned on one day, as a '|'-separated string, with
 * first_learn_time as the date key.
 */
using System;
using System.Collections.Generic;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.Model.Word.Vo {
 public class UserLearnWordVo: BaseVo {
  public long id { get; set; }
  public long user_id { get; set; }
  public string words { get; set; }
  public string add_time { get; set; }
  public int last_id_flag { get; set; }
  public string first_learn_time { get; set; }

  /// <summary>
  /// Splits on '|' and drops empty pieces, building a new list on each read.
  /// </summary>
  public List<string> Words {
   get {
    var _arr=new List<string>();
    foreach (var item in this.words.Split('|')) {
     if (item != "") {
      _arr.Add(item);
     }
    }
    return _arr;
   }
  }
 }
}
