// Stand-in of the game's server. Usage: GameServer <port> [stateFile [wordsFile]]
// Serves the client's API on http://127.0.0.1:<port>/api (port 0 = a free one) until killed, keeping
// the users in stateFile when one is named.
using System;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var server = new Server(args.Length > 2 ? args[2] : null, args.Length > 1 ? args[1] : null);
            int port = server.Start(args.Length > 0 ? int.Parse(args[0]) : 8085);
            Console.WriteLine($"GameServer listening on http://127.0.0.1:{port}/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
