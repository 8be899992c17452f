// Test helpers: the game-server stand-in on a free loopback port for the whole run, and a fresh start of the
// game on a scene through the example's host.
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static readonly object gate = new object();
	static Microsoft.AspNetCore.Builder.WebApplication server;

	/// <summary>Every line the game logged since the last start.</summary>
	public static readonly List<string> Log = new List<string>();

	/// <summary>Starts the game on the scene (fresh PlayerPrefs unless the test set them), with the server up.</summary>
	public static void Start(string scene, bool keepPrefs = false)
	{
		// The server and http_proxy come up before the game starts, so its first requests already
		// go to the server.
		Server();
		Log.Clear();
		Game.Start(scene, Log.Add, keepPrefs);
	}

	public static string Server()
	{
		lock (gate)
		{
			// One server serves the whole run, so its lines pile up across tests and a count must
			// be taken before the step it checks.
			if (server == null)
			{
				server = GameServer.Start();
				var url = GameServer.Url(server);
				System.Environment.SetEnvironmentVariable("http_proxy", url);
				// DefaultProxy is set as well as the variable, since it may already have been read
				// from the environment.
				HttpClient.DefaultProxy = new WebProxy(url);
			}
			return GameServer.Url(server);
		}
	}

	/// <summary>Whether a tap on the named object would hit it now.</summary>
	public static bool Hit(string name) { return Game.Hit(Game.Find(name)); }

	/// <summary>Taps each name in turn.</summary>
	public static void Taps(params string[] names) { foreach (var n in names) Game.Tap(n); }

	/// <summary>Whether the server got a post whose line holds all the parts.</summary>
	public static bool Posted(params string[] parts)
	{
		// This matches any line since the server started, not only this test's lines.
		return GameServer.PostsSnapshot().Any(l => parts.All(l.Contains));
	}

	/// <summary>Stage 1 played to its clear: the opening read, the tree shaken three times, the apple taken.</summary>
	public static void ClearStage1(bool keepPrefs = false)
	{
		Start("st1", keepPrefs);
		Taps("WordsAdbance", "WordsAdbance", "WordsClose");
		// Each shake gets 1.2 s of game time, 36 frames of 1/30 s, before the next tap.
		for (int i = 0; i < 3; i++) { Game.Tap("BgLeavesShake1"); Game.Wait(1.2f); }
		Taps("ZoomApple", "ItemApple");
		AssertCleared(1);
	}

	/// <summary>The stage's clear, as the player gets it: saved, posted, and the joint panel with its big banner.</summary>
	public static void AssertCleared(int stage)
	{
		// One second, 30 frames, lets the clear's delayed steps run before anything is checked.
		Game.Wait(1f);
		Assert.Empty(Engine.Errors);
		Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage" + stage));
		Assert.True(Posted("momo/clear_update.php", "clearstage=" + stage));
		Assert.True(Singleton<StageManager>.Instance.JointObj.activeSelf);
	}
}
