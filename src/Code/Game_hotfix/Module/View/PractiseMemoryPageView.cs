/*
 * Flash-card practice page: Init fills the progress text, wires the buttons, then shows the
 * current practice word from SwitchPractiseModel with its pronunciation. Moving on is handed to
 * SwitchPractiseModelPageView.continnueCurrPracicePage, which chooses the next page.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine.UI;
using UnityEngine;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.PractiseMemoryPage, "Windows/Word/PractiseMemoryPage")]
    public class PractiseMemoryPageView : BasePractisePageView
    {
        /// <summary>
        /// Word shown now; the audio and info handlers read it, so showWordInfo must set it before
        /// they fire, which Init does last.
        /// </summary>
        private UserPractiseWordVo wordInfo;

        [TransformPath("top/desc_text")]
        private Text desc_text;

        [TransformPath("word")]
        private Text word;

        [TransformPath("pronounce")]
        private Text pronounce;

        public PractiseMemoryPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            desc_text.text = BaseModel<SwitchPractiseModel>.getInstance().getCurrPractiseCountDesc();
            AddEventListener("CLICK_TO_CLOSE_PRACTISE_PAGE", (o) =>
            {
                closeSelf();
            });
            AddEventListener("CLICK_TO_LEARN_NEXT", (o) =>
            {
                SwitchPractiseModelPageView.continnueCurrPracicePage();
            });
            AddEventListener("CLICK_TO_PLAY_WORD_AUDIO", (o) =>
            {
                BaseModel<WordInfoModel>.getInstance().playAudio(wordInfo.word);
            });
            AddEventListener("CLICK_TO_OPEN_WORD_INFO_PAGE", (o) =>
            {
                // Opening the details counts as not remembering the word, so it is recorded as an
                // error before the details page opens.
                addErrorTestWord(wordInfo.word);
                ModuleHelper.showWordInfo(wordInfo.word);
            });
            AddEventListener("CLICK_TO_SHOW_WORD_AUDIO", (o) =>
            {
                // Plays by the displayed text rather than wordInfo, through playWordAudio from the
                // base view.
                playWordAudio(word.text);
            });
            showWordInfo();
        }

        public void showWordInfo()
        {
            wordInfo = BaseModel<SwitchPractiseModel>.getInstance().getCurrPopPractiseWord();
            word.text = wordInfo.word;
            pronounce.text = wordInfo.pronouence;
        }
    }
}
