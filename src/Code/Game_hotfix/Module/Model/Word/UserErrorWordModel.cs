/*
 * Error words, loaded under USER_WORD_ERROR into the base model's record cache. It can post a word
 * to the error or error-delete endpoint, and it merges all cached error words for practise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Word.Vo;
using LitJson;
using UnityEngine;

namespace Code.Game_hotfix.Module.Model.Word {
 public class UserErrorWordModel : BaseUserWordsModel<UserErrorWordModel>,IBaseModel {
  public override void initDataListener() {
   setDataListen("USER_WORD_ERROR",false,false);
  }
  
  /// <summary>
  /// 增加单词错题数据
  /// </summary>
  /// <param name="word"></param>
  /// <param name="cb"></param>
  public void API_AddUsertestError(string word, System.Action cb) {
   var lastUrl = "Word/word_test_error";
   Hashtable postParam = new Hashtable();
   postParam.Add("word", word); 
   request(lastUrl, postParam, cb);
  }

  /// <summary>
  /// 删除错题数据
  /// </summary> 
  /// <param name="word"></param>
  /// <param name="cb"></param>
  public void API_deleteWord(string word, System.Action cb) {
   var lastUrl = "Word/word_test_error_delete";
   Hashtable postParam = new Hashtable();
   postParam.Add("word", word); 
   request(lastUrl, postParam, cb);
  }

  /// <summary>
  /// Each word is kept once, in first-seen order; with no records the list is empty.
  /// </summary>
  public List<string> allTestErrorWord() {
   List<string> _words = new List<string>();
   foreach (var record in this.words) {
    _words = Enumerable.ToList( Enumerable.Union(_words,record.Value.Words));
   }
   return _words;
  }
 }
}
