// Stand-in for the game server: the console entry. Starts the server on loopback and runs until
// standard input ends or the process is stopped.
using System;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = GameServer.DEFAULT_PORT;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else
                {
                    Console.Error.WriteLine("usage: GameServer [--port N]");
                    return 2;
                }
            }

            using (GameServer server = new GameServer())
            {
                server.Start(port);
                Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port + " (GAME_SERVER=127.0.0.1:" + server.Port + ")");
                while (Console.In.ReadLine() != null)
                {
                }
            }
            return 0;
        }
    }
}
