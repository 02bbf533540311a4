// Stand-in of the game's server: the configuration, login and account requests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    static class UserApi
    {
        public static readonly Dictionary<string, Action<Call>> Routes = new Dictionary<string, Action<Call>>
        {
            ["User/init_conf"] = Config,
            ["User/login"] = Login,
            ["Service/update"] = Sys,
            ["User/reset_all"] = c => c.User.ResetLearning(),
            ["User/destory_user"] = c => c.State.Users.Remove(c.User),
            ["User/ad_report"] = c => Console.WriteLine("ad report from user " + c.User.Id + ": " + c["report_msg"]),
        };

        static readonly string[] AdKinds = { "SPLASH", "HALF_NEW_NATIVE", "BOTTOM_NATIVE", "NORMAL_VIDEO", "REWARD_VIEDO" };

        static void Sys(Call c) => c.Add("DATA_GAME_SYSTEM_INFO", new
        {
            server_time = c.UnixNow, server_date = c.State.Now().ToString("yyyy-MM-dd"), ebbinghaus_days = State.EbbinghausDays,
            is_show_redcoin = 1, is_show_ad_msg = 0, show_normal_ad_timegap = 90, app_name = "背单词", app_desc = "每天记一点，单词不再难",
        });

        /// <summary>System info, ad slots, the two agreements and the books.</summary>
        static void Config(Call c)
        {
            Sys(c);
            foreach (var kind in AdKinds)
                c.Add("CONFIG_AD_CONFIG_" + kind, new { Id = "slot_" + kind.ToLowerInvariant(), name = kind, weight = 1, special_id = "", first_weight = 0, first_count = 0 });
            c.Add("CONFIG_XY", new
            {
                Id = 1, name = "用户协议",
                context = "欢迎使用本应用。\n1. 您可以免费使用本应用学习单词。\n2. 请妥善保管您的账号，不要用于违法用途。\n3. 您可以随时在用户页注销账号。",
            });
            c.Add("CONFIG_XY", new
            {
                Id = 2, name = "隐私政策",
                context = "我们重视您的隐私。\n1. 我们只保存登录所需的设备标识和您的学习记录。\n2. 这些数据只用于提供学习服务，不会提供给第三方。\n3. 清空学习数据或注销账号后，相关数据将被删除。",
            });
            foreach (var b in c.State.Books)
            {
                c.Add("CONFIG_BOOK", new { Id = b.Id, book_name = b.Name, book_key = b.Key, book_sorts_key = b.Order, order = b.Order, another_order = b.AnotherOrder });
                c.Add("BOOK_INFO", new { id = b.Id, book_name = b.Name, book_key = b.Key, book_sorts_key = b.Order, order = b.Order, another_order = b.AnotherOrder, word_count = c.State.BookWords(b).Count() });
            }
        }

        /// <summary>Finds or makes the user by platform_uid (else device_id) and sends everything the client keeps.</summary>
        static void Login(Call c)
        {
            string key = c["platform_uid"] != "" ? c["platform_uid"] : c["device_id"];
            if (key == "")
                return;
            var u = c.User = c.State.Login(key);
            Config(c);
            c.Add("DATA_USER_SESSION", new { user_id = u.Id, user_name = u.Name, pass_key = u.PassKey, up_time = c.UnixNow, open_date = c.State.Now().ToString("yyyy-MM-dd HH:mm:ss") });
            c.Add("DATA_USER", new { user_id = u.Id, user_name = u.Name, daily_learn_count = u.DailyLearnCount, redcoin = 0, register_date = u.RegisterDate });
            foreach (var id in u.LearnPos.Keys)
                c.UserBook(c.State.FindBook(id));
            foreach (var r in u.Learned)
                c.Record("DATA_USER_LEARN_WORDS", r);
            foreach (var r in u.Collected)
                c.Record("DATA_USER_WORDS_COLLECT", r);
            foreach (var r in u.Errors)
                c.Record("USER_WORD_ERROR", r);
            foreach (var p in u.LearnPlan)
                c.Plan("DATA_USER_EBBINGHAUS_LEARN", p.Key, p.Value);
            foreach (var p in u.CollectPlan)
                c.Plan("DATA_USER_EBBINGHAUS_COLLECT", p.Key, p.Value);
        }
    }
}
