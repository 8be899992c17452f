using System.Linq;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st25: 刺さった板を左右に答えの順で揺らして抜き、その板で栗のイガを取って栗を拾う
	static void St25(Stage25 gm)
	{
		Sprite("Item0", "st25_boad_2");
		Set(gm, "itemKuri", Sprite("Item1", "st25_kuri_1"));
		Set(gm, "bgAppearCharacter", Sprites("BgAppearCharacter", 2));
		var board = View("UpMiniBoard");
		Set(gm, "q_miniBorad", Sprite("QMiniBoard", null, board));
		Set(gm, "q_miniBoardBtn", Sprites("MiniBoardBtn", 2, board).Select(s => s.gameObject).ToArray());
		Set(gm, "zoomMiniBoard", Sprite("ZoomMiniBoard", null, board, false));
		Set(gm, "answer", new[] { 1, 0, 0, 1 });
		Set(gm, "zoomKuri", Sprite("ZoomKuri"));
	}
}
