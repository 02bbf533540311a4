/*
 * Checks the user page, the ad-personalisation switch kept across starts, logout, reset, account
 * deletion, the red-coin pages, and the ad helpers. NoErrors captures the console for a scenario,
 * so it can fail on logged exceptions and count logged ad messages. The reward tests check that a
 * watched-ad record waits in WatchAdModel until the next periodic request carries it to the
 * server.
 */
using System;
using System.IO;
using System.Linq;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module;
using Code.Game_hotfix.Module.Model.Ad;
using Game.GameCore;
using Game.Library;
using LitJson;
using Xunit;

// The user page, the red-coin pages and the ads.
public class UserTests : GameTest
{
    const string Page = "UserPageView/bg/childbg/";

    [Fact]
    public void User_page_shows_the_users_data_and_opens_the_agreements() => Isolated(nameof(UserPage));

    public static void UserPage()
    {
        var u = ServerState.Login("tester");
        // Registered ten days ago, so the day average and the day count below are fixed.
        u.RegisterDate = DateTime.UtcNow.AddDays(-10).ToString("yyyy-MM-dd") + " 08:00:00";
        u.CurrentBook = 1;
        u.LearnPos[1] = 20;
        ServerState.Record(u.Learned, ServerState.Today).Words.AddRange(new[] { "a", "b", "c" });
        var d = LogIn();
        d.Click("BottomView/bottom/btn_4");
        var s = d.Show();
        // LearnPos 20 gives learn count 20, 20 words over 10 days gives an average of 2, and
        // today's record of 3 words gives 3.
        foreach (var t in new[] { "user_name: 用户1", "app_desc: 每天记一点，单词不再难", "user_infos/register_time_value: " + u.RegisterDate,
                     "user_infos/learn_count_value: 20", "user_infos/day_average_count_value: 2", "user_infos/today_count_value: 3", "user_infos/all_hour: 10天" })
            Assert.Contains("bg/childbg/" + t, s);
        d.Click(Page + "btn_user_xy");
        Assert.Contains("bigbg/title: 用户协议", d.Show());
        d.Click("YXPageView/bigbg/btn_close");
        d.Click(Page + "btn_ysxy");
        Assert.Contains("bigbg/title: 隐私政策", d.Show());
    }

    [Fact]
    public void The_ad_personalisation_switch_toggles_and_is_remembered()
    {
        var dir = NewDir();
        Isolated(nameof(AdSwitch), dir);
        Isolated(nameof(AdSwitchKept), dir);
    }

    public static void AdSwitch(string dir)
    {
        var d = LogIn(dir);
        d.Click("BottomView/bottom/btn_4");
        // The switch starts selected; one click turns it off, and AdSwitchKept finds it still off
        // after a restart on the same dir.
        Assert.Contains("[CLICK_AD_FAVORATE] (selected)", d.Show());
        d.Click(Page + "btn_adfavirate");
        Assert.DoesNotContain("[CLICK_AD_FAVORATE] (selected)", d.Show());
    }

    public static void AdSwitchKept(string dir)
    {
        var d = Start(dir);
        d.Click("LoginView/bg/bottom_bg/btn_login");
        d.Click("BottomView/bottom/btn_4");
        Assert.DoesNotContain("[CLICK_AD_FAVORATE] (selected)", d.Show());
        d.Click(Page + "btn_adfavirate");
        Assert.Contains("[CLICK_AD_FAVORATE] (selected)", d.Show());
    }

    [Fact]
    public void Logging_out_asks_and_returns_to_login() => Isolated(nameof(LogOut));

