// Stand-in for the game server: the console entry. Starts the server on loopback and runs until
// the process is stopped (Ctrl-C or a signal); it reads no input, so it can run in the background.
// --data names the client's data folder (src/Data) whose design tables it hands out; by default
// the one found above the program.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = GameServer.DEFAULT_PORT;
            string data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--data")
                {
                    data = args[i + 1];
                }
                else
                {
                    Console.Error.WriteLine("usage: GameServer [--port N] [--data DIR]");
                    return 2;
                }
            }

            using (GameServer server = new GameServer(data))
            {
                server.Start(port);
                Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port + " (GAME_SERVER=127.0.0.1:" + server.Port + ")");
                var stopped = new ManualResetEventSlim();
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stopped.Set();
                };
                stopped.Wait();
            }
            return 0;
        }
    }
}
