/*
 * Scenario tests for today's Ebbinghaus review and the review schedule table. Each scenario runs
 * through Isolated, with a GameServer whose clock is pinned to Now. Seed writes the user's learned
 * and collected records into ServerState before LogIn starts the program. The UI is driven by
 * clicks on scene paths, and assertions check the text dump from Show() and the plans stored on
 * the server user. The time-zone test runs in the shared process instead and puts the zone back
 * when it ends.
 */
using System;
using System.Linq;
using System.Reflection;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.User;
using GameServer;
using Xunit;

// Today's Ebbinghaus review and the Ebbinghaus schedule table.
public class EbbinghausTests : GameTest
{
    /// <summary>
    /// Teacher and Table prefix buttons; Cells matches cell paths in the Show() dump, while Rows is
    /// the full path from the schedule page that Click needs.
    /// </summary>
    const string Teacher = "EibbinghausTeacherPageView/bg/", Table = "EibbinghausPageView/top/", Cells = "ScrollView_TopToBottom/Viewport/Content/", Rows = "EibbinghausPageView/" + Cells;
    /// <summary>
    /// A fixed clock so that the Day() strings built here match the dates the server stamps and
    /// compares.
    /// </summary>
    static readonly DateTime Now = new DateTime(2024, 3, 20, 12, 0, 0);

    /// <summary>
    /// Day(0) is Now's date and Day(k) is the date k days earlier, in the same yyyyMMdd form as the
    /// server's record keys.
    /// </summary>
    static string Day(int ago) => Now.AddDays(-ago).ToString("yyyyMMdd");

    /// <summary>Sets the server's clock to Now and gives the user two words learned on each of the learned days
    /// (days ago, first day first) and "apple" collected on each collected day.</summary>
    static User Seed(int[] learned, params int[] collected)
    {
        var s = ServerState;
        s.Now = () => Now;
        var u = s.Login("tester");
        for (int i = 0; i < learned.Length; i++)
            s.Record(u.Learned, Day(learned[i])).Words.AddRange(s.Words.Skip(2 * i).Take(2).Select(w => w.Text));
        foreach (var k in collected)
            s.Record(u.Collected, Day(k)).Words.Add("apple");
        return u;
    }

    /// <summary>Practises the chosen unit in the memory mode, knowing each of its words, and closes the finish
    /// page; returns what the first word's page showed.</summary>
    static string Practise(Host.Driver d, int words)
    {
        d.Click("SwitchPractiseModelPageView/bottom_bg/btn_model_1");
        d.Click("LearnLoadingPageView/bg/btn_enter");
        var first = d.Show();
        // Progress reads 0 of the unit's word count before any answer is given.
        Assert.Contains("top/desc_text: 0/" + words, first);
        for (int i = 0; i < words; i++)
            d.Click("PractiseMemoryPageView/btn_know");
        d.Click("FinishPageView/bg_practise/btn_continue");
        return first;
    }

    [Fact]
    public void Todays_review_practises_the_latest_due_unit_and_then_shows_one_fewer() => Isolated(nameof(TodaysReview));

    public static void TodaysReview()
    {
        var u = Seed(new[] { 1, 2, 4 });
        var d = LogIn();
        d.Click("BottomView/bottom/btn_2");
        Assert.Contains("practise_desc: 今日您还有<size=38> 3 </size> 个单元共计<size=38>6</size>个单词需要练习哦", d.Show());
        d.Click(Teacher + "btn_start_practise");
        // The unit practised is the one learned a day ago, which was seeded first and so holds the
        // first two words; the page may open on either of them.
        Assert.Matches("\nword: (ability|able) ", Practise(d, 2));
        var s = d.Show();
        Assert.StartsWith("== EibbinghausTeacherPageView", s);
        Assert.Contains("practise_desc: 今日您还有<size=38> 2 </size> 个单元共计<size=38>4</size>个单词需要练习哦", s);
        // The server records the finished unit under today's date, then under interval 1, with the
        // unit's own date as the value.
        Assert.Equal(Day(1), u.LearnPlan[Day(0)][1]);
    }

    [Fact]
    public void With_nothing_due_the_start_button_only_alerts() => Isolated(nameof(NothingDue));

    // Words of 3 and 5 days ago fall on no interval; yesterday's unit was finished today (the login re-sends it).
    public static void NothingDue()
    {
        var u = Seed(new[] { 3, 5, 1 }, 3);
        // Marks interval 1 as already practised today, so the one-day-old unit is no longer due.
        u.LearnPlan[Day(0)] = new() { [1] = Day(1) };
        var d = LogIn();
        d.Click("BottomView/bottom/btn_2");
        Assert.Contains("practise_desc: 您当天练习已经完成,如果还需要复习,请点击老师右手边蓝色小图标", d.Show());
        d.Click(Teacher + "btn_start_practise");
        var s = d.Show();
        // Only the alert appears; the practise-mode page must not open.
        Assert.Contains("bg/desc: 请先学习单词后在进入练习", s);
        Assert.DoesNotContain("SwitchPractiseModelPageView", s);
    }

