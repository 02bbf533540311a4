// Stand-in of the game's server: the wire format. A request is a POST of url-encoded form fields, as
// the client's HttpClient sends them; the answer is a JSON array of {action_key, action_data} rows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Web;

namespace GameServer
{
    /// <summary>One request: its fields, the calling user and the rows of the answer.</summary>
    sealed class Call
    {
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly Dictionary<string, string> fields;
        readonly List<object> rows = new List<object>();
        public readonly State State;
        public User User;

        public Call(State state, Dictionary<string, string> fields)
        {
            State = state;
            this.fields = fields;
            User = state.Find(this["user_id"], this["pass_key"]);
        }

        /// <summary>A field's value, "" when missing.</summary>
        public string this[string name] => fields.TryGetValue(name, out var v) ? v : "";

        public string Key => this["module"] + "/" + this["action"];

        public string Answer() => JsonSerializer.Serialize(rows, Json);

        public void Add(string key, object data) => rows.Add(new { action_key = key, action_data = data });

        public long UnixNow => new DateTimeOffset(State.Now()).ToUnixTimeSeconds();

        public void UserBook(Book b)
        {
            long pos = User.LearnPos[b.Id];
            var words = State.BookWords(b).ToList();
            Add("DATA_USER_BOOK", new
            {
                id = b.Id, user_id = User.Id, book_id = b.Id.ToString(), book_name = b.Name, book_key = b.Key, book_sorts_key = b.Order,
                daily_study_count = User.DailyLearnCount, word_amount = words.Count, curr_learn_id = pos, last_word_id = b.LastId,
                learned_count = words.Count(w => w.Id <= pos), familiar_count = 0, curr_flag = b.Id == User.CurrentBook ? 1 : 0,
            });
        }

        public void Record(string key, WordRecord r) => Add(key, new
        {
            id = r.Id, user_id = User.Id, words = string.Join("|", r.Words), add_time = r.AddTime, last_id_flag = 0, first_learn_time = r.Date,
        });

        public void Plan(string key, string practiceDate, Dictionary<int, string> units)
        {
            var data = new Dictionary<string, object> { ["user_id"] = User.Id, ["practice_date"] = practiceDate };
            foreach (var u in units)
                data["unit" + u.Key] = u.Value;
            Add(key, data);
        }

        /// <summary>The url-encoded form fields of a request body.</summary>
        public static Dictionary<string, string> Fields(string body)
        {
            var f = new Dictionary<string, string>();
            var q = HttpUtility.ParseQueryString(body);
            foreach (string k in q.AllKeys.Where(k => k != null))
                f[k] = q[k];
            return f;
        }
    }
}
