// Stand-in for the game's server: starts GameServer on 127.0.0.1, port from XXGAME_SERVER_PORT (default 7801),
// and runs until it is stopped (Ctrl+C, SIGTERM).
using System;
using System.Threading;

namespace XXGame.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = GameServer.PortFromEnvironment();
            var server = new GameServer();
            server.Start(port);
            Console.WriteLine("GameServer listening on ws://127.0.0.1:" + port + "/");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.Wait();
            server.Stop();
        }
    }
}
