// Stand-in of the game's server. Usage: GameServer <port> [wordsFile]
// Serves the client's API on http://127.0.0.1:<port>/api (port 0 = a free one) until killed.
using System;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var server = new Server(args.Length > 1 ? args[1] : null);
            int port = server.Start(args.Length > 0 ? int.Parse(args[0]) : 8085);
            Console.WriteLine($"GameServer listening on http://127.0.0.1:{port}/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
