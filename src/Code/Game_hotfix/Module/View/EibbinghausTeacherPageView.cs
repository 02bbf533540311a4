/*
 * Shows the review teacher window. On Init it counts today's due units and their words, writes the
 * dialogue text, and greys the start button when nothing is due. needPractiseDates is filled in
 * initView and read by the CLICK_TO_START_PRACTISE handler. That handler practises the first due
 * unit through ModuleHelper.ShowSwitchPractiseModth and, once practice finishes, reports the unit
 * and opens this window again. initEvent runs before initView, so the listeners are registered
 * before the view is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.GameCore;
using UnityEngine.UI;
using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Controller;
using Code.Game_hotfix.Module.Controller.Main;
using Code.Game_hotfix.Module.Model.User;
using DG.Tweening;
using UnityEngine;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.Word;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.View
{
    /// <summary>
    /// eibbinghaustpage
    /// </summary> 
    [UIAttribute((int)WinEnum.EIBBINGHASTEACHERController, "Windows/Word/EibbinghausTeacherPage")]
    public class EibbinghausTeacherPageView : BaseGameView
    {
        [TransformPath("bg/dialogue/practise_desc")]
        public Text practise_desc;

        [TransformPath("bg/btn_start_practise")]
        public GameButton btn_start_practise;

        /// <summary>
        /// Due unit dates in the order getEibbingNeedPlayUnits returns them; index 0 is the unit
        /// practised next.
        /// </summary>
        private List<string> needPractiseDates = new List<string>();

        public EibbinghausTeacherPageView(string path) : base(path)
        {
        }
        public override void Init()
        {
            base.Init();
            initEvent();
            initView();
        }

        void initView()
        {
            // The server date has its dashes removed before the due units are queried.
            string time_ymd = (BaseModel<GameSysModel>.getInstance().getGameServerYmd().ToString());
            time_ymd = time_ymd.Replace("-", "");
            needPractiseDates = (BaseModel<UserEbbinghausLearnModel>.getInstance().getEibbingNeedPlayUnits(time_ymd));

            //获取次数
            var wordNum = 0;

            foreach (var item in needPractiseDates)
            {
                // Example: two due dates with 10 and 5 added words give wordNum 15, so the text
                // shows 2 units and 15 words.
                wordNum += BaseModel<UserLearnWordsModel>.getInstance().getAddWordsFromDate(item).Count;
            }

            practise_desc.text = "今日您还有<size=38> " + needPractiseDates.Count.ToString() + " </size> 个单元共计<size=38>"+ wordNum.ToString() + "</size>个单词需要练习哦";

            // With no due units the button is greyed, a tap shows a single-button alert through
            // setGrayFunc, and the text set above is replaced.
            if (needPractiseDates.Count <= 0)
            {
                //弹出提示框
                btn_start_practise.setGray();
                btn_start_practise.setGrayFunc(() =>
                {
                    ModuleHelper.ShowAlertWindow("请先学习单词后在进入练习", () =>
                    {
                      
                    },
                    null,"","","",true);
                });
                practise_desc.text = "您当天练习已经完成,如果还需要复习,请点击老师右手边蓝色小图标";
            }
            else
            {
                 // unGray restores the button when at least one unit is due.
                 btn_start_practise.unGray();
            }

        }


        void initEvent()
        {
            // Switches tabs by closing this window before opening the EIBBINGHASController window.
            AddEventListener("CLICK_TO_TAB_EIBBINGHAUS", (o) =>
            {
                closeSelf();
                ModuleManager.OpenModule(WinEnum.EIBBINGHASController);
            });

            AddEventListener("CLICK_TO_START_PRACTISE", (o) =>
            {
                //获取一遍需要的日期
                //显示练习模式
                string practise_date = (BaseModel<GameSysModel>.getInstance().getGameServerYmd().ToString());
                //尝试玩的 日期
                string learn_date = needPractiseDates[0];
                // learn_date comes from needPractiseDates[0], which throws
                // ArgumentOutOfRangeException on an empty list. practise_date still has its dashes
                // here; ShowSwitchPractiseModth strips them.
                ModuleHelper.ShowSwitchPractiseModth("TYPE_daily", "teacher", learn_date, practise_date, "", () =>
                {
                    //攻击哦不同章节  不过不需要处理
                },() =>
                {

                    // The unit is reported finished with "all" for this practise_date and
                    // learn_date; this window opens again only when that request's callback runs.
                    BaseModel<UserEbbinghausCollectModel>.getInstance().API_EbbinghausFinishUnit(practise_date, learn_date, "all", () =>
                    {
                        ModuleManager.OpenModule(WinEnum.EIBBINGHASTEACHERController);
                    });

                    // Clearing the list and greying the button stop a second tap from reusing a
                    // stale date before the reopen.
                    needPractiseDates.Clear();
                    btn_start_practise.setGray();
                });

        });
        }
    }
}