    [Fact]
    public void Units_due_on_a_date_are_the_learn_then_collect_dates_on_an_interval_and_not_finished() => Isolated(nameof(DueUnits));

    public static void DueUnits()
    {
        // Trace of the expected list: learned days 1, 2, 7, 30, 60, 90 and 180 are due; 3 and 181
        // fall on no interval; 15 is finished under today's plan; yesterday's plan on the next
        // line does not hide today's 1-day unit; collected day 4 comes after the learned ones;
        // collected 2 and 7 repeat learned dates and are not listed again. Each entry starts with
        // "-".
        var u = Seed(new[] { 1, 2, 3, 7, 15, 30, 60, 90, 180, 181 }, 2, 4, 7);
        u.LearnPlan[Day(0)] = new() { [15] = Day(15) };
        u.LearnPlan[Day(1)] = new() { [1] = Day(2) };
        LogIn();
        var due = BaseModel<UserEbbinghausLearnModel>.getInstance().getEibbingNeedPlayUnits(Day(0));
        Assert.Equal(new[] { 1, 2, 7, 30, 60, 90, 180, 4 }.Select(k => "-" + Day(k)), due);
    }

    [Fact]
    public void The_next_date_is_the_next_calendar_day_west_of_utc()
    {
        // Kept so the finally block can put the zone back; if TZ was unset this is null, and
        // setting null removes the variable again.
        var tz = Environment.GetEnvironmentVariable("TZ");
        // TimeZone.CurrentTimeZone keeps its own copy of the zone, apart from TimeZoneInfo's cache.
        void Zone(string id)
        {
            Environment.SetEnvironmentVariable("TZ", id);
            TimeZoneInfo.ClearCachedData();
            typeof(TimeZone).GetMethod("ResetTimeZone", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
        Zone("America/New_York");
        try
        {
            // Adding one day to a yyyyMMdd date must give the following calendar day while the
            // process is in a zone behind UTC.
            Assert.Equal(20240321, BaseModel<GameSysModel>.getInstance().makeNextDate("20240320", 1));
        }
        finally
        {
            Zone(tz);
        }
    }

    [Fact]
    public void The_table_shows_each_date_since_the_first_and_a_practised_cell_turns_finished() => Isolated(nameof(ScheduleTable));

    public static void ScheduleTable()
    {
        // First learned two days ago, so the table must show three date rows, two days ago through
        // today, with row prefabs alternating between baserow and baserow_other, and no fourth
        // row.
        var u = Seed(new[] { 2, 1 }, 2);
        var d = LogIn();
        d.Click("BottomView/bottom/btn_2");
        d.Click(Teacher + "btn_table");
        var s = d.Show();
        foreach (var t in new[] { "baserow(0)/date: 03-18", "baserow_other(1)/date: 03-19", "baserow(2)/date: 03-20", "baserow_other(1)/unit1/text: 未完成", "baserow(2)/unit1/text: 未完成", "baserow(2)/unit2/text: 未完成" })
            Assert.Contains(Cells + t, s);
        Assert.DoesNotContain("baserow_other(3)", s);
        Assert.DoesNotContain("baserow(0)/unit", s);
        // The collect plan lists only the word collected two days ago as today's unit2; the click
        // data carries today's date, the unit name and the collect date with a leading "-".
        d.Click(Table + "btn_collect_plan");
        s = d.Show();
        Assert.DoesNotContain("baserow(2)/unit1", s);
        Assert.Contains("baserow(2)/unit2 [CLICK_TO_OPEN_PRACTISE_SWITCH_PAGE 20240320|unit2|-20240318]", s);
        d.Click(Rows + "baserow(2)/unit2");
        Practise(d, 1);
        s = d.Show();
        // Back on the table after practising, the collect cell shows the finish mark while the
        // learn plan's unit1 for today is still unfinished.
        Assert.Contains(Cells + "baserow(2)/unit2/finish_flag: ✔", s);
        Assert.Contains(Cells + "baserow(2)/unit1/text: 未完成", s);
        // The collect practice is stored in CollectPlan, not LearnPlan, under today's date and
        // interval 2.
        Assert.Equal(Day(2), u.CollectPlan[Day(0)][2]);
        d.Click(Table + "btn_list");
        Assert.Contains("== CurrWordListPageView", d.Show());
        d.Click("CurrWordListPageView/btn_close");
        d.Click(Table + "btn_back");
        Assert.StartsWith("== EibbinghausTeacherPageView", d.Show());
    }
}
