/*
 * Opens the app's windows through ModuleManager and creates their controllers at startup. Most
 * static helpers follow the same order. They call OpenModule for a WinEnum key, then GetWindow for
 * that key, cast the result with as to the concrete view, and call that view's setup method with
 * the caller's data and callbacks. initModule creates a controller for each WinEnum key these
 * helpers open. getInstance wires closeModuleCallback into ModuleManager when it first creates the
 * instance. ShowAlertWindow replaces an alert that is already open, and ShowSwitchPractiseModth
 * normalizes date strings before passing them on.
 */
using System;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Controller;
using Code.Game_hotfix.Module.Controller.Main;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;
using Code.Game_hotfix.Module.View;
using Game.GameCore;
using BDFramework;
using Game;
using System.Reflection;
using LitJson;
using ServiceStack;
using Game.Library;
using Code.Game_hotfix.Module.Model.ConfigAd;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module;

namespace Code.Game_hotfix.Module
{
    /// <summary>
    /// 模块打开 帮助类
    ///  创建所有 module 加载所有的模块   
    /// </summary>
    public class ModuleHelper
    {

        /// <summary>
        /// Singleton instance, created by the first getInstance call.
        /// </summary>
        private static ModuleHelper instance;

        public static ModuleHelper getInstance()
        {
            if (instance == null)
            {
                instance = new ModuleHelper();
                // This runs only while the instance is being created, so the callback is
                // registered once.
                ModuleManager.closeModuleCallback = closeModuleCallback;
            }
            return instance;
        }

        /******静态的方法执行  非常方便*******/

        /// <summary>
        /// 打开日期字典 
        /// </summary>
        /// <param name="date"></param>
        ///        
        ///  
        public static void showSwitchPractisePage(string date)
        {
            // The window is fetched only after OpenModule; if GetWindow returns null or another
            // type, the as cast yields null and the following call throws NullReferenceException.
            ModuleManager.OpenModule(WinEnum.MainBottomWin);
            (ModuleManager.GetWindow(WinEnum.MainBottomWin) as MainBottomView).showThisDayInfo(date);
        }
        /// <summary>
        /// 显示单词信息
        /// </summary>
        /// <param name="word"></param>
        public static void showWordInfo(string word)
        {
            // The window opens only when API_wordInfo invokes this callback, and it is filled from
            // the model's data as it stands at that moment.
            BaseModel<WordInfoModel>.getInstance().API_wordInfo(word, () =>
            {
                ModuleManager.OpenModule(WinEnum.WordInfoPage);
                (ModuleManager.GetWindow(WinEnum.WordInfoPage) as WordInfoPageView).showWordInfo(BaseModel<WordInfoModel>.getInstance().data);
            });
        }

        /// <summary>
        /// 显示完结页
        /// </summary>
        /// <param name="type"></param>
        public static void showFinishPage(int type, Action finishcb)
        {

            // type and finishcb are handed to FinishPageView.showFinishView unchanged.
            ModuleManager.OpenModule(WinEnum.FinishPage);
            (ModuleManager.GetWindow(WinEnum.FinishPage) as FinishPageView).showFinishView(type, finishcb);

        }

        /// <summary>
        /// 显示网络加载状态
        /// </summary>
        public static void ShowModal()
        {
            // Pairs with HideModal, which closes the same window key.
            ModuleManager.OpenModule(WinEnum.Game_Public_HttpModal_view);

        }
        public static void HideModal()
        {
            ModuleManager.CLoseModule(WinEnum.Game_Public_HttpModal_view);
        }
        /// <summary>
        /// 显示勋章信息
        /// </summary>
        /// <param name="type"></param>
        public static void showXyWindow(int type)
        {

            // type is passed to YXPageView.show unchanged.
            ModuleManager.OpenModule(WinEnum.YXPage);
            (ModuleManager.GetWindow(WinEnum.YXPage) as YXPageView).show(type);

        }

        /// <summary>
        /// 移除module时候调用这个
        /// </summary>
        /// <param name="obj"></param>
        public static void closeModuleCallback(object obj)
        {

        }

