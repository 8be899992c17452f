/*
 * Builds stage 6: the board hint view and a close-up with four rotating buttons, their angles, the
 * expected answer, an OK button and lamps. The kettle cover and corn get InVailCollider until the
 * answer matches.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st6: 看板のヒントで回転ボタン四つを合わせると釜のふたが開き、とうもろこしが取れる
	static void St6(Stage6 gm)
	{
		Items("corn");
		Sprite("Gimmic_UpBoard");
		View("UpBoard");
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		// 回転ボタンのアップ
		var tenkey = View("UpTenkey");
		Set(gm, "rotateBtn", Sprites("RotatsBtn", 4, tenkey));
		// Angles go in steps of -90 degrees; answer has one entry per button.
		Set(gm, "angle", new[] { 0f, -90f, -180f, -270f });
		Set(gm, "answer", new[] { 2, 0, 3, 1 });
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		var cover = Sprite("KettleCover");
		var corn = Sprite("ZoomCorn");
		cover.InVailCollider();
		corn.InVailCollider();
		Set(gm, "kettleCover", cover);
		Set(gm, "zoomCorn", corn);
		Sprite("Itemcorn", null, ItemView("corn"));
	}
}