    public static void LogOut()
    {
        var d = LogIn();
        d.Click("BottomView/bottom/btn_4");
        d.Click(Page + "btn_logout");
        Assert.Contains("bg/desc: 确定注销登录？", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        var s = d.Show();
        Assert.Contains("== LoginView", s);
        Assert.DoesNotContain("UserPageView", s);
        // Logout returns to login but leaves the user on the server.
        Assert.Single(ServerState.Users);
    }

    [Fact]
    public void Reset_asks_wipes_the_learning_data_and_a_new_login_sees_none() => Isolated(nameof(Reset));

    public static void Reset()
    {
        var u = ServerState.Login("tester");
        u.CurrentBook = 1;
        u.LearnPos[1] = 5;
        ServerState.Record(u.Learned, ServerState.Today).Words.Add("apple");
        var d = LogIn();
        d.Click("BottomView/bottom/btn_4");
        Assert.Contains("learn_count_value: 5", d.Show());
        d.Click(Page + "btn_reset");
        Assert.Contains("bg/desc: 确定清空所有学习数据？", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        Assert.StartsWith("== LoginView", d.Show());
        // Reset clears the server-side learned records and returns to login, so the next login
        // sees no book and zero counts.
        lock (ServerState)
            Assert.Empty(u.Learned);
        d.Click("LoginView/bg/bottom_bg/btn_login");
        Assert.Contains("book_name: 未选择书籍", d.Show());
        d.Click("BottomView/bottom/btn_4");
        var s = d.Show();
        Assert.Contains("learn_count_value: 0", s);
        Assert.Contains("today_count_value: 0", s);
    }

    [Fact]
    public void Deleting_the_account_asks_deletes_the_user_and_quits() => Isolated(nameof(Delete));

    public static void Delete()
    {
        var d = LogIn();
        d.Click("BottomView/bottom/btn_4");
        d.Click(Page + "btn_destory");
        Assert.Contains("bg/desc: 确定注销您的账号？所有数据讲清除", d.Show());
        Assert.False(d.Quit);
        d.Click("AlertPageView/bg/btn_ok");
        // OK on the delete alert quits the app and removes the user from the server.
        Assert.True(d.Quit);
        Assert.Empty(ServerState.Users);
    }

    [Fact]
    public void Wallets_open_the_red_coin_page_whose_record_page_opens_and_each_closes() => Isolated(nameof(RedCoins));

    public static void RedCoins()
    {
        var d = LogIn();
        // Three entry points; the two on the user page need the user tab opened first.
        foreach (var open in new[] { "MainPageView/bg/redcoin", "UserPageView/bg/wallet", Page + "btn_redcoin" })
        {
            if (open.StartsWith("User"))
                d.Click("BottomView/bottom/btn_4");
            d.Click(open);
            Assert.Contains("== UserRedCoinPageView", d.Show());
            d.Click("UserRedCoinPageView/btn_record");
            Assert.Contains("bg/null_desc: 暂无记录", d.Show());
            d.Click("UserRedRecordPageView/bg/btn_close");
            Assert.DoesNotContain("UserRedRecordPageView", d.Show());
            d.Click("UserRedCoinPageView/btn_close");
            Assert.DoesNotContain("UserRedCoinPageView", d.Show());
        }
    }

    /// <summary>Runs the scenario with the console captured and fails on any exception it logs.</summary>
    static void NoErrors(Action<StringWriter> scenario)
    {
        var log = new StringWriter();
        var old = Console.Out;
        Console.SetOut(log);
        // The console is restored even if the scenario throws, and the exception check runs only
        // after that.
        try { scenario(log); }
        finally { Console.SetOut(old); }
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void The_watch_ad_button_runs_an_ad_and_each_reward_is_recorded() => Isolated(nameof(WatchAd));

    public static void WatchAd() => NoErrors(log =>
    {
        var d = LogIn();
        d.Click("BottomView/bottom/btn_4");
        for (int i = 0; i < 6; i++)
            d.Click(Page + "btn_watchAd");
        d.Wait(3);
        string sent;
        lock (ServerState)
            sent = string.Join("", ServerState.Users.Single().AdWatches);
        // Both sides are split into occurrence count + 1 pieces, so equal lengths mean one
        // RewardAd record per logged completion; e.g. 2 completions give 3 pieces on each side.
        Assert.Equal(log.ToString().Split("这里观看视频完成").Length, sent.Split("RewardAd").Length);
        // After the waits, no ad overlay remains open.
        Assert.DoesNotContain("AdModalView", d.Show());
    });

    [Fact]
    public void A_reward_ad_calls_back_once_and_its_record_rides_on_the_next_request_only() => Isolated(nameof(Reward));

    public static void Reward()
    {
        var d = LogIn();
        int calls = 0;
        HotAdTools.showRewardAd(1, "user", () => calls++);
        // Idle lets the ad finish, so the callback runs once.
        d.Idle();
        Assert.Equal(1, calls);
        var ads = BaseModel<WatchAdModel>.getInstance();
        // The record waits in the model until the next periodic request carries it, and the model
        // is empty afterwards.
        Assert.Single(ads.watchRecord);
        d.Wait(3);
        Assert.Empty(ads.watchRecord);
        var u = ServerState.Users.Single();
        string wr;
        lock (ServerState)
            wr = Assert.Single(u.AdWatches);
        Assert.StartsWith("[{\"ecpm\":1835.059,", wr);
        Assert.Contains("\"isRewardVerify\":true", wr);
        Assert.Contains("\"user_id\":" + u.Id, wr);
        // A further update sends no new record and does not run the callback again.
        d.Wait(3);
        lock (ServerState)
            Assert.Single(u.AdWatches);
        Assert.Equal(1, calls);
        // Close-window ad info is kept when its show flag is set.
        ModelEventManager.DispatchEvent("DATA_CheckCloseWinAdShowINFO", JsonMapper.ToObject("{\"is_show_closewin_ad\":1,\"show_ad_type\":\"full\"}"));
        Assert.Equal("full", ads.checkShowCloseWinAd()?.show_ad_type);
    }

    [Fact]
    public void Splash_bottom_full_and_half_screen_ads_run_with_ecpm_0_and_are_not_recorded() => Isolated(nameof(Unpaid));

    public static void Unpaid() => NoErrors(log =>
    {
        var u = ServerState.Login("tester");
        u.CurrentBook = 1;
        u.LearnPos[1] = 0;
        var d = LogIn();
        // The splash ad is logged during the login start.
        Assert.Contains("显示开屏广告", log.ToString());
        int banners = 0;
        // Counts only BannerAd infos among SEND_AD_INFO events.
        GameEventManager.AddMainThreadEventListener("SEND_AD_INFO", o => banners += ((AdInfo) o).adType == "BannerAd" ? 1 : 0);
        // Opening the learn loading page shows exactly one banner.
        d.Click("MainPageView/bg/book_bg/btn_learn");
        Assert.Contains("== LearnLoadingPageView", d.Show());
        Assert.Equal(1, banners);
        int closed = 0;
        HotAdTools.showFullScreenAd(o => closed++);
        HotAdTools.showHalfScreenAd();
        d.Wait(3);
        // The full-screen ad's close callback runs once, and neither ad leaves a record in the
        // model or on the server.
        Assert.Equal(1, closed);
        Assert.Empty(BaseModel<WatchAdModel>.getInstance().watchRecord);
        lock (ServerState)
            Assert.Empty(u.AdWatches);
    });
}