        /// <summary>
        /// 显示运送模型
        /// </summary>
        /// <param name="SWITCH_TYPE"></param>
        /// <param name="modulename"></param>
        /// <param name="date"></param>
        /// <param name="eb_practise_iddate"></param>
        /// <param name="practise_unit"></param>
        /// <param name="startcb"></param>
        /// <param name="practisefinishcb"></param>
        public static void ShowSwitchPractiseModth(string SWITCH_TYPE, string modulename, string date, string eb_practise_iddate, string practise_unit, Action startcb, Action practisefinishcb)
        {

            //转换一下date
            date = date.Replace("-", "");
            // The dashes were already stripped, and int.Parse then rebuilds the string, so "0012"
            // becomes "12". Non-digit text throws FormatException, and values beyond int range
            // throw OverflowException.
            date = Math.Abs(int.Parse(date)).ToString();


            // eb_practise_iddate only loses its dashes and is not parsed, so it keeps any leading
            // zeros; a null or empty value passes through as is.
            if (!eb_practise_iddate.IsNullOrEmpty())
            {
                eb_practise_iddate = eb_practise_iddate.Replace("-", "");
            }


            // All seven arguments are passed on after normalization; neither callback is invoked
            // here.
            ModuleManager.OpenModule(WinEnum.SwitchPractiseModelPage);
            (ModuleManager.GetWindow(WinEnum.SwitchPractiseModelPage) as SwitchPractiseModelPageView).initShow(SWITCH_TYPE, modulename, date, eb_practise_iddate, practise_unit, startcb, practisefinishcb);

        }
        /// <summary>
        /// 显示我的单词模式
        /// </summary>
        /// <param name="switch_type"></param>
        /// <param name="startCb"></param>
        /// <param name="finishCb"></param>
        public static void ShowSwitchPractiseMyWord(string switch_type, Action startCb, Action finishCb)
        {
            // Opens the same window as ShowSwitchPractiseModth but goes through initShowMyWord,
            // with no date arguments.
            ModuleManager.OpenModule(WinEnum.SwitchPractiseModelPage);
            (ModuleManager.GetWindow(WinEnum.SwitchPractiseModelPage) as SwitchPractiseModelPageView).initShowMyWord(switch_type, startCb, finishCb);
        }
        /// <summary>
        /// 加载完成 减载页面
        /// </summary>
        /// <param name="modulename"></param>
        /// <param name="cb"></param>
        public static void showLoadingPage(string modulename, Action cb, Action startcb = null, float show_time = 3f)
        {
            //打开loadingPage
            ModuleManager.OpenModule(WinEnum.LearnLoadingPage);
            (ModuleManager.GetWindow(WinEnum.LearnLoadingPage) as LearnLoadingPageView).show(cb, startcb, show_time, modulename);
        }

        /// <summary>
        /// 显示警告窗口
        /// </summary>
        public static void ShowAlertWindow(string desc, Action okcb, Action cancelCb = null, string title = "", string ok_text = "", string cancel_text = "", bool justOkButton = false)
        {
            // A non-null window means an alert is already open.
            if (ModuleManager.GetWindow(WinEnum.AlertPage) != null)
            {
                // The old alert is closed first and the new one opens 0.5 later inside the tween
                // callback. The closure captures this call's arguments, so the reopened alert
                // shows them.
                ModuleManager.CLoseModule(WinEnum.AlertPage);
                CommonsFunc.doTweenDelay(0.5f, 0, () =>
                {
                    ModuleManager.OpenModule(WinEnum.AlertPage);
                    (ModuleManager.GetWindow(WinEnum.AlertPage) as AlertPageView).show(desc, okcb, cancelCb, title, ok_text, cancel_text, justOkButton);
                });
            }
            else
            {
                // With no alert open, the window opens and is filled immediately.
                ModuleManager.OpenModule(WinEnum.AlertPage);
                (ModuleManager.GetWindow(WinEnum.AlertPage) as AlertPageView).show(desc, okcb, cancelCb, title, ok_text, cancel_text, justOkButton);
            }

        }
        /// <summary>
        /// 显示只有一个按钮的警告窗口
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="okcb"></param>
        public static void ShowOnlyAlertWindow(string desc, Action okcb)
        {
            // Empty title and button texts plus justOkButton true give a single-button alert, with
            // okcb as its only callback.
            ShowAlertWindow(desc, okcb, null, "", "", "", true);
        }

