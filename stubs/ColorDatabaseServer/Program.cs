// Stand-in for the colour database server: the console program.
//   mono ColorDatabaseServer.exe [--url http://127.0.0.1:8090/] --user NAME --password PW [--data FOLDER]
// --user/--password: the first user (an administrator), made while the store holds no user;
// --data: the folder that keeps the records (without it they live in memory while it runs).
namespace ColorDatabaseServer
{
    using System;
    using System.Threading;

    internal static class Program
    {
        public const string DefaultUrl = "http://127.0.0.1:8090/";

        private static int Main(string[] args)
        {
            string url = DefaultUrl, user = null, password = null, data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--url": url = args[i + 1]; break;
                    case "--user": user = args[i + 1]; break;
                    case "--password": password = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }
            if (args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: ColorDatabaseServer.exe [--url URL] --user NAME --password PW [--data FOLDER]");
                return 2;
            }

            using (var server = new Server(url, user, password, data))
            {
                server.Start();
                Console.WriteLine("Colour database server stand-in listening at " + url);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
