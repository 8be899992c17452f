// The start: `dotnet run --project example -- [scene]` builds the scene (default Title) and plays it from
// commands on standard input: tap NAME, wait SECONDS, type TEXT, swipe NAME DX, tilt X [Y], event OBJECT METHOD,
// quit. After each command it prints what changed for the player. The game's servers are reached through
// http_proxy; without it, the game-server stand-in (stubs/GameServer) is started here on a loopback port.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("http_proxy")))
			System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy(GameServer.Url(GameServer.Start()));
		var log = new List<string>();
		var seen = new[] { "Error", "Exception", "OpenURL", "Share", "Sound", "Music", "Alert", "WebView", "Interstitial" };
		Game.Start(args.Length > 0 ? args[0] : "Title", line => { if (seen.Any(line.StartsWith)) log.Add(line); });
		var shown = new List<string>();
		Show(shown, log);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var w = line.Trim().Split(' ', 2);
			var arg = w.Length > 1 ? w[1] : "";
			float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
			try
			{
				switch (w[0])
				{
					case "tap": Game.Tap(arg); break;
					case "wait": Game.Wait(F(arg)); break;
					case "type": Game.Type(arg); break;
					case "swipe": var s = arg.Split(' '); Game.Swipe(s[0], F(s[1])); break;
					case "tilt": var t = arg.Split(' '); Game.Tilt(F(t[0]), t.Length > 1 ? F(t[1]) : 0f); break;
					case "event": var e = arg.Split(' '); Game.Event(e[0], e[1]); break;
					case "quit": return;
					case "": continue;
					default: Console.WriteLine("? tap NAME | wait SECONDS | type TEXT | swipe NAME DX | tilt X [Y] | event OBJECT METHOD | quit"); continue;
				}
			}
			catch (KeyNotFoundException ex) { Console.WriteLine(ex.Message); }
			catch (Exception ex) { Console.WriteLine("! " + ex.Message); }
			Show(shown, log);
		}
	}

	static void Show(List<string> shown, List<string> log)
	{
		var now = Game.Shown();
		foreach (var l in now.Where(l => !shown.Contains(l))) Console.WriteLine(l);
		foreach (var l in log) Console.WriteLine(l);
		shown.Clear(); shown.AddRange(now); log.Clear();
	}
}
