// Start of the stand-in for the game's servers (a plain stand-in, not a game server): flags, listeners, stdin commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    static class Program
    {
        // --http PORT --game PORT --room PORT --gate FILE --res FOLDER --script FILE --pass KEY
        // --pass and --game default to the gate file's "pass" and "port".
        static void Main(string[] args)
        {
            var flags = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                flags[args[i].TrimStart('-')] = args[i + 1];
            string Flag(string name) => flags.TryGetValue(name, out var v) ? v : null;

            var gate = Flag("gate") != null ? JObject.Parse(File.ReadAllText(Flag("gate"))) : new JObject();
            var script = Flag("script") != null ? JObject.Parse(File.ReadAllText(Flag("script"))) : null;
            var server = new StandInServer(Flag("pass") ?? (string)gate["pass"], script);
            Console.WriteLine($"{server.Types.Values.Distinct().Count()} message types known");

            if (Flag("http") != null)
            {
                server.ListenHttp(int.Parse(Flag("http")), Flag("gate"), Flag("res"));
                Console.WriteLine($"http on 127.0.0.1:{Flag("http")} (gate {Flag("gate")}, resources {Flag("res")})");
            }
            string game = Flag("game") ?? (string)gate["port"];
            if (game != null)
                Console.WriteLine("game on 127.0.0.1:" + server.ListenTcp(int.Parse(game), "game"));
            if (Flag("room") != null)
                Console.WriteLine("room on 127.0.0.1:" + server.ListenTcp(int.Parse(Flag("room")), "room"));

            Console.WriteLine("type: send TYPE {json fields}");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                try
                {
                    if (parts[0] == "send" && parts.Length >= 2)
                        server.Send(parts[1], parts.Length > 2 ? parts[2] : null);
                    else
                        Console.WriteLine("unknown command; use: send TYPE {json fields}");
                }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            Thread.Sleep(Timeout.Infinite);  // stdin closed: keep serving
        }
    }
}
