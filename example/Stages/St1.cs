/*
 * Stage 1's data: an apple item, three leaf sprites the manager holds, three unheld shaking
 * sprites, and a zoomed apple that starts untappable.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st1: りんごの木を三回揺らすとりんごが落ち、アップで取るとクリア
	static void St1(Stage1 gm)
	{
		Items("apple");
		Set(gm, "bgLeavs", Sprites("BgLeave", 3));
		Sprites("BgLeavesShake", 3);
		var apple = Sprite("ZoomApple");
		apple.InVailCollider();
		Set(gm, "apple", apple.gameObject);
		Sprite("ItemApple", null, ItemView("apple"));
	}
}
