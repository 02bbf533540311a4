/*
 * Extends BaseUserWordsModel and subscribes to "DATA_USER_LEARN_WORDS". It reads the inherited
 * words records to count today's new words and to list every learned word.
 */
namespace Code.Game_hotfix.Module.Model.Word
{
    using BDFramework.UI;
    using Code.Game_hotfix.GameLib;
    using Code.Game_hotfix.Module.Model.GameSys;
    using Code.Game_hotfix.Module.Model.GameSys.Vo;
    using Code.Game_hotfix.Module.Model.Word.Vo;
    using LitJson;
    using System.Collections.Generic;
    using System.Linq;
    public class UserLearnWordsModel : BaseUserWordsModel<UserLearnWordsModel>, IBaseModel
    {
        public override void initDataListener()
        {
            this.setDataListen("DATA_USER_LEARN_WORDS");
        }

        public int currentDayLearnWordsCount()
        {
            int ret = 0;
            // Today's server date as the 8-digit yyyyMMdd number, passed through
            // CommonsFunc.dateFormat with an empty separator. It is then compared as a string with
            // each record's first_learn_time.
            string currentDay = GameSysModel.getInstance().getGameServerYmd().ToString();
            currentDay = CommonsFunc.dateFormat(currentDay,"");
            foreach(var record in this.words)
            {
                if(record.Value.first_learn_time == currentDay)
                {
                    // Adds the word count of each record first learned today, not the number of
                    // records.
                    ret += record.Value.Words.Count;
                }
            }
            return ret;
        }

        /// <summary>
        /// 获取所有学习过的单词
        /// </summary>
        /// <returns></returns>
        public List<string> allLearnedWord()
        {
            var ret = new List<string>();
            foreach(KeyValuePair<long,UserLearnWordVo> record in this.words)
            {
                // Words appear in record order, and duplicates across records are kept.
                ret = ret.Concat(record.Value.Words).ToList();
            }
            return ret;
        }
    }

}
