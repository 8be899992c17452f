using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st23: 釘抜きで看板の釘を答えの順に抜くと、釘が取れる
	static void St23(Stage23 gm)
	{
		Items("st30_nailpull", "st23_needle");
		Set(gm, "zoomHummer", Sprite("ZoomHummer"));
		Set(gm, "onBoardNeedle", Sprites("OnBoardNeedle", 3));
		Set(gm, "answer", new[] { 2, 0, 1 });
		var needle = Sprite("ZoomNeedle");
		needle.InVailCollider();
		Set(gm, "zoomNeedleCollider", needle.gameObject);
	}
}
