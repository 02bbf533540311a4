/*
 * Caches a user's word records, keyed by record id. Each record holds a '|'-separated word list
 * and a yyyyMMdd first_learn_time. updateCommandData inserts or refreshes a record, marks its date
 * in learnDateInfos and widens min_date and max_date. The query methods scan every record and
 * compare first_learn_time with a date string that has no dashes. A practise queue can be stored
 * in currPractiseWords from outside and tested with isPractiseFinish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word.Vo;
using Game.Data.Local;
using LitJson;
using UnityEngine;

namespace Code.Game_hotfix.Module.Model.Word {
 /// <summary>
 /// Holds a first-add date, the date its practise is due, and a step flag.
 /// </summary>
 public class NeedPractiseDateClass {
  public int need_practise_day_flag;
  public string need_practise_date;
  public string first_add_date;
 }
 public class BaseUserWordsModel<T> : BaseModel<T> where T : class,IBaseModel,new() {
  /// <summary>
  /// A record that arrives again with the same id is updated in place rather than duplicated.
  /// </summary>
  protected Dictionary<long, UserLearnWordVo> words = new Dictionary<long, UserLearnWordVo>();
  /// <summary>
  /// Every first_learn_time seen so far is mapped to true when it is first recorded.
  /// </summary>
  protected Dictionary<string,bool> learnDateInfos = new Dictionary<string, bool>();

  private List<UserPractiseWordVo> currPractiseWords = new List<UserPractiseWordVo>();


  /// <summary>
  /// Both are empty until the first record arrives. If min_date is still empty, MINDate fills it
  /// with the server date.
  /// </summary>
  private string min_date = "";
  private string max_date = "";
  
  public void clear(){
   words.Clear();
   learnDateInfos.Clear();
   currPractiseWords.Clear();
  }

  public bool isExistsFromDate(string date){
   // Dashes are stripped, so "2024-03-05" matches a stored "20240305".
   date = date.Replace("-", "");
   foreach (var item in this.words) {
    if (item.Value.first_learn_time == date) {
     return true;
    }
   }
   return false;
  }

  public int allWordCount(){
   int count = 0;
   foreach (var item in words) {
    // Empty pieces of the '|' list are not counted, but a word found in two records counts twice.
    count += item.Value.Words.Count;
   }
   return count;
  }
  
  public bool isLearnedNewWordToday(string year,string month,string day){
   // Month and day are zero-padded, so ("2024","3","5") gives "20240305".
   string ymd = year + month.PadLeft(2,'0') + day.PadLeft(2,'0');
   foreach (var data in this.words) {
    if (data.Value.first_learn_time == ymd) {
     return true;
    }
   }
   return false;
  }

  public List<string> getAddWordsFromDate(string year,string month,string day) {
   string _ymd = year + month.PadLeft(2,'0') + day.PadLeft(2,'0');
   List<string> _words=new List<string>();
   foreach (var data in this.words) {
    if (data.Value.first_learn_time == _ymd) {
     // Concat keeps duplicates when several records share the date, while the string overload
     // below uses Union.
     _words = Enumerable.ToList(Enumerable.Concat(_words,data.Value.Words));
    }
   }
   return _words;
  }
  
  public List<string> getAddWordsFromDate(string date) {
   date = date.Replace("-", "");
   List<string> _words=new List<string>();
   foreach (var data in this.words) {
    if (data.Value.first_learn_time == date) {
     _words = Enumerable.ToList( Enumerable.Union(_words,data.Value.Words));
    }
   }
   return _words;
  }
  
  /// <summary>
  /// For each interval, the value is "-" plus the date that many days back when learnDateInfos
  /// holds it as true, and "0" otherwise.
  /// </summary>
  public Dictionary<string,string> isExistsPractiseWithThisDay(string date) {
   return new Dictionary<string, string>() {
    {"unit1",isExistsLearnTime(date,-1)},
    {"unit2", isExistsLearnTime(date,-2)},
    {"unit4",isExistsLearnTime(date,-4)},
    {"unit7", isExistsLearnTime(date,-7)},
    {"unit15",isExistsLearnTime(date,-15)},
    {"unit30",isExistsLearnTime(date,-30)},
    {"unit60",isExistsLearnTime(date,-60)},
    {"unit90",isExistsLearnTime(date,-90)},
    {"unit180",isExistsLearnTime(date,-180)},
   };
  }
  
  private string isExistsLearnTime(string date,int afterDay) {
   var learnDate = BaseModel<GameSysModel>.getInstance().makeNextDate(date,afterDay).ToString();
   if (learnDateInfos.ContainsKey(learnDate)) {
    if (learnDateInfos[learnDate] == false) {
     return "0";
    }else{
     return "-" + learnDate;
    }
   }
   return "0";
  }

  public void getNeedPractiseDate(string date) {
   makeNeedPractiseInfo(date, 1);
  }
  
  /// <summary>
  /// The due date is makeNextDate of the dash-free date with an offset of 2, and the flag is set to
  /// 2.
  /// </summary>
  public NeedPractiseDateClass makeNeedPractiseInfo(string date,int day_flag) {
   date = CommonsFunc.dateFormat(date, "");
   var _info = new NeedPractiseDateClass();
    _info.first_add_date = date;
    _info.need_practise_date = BaseModel<GameSysModel>.getInstance().makeNextDate(date, 2).ToString();
    _info.need_practise_day_flag = 2 ;
    return _info;
   
  }

  /// <summary>
  /// Matches date exactly, with no dash stripping, and returns null when no record matches.
  /// </summary>
  public UserLearnWordVo getFormDate(string date) {
   foreach (var item in this.words) {
    if (item.Value.first_learn_time == date) {
     return item.Value;
    }
   }
   return null;
  }
  
  public override void updateCommandData(JsonData obj) {
   // A vo is parsed first just to read its id. An existing record is then re-initialised in place,
   // so references already held to it stay current.
   UserLearnWordVo vo=new UserLearnWordVo();
   vo.initData(obj);
   if (this.words.ContainsKey(vo.id)) {
    this.words[vo.id].initData(obj);
   } else {
    this.words[vo.id] = vo;
   }

   if (!learnDateInfos.ContainsKey(vo.first_learn_time)) {
    learnDateInfos[vo.first_learn_time] = true;
   }
   
   if (min_date == "") {
    min_date = vo.first_learn_time;
   }

   if (max_date == "") {
    max_date = vo.first_learn_time;
   }

   // int.Parse needs an all-digit first_learn_time. Numeric order matches date order here, e.g.
   // 20240102 < 20240105.
   if (int.Parse(vo.first_learn_time) < int.Parse(min_date)) {
    min_date = vo.first_learn_time;
   }

   if (int.Parse(vo.first_learn_time) > int.Parse(max_date)) {
    max_date = vo.first_learn_time;
   }
  }

  //练习单词是否完成
  public bool isPractiseFinish() {
   return currPractiseWords.Count <= 0;
  }

  public List<ConfigLocalBookWords> roundWordFromLocalDic() {
   var lastLearnId = BaseModel<UserBookModel>.getInstance().getCurrBookVo().last_word_id;
   var datas = ExcelConfig.getInstance().fetch<ConfigLocalBookWords>("id>" + lastLearnId.ToString(), 100);
   // When 10 or fewer rows come after the current book's last learned id, the rows before it are
   // fetched instead. Either result is then shuffled.
   if (datas.Count <= 10) {
    datas = ExcelConfig.getInstance().fetch<ConfigLocalBookWords>("id<"+lastLearnId.ToString(), 100);
   }

   datas = CommonsFunc.RandomSortList(datas);
   return datas;
  }
  
  public void setCurrPractiseWords(List<UserPractiseWordVo> words) {
   this.currPractiseWords = words;
  }

  public List<UserPractiseWordVo> getLearnDataFromCurrentDay() {
   string _today = BaseModel<GameSysModel>.getInstance().getGameServerYmd().ToString();
   return getLearnData(_today);
  }
  
  /// <summary>
  /// Only word is filled on each item, and empty pieces are skipped, so "|a||b|" yields a and b.
  /// </summary>
  public List<UserPractiseWordVo> getLearnData(string learn_date) {
   List<UserPractiseWordVo> datas=new List<UserPractiseWordVo>();
   foreach (var item in this.words) {
    if (item.Value.first_learn_time == learn_date) {
     foreach (var _wordstr in item.Value.words.Split('|')) {
      if (_wordstr != "") {
       var _item = new UserPractiseWordVo();
       _item.word = _wordstr;
       datas.Add(_item);
      }
     }
    }
   }
   return datas;
  }

  public string MINDate {
   get {
    if (min_date == "") {
     min_date = BaseModel<GameSysModel>.getInstance().getGameServerYmd().ToString();
    }
    return min_date;
   }
  }

  public string MAXDate {
   get {
    if (max_date == "") {
     max_date = BaseModel<GameSysModel>.getInstance().getGameServerYmd().ToString();
    }
    // EbbinghausDays must be non-empty, or indexing its last entry throws.
    var _maxDays = BaseModel<GameSysModel>.getInstance().data.EbbinghausDays[
     BaseModel<GameSysModel>.getInstance().data.EbbinghausDays.Count - 1];
    
    // The result is MINDate moved by that last offset through makeNextDate.
    return BaseModel<GameSysModel>.getInstance().makeNextDate(MINDate, _maxDays).ToString();
   }
  }
 }
}
