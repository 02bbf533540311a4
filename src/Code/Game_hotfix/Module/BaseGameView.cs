/*
 * Game-screen base view that adds word-lookup helpers on top of BaseView. Init subscribes once to
 * the search-page event, which opens the search word page through ModuleManager. The other methods
 * show word info, play word audio through the shared word model, and shorten a dictionary
 * explanation to its first meaning.
 */
using Code.Game_hotfix.GameLib;
using UnityEngine.UI;
using UnityEngine;
using Game.GameCore;
using DG.Tweening;
using Code.Game_hotfix.Module.Model.Word;
using Code.Game_hotfix.Module;
using System.Text.RegularExpressions;

namespace Code.Game_hotfix.Module
{
    public class BaseGameView : BaseView
    {
     
        public BaseGameView(string path) : base(path)
        { 
        }
        public override void Init()
        {
            // base.Init must run first; it sets up the listener dictionaries that AddEventListener
            // relies on.
            base.Init();



            AddEventListener("CLICK_TO_OPEN_SEARCH_WORD_PAGE", (o) => {
                ModuleManager.OpenModule(BDFramework.UI.WinEnum.SearchWordPageController, null);

            });
          
        }
      
        public void showWordInfoPage(string word) {
            ModuleHelper.showWordInfo(word);
        }

        public string converExplain(string explain) {

            var exps = explain.Split(';');
            // Splits on the ASCII ';' first and falls back to the full-width '；' only when no
            // ASCII separator split the text.
            if (exps.Length <= 1) {
                exps = explain.Split('；');
            }
            // Symbols are removed before ASCII letters and digits, so "n. 苹果; 水果" becomes "苹果".
            // Brackets that held only letters remain as "()".
            return Regex.Replace(removeExplainSymbols(exps[0]), "[a-zA-Z0-9]", "", RegexOptions.IgnoreCase);

        }
        private string removeExplainSymbols(string explain){
            
            string tempStr = explain.Replace(".","");
            tempStr = tempStr.Replace("()","");
            tempStr = tempStr.Replace("[]", "");
            tempStr = tempStr.Replace("{}", "");
            tempStr = tempStr.Replace(" ", "");
            tempStr = tempStr.Replace("/", "");
            return tempStr;
        }
        public void playWordAudio(string word) {
            // Only the empty string is rejected; every other value is passed to the shared
            // WordInfoModel.
            if (word == "")
            {
                Debug.LogError("the word is empty to playWordAudio");
                return;
            }
            BaseModel<WordInfoModel>.getInstance().playAudio(word);
            
        }



    }
}
