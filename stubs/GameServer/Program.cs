// Stand-in for the game's servers: the program. Reads its settings file (the first argument, else
// stubs/GameServer/settings.json or settings.json under the current folder, else the defaults),
// starts the server and runs until killed. Lines on standard input push to the game connections:
// "kick" (ServerTirenServer 39/1), "takeover" (ServerTirenServer 39/0), "dinghao" (RawMsgServer 34/0),
// "drop" (the game connections go silent, as a lost link does), "lose" (the next fight is a loss),
// "levelup" (RoleServer 3/6, weishouServer 56/7), "beast" and "beastgone" (weishouServer 56/4, 56/6), "boss" (opens or closes the boss event).
using System;
using System.IO;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0]
                : File.Exists("stubs/GameServer/settings.json") ? "stubs/GameServer/settings.json"
                : File.Exists("settings.json") ? "settings.json" : null;
            Settings settings = path == null ? new Settings { ResourcesPath = Path.GetFullPath("Resources") } : Settings.Load(path);
            Console.WriteLine("[stand-in] settings: " + (path ?? "defaults") + ", Resources: " + settings.ResourcesPath);
            using (StandInServer server = StandInServer.Start(settings))
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim().Length > 0 && !server.Command(line.Trim()))
                    {
                        Console.WriteLine("[stand-in] commands: kick, takeover, dinghao, drop, lose, levelup, beast, beastgone, boss, notice");
                    }
                }
                // No standard input (started in the background): run until killed.
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
