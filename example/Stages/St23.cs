/*
 * Builds stage 23: the nail puller, the board close-up with three nails pulled in the answer
 * order, and the needle, which gets InVailCollider until the nails are out.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st23: 釘抜きで看板の釘を答えの順に抜くと、釘が取れる
	static void St23(Stage23 gm)
	{
		Items("st30_nailpull", "st23_needle");
		Set(gm, "zoomHummer", Sprite("ZoomHummer"));
		Sprite("ItemHummer", null, ItemView("st30_nailpull"));
		Sprite("Gimmic_UpCuttingStamp");
		View("UpCuttingStamp");
		// 看板のアップ: 抜く釘と、抜けると取れる釘
		Sprite("Gimmic_UpBoard");
		var board = View("UpBoard");
		Set(gm, "onBoardNeedle", Sprites("OnBoardNeedle", 3, board));
		Set(gm, "answer", new[] { 2, 0, 1 });
		var needle = Sprite("ZoomNeedle", null, board);
		needle.InVailCollider();
		// Only the needle's GameObject is passed, for its collider.
		Set(gm, "zoomNeedleCollider", needle.gameObject);
		Sprite("ItemNeedle", null, ItemView("st23_needle"));
	}
}
