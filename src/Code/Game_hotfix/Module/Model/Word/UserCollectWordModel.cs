/*
 * Collected words, loaded under DATA_USER_WORDS_COLLECT into the base model's record cache. The
 * membership checks scan every record's word list. API_addOrRemoveCollectWord toggles a word: it
 * posts a delete when the word is already cached as collected and an add otherwise.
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
 public class UserCollectWordModel : BaseUserWordsModel<UserCollectWordModel>,IBaseModel {
  public override void initDataListener() {
   setDataListen("DATA_USER_WORDS_COLLECT",false,false);
  }

  public bool isExistsWord(string word) {
   foreach (var record in this.words) {
    if (record.Value.Words.Contains(word)) {
     return true;
    }
   }
   return false;
  }

  public bool isCollectWord(string word){
   foreach (var record in this.words) {
    if (record.Value.Words.Contains(word)) {
     return true;
    }
   }

   return false;
  }
  
  public List<string> allCollectWOrd() {
   List<string> _words = new List<string>();
   foreach (var record in this.words) {
    // Union merges all records into one list with each word once, in first-seen order.
    _words = Enumerable.ToList( Enumerable.Union(_words,record.Value.Words));
   }
   return _words;
  }
  
  public void API_addOrRemoveCollectWord(string word, System.Action cb) {
   // The choice between delete and add rests on the cached records, so it is only right when that
   // cache is current.
   if (BaseModel<UserCollectWordModel>.getInstance().isExistsWord(word)) {
    var lastUrl = "Word/del_collect_word";
    Hashtable postParam = new Hashtable();
    postParam.Add("word", word); 
    request(lastUrl, postParam, cb);
   } else {
    var lastUrl = "Word/add_collect_word";
    Hashtable postParam = new Hashtable();
    postParam.Add("word", word); 
    request(lastUrl, postParam, cb);
   }
  }
 }
}
