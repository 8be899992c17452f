/*
 * Stage 11's data: the UpMash and UpStone views with their taps, three transparent sinking blocks,
 * a three-number answer, a hidden clam background, and a zoomed clam that fades in.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st11: きのこの柄をヒントに、川の飛び石を正しい順に三つ踏むとあさりが現れる
	static void St11(Stage11 gm)
	{
		Items("st11_asari");
		Sprite("Gimmic_UpMash");
		View("UpMash");	// きのこ（踏む順のヒント）
		Sprite("Gimmic_UpStone");
		var stone = View("UpStone");	// 飛び石：踏むと沈む石、正解であさり
		var blocks = Sprites("SinkBlock", 3, stone);
		foreach (var b in blocks) b.InVisible();
		Set(gm, "sinkBlock", blocks);
		Set(gm, "answer", new[] { 2, 0, 1 });
		var bg = Sprite("BgAsari", "st11_asari");
		bg.InVisible();
		Set(gm, "bgAsari", bg);
		// The zoomed clam sits inside UpStone and starts transparent and untappable.
		Set(gm, "zoomAsari", FadesIn(Sprite("ZoomAsari", "st11_asari", stone)));
		Sprite("ItemAsari", null, ItemView("st11_asari"));
	}
}
