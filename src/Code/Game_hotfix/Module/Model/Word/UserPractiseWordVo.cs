/*
 * One practise item holds a word, its full meaning and a pronunciation, and Explain derives a
 * short display form of the meaning.
 */
using System.Text.RegularExpressions;

namespace Code.Game_hotfix.Module.Model.Word {
 public class UserPractiseWordVo {
  public string word;
  public string explain; 
  public string pronouence;

  /// <summary>
  /// Gets the explain.
  /// 
  /// 1.获取第一个;前的解释内容，解释内容里的.号去除 转义括号去除
  /// 2.去除A-Z
  /// 3.长度大于20个字的话，截取20个字添加...
  /// 
  /// </summary>
  /// <value>The explain.</value>
  public string Explain {
   get {
    // Falls back to the full-width '；' when splitting on ';' gives one part. For example,
    // "n.苹果;水果" ends as "苹果".
    var _explains = this.explain.Split(';');
    if (_explains.Length <= 1) {
     _explains = this.explain.Split('；');
    }
     string _str = this.removeExplainSymbols(_explains[0]);
     _str = Regex.Replace(_str, "[a-zA-Z]", "", RegexOptions.IgnoreCase);
     if (_str.Length > 20) {
      _str = _str.Substring(0, 20) + "...";
     }
     return _str;
   }
  }

  /// <summary>
  /// Only empty pairs such as "()" are removed; brackets that enclose text stay.
  /// </summary>
  private string removeExplainSymbols(string explain){
   string _str = explain.Replace(".", "");
   _str = _str.Replace("()", "");
   _str = _str.Replace("[]", "");
   _str = _str.Replace("{}", "");
   _str = _str.Replace(" ", "");
   _str = _str.Replace("/", "");
   return _str;
  }
 }
}
