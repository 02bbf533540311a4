/*
 * Holds word details. initDataListener subscribes to "WORD_INFO", and updateCommandData replaces
 * data on each payload. The API methods post a word to the server, and the helpers play
 * pronunciation audio or read local explanations.
 */
namespace Code.Game_hotfix.Module.Model.Word
{
    using Code.Game_hotfix.GameLib;
    using Code.Game_hotfix.Module.Model.Word.Vo;
    using Game.Data.Local;
    using Game.GameCore;
    using LitJson;
    public class WordInfoModel : BaseModel<WordInfoModel>, IBaseModel
    {
        public WordInfoVo data;
        public override void initDataListener()
        {
            this.setDataListen("WORD_INFO");
        }
        public void playAudio(string word)
        {
            try
            {
                string url = "https://dict.youdao.com/dictvoice?audio=" + word + "&type=6";
                AudioManager.Instance.playAudioUrl(url);

            }
            catch(System.Exception)
            {
                // The fallback URL differs only in its type value and is tried only if
                // playAudioUrl throws during this call.
                string url = "https://dict.youdao.com/dictvoice?audio=" + word + "&type=1";
                AudioManager.Instance.playAudioUrl(url);
            }
        }

        /// <summary>
        /// 获取单词的详情信息
        /// </summary>
        /// <param name="word"></param>
        public ConfigLocalBookWords getExplainInfo(string word)
        {
            var local =ExcelConfig.getInstance().selectOne<ConfigLocalBookWords>("word",word);
            // Looks up the row whose "word" column equals the word and returns null when its
            // explain text is empty.
            if(local.explain != "")
            {
                return local;
            }
            else
            {
                return null;
            }
            
        }

        public override void updateCommandData(JsonData obj)
        {
            // A new object each time, so fields from a previous word are not carried over.
            this.data = new WordInfoVo();
            this.data.initData(obj);
        }
        public void API_wordInfo(string word, System.Action cb)
        {
            string apiAct = "Word/word_info";
            System.Collections.Hashtable param = new System.Collections.Hashtable();
            param.Add("word", word);
            // Sends the word under the "word" key with the same extra arguments as
            // API_SysErrorWord; the two differ only in the action path.
            this.request(apiAct, param, cb, null,true);
        }

        public void API_SysErrorWord(string word, System.Action cb)
        {
            string apiAct = "Word/word_info_error";
            System.Collections.Hashtable param = new System.Collections.Hashtable();
            param.Add("word", word);
            this.request(apiAct, param, cb,null, true);
        }
    }
}