        /// <summary>
        /// 初始化module
        /// </summary>
        public void initModule()
        {
            // Each controller is built with the WinEnum key its window is opened by. The 31
            // controllers created here include every key used by the helpers above, plus
            // EIBBINGHASTEACHERController, which EibbinghausTeacherPageView opens.
            ModuleManager.CreateModule(new MainController(WinEnum.MAIN_PAGE));
            ModuleManager.CreateModule(new PlanPageController(WinEnum.PLAN_PAGE));
            ModuleManager.CreateModule(new WordLearnCountController(WinEnum.WordLearnCountPage));
            ModuleManager.CreateModule(new BottomController(WinEnum.BOTTOM_VIEW));
            ModuleManager.CreateModule(new LearnPageController(WinEnum.LearnPage));
            ModuleManager.CreateModule(new MyWordPageController(WinEnum.MyWordPageController));
            ModuleManager.CreateModule(new SearchWordPageController(WinEnum.SearchWordPageController));
            ModuleManager.CreateModule(new UserPageController(WinEnum.UserPageController));
            ModuleManager.CreateModule(new EibbinghasController(WinEnum.EIBBINGHASController));
            ModuleManager.CreateModule(new MainBottomController(WinEnum.MainBottomWin));
            ModuleManager.CreateModule(new LearnLoadingPageController(WinEnum.LearnLoadingPage));
            ModuleManager.CreateModule(new WordInfoPageController(WinEnum.WordInfoPage));
            // AlertPageController backs the window that ShowAlertWindow closes and reopens.
            ModuleManager.CreateModule(new AlertPageController(WinEnum.AlertPage));
            ModuleManager.CreateModule(new CurrWordListPageController(WinEnum.CurrWordListPage));
            ModuleManager.CreateModule(new SwitchPractiseModelPageController(WinEnum.SwitchPractiseModelPage));
            ModuleManager.CreateModule(new PractiseChooseExplainPageController(WinEnum.PractiseChooseExplainPage));
            ModuleManager.CreateModule(new PractiseMemoryPageControllerr(WinEnum.PractiseMemoryPage));
            ModuleManager.CreateModule(new PractiseMixPageController(WinEnum.PractiseMixPage));
            ModuleManager.CreateModule(new PractisePairPageController(WinEnum.PractisePairPage));
            ModuleManager.CreateModule(new PractiseWritePageController(WinEnum.PractiseWritePage));
            ModuleManager.CreateModule(new LoginController(WinEnum.LoginView));
            ModuleManager.CreateModule(new YXPageController(WinEnum.YXPage));
            ModuleManager.CreateModule(new AgreeWindowPageController(WinEnum.AgreeWindowPage));
            ModuleManager.CreateModule(new BootAdController(WinEnum.BootAdPage));
            ModuleManager.CreateModule(new FinishPageController(WinEnum.FinishPage));
            ModuleManager.CreateModule(new LogoPageController(WinEnum.LogoPageView));
            ModuleManager.CreateModule(new AdModalController(WinEnum.Game_Public_ADMODAL_VIEW));
            ModuleManager.CreateModule(new EibbinghausTeacherPageController(WinEnum.EIBBINGHASTEACHERController));
            ModuleManager.CreateModule(new UserRedCoinPageController(WinEnum.UserRedCoinPageController));
            ModuleManager.CreateModule(new UserRedRecordPageController(WinEnum.UserRedRecordPageVIEW));
            // HttpModalController backs the window that ShowModal opens and HideModal closes.
            ModuleManager.CreateModule(new HttpModalController(WinEnum.Game_Public_HttpModal_view));
        }

    }
}
