// Stand-in of the game's server: the word requests (books, learning, collected and wrong words,
// word details and notes, Ebbinghaus plans), read from and written into the user's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    static class WordApi
    {
        public static readonly Dictionary<string, Action<Call>> Routes = new Dictionary<string, Action<Call>>
        {
            ["Word/set_book"] = SetBook,
            ["Word/set_DailyLearnCount"] = SetDailyLearnCount,
            ["Word/start_learn"] = StartLearn,
            ["Word/add_learn_word"] = AddLearnWord,
            ["Word/add_collect_word"] = c => AddWord(c, c.User.Collected, "DATA_USER_WORDS_COLLECT"),
            ["Word/del_collect_word"] = c => RemoveWord(c, c.User.Collected, "DATA_USER_WORDS_COLLECT"),
            ["Word/word_test_error"] = c => AddWord(c, c.User.Errors, "USER_WORD_ERROR"),
            ["Word/word_test_error_delete"] = c => RemoveWord(c, c.User.Errors, "USER_WORD_ERROR"),
            ["Word/words_explain"] = WordsExplain,
            ["Word/word_info"] = c => WordInfo(c, c["word"]),
            ["Word/update_word_note"] = c => { c.User.Notes[c["word"]] = c["note"]; WordInfo(c, c["word"]); },
            ["Word/word_info_error"] = c => Console.WriteLine("word error report from user " + c.User.Id + ": " + c["word"]),
            ["Word/user_ebbinghaus_adrecord"] = EbbinghausRecord,
        };

        static Book CurrentBook(Call c) => c.State.FindBook(c.User.CurrentBook);

        static void SetBook(Call c)
        {
            var book = int.TryParse(c["book_id"], out int id) ? c.State.FindBook(id) : null;
            if (book == null)
                return;
            c.User.CurrentBook = id;
            c.User.LearnPos.TryAdd(id, 0);
            foreach (var b in c.User.LearnPos.Keys)
                c.UserBook(c.State.FindBook(b));
        }

        static void SetDailyLearnCount(Call c)
        {
            if (int.TryParse(c["daily_learn_count"], out int n))
                c.User.DailyLearnCount = n;
            c.Add("DATA_USER", new { user_id = c.User.Id, daily_learn_count = c.User.DailyLearnCount });
            if (CurrentBook(c) != null)
                c.UserBook(CurrentBook(c));
        }

        /// <summary>The next daily_learn_count words of the current book after its learn position.</summary>
        static void StartLearn(Call c)
        {
            var b = CurrentBook(c);
            if (b == null)
                return;
            foreach (var w in c.State.BookWords(b).Where(w => w.Id > c.User.LearnPos[b.Id]).Take(c.User.DailyLearnCount))
                c.Add("USER_BOOK_LEARN_WORDS", new { id = w.Id, word = w.Text, prounce = w.Prounce, explain = w.Explain, book_name = b.Name, book_key = b.Key, book_sorts_key = b.Order });
        }

        /// <summary>Moves the book's learn position to curr_learn_id and adds the words ("a|b|") to today's record.</summary>
        static void AddLearnWord(Call c)
        {
            var b = CurrentBook(c);
            if (b == null)
                return;
            if (long.TryParse(c["curr_learn_id"], out long pos) && pos > c.User.LearnPos[b.Id])
                c.User.LearnPos[b.Id] = pos;
            var r = c.State.Record(c.User.Learned, c.State.Today);
            foreach (var w in c["word"].Split('|', StringSplitOptions.RemoveEmptyEntries))
                if (!r.Words.Contains(w))
                    r.Words.Add(w);
            c.UserBook(b);
            c.Record("DATA_USER_LEARN_WORDS", r);
        }

        static void AddWord(Call c, List<WordRecord> list, string key)
        {
            var r = c.State.Record(list, c.State.Today);
            if (c["word"] != "" && !r.Words.Contains(c["word"]))
                r.Words.Add(c["word"]);
            c.Record(key, r);
        }

        /// <summary>Takes the word out of every record, and sends back each record that had it.</summary>
        static void RemoveWord(Call c, List<WordRecord> list, string key)
        {
            foreach (var r in list.Where(r => r.Words.Remove(c["word"])).ToList())
                c.Record(key, r);
        }

        static void WordsExplain(Call c)
        {
            foreach (var text in c["words"].Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                var w = c.State.FindWord(text);
                c.Add("DATA_WORD_EXPLAIN", new { id = w?.Id ?? 0, word = text, explain = w?.Explain ?? "?", pronounce = w?.Prounce ?? "" });
            }
        }

        static void WordInfo(Call c, string text)
        {
            var w = c.State.FindWord(text);
            c.Add("WORD_INFO", new
            {
                id = w?.Id ?? 0, word = text, explain = w?.Explain ?? "", more_explain = "", pronounce = w?.Prounce ?? "", centence = w?.Centence ?? "",
                note = c.User.Notes.TryGetValue(text, out var note) ? note : "",
            });
        }

        /// <summary>
        /// Marks the unit of learn_context_date done on practice_date (unitK = the learn date, K the days
        /// between them) in the learn plan and/or the collect plan, by which records exist on that learn date.
        /// </summary>
        static void EbbinghausRecord(Call c)
        {
            string practiceDate = c["practice_date"], learnDate = c["learn_context_date"];
            if (!DateTime.TryParseExact(practiceDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var practiceDay)
                || !DateTime.TryParseExact(learnDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var learnDay))
                return;
            int days = (practiceDay - learnDay).Days;
            if (!State.EbbinghausDays.Contains(days))
                return;
            Mark(c, c.User.Learned, c.User.LearnPlan, "DATA_USER_EBBINGHAUS_LEARN", practiceDate, days, learnDate);
            Mark(c, c.User.Collected, c.User.CollectPlan, "DATA_USER_EBBINGHAUS_COLLECT", practiceDate, days, learnDate);
        }

        static void Mark(Call c, List<WordRecord> records, Dictionary<string, Dictionary<int, string>> plan, string key, string practiceDate, int days, string learnDate)
        {
            if (!records.Any(r => r.Date == learnDate))
                return;
            if (!plan.TryGetValue(practiceDate, out var units))
                plan[practiceDate] = units = new Dictionary<int, string>();
            units[days] = learnDate;
            c.Plan(key, practiceDate, units);
        }
    }
}
