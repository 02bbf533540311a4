/*
 * Scenario tests for choosing a book, setting the daily word count and learning new words through
 * to the finish page. Each scenario runs through Isolated in a fresh program start. The server
 * user is seeded through ServerState, or through LearnFrom, before LogIn. The app is then driven
 * by clicks and by typing on scene paths. Checks read the Show() dump and the user stored on the
 * server. One test runs two isolated starts on the same folder and server state file to show that
 * learned words survive a restart.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

// Choose a book, set the daily word count, learn today's new words, the finish page.
public class LearnTests : GameTest
{
    /// <summary>
    /// Path prefixes of the book list page, the daily count keypad and the book panel on the home
    /// page.
    /// </summary>
    const string Plan = "PlanPageView/", Count = "WordLearnCountPageView/bg/", Book = "MainPageView/bg/book_bg/";

    [Fact]
    public void Choosing_a_book_filters_by_category_and_shows_it_at_home() => Isolated(nameof(ChooseBook));

    public static void ChooseBook()
    {
        var d = LogIn();
        d.Click(Book + "btn_change_book");
        var s = d.Show();
        // Show() gives the first clone of a prefab its plain name and the nth a "#n" suffix, so
        // "#3" is the third category button and "#2" the second book row.
        foreach (var t in new[] { "base_btn/checked/text: 热门", "base_btn(Clone)#3/checked/text: 高中", "base_row(Clone)/book_image/book_name: 小学词汇", "base_row(Clone)/book_image/word_count: 20词", "base_row(Clone)#2/book_image/book_name: 初中词汇" })
            Assert.Contains(t, s);
        // After the third category is chosen, the list holds a single book; no second row may
        // remain.
        d.Click(Plan + "items/base_btn(Clone)#3");
        s = d.Show();
        Assert.Contains("base_row(Clone)/book_image/book_name: 高中词汇", s);
        Assert.DoesNotContain("base_row(Clone)#2", s);
        d.Click(Plan + "ScrollView/Viewport/Content/base_row(Clone)");
        s = d.Show();
        Assert.DoesNotContain("PlanPageView", s);
        Assert.Contains("book_name: 高中词汇", s);
        // Choosing the book also stores it on the server as the user's current book.
        Assert.Equal(3, ServerState.Users.Single().CurrentBook);
    }

    [Fact]
    public void Going_back_to_a_book_keeps_its_progress() => Isolated(nameof(BookProgressKept));

    public static void BookProgressKept()
    {
        var u = ServerState.Login("tester");
        u.CurrentBook = 1;
        u.LearnPos[1] = 5;
        var d = LogIn();
        // Picks the second book, then the first again; the first book's seeded position of 5 must
        // still be shown afterwards.
        foreach (var row in new[] { "base_row(Clone)#2", "base_row(Clone)" })
        {
            d.Click(Book + "btn_change_book");
            d.Click(Plan + "ScrollView/Viewport/Content/" + row);
        }
        var s = d.Show();
        Assert.Contains("book_name: 小学词汇", s);
        Assert.Contains("learned/value: 5", s);
    }

    [Fact]
    public void The_keypad_sets_the_daily_count() => Isolated(nameof(DailyCount));

    public static void DailyCount()
    {
        var d = LogIn();
        d.Click(Book + "btn_change_count");
        Assert.Contains("InputField [input \"10\"]", d.Show());
        // Starting from the default "10", the keys del, 2 and 5 must leave "25".
        foreach (var k in new[] { "del", "2", "5" })
            d.Click(Count + "keys/key_" + k);
        Assert.Contains("InputField [input \"25\"]", d.Show());
        d.Click(Count + "btn_ok");
        var s = d.Show();
        Assert.DoesNotContain("WordLearnCountPageView", s);
        Assert.Contains("btn_learn/text: 再学25词", s);
        Assert.Equal(25, ServerState.Users.Single().DailyLearnCount);
    }

    [Fact]
    public void An_empty_count_or_one_over_100_alerts_and_saves_nothing() => Isolated(nameof(BadCount));

    public static void BadCount()
    {
        var d = LogIn();
        d.Click(Book + "btn_change_count");
        // Setting the text to empty fires onValueChanged, as typing would, so the page sees an
        // empty count.
        d.Input(Count + "childbg/InputField", "");
        d.Click(Count + "btn_ok");
        Assert.Contains("bg/desc: 请输入每日学习数量", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        // These keys are meant to enter 101, one over the limit; the page stays open and the
        // stored count stays at its default of 10.
        foreach (var k in new[] { "1", "0", "1" })
            d.Click(Count + "keys/key_" + k);
        d.Click(Count + "btn_ok");
        var s = d.Show();
        Assert.Contains("bg/desc: 每日学习单词数量<100个", s);
        Assert.Contains("== WordLearnCountPageView", s);
        Assert.Equal(10, ServerState.Users.Single().DailyLearnCount);
    }

    /// <summary>
    /// Seeds book 1 at word position pos with a daily count, then logs in; dir lets a later start
    /// reuse the same data folder.
    /// </summary>
    static Host.Driver LearnFrom(int pos, int count, string dir = null)
    {
        var u = ServerState.Login("tester");
        u.CurrentBook = 1;
        u.LearnPos[1] = pos;
        u.DailyLearnCount = count;
        return LogIn(dir);
    }

    [Fact]
    public void Learning_shows_each_word_then_the_finish_page_and_saves_them() => Isolated(nameof(Learn));

    public static void Learn()
    {
        var d = LearnFrom(0, 3);
        var console = Console.Out;
        var audio = new StringWriter();
        // Audio requests show up as console lines that begin with "[audio]"; the writer is
        // restored in finally so a failed check does not leave the console redirected.
        Console.SetOut(audio);
        try
        {
            d.Click(Book + "btn_learn");
            Assert.Equal(1f, d.Find("LearnLoadingPageView/bg/bar/bar").GetComponent<Image>().fillAmount);
            d.Click("LearnLoadingPageView/bg/btn_enter");
            var s = d.Show();
            foreach (var t in new[] { "top/desc_text: 1/3", "word: ability", "pronounce: [/əˈbɪləti/]", "explain: n. 能力；才能" })
                Assert.Contains(t, s);
            // Each next moves one word on: the first press shows able, the second about, and a
            // third press, after this block's last check, leaves for the finish page.
            d.Click("LearnPageView/btn_next");
            d.Click("LearnPageView/btn_next");
            Assert.Contains("word: about", d.Show());
            d.Click("LearnPageView/btn_next");
        }
        finally
        {
            Console.SetOut(console);
        }
        // Every word's audio is requested exactly once, in order; the word is the text between
        // "audio=" and the next "&".
        Assert.Equal(new[] { "ability", "able", "about" }, audio.ToString().Split('\n').Where(l => l.StartsWith("[audio]")).Select(l => l.Split("audio=")[1].Split('&')[0]));
        Assert.Contains(">3</size></color>个单词", d.Show());
        // While the finish page is open the server position is still 0; it only becomes 3 after
        // continue.
        Assert.Equal(0, ServerState.Users.Single().LearnPos[1]);
        d.Click("FinishPageView/bg/btn_continue");
        var home = d.Show();
        Assert.StartsWith("== MainPageView", home);
        Assert.DoesNotContain("LearnPageView", home);
        // Trace: 3 of the book's 20 words gives 15.00% and 17 unknown; today's cell in the month
        // row, named by the clone rule above, shows the learn mark.
        foreach (var t in new[] { "book_process: 15.00%", "learned/value: 3", "unknow/value: 17", (DateTime.Now.Day == 1 ? "day(Clone)" : "day(Clone)#" + DateTime.Now.Day) + "/learn_finish_flag/label: 学" })
            Assert.Contains(t, home);
        var u = ServerState.Users.Single();
        Assert.Equal(3, u.LearnPos[1]);
        Assert.Equal(new[] { "ability", "able", "about" }, u.Learned.Single(r => r.Date == DateTime.Now.ToString("yyyyMMdd")).Words);
    }

    [Fact]
    public void What_was_learned_is_there_after_the_server_restarts_on_its_state_file()
    {
        // Both runs share this folder: the server's state file and the program's prefs and
        // database.
        var dir = NewDir();
        Isolated(nameof(LearnAndStop), dir);
        Isolated(nameof(LogInAgain), dir);
    }

    public static void LearnAndStop(string dir)
    {
        // Must come before LearnFrom, since reading ServerState first would create a server
        // without a state file.
        KeepUsersIn(Path.Combine(dir, "server.json"));
        var d = LearnFrom(0, 3, dir);
        d.Click(Book + "btn_learn");
        d.Click("LearnLoadingPageView/bg/btn_enter");
        for (int i = 0; i < 3; i++)
            d.Click("LearnPageView/btn_next");
        d.Click("FinishPageView/bg/btn_continue");
        Assert.Contains("learned/value: 3", d.Show());
    }

    public static void LogInAgain(string dir)
    {
        KeepUsersIn(Path.Combine(dir, "server.json"));
        // Start, not LogIn: the agreement already accepted in this folder is expected not to show
        // again, so only login is clicked.
        var d = Start(dir);
        d.Click("LoginView/bg/bottom_bg/btn_login");
        var s = d.Show();
        Assert.Contains("book_name: 小学词汇", s);
        Assert.Contains("learned/value: 3", s);
    }

    [Fact]
    public void Leaving_mid_way_asks_first_and_saves_nothing() => Isolated(nameof(Leave));

    public static void Leave()
    {
        var d = LearnFrom(0, 3);
        d.Click(Book + "btn_learn");
        d.Click("LearnLoadingPageView/bg/btn_enter");
        d.Click("LearnPageView/top/btn_close");
        Assert.Contains("bg/desc: 本次学习未完成，确定退出学习吗？", d.Show());
        // Cancel keeps the session on its first word.
        d.Click("AlertPageView/bg/btn_cancel");
        Assert.Contains("top/desc_text: 1/3", d.Show());
        d.Click("LearnPageView/top/btn_close");
        d.Click("AlertPageView/bg/btn_ok");
        var s = d.Show();
        Assert.DoesNotContain("LearnPageView", s);
        Assert.Contains("learned/value: 0", s);
        // Leaving mid-way stores no learned record at all.
        Assert.Empty(ServerState.Users.Single().Learned);
    }

    [Fact]
    public void Each_session_goes_on_after_the_last_and_a_finished_book_asks_for_a_new_one() => Isolated(nameof(NextSessions));

    public static void NextSessions()
    {
        // Starting at 16 with 2 words a day in a 20-word book, the two sessions begin with ball
        // and bank and end at position 20, which is 100%.
        var d = LearnFrom(16, 2);
        foreach (var first in new[] { "ball", "bank" })
        {
            d.Click(Book + "btn_learn");
            d.Click("LearnLoadingPageView/bg/btn_enter");
            Assert.Contains("word: " + first, d.Show());
            d.Click("LearnPageView/btn_next");
            d.Click("LearnPageView/btn_next");
            d.Click("FinishPageView/bg/btn_continue");
        }
        Assert.Contains("book_process: 100.00%", d.Show());
        d.Click(Book + "btn_learn");
        // With the book done, learning only alerts, and OK leads to the book list page.
        Assert.Contains("bg/desc: 本书已经学习完成，请选择新书籍", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        Assert.Contains("== PlanPageView", d.Show());
        Assert.Equal(20, ServerState.Users.Single().LearnPos[1]);
    }
}
