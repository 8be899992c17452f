/*
 * Builds stage 2: the scoop, the six soil spots to dig and the pumpkin, which starts disabled
 * until gm reveals it.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st2: スコップで土を 0,2,1 の順に掘るとかぼちゃが出る
	static void St2(Stage2 gm)
	{
		Items("scoop", "pumpkin");
		Set(gm, "bgScoop", Sprite("ZoomScoop"));
		Set(gm, "zoomScoop", Sprite("Itemscoop", null, ItemView("scoop")));
		Set(gm, "soil", Sprites("Soil", 6));
		var pumpkin = Sprite("ZoomPumkin");
		pumpkin.Disable();
		Set(gm, "pumpkin", pumpkin);
		Sprite("Itempumpkin", null, ItemView("pumpkin"));
	}
}
