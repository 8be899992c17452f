using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st9: 色のテンキーを合わせると瓶のふたが取れ、塩が取れる
	static void St9(Stage9 gm)
	{
		Items("st9_memo", "st9_salt");
		Set(gm, "tenkeyColorBtn", Sprites("TenkeyColorBtn", 4));
		Set(gm, "tenkeyOperator", Sprites("TenkeyOperator", 4));
		Set(gm, "tapTenkeyCount", new int[4]);
		Set(gm, "tenkeyAnswer", new[] { 3, 1, 4, 2 });
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn"));
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		var cap = Sprite("BottleCap");
		var bottle = Sprite("Bottle");
		cap.InVailCollider();
		bottle.InVailCollider();
		Set(gm, "bottleCap", cap);
		Set(gm, "saltBottle", bottle);
	}
}
