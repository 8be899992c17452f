// The host's part of the engine: it starts the game on a scene, runs frames, and gives the player's taps,
// swipes, typing and tilts; Application.LoadLevel goes on through Scenes.Build.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Game
{
	public static readonly string[] Levels = new[] { "Title", "Op", "StageSelect" }
		.Concat(Enumerable.Range(1, 30).Select(i => "st" + i)).Concat(new[] { "ED", "BadEnd", "TrueEnd", "AnotherEnd" }).ToArray();

	/// <summary>A fresh start of the app on the named scene (PlayerPrefs kept only when asked), then 2 s of frames.</summary>
	public static void Start(string scene, Action<string> log = null, bool keepPrefs = false)
	{
		Engine.Reset(!keepPrefs);
		Engine.Levels = Levels;
		Engine.SceneBuilder = name => { Scenes.Build(name); seen = Engine.Objects.Where(Visible).ToList(); };
		if (log != null) Engine.Logged += log;
		Application.persistentDataPath = System.IO.Directory.CreateTempSubdirectory("momotaro").FullName;
		Engine.Load(scene);
		Wait(2f);
	}

	public static void Wait(float seconds) { Engine.Wait(seconds); }

	/// <summary>The named object (one a tap can hit first, then an active one); a name that no object of the scene has hits nothing.</summary>
	public static GameObject Find(string name)
	{
		return Engine.Objects.Where(g => g.name == name).OrderBy(g => Hit(g) ? 0 : g.activeInHierarchy ? 1 : 2).FirstOrDefault()
			?? throw new KeyNotFoundException(name + ": nothing to tap");
	}

	public static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }

	/// <summary>A tap: the finger goes down on the object for a frame, then up; NGUI sends OnClick to its buttons.</summary>
	public static void Tap(string name)
	{
		var g = Find(name);
		Input.Press(g, new Vector2(Screen.width / 2, Screen.height / 2));
		Engine.Step();
		Input.Lift();
		if (Hit(g) && g.GetComponent<UIButton>() != null) g.SendMessage("OnClick");
		Engine.Step();
	}

	/// <summary>Whether the player sees the object: active, its renderer on, its colour not transparent.</summary>
	public static bool Visible(GameObject g)
	{
		var color = g.GetComponent<tk2dSprite>()?.color ?? g.GetComponent<UIWidget>()?.color;
		return g.activeInHierarchy && g.renderer != null && g.renderer.enabled && (color?.a ?? 1) > 0;
	}

	static List<GameObject> seen = new List<GameObject>();

	/// <summary>Whether NGUI's ray would hit the object: active, with an enabled collider.</summary>
	public static bool Hit(GameObject g)
	{
		return g.activeInHierarchy && (g.collider != null && g.collider.enabled || g.collider2D != null && g.collider2D.enabled);
	}

	/// <summary>A swipe on the object: down, moved by dx pixels, up.</summary>
	public static void Swipe(string name, float dx)
	{
		var start = new Vector2(Screen.width / 2, Screen.height / 2);
		Input.Press(Find(name), start);
		Engine.Step();
		Input.Move(start + new Vector2(dx, 0));
		Engine.Step();
		Input.Lift();
		Engine.Step();
	}

	/// <summary>The player types into the scene's text input and presses Enter (only where the input can be touched).</summary>
	public static void Type(string text)
	{
		var input = Singleton<UIManager>.Instance.playerInput;
		if (!Hit(input.gameObject)) return;
		input.value = text;
		input.Submit();
		Engine.Step();
	}

	/// <summary>The device is tilted: the accelerometer reads (x, y) for a frame.</summary>
	public static void Tilt(float x, float y = 0f)
	{
		Input.acceleration = new Vector3(x, y, 0);
		Engine.Step();
	}

	/// <summary>An event of the art (an animation clip's event), sent as the engine would at that frame.</summary>
	public static void Event(string obj, string method)
	{
		Find(obj).SendMessage(method);
		Engine.Step();
	}

	/// <summary>What the player sees: the scene, the conversation, the item box, what can be tapped, the labels, and what appeared
	/// or went out of sight since the last call (or since the scene's layout was built).</summary>
	public static List<string> Shown()
	{
		var lines = new List<string> { "scene: " + Application.loadedLevelName };
		var serif = UnityEngine.Object.FindObjectOfType(typeof(SerifManager)) as SerifManager;
		if (serif != null && serif.enabled)
			lines.Add("words: " + (serif.words.activeSelf ? "[" + serif.character.spriteName + "] " + serif.wordsText.text.Replace("\n", " ") : "-"));
		var items = UnityEngine.Object.FindObjectOfType(typeof(ItemManager)) as ItemManager;
		if (items != null && items.SpriteName != null)
			lines.Add("items: " + string.Join(", ", items.SpriteName.Select((s, i) => (items.ItemPush[i] ? "*" : "") + (s == "" ? "-" : s))));
		lines.Add("can tap: " + string.Join(", ", Engine.Objects.Where(Hit).Select(g => g.name)));
		var labels = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<UILabel>())
			.Where(l => l != null && l.enabled && l.color.a > 0 && l.text != "" && (serif == null || l != serif.wordsText));
		lines.Add("text: " + string.Join(" / ", labels.Select(l => l.text.Replace("\n", " "))));
		var visible = Engine.Objects.Where(Visible).ToList();
		var shown = visible.Except(seen).ToList();
		var hidden = seen.Except(visible).ToList();
		if (shown.Any()) lines.Add("shown: " + string.Join(", ", shown.Select(g => g.name)));
		if (hidden.Any()) lines.Add("hidden: " + string.Join(", ", hidden.Select(g => g.name)));
		seen = visible;
		return lines;
	}
}
