// Stand-in of the game's server: the dictionary words, the books over them, and each user's
// state, kept in memory and, when a state file is named, in that file (JSON).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    /// <summary>A dictionary word; the ids are those of the program's local word table.</summary>
    public sealed class Word
    {
        public int Id;
        public string Text, Prounce, Explain, Centence;
    }

    /// <summary>A word book over the dictionary ids FirstId..LastId.</summary>
    public sealed class Book
    {
        public int Id, FirstId, LastId;
        public string Name, Key, Order, AnotherOrder;
    }

    /// <summary>The learned, collected or wrong words of one date (yyyyMMdd).</summary>
    public sealed class WordRecord
    {
        public long Id;
        public string Date, AddTime;
        public List<string> Words = new List<string>();
    }

    public sealed class User
    {
        public long Id;
        public string LoginKey, PassKey, Name, RegisterDate;
        public int DailyLearnCount = State.DefaultDailyLearnCount;
        /// <summary>Id of the chosen book, 0 for none.</summary>
        public int CurrentBook;
        /// <summary>Book id to the id of the last word learned in it (0 at the start).</summary>
        public Dictionary<int, long> LearnPos = new Dictionary<int, long>();
        public List<WordRecord> Learned = new List<WordRecord>(), Collected = new List<WordRecord>(), Errors = new List<WordRecord>();
        public Dictionary<string, string> Notes = new Dictionary<string, string>();
        /// <summary>Ebbinghaus plans: practice date to (unit days to the learn date practised).</summary>
        public Dictionary<string, Dictionary<int, string>> LearnPlan = new Dictionary<string, Dictionary<int, string>>(),
            CollectPlan = new Dictionary<string, Dictionary<int, string>>();
        /// <summary>The watched-ad records (the "wr" field) received from this user.</summary>
        public List<string> AdWatches = new List<string>();

        public void ResetLearning()
        {
            DailyLearnCount = State.DefaultDailyLearnCount;
            CurrentBook = 0;
            LearnPos.Clear();
            Learned.Clear();
            Collected.Clear();
            Errors.Clear();
            Notes.Clear();
            LearnPlan.Clear();
            CollectPlan.Clear();
        }
    }

    /// <summary>Everything the server knows. Requests run under lock(State).</summary>
    public sealed class State
    {
        public const int DefaultDailyLearnCount = 10;
        public static readonly int[] EbbinghausDays = { 1, 2, 4, 7, 15, 30, 60, 90, 180 };
        public readonly List<Word> Words;
        public readonly List<Book> Books;
        public readonly List<User> Users = new List<User>();
        /// <summary>The server's clock, in local time.</summary>
        public Func<DateTime> Now = () => DateTime.Now;
        long lastId;
        /// <summary>The file holding the users and the id counter (null: memory only), and its last written text.</summary>
        readonly string stateFile;
        string saved;

        /// <summary>What the state file holds.</summary>
        sealed class Saved
        {
            public List<User> Users;
            public long LastId;
        }

        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        public State(string wordsFile, string stateFile = null)
        {
            Words = File.ReadLines(wordsFile).Skip(1).Where(l => l.Trim() != "").Select(l => l.Split('\t'))
                .Select(f => new Word { Id = int.Parse(f[0]), Text = f[1], Prounce = f[2], Explain = f[3], Centence = f[4] }).ToList();
            int n = Words.Count / 3;
            Books = new List<Book>
            {
                new Book { Id = 1, Name = "小学词汇", Key = "primary", Order = "小学", AnotherOrder = "1", FirstId = Words[0].Id, LastId = Words[n - 1].Id },
                new Book { Id = 2, Name = "初中词汇", Key = "junior", Order = "初中", AnotherOrder = "1", FirstId = Words[n].Id, LastId = Words[2 * n - 1].Id },
                new Book { Id = 3, Name = "高中词汇", Key = "senior", Order = "高中", AnotherOrder = "0", FirstId = Words[2 * n].Id, LastId = Words[Words.Count - 1].Id },
            };
            this.stateFile = stateFile;
            if (stateFile != null && File.Exists(stateFile))
            {
                saved = File.ReadAllText(stateFile);
                var s = JsonSerializer.Deserialize<Saved>(saved, Json);
                Users.AddRange(s.Users);
                lastId = s.LastId;
            }
        }

        /// <summary>Writes the users and the id counter to the state file if they changed since the last write.</summary>
        public void Save()
        {
            if (stateFile == null) return;
            string text = JsonSerializer.Serialize(new Saved { Users = Users, LastId = lastId }, Json);
            if (text == saved) return;
            File.WriteAllText(stateFile, text);
            saved = text;
        }

        public string Today => Now().ToString("yyyyMMdd");

        public long NextId() => ++lastId;

        /// <summary>Finds the user with this login key, or makes one.</summary>
        public User Login(string loginKey)
        {
            var u = Users.FirstOrDefault(x => x.LoginKey == loginKey);
            if (u == null)
            {
                u = new User { Id = NextId(), LoginKey = loginKey, PassKey = Guid.NewGuid().ToString("N"), RegisterDate = Now().ToString("yyyy-MM-dd HH:mm:ss") };
                u.Name = "用户" + u.Id;
                Users.Add(u);
            }
            return u;
        }

        public User Find(string userId, string passKey) => Users.FirstOrDefault(u => u.Id.ToString() == userId && u.PassKey == passKey);

        public Word FindWord(string text) => Words.FirstOrDefault(w => w.Text == text);

        public Book FindBook(int id) => Books.FirstOrDefault(b => b.Id == id);

        public IEnumerable<Word> BookWords(Book b) => Words.Where(w => w.Id >= b.FirstId && w.Id <= b.LastId);

        /// <summary>The record of this date in the list, made if missing.</summary>
        public WordRecord Record(List<WordRecord> list, string date)
        {
            var r = list.FirstOrDefault(x => x.Date == date);
            if (r == null)
            {
                r = new WordRecord { Id = NextId(), Date = date, AddTime = Now().ToString("yyyy-MM-dd HH:mm:ss") };
                list.Add(r);
            }
            return r;
        }
    }
}
