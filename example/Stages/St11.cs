using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st11: 沈んだ岩を正しい順に三つ踏むとあさりが現れる
	static void St11(Stage11 gm)
	{
		Items("st11_asari");
		Set(gm, "sinkBlock", Sprites("SinkBlock", 3));
		Set(gm, "answer", new[] { 2, 0, 1 });
		Set(gm, "bgAsari", Sprite("BgAsari"));
		var zoom = Sprite("ZoomAsari");
		zoom.InVailCollider();
		Set(gm, "zoomAsari", zoom);
	}
}
