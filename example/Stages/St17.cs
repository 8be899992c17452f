/*
 * Builds stage 17: the magnifying glass, the village tree and its four flying insects, four hidden
 * forest insects, a three-button colour keypad and the tool box that falls from the tree. The
 * keypad state is passed as parallel arrays: tap counts, the expected answer and three
 * colour-channel tables.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st17: 村の木を揺らすと虫が森の茂みへ飛び、桃子の虫眼鏡で見た虫の色にテンキーを合わせると工具箱が落ちてきて工具
	static void St17(Stage17 gm)
	{
		Items("st17_glass", "st17_tool");
		Sprite("Character_momo");
		Set(gm, "glass", Sprite("BgGlass", "st17_glass"));
		// 村の木：揺らすと虫が飛んでいく
		Set(gm, "bgLeavs", Sprites("BgLeave", 1));
		Sprite("BgLeavesShake0");
		Set(gm, "villageInsect", Sprites("VillageInsect", 4));
		// 森の茂み：飛んできた虫は小さく、虫眼鏡で見ると色が分かる
		Sprite("Gimmic_UpBackTree");
		Sprite("ZoomInsect", null, View("UpBackTree"));
		var insects = Sprites("ForestInsect", 4, View("UpInsect"));
		// All four forest insects start hidden; gm shows them once the village insects have flown.
		foreach (var s in insects) s.Hide();
		Set(gm, "forestInsect", insects);
		// 色のテンキー
		Sprite("Gimmic_UpTenkey");
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyBtn", Sprites("TenkeyBtn", 3, tenkey));
		Set(gm, "tenkeyColor", Sprites("TenkeyColor", 3, tenkey));
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		// One tap counter per keypad button, all starting at zero.
		Set(gm, "tapTenkeyCount", new int[3]);
		Set(gm, "tenkeyAnswer", new[] { 3, 1, 4 });
		// colorR, colorG and colorB are read together by index, so each index is one colour; for
		// example index 3 gives (0, 0, 255) and index 4 gives (255, 255, 0).
		Set(gm, "colorR", new[] { 255f, 255f, 0f, 0f, 255f });
		Set(gm, "colorG", new[] { 255f, 0f, 255f, 0f, 255f });
		Set(gm, "colorB", new[] { 255f, 0f, 0f, 255f, 0f });
		// 木から落ちてくる工具箱
		var zoomToolBox = Sprite("ZoomToolBox");
		zoomToolBox.InVailCollider();
		Set(gm, "zoomToolBox", zoomToolBox);
		var toolBox = View("UpToolBox");
		Set(gm, "toolBox", Sprite("ToolBox", "st18_box_close", toolBox));
		var tool = Sprite("ZoomTools", "st17_tool", toolBox);
		// The tool is created disabled inside the tool box view, so it cannot be taken before the
		// box opens.
		tool.Disable();
		Set(gm, "tool", tool);
	}
}
