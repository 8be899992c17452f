/*
 * Builds stage 25: the appearing characters, the mini-board close-up whose two buttons rock the
 * board in the answer order, and the chestnut pieces.
 */
using System.Linq;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st25: 刺さった板を左右に答えの順で揺らして抜き、その板で栗のイガを取って栗を拾う
	static void St25(Stage25 gm)
	{
		Items("st25_boad_2", "st25_kuri_2");
		Set(gm, "bgAppearCharacter", Sprites("BgAppearCharacter", 2));
		// 板のアップ: 左右に揺らすボタン、抜けると取れる板
		Sprite("Gimmic_UpMiniBoard");
		var board = View("UpMiniBoard");
		Set(gm, "q_miniBorad", Sprite("QMiniBoard", null, board));
		// The two rocking buttons are passed as GameObjects; answer has four entries, each 0 or 1.
		Set(gm, "q_miniBoardBtn", Sprites("MiniBoardBtn", 2, board).Select(s => s.gameObject).ToArray());
		// The pulled board is created with false, unlike the stuck board beside it.
		Set(gm, "zoomMiniBoard", Sprite("ZoomMiniBoard", null, board, false));
		Sprite("ItemMiniBoard", null, ItemView("st25_boad_2"));
		Set(gm, "answer", new[] { 1, 0, 0, 1 });
		Set(gm, "zoomKuri", Sprite("ZoomKuri"));
		Set(gm, "itemKuri", Sprite("ItemKuri", "st25_kuri_1", ItemView("st25_kuri_1")));
	}
}
