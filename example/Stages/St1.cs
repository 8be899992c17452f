using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st1: 木を三回揺らすとりんごが落ちる
	static void St1(Stage1 gm)
	{
		Items("apple");
		Set(gm, "bgLeavs", Sprites("BgLeave", 3));
		Sprite("BgLeavesShake1");
		var apple = Sprite("ItemApple");
		apple.InVailCollider();
		Set(gm, "apple", apple.gameObject);
	}
}
