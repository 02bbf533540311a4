/*
 * Word detail page. showWordInfo fills the word, pronunciation, explanation, example sentence and
 * note from a WordInfoVo, and Init wires buttons for closing, opening search, playing audio,
 * reporting an error, writing and saving a note, and toggling the collected state. The note area
 * has two modes switched by showNoteWriteBtn. Reading mode shows note_text and the write button,
 * and editing mode shows the input field, the save button and input_modal. Saving a note or
 * toggling collect calls the matching model API and then updateView. updateView returns to reading
 * mode and reloads the note from WordInfoModel's data.
 */
using UnityEngine;
using UnityEngine.UI;
using Code.Game_hotfix.GameLib;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model.Word;
using Game.GameCore;
using Code.Game_hotfix.Module.Model;
using DG.Tweening;
using Code.Game_hotfix.Module.View;
using Code.Game_hotfix.Module.Model.Vo;
using Code.Game_hotfix.Module.Model.Word.Vo;
using ServiceStack;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)BDFramework.UI.WinEnum.WordInfoPage, "Windows/Word/WordInfoPage")]
    public class WordInfoPageView : Code.Game_hotfix.GameLib.BaseView
    {
        #region  UI Binder 

        [TransformPath("bg/word_infos/word")]
        private Text word;
        [TransformPath("bg/word_infos/pronounce_bg/pronounce")]
        private Text pronounce;
        [TransformPath("bg/word_infos/explain_row/explain_text")]
        private Text explain_text;
        [TransformPath("bg/word_infos/explain_row/centence_text")]
        private Text centence_text;
        [TransformPath("bg/word_infos/note_area/note_field")]
        private InputField noteField;
        [TransformPath("bg/word_infos/note_area/btn_note_write")]
        private GameButton btn_note_write;
        [TransformPath("bg/word_infos/note_area/btn_note_save")]
        private GameButton btn_note_save;
        [TransformPath("bg/word_infos/note_area/note_text")]
        private Text note_text;
        [TransformPath("bg/btn_collect")]
        public GameButton btn_collect;
        [TransformPath("bg/input_modal")]
        public Image input_modal;
        #endregion

        public WordInfoPageView(string path) : base(path)
        {
        }



        /// <summary>
        /// 填充单词详解
        /// </summary>
        public void showWordInfo(WordInfoVo wordInfo)
        {
            word.text = wordInfo.word;
            pronounce.text = wordInfo.pronounce;
            explain_text.text = wordInfo.explain;
            // A null or empty sentence shows as blank text.
            if (wordInfo.centence.IsNullOrEmpty()){
                centence_text.text = "";
            }else{
                // Removes the literal text "/r/n" and writes the cleaned string back into the
                // passed WordInfoVo as well.
                wordInfo.centence = wordInfo.centence.Replace("/r/n","");
                centence_text.text = wordInfo.centence;
            }
            // Here note_text comes from the passed vo, while updateView later reloads it from
            // WordInfoModel data.
            note_text.text = wordInfo.note;
            // The collect state depends on word.text, so it is refreshed only after the word is
            // set.
            updateCollectBtn();
        }

        /// <summary>
        /// True shows the write button and lowers the input modal; false shows the save button and
        /// raises the input modal.
        /// </summary>
        public void showNoteWriteBtn(bool isShow){
            btn_note_write.gameObject.SetActive(isShow);
            btn_note_save.gameObject.SetActive(!isShow);
            input_modal.gameObject.SetActive(!isShow);
        }


        public override void Init()
        {
            base.Init();

            AddEventListener("CLICK_CLOSE_WORD_INFO", (o) => {
                ModuleManager.CLoseModule(WinEnum.WordInfoPage);
            });

            AddEventListener("CLICK_OEPN_SEARCH_PAGE", (o) => {
                ModuleManager.OpenModule(WinEnum.SearchWordPageController);
            });

            AddEventListener("CLICK_TO_PLAY_WORD_INFO_PAGE_AUDIO", (o) => {
                // Audio is looked up by the displayed word text.
                WordInfoModel.getInstance().playAudio(word.text);

            });

            AddEventListener("CLICK_TO_WORD_INFO_ERROR", (o) => {
                // A confirm dialog comes first. The error report is sent only from its confirm
                // callback, and the thanks alert is shown from the report's callback.
                ModuleHelper.ShowAlertWindow("该单词信息是否存在信息错误？", () => {
                    WordInfoModel.getInstance().API_SysErrorWord(word.text,()=>{
                        ModuleHelper.ShowAlertWindow("感谢您的反馈", () => { },null,"","","",true);
                    });
                    
                },null,"系统提示","提交","返回",false);
               
            });

       

            AddEventListener("CLICK_TO_WRITE_WORD_NOTE", (o) => {
                // Enters editing mode: the field is shown and focused, the save button and modal
                // come up, and the read-only note text is hidden.
                noteField.gameObject.SetActive(true);
                noteField.ActivateInputField();
                showNoteWriteBtn(false);
                note_text.gameObject.SetActive(false);
            });

            AddEventListener("CLICK_TO_SAVE_WORD_NOTE", (o) => {
                // Saves the field's text for the shown word; updateView runs only from the
                // callback, so the page stays in editing mode until it fires.
                UserWordNotesModel.getInstance().API_updateNote(word.text, noteField.text,()=>{
                    updateView();
                });

            });


            AddEventListener("CLICK_TO_COLLECT_WORD", (o) => {
                // The displayed word is toggled; the button state refreshes in updateView once the
                // callback fires.
                UserCollectWordModel.getInstance().API_addOrRemoveCollectWord(word.text,()=>{
                    updateView();
                });
            });

            // The page starts in reading mode, with the note and collect state read from the
            // models at this point.
            updateView();

        }

        private void updateCollectBtn()
        {
            // The selected state mirrors whether the displayed word is in the collect model.
            btn_collect.showSelectStatus(UserCollectWordModel.getInstance().isExistsWord(word.text));
        }


        private void updateView()
        {
            // The buttons reset first and the note is refreshed, then the field is hidden and the
            // note text shown, ending in reading mode.
            updateCollectBtn();
            showNoteWriteBtn(true);
            updateNote();
            noteField.gameObject.SetActive(false);
            note_text.gameObject.SetActive(true);
        }

        private void updateNote()
        {
            // The field and the label both get the model's note, so the next edit starts from the
            // saved text.
            noteField.text = WordInfoModel.getInstance().data.note;
            note_text.text = WordInfoModel.getInstance().data.note;
        }
    }

}
