using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st24: 棒を道にはめると模様が読め、その五桁をテンキーに打つと碇が取れる
	static void St24(Stage24 gm)
	{
		Items("st24_anchor_2", "st24_stick");
		Set(gm, "zoomStick", Sprite("ZoomStick"));
		var stick = Sprite("SetStick", null, View("UpWay"));
		stick.Hide();
		Set(gm, "setStick", stick);
		Set(gm, "tenkeyBtn", Sprites("Tenkeybtn", 10));
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		Set(gm, "tenkeyAnswer", new[] { 3, 1, 4, 1, 5 });
		var ancher = Sprite("ZoomAncher");
		ancher.InVailCollider();
		Set(gm, "zoomAncher", ancher);
	}
}
