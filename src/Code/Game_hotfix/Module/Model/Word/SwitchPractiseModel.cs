/*
 * Builds a shuffled practise queue of words with their meanings. setUserPractiseMyWords and
 * setUserPractiseWords take their words from the collect, error or learn models and look up
 * meanings in the local word table. Words without a local meaning go to API_wordsExplain, and
 * updateCommandData stores meanings that arrive under DATA_WORD_EXPLAIN in datas. cb fires once
 * the queue is ready. Items are then popped with getCurrPopPractiseWord and may be pushed back
 * with setRepractise until isPractiseFinish is true.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Word.Vo;
using Game.Data.Local;
using LitJson;
using UnityEngine;

namespace Code.Game_hotfix.Module.Model.Word {
 public class SwitchPractiseModel : BaseModel<SwitchPractiseModel>, IBaseModel {
  public const string TYPE_daily = "TYPE_daily";
  public const string TYPE_eibbingahus_learn = "TYPE_eibbingahus_learn";
  public const string TYPE_eibbinghaus_collect = "TYPE_eibbinghaus_collect";
  public const string TYPE_ALL_COLLECT = "TYPE_ALL_COLLECT";
  public const string TYPE_ALL_WRONG = "TYPE_ALL_WRONG";

  /// <summary>
  /// Meanings are keyed by word and are not cleared between sessions; a later entry for the same
  /// word replaces the earlier one.
  /// </summary>
  public Dictionary<string, WordInfoVo> datas = new Dictionary<string, WordInfoVo>();

  private List<string> words = new List<string>(); //单词
  private int _user_eibbing_id = 0; //艾宾浩斯练习的ID
  private int _practise_unit = 0; //艾宾浩斯练习的ID
  private List<UserPractiseWordVo> outWords = new List<UserPractiseWordVo>(); //练习的外壳数据

  //*********以下为外部方法********//

  //练习单词是否完成
  public bool isPractiseFinish() {
   return outWords.Count == 0;
  }

  //当前正在练习单词
  public UserPractiseWordVo getCurrPopPractiseWord() {
   // Takes and removes the front item; null once the queue is empty.
   if (outWords.Count == 0) return null;
   var practiseWord = outWords[0];
   outWords.RemoveAt(0);
   return practiseWord;
  }

  public override void initDataListener() {
   setDataListen("DATA_WORD_EXPLAIN",false,false);
  }

  public override void updateCommandData(JsonData obj) {
   var _info=new WordInfoVo();
   _info.initData(obj);
   datas[_info.word] = _info; //临时存储
  }

  //当前练习单词的数量 给ui用
  public string getCurrPractiseCountDesc() {
   // With 10 words and 7 still queued this gives "3/10". A word pushed back by setRepractise
   // lowers the first number again.
   return (words.Count - outWords.Count) + "/" + words.Count;
  }

  //重新添加练习单词到练习队尾
  public void setRepractise(string word) {
   // The meaning comes from the local word table, else from the server's answer; a word with
   // neither is not added back.
   ConfigLocalBookWords data = BaseModel<WordInfoModel>.getInstance().getExplainInfo(word);
   if (data != null || datas.ContainsKey(word)) {
    var _item = new UserPractiseWordVo();
    _item.word = word;
    _item.explain = data != null ? data.explain : datas[word].explain;
    // Only the local table supplies a pronunciation; a server meaning leaves pronouence unset.
    if (data != null) _item.pronouence = data.prounce;
    outWords.Add(_item);
   }
  }

  public void setUserPractiseMyWords(string type, System.Action cb,System.Action _practisefinishcb=null){
   this.words.Clear();
   outWords.Clear();
   // Any type other than TYPE_ALL_COLLECT practises the error words.
   if (type == TYPE_ALL_COLLECT) {
    //全部单词收藏练习

    this.words = BaseModel<UserCollectWordModel>.getInstance().allCollectWOrd();
   } else {
    //全部单词错题练习
    this.words = BaseModel<UserErrorWordModel>.getInstance().allTestErrorWord();
   }
   // With no words, cb is never called. Closing the alert closes all ads and calls
   // _practisefinishcb.
   if (this.words.Count <= 0) {
    ModuleHelper.ShowAlertWindow("该练习数据不存在，您已经删除该练习的收藏词了", () => {
     HotAdTools.closeAllAd();
     _practisefinishcb();
    });
    return;
   }
   // The list is shuffled before the queue is built, so locally explained items follow this random
   // order.
   this.words = CommonsFunc.RandomSortList(this.words);
   List<string> noExistsExplain=new List<string>();
   foreach (var word in this.words) {
    var _item = new UserPractiseWordVo();
    
    ConfigLocalBookWords data = BaseModel<WordInfoModel>.getInstance().getExplainInfo(word);
    if (data != null) {
     _item.word = word;
     _item.explain = data.explain;
     _item.pronouence=data.prounce;
     outWords.Add(_item);
    }
    else {
     noExistsExplain.Add(word);
    }
    
   }

   if (noExistsExplain.Count > 0) {
    // Server-explained words are appended after all local ones. Any word still missing from datas
    // is left out, so outWords can hold fewer items than words.
    API_wordsExplain(noExistsExplain,(()=>{
     foreach (var word in noExistsExplain) {
      if (datas.ContainsKey(word)) {
       var _item = new UserPractiseWordVo();
       _item.word = word;
       _item.explain = datas[word].explain;
       outWords.Add(_item);
      }
     } 
     cb();
    }));
   }else{
    cb();
   }
  }

  public void setUserPractiseWords(string type,string date,string eb_practise_iddate="",string practise_unit="", System.Action cb=null, System.Action _practisefinishcb=null) {
   eb_practise_iddate = eb_practise_iddate.Replace("-", "");
   date = date.Replace("-", "");
   this.words.Clear();
   outWords.Clear();
   // date needs at least eight characters once dashes are removed; "2024-03-05" gives "2024", "03"
   // and "05".
   string year = date[0].ToString()+date[1]+date[2]+date[3];
   string month = date[4].ToString()+date[5];
   string day = date[6].ToString()+date[7];
   switch (type){
    case TYPE_eibbingahus_learn:
     //背诵
     this.words = BaseModel<UserLearnWordsModel>.getInstance().getAddWordsFromDate(year, month, day);
     break;
    case TYPE_eibbinghaus_collect:
     //收藏 
     this.words = BaseModel<UserCollectWordModel>.getInstance().getAddWordsFromDate(year, month, day);
     break;
    // TYPE_daily and any unknown type merge that day's collected and learned words, and Union
    // drops words present in both.
    default:
     this.words = BaseModel<UserCollectWordModel>.getInstance().getAddWordsFromDate(year, month, day);;
     this.words = Enumerable.ToList( Enumerable.Union(this.words, BaseModel<UserLearnWordsModel>.getInstance().getAddWordsFromDate(year, month, day)));
      break;
   }
   
   
   if (this.words.Count <= 0) {
    ModuleHelper.ShowAlertWindow("该练习数据不存在，您已经删除该练习的收藏词了", () => {
     HotAdTools.closeAllAd();
     _practisefinishcb();
    });
    return;
   }
   this.words = CommonsFunc.RandomSortList(this.words);
   List<string> noExistsExplain=new List<string>();
   foreach (var word in this.words) {
    var _item = new UserPractiseWordVo();
    
    ConfigLocalBookWords data = BaseModel<WordInfoModel>.getInstance().getExplainInfo(word);
    if (data != null) {
     _item.word = word;
     _item.explain = data.explain;
     _item.pronouence=data.prounce;
     outWords.Add(_item);
    }
    else {
     noExistsExplain.Add(word);
    }
   }

   if (noExistsExplain.Count > 0) {
    API_wordsExplain(noExistsExplain,(()=>{
     foreach (var word in noExistsExplain) {
      if (datas.ContainsKey(word)) {
       var _item = new UserPractiseWordVo();
       _item.word = word;
       _item.explain = datas[word].explain;
       outWords.Add(_item);
      }
     } 
     cb();
    }));
   }else{
    cb();
   }
  }
  
  public void API_wordsExplain(List<string> words,System.Action cb){
   var lastUrl = "Word/words_explain";
   string _words = "";
   foreach (var word in words) {
    // Each word is prefixed with '|', so ["a","b"] is sent as "|a|b".
    _words += "|" + word;
   }
   Hashtable postParam = new Hashtable();
   postParam.Add("words", _words); 
   request(lastUrl, postParam, () => {
    cb();
   });
  }

 }
}
