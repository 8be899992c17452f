/*
 * Builds stage 9: the memo hint, a colour keypad with four buttons, operators, tap counters,
 * answer, OK button and lamps, and the bottle close-up, where the cap and bottle get
 * InVailCollider until the colours match.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st9: メモのヒントで色のテンキーを合わせると瓶のふたが取れ、塩が取れる
	static void St9(Stage9 gm)
	{
		Items("st9_memo", "st9_salt");
		Set(gm, "bgMemo", Sprite("ZoomMemo"));
		Set(gm, "zoomMemo", Sprite("Itemmemo", null, ItemView("st9_memo")));
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		// 色のテンキーのアップ
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyColorBtn", Sprites("TenkeyColorBtn", 4, tenkey));
		Set(gm, "tenkeyOperator", Sprites("TenkeyOperator", 4, tenkey));
		// Four counters, one per colour button, all starting at zero.
		Set(gm, "tapTenkeyCount", new int[4]);
		Set(gm, "tenkeyAnswer", new[] { 3, 1, 4, 2 });
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		// 瓶のアップ: ふたと瓶
		Sprite("Gimmic_UpBottle");
		var bottleView = View("UpBottle");
		var cap = Sprite("BottleCap", null, bottleView);
		var bottle = Sprite("Bottle", null, bottleView);
		cap.InVailCollider();
		bottle.InVailCollider();
		Set(gm, "bottleCap", cap);
		Set(gm, "saltBottle", bottle);
		Sprite("ItemSalt", null, ItemView("st9_salt"));
	}
}
