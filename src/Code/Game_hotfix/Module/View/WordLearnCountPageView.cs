/*
 * Keypad page for the daily learning count. Digit events append to the input field, "del" resets
 * it to 0, and OK validates the number and sends it to the user model. The page closes once the
 * server call returns.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
    [UIAttribute((int)WinEnum.WordLearnCountPage, "Windows/Word/WordLearnCountPage")]
    public class WordLearnCountPageView : BaseView
    {
        [TransformPath("bg/childbg/InputField")]
        private InputField inputField;
        public WordLearnCountPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            // Starts from the saved daily count, so the first digit pressed appends to it.
            inputField.text = BaseModel<UserModel>.getInstance().data.daily_learn_count.ToString();
            AddEventListener("CLICK_NUMBER", o =>
            {
                if (o.ToString() == "del")
                {
                    inputField.text = "0";
                }
                else
                {
                    inputField.text = inputField.text == "" ? "0" : inputField.text;
                    // Appends the pressed digit, so 12 then 5 gives 125; a value above 10000 is
                    // dropped and the field keeps its old text.
                    int newNumber = int.Parse(inputField.text) * 10 + int.Parse(o.ToString());
                    if (newNumber>10000)
                    {
                        return;
                    }
                    inputField.text = newNumber.ToString() ?? "";
                }
                
            });
            AddEventListener("CLICK_TO_CLOSE_COUNT_PAGE", o => { ModuleManager.CLoseModule(WinEnum.WordLearnCountPage); });

            AddEventListener("CLICK_TO_OK",
                o =>
                {
                    changeLearnCount();
                });
        }

        private void changeLearnCount()
        {
            // An empty field counts as 0 and so fails the check below.
            if (inputField.text == "")
            {
                inputField.text = "0";
            }

            var learnCount = int.Parse(inputField.text);
            if (learnCount <= 0)
            {
                ModuleHelper.ShowAlertWindow("请输入每日学习数量", () =>
                {
                }, null, "", "", "", false);
                return;
            }
            // Accepted counts run from 1 to 100; the keypad allows up to 10000, so larger entries
            // are caught here.
            if (learnCount > 100)
            {
                ModuleHelper.ShowAlertWindow("每日学习单词数量<100个", () =>
                {
                }, null, "", "", "", false);
                return;
            }
            
            // The page closes only in the server callback, so it stays open until the count is
            // saved.
            BaseModel<UserModel>.getInstance().API_set_DailyLearnCount(learnCount, () =>
            {
                ModuleManager.CLoseModule(WinEnum.WordLearnCountPage);
            });
        }
        private void activateInputField()
        {
            inputField.ActivateInputField();
        }
    }
}
