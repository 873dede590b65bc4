// Stand-in for the LinkWare Live cloud API (a server that can't be had here): the console program that starts
// LiveService on a loopback address. Arguments: --folder DIR --user NAME --password PASSWORD [--first-name NAME]
// [--address http://127.0.0.1:8642/]. It runs until it is ended.
using System;
using System.Collections.Generic;
using System.Threading;

namespace LinkWareLive
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Dictionary<string, string> opt = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                opt[args[i].TrimStart('-')] = args[i + 1];
            }
            string folder, user, password, first, address;
            if (!opt.TryGetValue("folder", out folder) || !opt.TryGetValue("user", out user) || !opt.TryGetValue("password", out password))
            {
                Console.Error.WriteLine("usage: LinkWareLive.exe --folder DIR --user NAME --password PASSWORD [--first-name NAME] [--address http://127.0.0.1:8642/]");
                return 2;
            }
            opt.TryGetValue("first-name", out first);
            if (!opt.TryGetValue("address", out address))
            {
                address = "http://127.0.0.1:8642/";
            }

            LiveService live = new LiveService(address, folder, user, password, first);
            live.Start();
            Console.WriteLine("LinkWare Live stand-in at {0}, serving {1}", live.Address, folder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
