/*
 * Steps through a batch of learn words that arrive under USER_BOOK_LEARN_WORDS. API_StartLearn
 * clears the list and requests a new batch. initCurrWord resets the cursor, and getCurrWord walks
 * the batch from there. API_addLearnWOrd posts the batch back and empties it, or calls cb directly
 * when the batch is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Word.Vo;
using LitJson;

namespace Code.Game_hotfix.Module.Model.Word {
 public class UserBookLearnWordsModel : BaseModel<UserBookLearnWordsModel>,IBaseModel {
  public  List<UserBookLearnWordsVo> datas=new List<UserBookLearnWordsVo>();
  
  public override void initDataListener() {
   setDataListen("USER_BOOK_LEARN_WORDS",false,false);
  }

  public override void updateCommandData(JsonData obj) {
   UserBookLearnWordsVo _vo=new UserBookLearnWordsVo();
   _vo.initData(obj);
   datas.Add(_vo);
  }
  
  private int index;

  public int CurrLearnIndex {
   get { return index; }
  }
  
  public void initCurrWord() {
   index = 0;
  }

  /// <summary>
  /// Returns the word at index and advances the cursor, or returns null without advancing once the
  /// list is used up.
  /// </summary>
  public UserBookLearnWordsVo getCurrWord() {
   UserBookLearnWordsVo currWord = null;
   if (datas.Count > index) {
    currWord = datas[index];
    index += 1;
   }
   return currWord;
  }
  
  public void API_StartLearn(System.Action cb) {
   this.datas.Clear();
   var lastUrl = "Word/start_learn";
   Hashtable postParam = new Hashtable();
   request(lastUrl, postParam, cb);
  }
  
  public void API_addLearnWOrd(System.Action cb) {
   if (datas.Count <= 0) {
    cb();
   } else {
    var lastUrl = "Word/add_learn_word";
    Hashtable postParam = new Hashtable();
    string _words = "";
    
    long learnId=0;
    // Words are joined with a trailing '|', e.g. "a|b|", and curr_learn_id is the id of the last
    // item.
    foreach (var _item in this.datas) {
     _words += _item.word + "|";
     learnId = _item.id;
    }

    postParam.Add("word", _words); 
    postParam.Add("curr_learn_id", learnId);
    datas.Clear();
    request(lastUrl, postParam, cb);
   }
  }
 }
}
