// The scenes' layouts (the engine's part, written here instead of Unity scene files): the objects that the
// code looks up by name, the components each holds and the serialized values a scene would give them.
// A scene is a method of this class named after it; a stage is the common stage layout plus its own data,
// the method St<N>(GameManager) in example/Stages.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	public static void Build(string name)
	{
		Add<Camera>("Main Camera").gameObject.AddComponent<tk2dCamera>();
		if (name.StartsWith("st") && int.TryParse(name.Substring(2), out int n)) Stage(n);
		else typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, null);
		FillPlaceholders();
	}

	/// <summary>The managers that the UI scenes (title, stage select, endings) share with the stages.</summary>
	static UIManager UI(bool fade = true)
	{
		var ui = Add<UIManager>("UIManager");
		ui.gameObject.AddComponent<PlayerAction>();
		if (fade) ui.fadeAnime = Widget<UISprite>("FadeAnime");
		else Set(ui, "fadeAnime", null);
		Set(ui, "social", ui.gameObject.AddComponent<Social>());
		return ui;
	}

	static void Title()
	{
		var ui = UI();
		ui.fadeAnime.color = new Color(0, 0, 0, 0);
		var title = Add<TitleManager>("TitleManager");
		Set(title, "socialBnts", new[] { Sprite("BtnTwitter"), Sprite("BtnLine") });
		Set(title, "textures", Enumerable.Range(0, 3).Select(i => new Texture2D(600, 315) { name = "SSName" + i }).ToArray());
		foreach (var s in Get<tk2dSprite[]>(title, "socialBnts")) s.InVailCollider();
		Add<LoadXml>("LoadXml");
		Add<AdEscapeWall>("AdView").webbase = Sprite("AdPackegeBg");
		Sprite("BtnStart");
		Sprite("BtnSelect");
	}
}
