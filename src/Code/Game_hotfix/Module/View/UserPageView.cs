/*
 * Profile page: Init fills labels from the user, book, learn-word and system models, hides the
 * video-ad button on the "huawei" channel, and wires account actions. Destroying the account and
 * logging out both clear stored preferences and call loginOutWechat. Destroying then quits the
 * app, while logging out and resetting learning data return to the login view. Each of these three
 * actions runs only after the player confirms the alert.
 */
using System;
using BDFramework.UFlux;
using BDFramework.UI;
using ServiceStack;
using UnityEngine.UI;
using UnityEngine;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.UserPageController, "Windows/Word/UserPageView")]
    public class UserPageView : BaseView
    {
        [TransformPath("bg/childbg/user_name")]
        private Text user_name;

        [TransformPath("bg/childbg/app_desc")]
        private Text app_desc;

        [TransformPath("bg/childbg/user_infos/register_time_value")]
        private Text register_time_value;

        [TransformPath("bg/childbg/user_infos/learn_count_value")]
        private Text learn_count_value;

        [TransformPath("bg/childbg/user_infos/day_average_count_value")]
        private Text day_average_count_value;

        [TransformPath("bg/childbg/user_infos/today_count_value")]
        private Text today_count_value;

        [TransformPath("bg/childbg/user_infos/keep_day_count_value")]
        private Text keep_day_count_value;

        [TransformPath("bg/childbg/user_infos/average_day_time_value")]
        private Text average_day_time_value;

        [TransformPath("bg/childbg/user_infos/all_hour")]
        private Text all_hour;

        [TransformPath("bg/childbg/user_infos/rank_value")]
        private Text rank_value;

        [TransformPath("bg/childbg/btn_adfavirate")]
        private Game.GameCore.GameButton btn_adfavirate;

        [TransformPath("bg/wallet")]
        private RectTransform wallet;

        [TransformPath("bg/childbg")]
        private RectTransform childbg;

        [TransformPath("bg/childbg/btn_watchAd")]
        public Game.GameCore.GameButton btn_watchAd;


        [TransformPath("bg/wallet/wallet_icon/redcoin_value")]
        private Text redcoin_value;

        public UserPageView(string path) : base(path)
        {
        }

        public override void OnInitFinish()
        {
            // Grows the child background's height by BottomView.HeightGap, keeping its width.
            childbg.sizeDelta = new Vector2(childbg.sizeDelta.x, childbg.sizeDelta.y + BottomView.HeightGap);
        }

        public override void Init()
        {
            base.Init();
            updateUserInfo();
            if (Game.Library.GromoreFunctionScript.Instance.getChannelName() == "huawei")
                btn_watchAd.gameObject.SetActive(false);
            AddEventListener("CLICK_TO_DESTORY_USER_DATA", (o) =>
            {
                ModuleHelper.ShowAlertWindow("确定注销您的账号？所有数据讲清除", () =>
                {
                    // Local data is cleared only after the server call reports back through its
                    // callback.
                    BaseModel<UserModel>.getInstance().API_DesotryUserData(() =>
                    {
                        Game.GameCore.SysPlayerPrefs.ClearAll();
                        GameEnv.instance.loginOutWechat();
                        Application.Quit();
                    });
                });
            });
            AddEventListener("CLICK_TO_RESET_USER_DATA", (o) =>
            {
                ModuleHelper.ShowAlertWindow("确定清空所有学习数据？", () =>
                {
                    BaseModel<UserModel>.getInstance().API_RESETDATA(()=>
                    {
                        ModuleManager.OpenModule(WinEnum.LoginView);
                    });
                });
            });
            AddEventListener("CLICK_AD_FAVORATE", (o) =>
            {
               // Flips the toggle first, then saves the toggle's new state, so the saved flag
               // matches what is shown.
               btn_adfavirate.showSelectStatus(!btn_adfavirate._isSelect);
                BaseModel<UserModel>.getInstance().setAdPrivacy(btn_adfavirate._isSelect);
            });
            AddEventListener("Click_OPEN_XY_VIEW", (o) =>
            {
                String type = o.ToString();
                // Here "1" opens window 1 and "2" opens window 2, unlike the swapped mapping in
                // AgreeWindowPageView.
                switch (type)
                {
                    case "1":
                        ModuleHelper.showXyWindow(1);
                        break;
                    case "2":
                        ModuleHelper.showXyWindow(2);
                        break;
                }
            });
            AddEventListener("CLICK_TO_OPEN_VIDEO_AD", (o) =>
            {
                // Picks one of three ad kinds through CommonsFunc.Range(1, 3): 1 is a reward ad
                // tagged with the user id and "user" whose callback does nothing, 2 a full-screen
                // ad, 3 a half-screen ad; any other value shows no ad.
                var currType = CommonsFunc.Range(1, 3);
                switch (currType)
                {
                    case 1:
                        HotAdTools.showRewardAd(BaseModel<UserModel>.getInstance().data.user_id, "user", delegate
                        {
                        });
                        break;
                    case 2:
                        HotAdTools.showFullScreenAd();
                        break;
                    case 3:
                        HotAdTools.showHalfScreenAd();
                        break;
                }
            });
            AddEventListener("CLICK_TO_LOGOUT_ACCOUNT", (o) =>
            {
                ModuleHelper.ShowAlertWindow("确定注销登录？", () =>
                {
                    // Unlike account destruction, no server call is made and the app stays open on
                    // the login view.
                    Game.GameCore.SysPlayerPrefs.ClearAll();
                    GameEnv.instance.loginOutWechat();
                    ModuleManager.OpenModule(WinEnum.LoginView);
                });
            });
            // Both this event and CLICK_TO_OPEN_REDCOIN open the same red-coin page.
            AddEventListener("CLICK_TO_OPEN_MY_REDCOINVIEW", (o) =>
            {
                ModuleManager.OpenModule(WinEnum.UserRedCoinPageController);
            });
            AddEventListener("CLICK_TO_OPEN_REDCOIN", (o) =>
            {
                ModuleManager.OpenModule(WinEnum.UserRedCoinPageController);
            });
        }

        private void updateUserInfo()
        {
            redcoin_value.text = BaseModel<UserModel>.getInstance().data.redcoin.ToString();
            // The wallet shows only when the system flag is exactly 1; any other value hides it.
            if (BaseModel<GameSysModel>.getInstance().data.is_show_redcoin == 1)
            {
                wallet.gameObject.SetActive(true);
            }
            else
            {
                wallet.gameObject.SetActive(false);
            }
            user_name.text = BaseModel<UserModel>.getInstance().data.user_name;
            // With no description from the system model, the label keeps its existing text.
            if (!BaseModel<GameSysModel>.getInstance().data.app_desc.IsNullOrEmpty())
            {
                app_desc.text = BaseModel<GameSysModel>.getInstance().data.app_desc;
            }
            register_time_value.text = BaseModel<UserModel>.getInstance().data.register_date;
            learn_count_value.text = BaseModel<UserBookModel>.getInstance().allLearnCount().ToString();
            // Average per day is total learned words divided by days since registering, e.g. 300
            // words over 10 days shows 30.
            day_average_count_value.text = (BaseModel<UserBookModel>.getInstance().allLearnCount() / BaseModel<UserModel>.getInstance().gapDaysWithRegister()).ToString();
            today_count_value.text = BaseModel<UserLearnWordsModel>.getInstance().currentDayLearnWordsCount().ToString();
            // The all_hour label shows days since registering, with the 天 (day) suffix.
            all_hour.text = BaseModel<UserModel>.getInstance().gapDaysWithRegister().ToString() + "天";
            // Toggle reflects the stored ad-privacy choice, matching what CLICK_AD_FAVORATE saves.
            btn_adfavirate.showSelectStatus(BaseModel<UserModel>.getInstance().isAdPrivacy());
        }

    }
}
