/*
 * Drives the game's word pages end to end through a Driver from LogIn, clicking and typing into UI
 * paths and checking the text dump that Show returns, while reading and seeding ServerState
 * directly to compare server records with what the pages render. Each Fact passes the name of its
 * public static body to Isolated. Helpers capture console output to catch the audio lines that
 * play buttons print, list the open windows in order, open a word from the search page, and read
 * the visible rows of the my-words list. Tests that seed call ServerState.Login and Record before
 * LogIn.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using Xunit;

// Word detail, search, my words.
public class WordTests : GameTest
{
    /// <summary>
    /// Note is built on Info, and Mine has no row index: the tests and Rows append "(i)" to pick
    /// the i-th cloned row.
    /// </summary>
    const string Info = "WordInfoPageView/bg/", Note = Info + "word_infos/note_area/", Input = "SearchWordPageView/bg/search_border/SearchInputField",
        Row = "SearchWordPageView/bg/Scroll View/Viewport/Content/history_row(Clone)", Mine = "MyWordPageView/ScrollView_TopToBottom/Viewport/Content/base_row";

    /// <summary>What the program printed while a ran.</summary>
    static string Printed(Action a)
    {
        // The previous writer is put back in finally, so later output reaches the console even
        // when a throws; the exception then propagates and nothing is returned.
        var old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { a(); }
        finally { Console.SetOut(old); }
        return w.ToString();
    }

    /// <summary>
    /// Show marks each open window with a line starting "== "; dropping those three characters
    /// leaves window names in dump order, which Last and TakeLast then read.
    /// </summary>
    static string[] Windows(Driver d) => d.Show().Split('\n').Where(l => l.StartsWith("== ")).Select(l => l.Substring(3)).ToArray();

    /// <summary>
    /// Row carries no index, so the word typed must give the row that this path finds.
    /// </summary>
    static void OpenFromSearch(Driver d, string word)
    {
        d.Click("MainPageView/bg/btn_search");
        d.Input(Input, word);
        d.Click(Row);
    }

    [Fact]
    public void Word_detail_shows_the_word_keeps_its_note_and_collect_state_reports_errors_and_plays() => Isolated(nameof(Detail));

    /// <summary>
    /// The note is saved and the star set before the next Show, so both are checked in the same
    /// dump.
    /// </summary>
    public static void Detail()
    {
        var d = LogIn();
        OpenFromSearch(d, "apple");
        var s = d.Show();
        foreach (var t in new[] { "word_infos/word: apple", "pronounce: /ˈæpl/", "explain_text: n. 苹果", "centence_text: I eat an apple every day.", "btn_collect: 收藏 [CLICK_TO_COLLECT_WORD]\n" })
            Assert.Contains(t, s);
        d.Click(Note + "btn_note_write");
        d.Input(Note + "note_field", "red fruit");
        d.Click(Note + "btn_note_save");
        // Saving the note must also close the input modal.
        Assert.Null(d.Find(Info + "input_modal"));
        d.Click(Info + "btn_collect");
        s = d.Show();
        Assert.Contains("note_text: red fruit", s);
        Assert.Contains("[CLICK_TO_COLLECT_WORD] (selected)", s);
        Assert.Contains("[audio] https://dict.youdao.com/dictvoice?audio=apple&type=6", Printed(() => d.Click(Info + "word_infos/btn_play")));
        // Reporting an error passes through two alerts, a question and then a thanks, each closed
        // with btn_ok.
        d.Click(Info + "btn_error");
        Assert.Contains("bg/desc: 该单词信息是否存在信息错误？", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        Assert.Contains("bg/desc: 感谢您的反馈", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        d.Click(Info + "btn_search");
        Assert.Equal("SearchWordPageView", Windows(d).Last());
        d.Click("SearchWordPageView/bg/btn_close");
        d.Click(Info + "btn_close");
        Assert.DoesNotContain("WordInfoPageView", d.Show());
        // The note and the star belong to apple alone, and come back when it is opened again.
        OpenFromSearch(d, "arm");
        Assert.DoesNotContain("note_text", d.Show());
        // Only the text after the WordInfoPageView header is checked, so a "(selected)" mark from
        // another window cannot satisfy or fail the check.
        Assert.DoesNotContain("(selected)", d.Show().Split("== WordInfoPageView")[1]);
        d.Click(Info + "btn_close");
        OpenFromSearch(d, "apple");
        s = d.Show().Split("== WordInfoPageView")[1];
        Assert.Contains("note_text: red fruit", s);
        Assert.Contains("[CLICK_TO_COLLECT_WORD] (selected)", s);
        // The note is also stored on the one user's server record under the word as key.
        Assert.Equal("red fruit", ServerState.Users.Single().Notes["apple"]);
    }

    [Fact]
    public void Search_lists_words_by_start_and_by_meaning_with_a_star_that_collects() => Isolated(nameof(Search));

    public static void Search()
    {
        var d = LogIn();
        d.Click("MainPageView/bg/btn_search");
        d.Input(Input, "ap");
        var s = d.Show();
        Assert.Contains("history_row(Clone)/word: apple [CLICK_THIS_WORD_TOINFO apple]", s);
        Assert.Contains("history_row(Clone)/explain: n. 苹果", s);
        // "ap" matches apple by its start, and no second cloned row may appear.
        Assert.DoesNotContain("history_row(Clone)#2", s);
        // Searching by meaning instead of by start finds arm.
        d.Input(Input, "手臂");
        Assert.Contains("history_row(Clone)/word: arm", d.Show());
        // The star toggles, and each toggle is written straight to the user's single collected
        // record.
        d.Click(Row + "/btn_collect");
        Assert.Contains("[CLICK_TO_COLLECT_THIS_WORD arm] (selected)", d.Show());
        Assert.Contains("arm", ServerState.Users.Single().Collected.Single().Words);
        d.Click(Row + "/btn_collect");
        Assert.DoesNotContain("(selected)", d.Show());
        Assert.Empty(ServerState.Users.Single().Collected.Single().Words);
        d.Click(Row + "/word");
        Assert.Contains("word_infos/word: arm", d.Show());
        d.Click(Info + "btn_close");
        // Clean empties both the field and the result list; text with no match then lists nothing.
        d.Click("SearchWordPageView/bg/search_border/btn_clean");
        s = d.Show();
        Assert.Contains("SearchInputField [input \"\"]", s);
        Assert.DoesNotContain("history_row", s);
        d.Input(Input, "zzz");
        Assert.DoesNotContain("history_row", d.Show());
    }

    static void Seed()
    {
        // Gives the learned tab three words in two records, the collected tab two and the errors
        // tab two, which are the counts MyWords checks first.
        var u = ServerState.Login("tester");
        ServerState.Record(u.Learned, "20240301").Words.AddRange(new[] { "apple", "arm" });
        ServerState.Record(u.Learned, "20240302").Words.Add("cold");
        ServerState.Record(u.Collected, "20240301").Words.Add("apple");
        ServerState.Record(u.Collected, "20240305").Words.Add("happy");
        ServerState.Record(u.Errors, "20240303").Words.AddRange(new[] { "cold", "early" });
    }

    /// <summary>
    /// Reads up to five rows, indices 0 to 4, skipping absent ones through ?. and the null filter.
    /// With Seed the learned tab gives "cold,arm,apple": the later record's word first, and within
    /// one record the later-added word first.
    /// </summary>
    static string Rows(Driver d) => string.Join(",", Enumerable.Range(0, 5).Select(i => d.Find($"{Mine}({i})/word")?.GetComponent<UnityEngine.UI.Text>().text).Where(w => w != null));

    [Fact]
    public void My_words_show_three_tabs_newest_first_whose_rows_explain_play_open_collect_and_delete() => Isolated(nameof(MyWords));

    public static void MyWords()
    {
        Seed();
        var d = LogIn();
        d.Click("BottomView/bottom/btn_3");
        var s = d.Show();
        foreach (var t in new[] { "btn_1/count: 3", "btn_4/count: 2", "btn_6/count: 2" })
            Assert.Contains(t, s);
        Assert.Equal("cold,arm,apple", Rows(d));
        // Delete buttons appear only on the errors tab.
        Assert.DoesNotContain("deleteBtn", s);
        d.Click(Mine + "(1)/btn_explain");
        Assert.Contains("base_row(1)/explain: n. 手臂", d.Show());
        Assert.Contains("[audio] https://dict.youdao.com/dictvoice?audio=cold&type=6", Printed(() => d.Click(Mine + "(0)/btn_play")));
        // Collecting from the learned tab raises the collected count from 2 to 3.
        d.Click(Mine + "(0)/btn_collect");
        Assert.Contains("[CLICK_TO_COLLECT_WORD cold] (selected)", d.Show());
        Assert.Contains("btn_4/count: 3", d.Show());
        d.Click(Mine + "(0)/word");
        Assert.Contains("word_infos/word: cold", d.Show());
        d.Click(Info + "btn_close");
        d.Click("MyWordPageView/top/btn_4");
        Assert.Equal("cold,happy,apple", Rows(d));
        d.Click("MyWordPageView/top/btn_6");
        Assert.Equal("early,cold", Rows(d));
        // Deleting asks for confirmation, then updates the row list, the tab count and the server
        // record.
        d.Click(Mine + "(0)/deleteBtn");
        Assert.Contains("bg/desc: 确定删除该错词吗?", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        Assert.Equal("cold", Rows(d));
        Assert.Contains("btn_6/count: 1", d.Show());
        Assert.Equal(new[] { "cold" }, ServerState.Users.Single().Errors.Single().Words);
    }

    [Fact]
    public void My_words_practise_the_wrong_words_through_the_mode_choice_and_come_back_to_the_tab() => Isolated(nameof(Practise));

    public static void Practise()
    {
        // Seeded here without Seed, so no collected words exist and the collected tab's practise
        // only raises an alert.
        var u = ServerState.Login("tester");
        ServerState.Record(u.Errors, "20240303").Words.AddRange(new[] { "cold", "early" });
        ServerState.Record(u.Learned, "20240303").Words.Add("apple");
        var d = LogIn();
        d.Click("BottomView/bottom/btn_3");
        // From the learned tab, left as opened, the practise comes back to that tab.
        d.Click("MyWordPageView/btn_practise");
        d.Click("SwitchPractiseModelPageView/bottom_bg/btn_model_1");
        d.Click("LearnLoadingPageView/bg/btn_enter");
        // The learned practise takes two btn_know clicks before FinishPageView's continue.
        d.Click("PractiseMemoryPageView/btn_know");
        d.Click("PractiseMemoryPageView/btn_know");
        d.Click("FinishPageView/bg_practise/btn_continue");
        Assert.Equal("apple", Rows(d));
        d.Click("MyWordPageView/top/btn_4");
        d.Click("MyWordPageView/btn_practise");
        Assert.Contains("bg/desc: 当前没有收藏词", d.Show());
        d.Click("AlertPageView/bg/btn_ok");
        d.Click("MyWordPageView/top/btn_6");
        d.Click("MyWordPageView/btn_practise");
        d.Click("SwitchPractiseModelPageView/bottom_bg/btn_model_1");
        d.Click("LearnLoadingPageView/bg/btn_enter");
        // The query is deferred, so the reads and btn_know clicks run only when Assert.Equal
        // enumerates seen, before continue is clicked; sorting leaves the order in which words are
        // shown out of the check.
        var seen = new[] { 0, 1 }.Select(_ =>
        {
            var w = d.Find("PractiseMemoryPageView/word").GetComponent<UnityEngine.UI.Text>().text;
            d.Click("PractiseMemoryPageView/btn_know");
            return w;
        }).OrderBy(w => w);
        Assert.Equal(new[] { "cold", "early" }, seen);
        d.Click("FinishPageView/bg_practise/btn_continue");
        // After continue the last two windows are MyWordPageView then BottomView, and the errors
        // tab is still the one shown, with its delete buttons.
        Assert.Equal(new[] { "MyWordPageView", "BottomView" }, Windows(d).TakeLast(2));
        Assert.Equal("early,cold", Rows(d));
        Assert.Contains("deleteBtn", d.Show());
    }

    [Fact]
    public void A_word_collected_on_two_dates_is_taken_out_of_both_and_the_word_page_over_my_words_toggles_only_itself() => Isolated(nameof(CollectRules));

    public static void CollectRules()
    {
        // The same word sits in two collected records.
        var u = ServerState.Login("tester");
        ServerState.Record(u.Collected, "20240301").Words.Add("apple");
        ServerState.Record(u.Collected, "20240302").Words.Add("apple");
        var d = LogIn();
        d.Click("BottomView/bottom/btn_3");
        d.Click("MyWordPageView/top/btn_4");
        Assert.Equal("apple", Rows(d));
        // Taking the star off one row empties both records and sets the count to 0.
        d.Click(Mine + "(0)/btn_collect");
        Assert.Contains("btn_4/count: 0", d.Show());
        Assert.All(u.Collected, r => Assert.Empty(r.Words));
        // Starring again adds only one entry across all records.
        d.Click(Mine + "(0)/btn_collect");
        Assert.Contains("btn_4/count: 1", d.Show());
        Assert.Equal(new[] { "apple" }, u.Collected.SelectMany(r => r.Words));
        d.Click(Mine + "(0)/word");
        // The word page opened from the collected tab takes its own star off without printing an
        // error line, and leaves no collected word behind.
        var printed = Printed(() => d.Click(Info + "btn_collect"));
        Assert.DoesNotContain("[error]", printed);
        Assert.Contains("btn_collect: 收藏 [CLICK_TO_COLLECT_WORD]\n", d.Show());
        Assert.Empty(u.Collected.SelectMany(r => r.Words));
    }
}
