/*
 * Posts a word and its note text to Word/update_word_note, passing cb on to request.
 */
using System;
using System.Collections;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Word.Vo;
using LitJson;
using UnityEngine;

namespace Code.Game_hotfix.Module.Model.Word {
 public class UserWordNotesModel : BaseModel<UserWordNotesModel>, IBaseModel {
  public void API_updateNote(string word,string note,System.Action cb){
   var lastUrl = "Word/update_word_note";
   Hashtable postParam = new Hashtable();
   postParam.Add("word", word); 
   postParam.Add("note", note); 
   request(lastUrl, postParam, cb);
  }
 }
}
