/*
 * Home page showing the current book's progress, the daily learn count and a red coin balance.
 * updateLearnInfo refreshes this on Init and again whenever the update_user_book_info event fires.
 * Most listeners simply open other modules. The learn button first checks that a book is chosen
 * and not finished, then either starts learning through the model or reopens today's practice.
 * Init also creates a Component_Daily under the daily transform, and the
 * CLICK_TO_CHANGE_DAILY_VIEW handler forwards its string to that component.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.Word;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.View.Component;
using ServiceStack;
using UnityEngine;
using UnityEngine.UI;
using Game.GameCore;

namespace Code.Game_hotfix.Module.View
{
    [UIAttribute((int)WinEnum.MAIN_PAGE, "Windows/Word/MainPage")]
    public class MainPageView : BaseView
    {
        [TransformPath("bg/book_bg/book_image")]
        Image book_image;
        [TransformPath("bg/book_bg/book_name")]
        Text book_name;
        [TransformPath("bg/book_bg/book_bar_bg/book_bar")]
        Image book_bar;
        [TransformPath("bg/book_bg/book_process")]
        Text book_process;
        [TransformPath("bg/book_bg/book_word_count")]
        Text book_word_count;




        [TransformPath("bg/book_bg/learned/value")]
        Text learned_count;

        [TransformPath("bg/book_bg/familiar/value")]
        Text familiar_count;

        [TransformPath("bg/book_bg/unknow/value")]
        Text unlearn_count;

        [TransformPath("bg/book_bg/btn_learn/text")]
        Text curr_day_need_learn_count;

        [TransformPath("bg/book_bg/btn_restudy")]
        GameButton btn_restudy;




        [TransformPath("bg/redcoin/redcoin_value")]
        Text redcoin_value;

        [TransformPath("bg/redcoin")]
        RectTransform redcoinBg;
        [TransformPath("bg/daily")]
        private RectTransform daily;

        Component_Daily component_Daily;


        public MainPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            updateLearnInfo();

            #region 监听切换书籍
            AddEventListener(MainPageWinEvt.CLICK_TO_CHANGE_BOOK, o =>
            {
                //打开选书页面
                ModuleManager.OpenModule(WinEnum.PLAN_PAGE);
            });
            #endregion

            // component_Daily is only assigned at the end of Init, so this handler relies on the
            // event arriving after Init has finished.
            AddEventListener(MainPageWinEvt.CLICK_TO_CHANGE_DAILY_VIEW, o => {
                component_Daily.updateDailyView(o.ToString());
            });

            #region 打开单词学习页面
            AddEventListener(MainPageWinEvt.CLICK_OPEN_LEARN_PAGE, o =>
            {
                ModuleManager.OpenModule(WinEnum.LearnPage);
            });
            #endregion

            #region 搜索单词页面
            AddEventListener(MainPageWinEvt.CLICK_TO_OPEN_SEARCH_PAGE, o =>
            {
                ModuleManager.OpenModule(WinEnum.SearchWordPageController);
            });
            #endregion

            #region 打开单词数修改页面
            AddEventListener(MainPageWinEvt.CLICK_TO_CHANGE_LEARN_COUNT, o =>
            {
                ModuleManager.OpenModule(WinEnum.WordLearnCountPage);

            });
            #endregion

            #region 每日学习记录
            AddEventListener(MainPageWinEvt.CLICK_TO_VIEW_DAY, o =>
            {
                ModuleHelper.showSwitchPractisePage(o.ToString());
            });
            #endregion

            #region 更新当前数量
            AddEventListener(GameSysEvent.update_user_book_info, o =>
            {
                updateLearnInfo();
            });
            #endregion

            #region 打开每日红币
            AddEventListener(MainPageWinEvt.CLICK_TO_OPEN_USER_REDCOIN_VIEW, o =>
            {
                ModuleManager.OpenModule(WinEnum.UserRedCoinPageController);
            });
            #endregion

            #region 点击打开学习页面
            AddEventListener(MainPageWinEvt.CLICK_OPEN_LOADING_LEARN, (o) => {

                // Checks run in order: first no book name, then a finished book. Both show an
                // alert whose callback opens the plan page, and neither reaches the switch below.
                if (BaseModel<UserBookModel>.getInstance().getCurrBookVo().book_name.IsNullOrEmpty())
                {
                    //没有选择书籍 提示用户选择书籍
                    ModuleHelper.ShowAlertWindow("请选择书籍", () =>
                    {
                        ModuleManager.OpenModule(WinEnum.PLAN_PAGE);
                    });
                }
                else if (BaseModel<UserBookModel>.getInstance().isFinishLearnWithTHisBook())
                {
                    ModuleHelper.ShowAlertWindow("本书已经学习完成，请选择新书籍", () =>
                    {
                        ModuleManager.OpenModule(WinEnum.PLAN_PAGE);
                    });
                }
                else
                {
                    string type = o.ToString();
                    switch (type)
                    {
                        case "1":
                            // The learn page opens only after the model's start call runs its
                            // callback and the loading page then runs its own.
                            BaseModel<UserBookLearnWordsModel>.getInstance().API_StartLearn(() => {
                                ModuleHelper.showLoadingPage("", () => {
                                    ModuleManager.OpenModule(WinEnum.LearnPage);
                                });
                            });

                            break;
                        // Today's date from the game server, joined with '-'; if no learned words
                        // exist for it, this case does nothing at all.
                        case "2":
                            string date = BaseModel<GameSysModel>.getInstance().getGameServerYmd("-");

                            if (BaseModel<UserLearnWordsModel>.getInstance().isExistsFromDate(date))
                            {
                                ModuleHelper.showSwitchPractisePage(date);
                            }
                            break;
                    }
                }
            });
            // Created after the listeners and parented under daily at local zero, so it sits at
            // that node's origin, then opened.
            component_Daily = new Component_Daily();
            component_Daily.Transform.parent = daily;
            component_Daily.Transform.localPosition = Vector3.zero;
            component_Daily.Open();

            #endregion
        }

        public void updateLearnInfo()
        {

            // The red coin block shows only for the value 1, and any other value hides it; the
            // balance text below is set either way.
            if (BaseModel<GameSysModel>.getInstance().data.is_show_redcoin == 1)
            {
                redcoinBg.gameObject.SetActive(true);
            }
            else
            {
                redcoinBg.gameObject.SetActive(false);
            }
            redcoin_value.text = BaseModel<UserModel>.getInstance().data.redcoin + "";

            curr_day_need_learn_count.text = "再学"+ BaseModel<UserModel>.getInstance().data.daily_learn_count + "词";
            // An empty or null book name means no book is chosen, and every book field is shown as
            // zero.
            if (BaseModel<UserBookModel>.getInstance().getCurrBookVo().book_name.IsNullOrEmpty())
            {
                book_name.text = "未选择书籍";
                book_word_count.text = "0 词";
                learned_count.text = "0";
                familiar_count.text = "0";
                unlearn_count.text = "0";
                book_process.text = 0 + "%";
                book_bar.fillAmount = 0;
                
            }
            else
            {
                book_name.text = BaseModel<UserBookModel>.getInstance().getCurrBookVo().book_name;
                book_word_count.text = BaseModel<UserBookModel>.getInstance().getCurrBookVo().word_amount + " 词";
                learned_count.text = BaseModel<UserBookModel>.getInstance().getCurrBookVo().learned_count + "";
                familiar_count.text = BaseModel<UserBookModel>.getInstance().getCurrBookVo().familiar_count + "";
                // Unlearned is the book total minus learned, e.g. 600 words with 150 learned shows
                // 450; familiar words are not subtracted.
                unlearn_count.text = (BaseModel<UserBookModel>.getInstance().getCurrBookVo().word_amount - BaseModel<UserBookModel>.getInstance().getCurrBookVo().learned_count) + "";

                // Progress is the learned share as a float. For example, 150 of 600 gives 0.25,
                // which sets the bar to a quarter and is passed to numberFormatStr as 25 with 2
                // decimals. With none learned it stays 0 and the division is skipped.
                float process = 0;
                if (BaseModel<UserBookModel>.getInstance().getCurrBookVo().learned_count > 0)
                {
                    process = BaseModel<UserBookModel>.getInstance().getCurrBookVo().learned_count / (BaseModel<UserBookModel>.getInstance().getCurrBookVo().word_amount * 1.0f); 
                }
                book_process.text = CommonsFunc.numberFormatStr(process * 100, 2) + "%";
                book_bar.fillAmount = process;
            }
            // The restudy button is grayed unless learned words exist for today's server date, the
            // same check case "2" above makes before opening practice.
            string date = BaseModel<GameSysModel>.getInstance().getGameServerYmd("-");
            if (BaseModel<UserLearnWordsModel>.getInstance().isExistsFromDate(date))
            {
                btn_restudy.unGray();
            }
            else
            {
                btn_restudy.setGray();
            }
        }
    }
}
