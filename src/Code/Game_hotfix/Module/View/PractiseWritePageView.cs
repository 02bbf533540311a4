/*
 * Spelling practice page: the player types the current word on an on-screen keyboard built from
 * three comma-separated rows, and letters fill underline slots one by one. Once the typed letter
 * count matches the word's, the input is judged. A correct spelling shows a tick and moves to the
 * next practice step after half a second; a wrong one records an error and shows a cross, and the
 * next key press wipes the slots. Keys and slots are cloned from hidden template objects, and the
 * state lives in letterList and wordInfo.
 */
using System;
using System.Collections.Generic;
using BDFramework.UFlux;
using BDFramework.UI;
using UnityEngine.UI;
using UnityEngine;
using Game.GameCore;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.PractiseWritePage, "Windows/Word/PractiseWritePage")]
    public class PractiseWritePageView : BasePractisePageView
    {
        [TransformPath("keyboard_bg/key_bg")]
        private Image base_key;

        /// <summary>
        /// Key rows, comma-separated; a single space entry leaves an empty position and "←" is the
        /// backspace key.
        /// </summary>
        string row1;
        string row2;
        string row3;

        [TransformPath("error_flag")]
        private Text error_flag;

        [TransformPath("right_flag")]
        private Text right_flag;

        [TransformPath("explain")]
        private Text explain;

        [TransformPath("input_word_field/word_underline")]
        public Image base_letter;

        [TransformPath("input_word_field")]
        public RectTransform input_word_field;

        private UserPractiseWordVo wordInfo;

        [TransformPath("top/desc_text")]
        private Text desc_text;
        private bool isAllowInput = true;

        /// <summary>
        /// Text of the slots the player must fill, left to right; slots for non-letter characters
        /// are not in it.
        /// </summary>
        List<Text> letterList = new List<Text>();

        public PractiseWritePageView(string path) : base(path)
        {
            row1 = "q,w,e,r,t,y,u,i,o,p";
            row2 = "a,s,d,f,g,h,j,k,l";
            row3 = " ,z,x,c,v,b,n,m, ,←";
        }

        public void initKeyboard()
        {
            initKeyBoardRow(row1, 0f);
            initKeyBoardRow(row2, -120f);
            // Rows sit 120 units apart, each below the previous.
            initKeyBoardRow(row3, -240);

        }

        private void initKeyBoardRow(string keyrow, float py = 0)
        {
            base_key.gameObject.SetActive(false);
            string[] keys = keyrow.Split(',');
            // Positions count from 1 and advance on spaces too, so row3's ten entries keep two
            // empty positions around eight keys.
            int index = 1;
            int count = keys.Length;
            Vector2 startPoint = base_key.transform.localPosition;

            foreach (string item in keys)
            {
                if (item == " ")
                {
                    index++;
                    continue;
                }
                var keyCube = UnityEngine.Object.Instantiate(base_key.gameObject);
                keyCube.transform.SetParent(base_key.transform.parent);
                keyCube.transform.Find("key_text").GetComponent<Text>().text = item;
                // Offset from the template's position via CommonsFunc.middleSeatPoint, using the
                // key's position, the row length including gaps, and a spacing of 74.
                var offx = CommonsFunc.middleSeatPoint(index++, count, 74);
                // The key's own text becomes the CLICK_KEYBOARD parameter that showInputLetter
                // receives.
                keyCube.GetComponent<GameButton>().game_event_param = item;
                keyCube.transform.localPosition = startPoint + new Vector2(offx, py);
                keyCube.gameObject.SetActive(true);
            }
        }

        private void showRightOrError(bool isRight)
        {
            right_flag.gameObject.SetActive(isRight);
            error_flag.gameObject.SetActive(!isRight);
        }

        private void hideRightErrorFlag()
        {
            right_flag.gameObject.SetActive(false);
            error_flag.gameObject.SetActive(false);
        }

        private void checkError()
        {
            var typedWord = "";
            foreach (var letter in letterList)
            {
                typedWord = typedWord + letter.text;
            }
            // Only judged once the typed letters are as many as the word's letters; e.g. for
            // "ice-cream" nothing is checked until eight letters are in.
            if (convertWOrd(typedWord).Length == convertWOrd(wordInfo.word).Length)
            {
                // Case is ignored, so a capitalised word matches lowercase keyboard input.
                if (convertWOrd(typedWord).ToLower() == convertWOrd(wordInfo.word).ToLower())
                {
                    showRightOrError(true);
                    gotoNext();
                }
                else
                {
                    addErrorTestWord(wordInfo.word);
                    showRightOrError(false);
                }
            }
        }

        /// <summary>
        /// Keeps only ASCII letters A-Z and a-z, dropping spaces, hyphens, apostrophes and any
        /// other character; e.g. "New York" gives "NewYork".
        /// </summary>
        private string convertWOrd(string word)
        {
            var result = "";
            for (int index = 0; index < word.Length; index++)
            {
                if (word[index] >= 'A' && word[index] <= 'Z')
                {
                    result = result + word[index].ToString();
                }
                if (word[index] >= 'a' && word[index] <= 'z')
                {
                    result = result + word[index].ToString();
                }
            }
            return result;
        }

        private void gotoNext()
        {
            // The tick stays visible for 0.5 seconds before the next practice page opens.
            CommonsFunc.doTweenDelay(0.5f, 0, () =>
            {
                SwitchPractiseModelPageView.continnueCurrPracicePage();
            });
        }

        public override void Init()
        {
            base.Init();
            desc_text.text = BaseModel<SwitchPractiseModel>.getInstance().getCurrPractiseCountDesc();
            AddEventListener("CLICK_TO_CLOSE_PRACTISE_PAGE", (o) =>
            {
                closeSelf();
            });
            AddEventListener("CLICK_KEYBOARD", (o) =>
            {
                showInputLetter(o.ToString());
            });
            AddEventListener("CLICK_FORGET_WORD", (o) =>
            {
                addErrorTestWord(wordInfo.word);
                ModuleHelper.showWordInfo(wordInfo.word);
            });
            AddEventListener("CLICK_TO_PLAY_WORD_AUDIO", (o) =>
            {
                BaseModel<WordInfoModel>.getInstance().playAudio(wordInfo.word);
            });
            // Keyboard first, then slots and explanation for the current word.
            initKeyboard();
            showCurrData();
        }

        private void checkClearLetterFlag()
        {
            // A visible cross means the last full attempt was wrong; the first key press after
            // that empties every slot before the key is applied.
            if (error_flag.IsActive())
            {
                error_flag.gameObject.SetActive(false);
                for (int index = letterList.Count - 1; index >= 0; index--)
                {
                    letterList[index].text = "";
                }
            }
        }

        private void showInputLetter(String letter)
        {
            // Once the answer is correct, further keys are ignored until the page changes.
            if (right_flag.IsActive())
            {
                return;
            }
            checkClearLetterFlag();
            if (letter == "←")
            {
                // Backspace clears the last filled slot; with every slot empty it does nothing.
                for (int index = letterList.Count - 1; index >= 0; index--)
                {
                    if (letterList[index].text != "")
                    {
                        letterList[index].text = "";
                        break;
                    }
                }
            }
            else
            {
                // A letter goes into the first empty slot; when all are full it is dropped.
                for (int index = 0; index < letterList.Count; index++)
                {
                    if (letterList[index].text == "")
                    {
                        letterList[index].text = letter;
                        break;
                    }
                }
            }
            checkError();
        }

        private void initInputyLetterField()
        {
            letterList.Clear();
            base_letter.gameObject.SetActive(false);
            // One slot per character of the word, including non-letters.
            var count = wordInfo.word.Length;
            for (int index = 1; index <= count; index++)
            {
                var newletter = UnityEngine.Object.Instantiate(base_letter.gameObject);
                newletter.transform.SetParent(base_letter.transform.parent);
                var offx = CommonsFunc.middleSeatPoint(index, count, 65f);
                newletter.transform.localPosition = base_letter.transform.localPosition + new Vector3(offx, 0, 0);
                newletter.gameObject.SetActive(true);
                newletter.transform.Find("letter").GetComponent<Text>().text = "";
                // Non-letter characters get no underline, show their fixed character, and are left
                // out of letterList so the player never types them.
                if (CommonsFunc.isLetter(wordInfo.word[index - 1]))
                {
                    letterList.Add(newletter.transform.Find("letter").GetComponent<Text>());
                }
                else
                {
                    newletter.GetComponent<Image>().enabled = false;
                    newletter.transform.Find("letter").GetComponent<Text>().text = wordInfo.word[index - 1].ToString();
                }
            }
            //根据长度动态缩小field
            if (count > 20)
            {
                input_word_field.localScale = Vector3.one * 0.5f;
                return;
            }
            if (count > 15)
            {
                input_word_field.localScale = Vector3.one * 0.6f;
                return;
            }
            if (count > 10)
            {
                input_word_field.localScale = Vector3.one * 0.75f;
                return;
            }

        }

        public void showCurrData()
        {
            // Takes the current word from SwitchPractiseModel; the slots depend on it, so it must
            // be set before initInputyLetterField.
            wordInfo = BaseModel<SwitchPractiseModel>.getInstance().getCurrPopPractiseWord();
            initInputyLetterField();
            explain.text = wordInfo.Explain;
        }
    }
}
