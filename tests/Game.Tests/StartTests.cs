/*
 * Follows the app from boot to the home page: the boot page with its HTTP overlay, consent to the
 * agreement kept across starts, the agreement texts, login allowed only after consent, the home
 * calendar, alerts, the periodic server-time update, a repeated login, and an error row in a
 * server batch. Two-part Facts run both scenarios on one NewDir, so the second start sees what the
 * first stored. ErrorRow answers the boot request from its own local HttpListener instead of the
 * game server.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Xunit;

// From boot to the home page.
public class StartTests : GameTest
{
    [Fact]
    public void First_start_runs_boot_with_the_overlay_then_shows_login_and_the_agreement_popup() => Isolated(nameof(FirstStart));

    public static void FirstStart()
    {
        // With idle false, the boot page and the HTTP overlay are still open because pending work
        // has not run yet.
        var d = Start(idle: false);
        var s = d.Show();
        Assert.Contains("== BootAdPageView", s);
        Assert.Contains("== HttpModalView", s);
        // Idle completes the boot requests, replacing boot with login and the agreement popup.
        d.Idle();
        s = d.Show();
        Assert.DoesNotContain("HttpModalView", s);
        Assert.DoesNotContain("BootAdPageView", s);
        Assert.Contains("== LoginView", s);
        Assert.Contains("== AgreeWindowPageView", s);
    }

    [Fact]
    public void Agreeing_ticks_the_box_and_a_second_start_does_not_ask_again()
    {
        var dir = NewDir();
        // Both scenarios share dir, so the consent stored by Agree is read by SecondStart.
        Isolated(nameof(Agree), dir);
        Isolated(nameof(SecondStart), dir);
    }

    public static void Agree(string dir)
    {
        var d = Start(dir);
        d.Click("AgreeWindowPageView/btn_agree");
        var s = d.Show();
        Assert.DoesNotContain("AgreeWindowPageView", s);
        // Agreeing closes the popup and leaves the login page's agree box selected.
        Assert.Contains("btn_agree: 我已阅读并同意 [CLICK_TO_AGREE_XY 0] (selected)", s);
    }

    public static void SecondStart(string dir)
    {
        var s = Start(dir).Show();
        Assert.Contains("[CLICK_TO_AGREE_XY 0] (selected)", s);
        Assert.DoesNotContain("AgreeWindowPageView", s);
    }

    [Fact]
    public void Denying_quits_and_the_next_start_asks_again_with_the_box_unticked()
    {
        var dir = NewDir();
        Isolated(nameof(Deny), dir);
        Isolated(nameof(AskedAgain), dir);
    }

    public static void Deny(string dir)
    {
        var d = Start(dir);
        d.Click("AgreeWindowPageView/btn_deny");
        // Denying sets the Driver's Quit flag and stores no consent.
        Assert.True(d.Quit);
    }

    public static void AskedAgain(string dir)
    {
        var s = Start(dir).Show();
        Assert.Contains("== AgreeWindowPageView", s);
        // The newline right after the event shows the box has no "(selected)" mark.
        Assert.Contains("btn_agree: 我已阅读并同意 [CLICK_TO_AGREE_XY 0]\n", s);
    }

    [Fact]
    public void Agreement_links_show_the_servers_texts_and_close() => Isolated(nameof(Agreements));

    public static void Agreements()
    {
        var d = Start();
        d.Click("AgreeWindowPageView/btn_ysxy");
        Assert.Contains("bigbg/title: 隐私政策", d.Show());
        d.Click("YXPageView/bigbg/btn_close");
        d.Click("LoginView/bg/bottom_bg/btn_user_xy");
        var s = d.Show();
        Assert.Contains("bigbg/title: 用户协议", s);
        Assert.Contains("Content/desc: 欢迎使用本应用。\\n1.", s);
        d.Click("YXPageView/bigbg/btn_close");
        Assert.DoesNotContain("YXPageView", d.Show());
    }

    [Fact]
    public void Login_opens_the_home_page_only_after_consent() => Isolated(nameof(Login));

    public static void Login()
    {
        var d = Start();
        d.Click("LoginView/bg/bottom_bg/btn_login");
        // Without consent the login button reopens the agreement popup, and no user reaches the
        // server.
        Assert.Contains("== AgreeWindowPageView", d.Show());
        Assert.Empty(ServerState.Users);
        d.Click("AgreeWindowPageView/btn_agree");
        d.Click("LoginView/bg/bottom_bg/btn_login");
        var s = d.Show();
        Assert.StartsWith("== MainPageView", s);
        Assert.Contains("== BottomView", s);
        Assert.DoesNotContain("LoginView", s);
        Assert.Equal("tester", ServerState.Users.Single().LoginKey);
    }

    [Fact]
    public void Home_page_shows_the_book_progress_and_a_calendar_whose_arrows_change_the_month() => Isolated(nameof(HomePage));

    public static void HomePage()
    {
        var u = ServerState.Login("tester");
        // Registered a month back, so the calendar can go back exactly one month.
        u.RegisterDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss");
        u.CurrentBook = 1;
        u.LearnPos[1] = 5;
        var d = LogIn();
        string s = d.Show(), cal = "MainPageView/bg/daily/daily(Clone)/";
        // Book 1 has 20 words and 5 are learned: 5/20 gives "25.00%" and 20 - 5 gives 15 unknown.
        foreach (var t in new[] { "book_name: 小学词汇", "book_word_count: 20 词", "book_process: 25.00%", "learned/value: 5", "familiar/value: 0", "unknow/value: 15", "btn_learn/text: 再学10词", Month(0) })
            Assert.Contains(t, s);
        // The current month has no right arrow; after one step left the registration month has no
        // left arrow.
        Assert.Null(d.Find(cal + "btn_month_right"));
        d.Click(cal + "btn_month_left");
        Assert.Contains(Month(-1), d.Show());
        Assert.Null(d.Find(cal + "btn_month_left"));
        d.Click(cal + "btn_month_right");
        Assert.Contains(Month(0), d.Show());
    }

    /// <summary>
    /// Builds the expected calendar header for the month offset from now.
    /// </summary>
    static string Month(int add) => DateTime.Now.AddMonths(add).ToString("'month: 'M月,yyyy");

    [Fact]
    public void Alerts_run_their_own_callbacks_and_escape_then_OK_quits() => Isolated(nameof(Alerts));

    public static void Alerts()
    {
        var d = LogIn();
        // Escape on the home page opens the exit alert, and cancel only closes it.
        d.Escape();
        Assert.Contains("bg/desc: 确定退出该应用？", d.Show());
        d.Click("AlertPageView/bg/btn_cancel");
        Assert.DoesNotContain("AlertPageView", d.Show());
        // Learning without a book raises an alert whose OK opens the plan page and whose cancel
        // does not.
        d.Click("MainPageView/bg/book_bg/btn_learn");
        Assert.Contains("bg/desc: 请选择书籍", d.Show());
        d.Click("AlertPageView/bg/btn_cancel");
        Assert.DoesNotContain("PlanPageView", d.Show());
        d.Click("MainPageView/bg/book_bg/btn_learn");
        d.Click("AlertPageView/bg/btn_ok");
        Assert.Contains("== PlanPageView", d.Show());
        Assert.False(d.Quit);
        d.Escape();
        d.Click("AlertPageView/bg/btn_ok");
        Assert.True(d.Quit);
    }

    [Fact]
    public void Service_update_every_3_seconds_brings_the_server_time() => Isolated(nameof(BackgroundSync));

    public static void BackgroundSync()
    {
        var d = LogIn();
        // The server clock is moved five hours ahead under the ServerState lock.
        lock (ServerState) ServerState.Now = () => DateTime.Now.AddHours(5);
        var sys = BaseModel<GameSysModel>.getInstance();
        // At 2.5 s no update has run, so the app's server time is still within 5 s of local time.
        d.Wait(2.5f);
        Assert.InRange(sys.getGameServerTime() - DateTimeOffset.Now.ToUnixTimeSeconds(), -5, 5);
        // By 3 s the update has brought the shifted clock: the difference is 5 h within 5 s.
        d.Wait(0.5f);
        Assert.InRange(sys.getGameServerTime() - DateTimeOffset.Now.ToUnixTimeSeconds(), 5 * 3600 - 5, 5 * 3600 + 5);
    }

    [Fact]
    public void A_login_answer_replaces_the_previous_data() => Isolated(nameof(Relogin));

    public static void Relogin()
    {
        var u = ServerState.Login("tester");
        u.CurrentBook = 1;
        u.LearnPos[1] = 5;
        var d = LogIn();
        Assert.Contains("book_name: 小学词汇", d.Show());
        d.Click("BottomView/bottom/btn_4");
        d.Click("UserPageView/bg/childbg/btn_logout");
        d.Click("AlertPageView/bg/btn_ok");
        d.Click("AgreeWindowPageView/btn_agree");
        // Clearing the user's learning on the server must show up after relogin, so the new login
        // answer replaces the cached book.
        lock (ServerState) u.ResetLearning();
        d.Click("LoginView/bg/bottom_bg/btn_login");
        Assert.Contains("book_name: 未选择书籍", d.Show());
    }

    [Fact]
    public void An_error_msg_row_stops_the_batch_and_its_callback() => Isolated(nameof(ErrorRow));

    public static void ErrorRow()
    {
        // Binding port 0 finds a free loopback port, which is released for the HttpListener to
        // take.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(() =>
        {
            // Serves a single request: a batch of a config row, an error_msg row, then another
            // config row.
            var c = listener.GetContext();
            c.Response.OutputStream.Write(Encoding.UTF8.GetBytes("[{\"action_key\":\"CONFIG_XY\",\"action_data\":{\"Id\":1,\"name\":\"a\",\"context\":\"b\"}}," +
                "{\"action_key\":\"error_msg\",\"action_data\":\"no\"},{\"action_key\":\"CONFIG_XY\",\"action_data\":{\"Id\":2,\"name\":\"c\",\"context\":\"d\"}}]"));
            c.Response.Close();
        });
        var d = Start(url: url);
        listener.Close();
        var xy = BaseModel<Code.Game_hotfix.Module.Model.ConfigXyModel>.getInstance();
        // Only the row before error_msg is applied; the Id 2 row after it is dropped.
        Assert.Equal(new long[] { 1 }, xy.datas.Keys);
        // The boot page stays on top and login never opens, as the batch's callback does not run.
        Assert.StartsWith("== BootAdPageView", d.Show());
        Assert.DoesNotContain("LoginView", d.Show());
    }
}
