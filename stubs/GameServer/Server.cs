// Stand-in of the game's server: HTTP on 127.0.0.1 (System.Net.HttpListener). Serves POST .../api
// and routes each request on its module/action fields, case-insensitively.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public sealed class Server
    {
        /// <summary>Keys answered without a logged-in user; every other key needs user_id and pass_key.</summary>
        static readonly HashSet<string> Open = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "User/init_conf", "User/login", "Service/update" };
        static readonly Dictionary<string, Action<Call>> Routes = UserApi.Routes.Concat(WordApi.Routes)
            .ToDictionary(r => r.Key, r => r.Value, StringComparer.OrdinalIgnoreCase);
        readonly HttpListener listener = new HttpListener();

        public State State { get; }

        /// <param name="wordsFile">the dictionary data; null for ConfigLocalBookWords.tsv beside the program</param>
        /// <param name="stateFile">the file the users are kept in, loaded if it exists; null to keep them in memory only</param>
        public Server(string wordsFile = null, string stateFile = null)
        {
            State = new State(wordsFile ?? Path.Combine(AppContext.BaseDirectory, "ConfigLocalBookWords.tsv"), stateFile);
        }

        /// <summary>Starts listening on http://127.0.0.1:port/ (0 = a free port) and returns the port.</summary>
        public int Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            return port;
        }

        public void Stop() => listener.Close();

        void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            int status = 200;
            string answer = "";
            try
            {
                if (req.HttpMethod != "POST" || !req.Url.AbsolutePath.TrimEnd('/').EndsWith("api"))
                    status = 404;
                else
                {
                    string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                    lock (State)
                    {
                        answer = Answer(Call.Fields(body));
                        State.Save();
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                status = 500;
            }
            var bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        string Answer(Dictionary<string, string> fields)
        {
            var c = new Call(State, fields);
            if (c.User != null && c["wr"] != "")
                c.User.AdWatches.Add(c["wr"]);
            if (Routes.TryGetValue(c.Key, out var route) && (c.User != null || Open.Contains(c.Key)))
                route(c);
            return c.Answer();
        }
    }
}
