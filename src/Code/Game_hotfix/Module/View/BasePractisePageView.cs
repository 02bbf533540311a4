/*
 * Shared base for practice pages, adding a helper that reports a missed word to the user
 * error-word model.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;

namespace Code.Game_hotfix.Module.View
{
    public class BasePractisePageView : BaseGameView
    {
        public BasePractisePageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();

        }

        public void addErrorTestWord(string word,Action cb=null)
        {
            BaseModel<UserErrorWordModel>.getInstance().API_AddUsertestError(word, () =>
            {
                // Only when a callback is given is the word also flagged for re-practice before
                // the callback runs; without one, the error report is the only effect.
                if (cb!=null)
                {
                    BaseModel<SwitchPractiseModel>.getInstance().setRepractise(word);
                    cb();
                }
            });
        }


    }
}
