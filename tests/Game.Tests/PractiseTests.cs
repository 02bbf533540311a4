/*
 * Drives the practise flow of the word app through a UI Driver against the in-process ServerState,
 * checking the day popup and the five practise modes. Seed fixes the server clock and fills one
 * day's learned and collected records before anything logs in. Practise then walks from the home
 * page to the first practise page, so it must run after Seed. Sender reads the Driver's Show text
 * to find the button bound to an event, so a test can answer by content rather than by a button's
 * position. Errors and Finish check the wrong-word model and the return to the home windows. Each
 * Fact hands its named static scenario to Isolated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.View;
using Code.Game_hotfix.Module.Model.Word;
using GameServer;
using Host;
using UnityEngine.UI;
using Xunit;

// Practise a day's words, and the five practise modes.
public class PractiseTests : GameTest
{
    /// <summary>
    /// Record key in yyyyMMdd form for the same day Seed sets on the clock, so the re-study button
    /// opens this seeded day.
    /// </summary>
    const string Day = "20240315";

    /// <summary>Server clock on 2024-03-15; the user has a book (re-study asks for one) and learned (and collected) these words that day.</summary>
    static User Seed(string[] learned, params string[] collected)
    {
        // Replaces the server's clock so the app sees Day as today; the record keys and the
        // calendar both follow it.
        ServerState.Now = () => new DateTime(2024, 3, 15, 10, 0, 0);
        var u = ServerState.Login("tester");
        u.RegisterDate = "2024-03-01 08:00:00";
        u.CurrentBook = 1;
        u.LearnPos[1] = 10;
        ServerState.Record(u.Learned, Day).Words.AddRange(learned);
        // With no collected words, no Collected record is made for the day, so the popup shows
        // only the learned panel.
        if (collected.Length > 0)
            ServerState.Record(u.Collected, Day).Words.AddRange(collected);
        return u;
    }

    /// <summary>Logs in, opens the day from the re-study button, picks the mode and enters after loading.</summary>
    static Driver Practise(string mode)
    {
        var d = LogIn();
        // Each click needs the window the one before it opened: re-study opens the day popup, its
        // enter opens the mode picker, and picking a mode opens the loading page.
        d.Click("MainPageView/bg/book_bg/btn_restudy");
        d.Click("MainBottomView/bg/exists/btn_enter");
        d.Click("SwitchPractiseModelPageView/bottom_bg/btn_model_" + mode);
        d.Click("LearnLoadingPageView/bg/btn_enter");
        return d;
    }

    /// <summary>
    /// Reads the Text component of the found object; a path that Find does not resolve fails here
    /// rather than returning a default.
    /// </summary>
    static string Text(Driver d, string path) => d.Find(path).GetComponent<Text>().text;

    /// <summary>The meaning a practise page shows for a dictionary word.</summary>
    static string Meaning(string word) => new UserPractiseWordVo { explain = ServerState.FindWord(word).Explain }.Explain;

    /// <summary>The path of the button of the topmost open window that sends "EVENT param".</summary>
    static string Sender(Driver d, string evt)
    {
        string window = null, path = null;
        // Show lists each open window as a "== Name" line, followed by "path: text [EVENT param]"
        // lines for its objects; the loop keeps overwriting path, so the last matching line wins,
        // which is the topmost window.
        foreach (var line in d.Show().Split('\n'))
            if (line.StartsWith("== "))
                window = line.Substring(3);
            else if (line.EndsWith(" [" + evt + "]"))
                path = window + "/" + line.Split(new[] { ": ", " [" }, 2, StringSplitOptions.None)[0];
        // A missing event is an error, so a test cannot silently press nothing.
        return path ?? throw new ArgumentException("no button sends " + evt);
    }

    static void Press(Driver d, string evt) => d.Click(Sender(d, evt));

    /// <summary>The texts of a pair page's shown word ("l") or meaning ("r") buttons.</summary>
    static List<string> Column(Driver d, string side) =>
        Enumerable.Range(1, 5).Select(n => "PractisePairPageView/bg/" + side + n).Where(p => d.Find(p) != null).Select(p => Text(d, p + "/text")).ToList();

    /// <summary>
    /// Column is read once, then each word is pressed with its own meaning; the assert checks that
    /// a correct pair stops the word button from sending its choose event.
    /// </summary>
    static void MatchAll(Driver d)
    {
        foreach (var w in Column(d, "l"))
        {
            Press(d, "CLICK_TO_CHOOSE_LETTER_BUTTON " + w);
            Press(d, "CLICK_TO_CHOOSE_EXPLAIN_BUTTON " + Meaning(w));
            Assert.DoesNotContain("[CLICK_TO_CHOOSE_LETTER_BUTTON " + w + "]", d.Show());
        }
    }

    /// <summary>
    /// Sorted, so comparisons ignore the order in which wrong words were recorded.
    /// </summary>
    static string[] Errors => BaseModel<UserErrorWordModel>.getInstance().allTestErrorWord().OrderBy(w => w).ToArray();

    /// <summary>The practise finish page is open; its button returns home.</summary>
    static void Finish(Driver d)
    {
        Assert.Contains("bg_practise/desc: 恭喜您完成本次练习", d.Show());
        d.Click("FinishPageView/bg_practise/btn_continue");
        // Exactly these two windows must remain, in this order, so the finish page and every
        // practise page are gone.
        Assert.Equal(new[] { "MainPageView", "BottomView" }, d.Show().Split('\n').Where(l => l.StartsWith("== ")).Select(l => l.Substring(3)));
    }

    [Fact]
    public void A_day_opens_its_summary_with_the_word_list_and_the_mode_choice() => Isolated(nameof(DaySummary));

    public static void DaySummary()
    {
        // "ball" is both learned and collected, so the day counts 3 learned and 2 collected.
        var u = Seed(new[] { "apple", "bag", "ball" }, "ball", "bank");
        // Gives the previous day a record with only one learned word.
        ServerState.Record(u.Learned, "20240314").Words.Add("arm");
        var d = LogIn();
        // Calendar day cells are addressed by "#" plus the day number.
        string cal = "MainPageView/bg/daily/daily(Clone)/day(Clone)#", win = "MainBottomView/bg/exists/";
        // This day has no record, so the popup shows only the empty-day text and no exists panel.
        d.Click(cal + "10");
        var s = d.Show();
        Assert.Contains("bg/curr_date: 2024-03-10", s);
        Assert.Contains("bg/null_desc: 当天没有学习或收藏的单词", s);
        Assert.DoesNotContain("bg/exists", s);
        d.Click("MainBottomView/bg/btn_close");
        // The previous day has only a learned record: one word in pratice1 and no pratice2 panel.
        d.Click(cal + "14");
        s = d.Show();
        Assert.Contains("pratice1/curr_learn_desc: 当日新学<size=38><color=\"yellow\">1</color></size>个单词", s);
        Assert.DoesNotContain("pratice2", s);
        // The same popup then given a day with both lists shows both panels again.
        ((MainBottomView) ModuleManager.GetWindow(WinEnum.MainBottomWin)).showThisDayInfo("2024-03-15");
        Assert.Contains("pratice2/curr_learn_desc: 当日收藏<size=38><color=\"yellow\">2</color></size>个单词", d.Show());
        d.Click("MainBottomView/mask");
        d.Click("MainPageView/bg/book_bg/btn_restudy");
        s = d.Show();
        Assert.Contains("bg/curr_date: 2024-03-15", s);
        // The counts are per list: "ball" counts in both the learned 3 and the collected 2.
        Assert.Contains("pratice1/curr_learn_desc: 当日新学<size=38><color=\"yellow\">3</color></size>个单词", s);
        Assert.Contains("pratice2/curr_learn_desc: 当日收藏<size=38><color=\"yellow\">2</color></size>个单词", s);
        d.Click(win + "btn_word_list");
        Assert.Contains("== CurrWordListPageView", d.Show());
        d.Click("CurrWordListPageView/btn_close");
        Assert.DoesNotContain("CurrWordListPageView", d.Show());
        // Enter closes the popup and opens the mode picker, whose fifth button is the mixed mode.
        d.Click(win + "btn_enter");
        s = d.Show();
        Assert.DoesNotContain("MainBottomView", s);
        Assert.Contains("bottom_bg/btn_model_5: 混合模式 [CLICK_TO_OPEN_PRACTISE_MODEL 5]", s);
    }

    [Fact]
    public void Memory_runs_over_the_days_learned_and_collected_words_once_each_and_records_unknown_words() => Isolated(nameof(Memory));

    public static void Memory()
    {
        Seed(new[] { "apple", "bag", "ball" }, "ball", "bank");
        var d = Practise("1");
        string page = "PractiseMemoryPageView/";
        // The denominator is 4 because the shared "ball" is practised once: apple, bag, ball,
        // bank.
        Assert.Equal("0/4", Text(d, page + "top/desc_text"));
        string first = Text(d, page + "word");
        Assert.Equal(ServerState.FindWord(first).Prounce, Text(d, page + "pronounce"));
        // Unknow opens the word's info page and records the word as wrong.
        d.Click(page + "btn_unknow");
        Assert.Contains("bg/word_infos/word: " + first, d.Show());
        Assert.Equal(new[] { first }, Errors);
        d.Click("WordInfoPageView/bg/btn_close");
        var seen = new[] { first }.ToList();
        // Three "know" presses advance the counter from 1/4 to 3/4; the fourth press below ends
        // the run.
        for (int i = 1; i < 4; i++)
        {
            d.Click(page + "btn_know");
            Assert.Equal(i + "/4", Text(d, page + "top/desc_text"));
            seen.Add(Text(d, page + "word"));
        }
        // Sorting the words seen shows that each of the four came exactly once.
        Assert.Equal(new[] { "apple", "bag", "ball", "bank" }, seen.OrderBy(w => w));
        d.Click(page + "btn_know");
        Finish(d);
        // A word of the local table goes back into the queue for re-practise.
        var model = BaseModel<SwitchPractiseModel>.getInstance();
        // setRepractise puts the word back in the queue, so the practise is no longer finished.
        model.setRepractise(first);
        Assert.False(model.isPractiseFinish());
    }

    [Fact]
    public void Choosing_a_wrong_meaning_adds_the_word_to_the_wrong_words_and_the_right_one_goes_on() => Isolated(nameof(Choose));

    public static void Choose()
    {
        Seed(new[] { "apple", "banana" });
        var d = Practise("2");
        string page = "PractiseChooseExplainPageView/";
        // Each word is answered wrong once and then right: a wrong meaning keeps the same word and
        // adds it to Errors, so after word i there are i wrong words.
        for (int i = 1; i <= 2; i++)
        {
            string word = Text(d, page + "word"), right = Meaning(word);
            Assert.Equal(i + "/2", Text(d, page + "top/desc_text"));
            // The three meaning buttons hold the right meaning and two others.
            var meanings = new[] { 1, 2, 3 }.Select(n => Text(d, page + "btn_item_" + n + "/text")).ToList();
            Assert.Contains(right, meanings);
            Press(d, "CLICK_TO_CHOOSE_RIGHT_EXPLAIN " + meanings.First(m => m != right));
            Assert.Equal(word, Text(d, page + "word"));
            Assert.Contains(word, Errors);
            Assert.Equal(i, Errors.Length);
            Press(d, "CLICK_TO_CHOOSE_RIGHT_EXPLAIN " + right);
        }
        Finish(d);
    }

    [Fact]
    public void Pair_rounds_take_five_words_and_a_shorter_last_round_still_ends() => Isolated(nameof(Pair));

    public static void Pair()
    {
        Seed(new[] { "apple", "baby", "bag", "ball", "banana", "bank", "basket" });
        var d = Practise("3");
        // Seven words make a round of 5 at 0/7, then a round of the remaining 2 at 5/7.
        foreach (var (count, done) in new[] { (5, "0/7"), (2, "5/7") })
        {
            Assert.Equal(done, Text(d, "PractisePairPageView/bg/top/desc_text"));
            var left = Column(d, "l");
            Assert.Equal(count, left.Count);
            // The meaning column holds exactly the meanings of the shown words, in any order.
            Assert.Equal(left.Select(Meaning).OrderBy(m => m), Column(d, "r").OrderBy(m => m));
            if (count == 5)
            {
                // Pairing the first word with the second word's meaning is a mismatch that records
                // the first word; MatchAll then still pairs all five.
                Press(d, "CLICK_TO_CHOOSE_LETTER_BUTTON " + left[0]);
                Press(d, "CLICK_TO_CHOOSE_EXPLAIN_BUTTON " + Meaning(left[1]));
                Assert.Equal(new[] { left[0] }, Errors);
            }
            MatchAll(d);
        }
        Finish(d);
    }

    [Fact]
    public void Write_types_on_the_keyboard_and_a_word_missing_locally_takes_the_servers_meaning() => Isolated(nameof(Write));

    public static void Write()
    {
        ServerState.Words.Add(new Word { Id = 100, Text = "zebra", Prounce = "/ˈzebrə/", Explain = "n. 斑马" });
        Seed(new[] { "zebra", "arm" });
        var d = Practise("4");
        string page = "PractiseWritePageView/";
        Assert.Equal("0/2", Text(d, page + "top/desc_text"));
        // "arm" is shown first; the added "zebra" comes after it.
        Assert.Equal("手臂", Text(d, page + "explain"));
        d.Click(page + "btn_forget");
        Assert.Contains("bg/word_infos/word: arm", d.Show());
        d.Click("WordInfoPageView/bg/btn_close");
        // Typing "qqq" for "arm" sets the error flag and records the word as wrong.
        foreach (var k in "qqq")
            Press(d, "CLICK_KEYBOARD " + k);
        Assert.NotNull(d.Find(page + "error_flag"));
        Assert.Null(d.Find(page + "right_flag"));
        Assert.Equal(new[] { "arm" }, Errors);
        // "←" deletes the last letter, so "aq←r" leaves "ar", a correct prefix, and the error flag
        // clears.
        foreach (var k in "aq←r")
            Press(d, "CLICK_KEYBOARD " + k);
        Assert.Null(d.Find(page + "error_flag"));
        // The last letter is sent by invoking the button directly, so the delayed move to the next
        // word is still pending after the ticks.
        d.Find(Sender(d, "CLICK_KEYBOARD m")).GetComponent<Button>().onClick.Invoke();
        for (int i = 0; i < 24; i++)
            d.Tick();
        Assert.NotNull(d.Find(page + "right_flag"));
        // The right flag shows but the counter has not moved; Idle below lets the pending step to
        // the next word run.
        Assert.Equal("0/2", Text(d, page + "top/desc_text"));
        d.Idle();
        // the word the local table lacks comes after the others, with the server's meaning
        Assert.Equal("1/2", Text(d, page + "top/desc_text"));
        Assert.Equal("斑马", Text(d, page + "explain"));
        // Typing the second word in full ends the practise.
        foreach (var k in "zebra")
            Press(d, "CLICK_KEYBOARD " + k);
        Finish(d);
    }

    [Fact]
    public void Mix_gives_each_word_one_of_the_four_modes() => Isolated(nameof(Mix));

    public static void Mix()
    {
        Seed(new[] { "apple", "bag", "ball" });
        var d = Practise("5");
        var modes = new[] { "PractiseMemoryPageView", "PractiseChooseExplainPageView", "PractisePairPageView", "PractiseWritePageView" };
        // At most three rounds, stopping early once the finish page is open, since a pair page can
        // take every word in one round.
        for (int i = 0; i < 3 && !d.Show().Contains("== FinishPageView"); i++)
        {
            var s = d.Show();
            Assert.DoesNotContain("PractiseMixPageView", s);
            // The topmost practise window is the last "== " header in Show.
            string top = s.Split('\n').Last(l => l.StartsWith("== ")).Substring(3), page = top + "/";
            // The window's position in modes picks how to answer it correctly.
            switch (Array.IndexOf(modes, top))
            {
                case 0: d.Click(page + "btn_know"); break;
                case 1: Press(d, "CLICK_TO_CHOOSE_RIGHT_EXPLAIN " + Meaning(Text(d, page + "word"))); break;
                case 2: MatchAll(d); break;
                case 3:
                    // The write page shows only a meaning, so the seeded word with that meaning is
                    // typed letter by letter.
                    foreach (var k in new[] { "apple", "bag", "ball" }.First(w => Meaning(w) == Text(d, page + "explain")))
                        Press(d, "CLICK_KEYBOARD " + k);
                    break;
                default: throw new Exception("not a practise page: " + top);
            }
        }
        Finish(d);
    }
}
