/*
 * Builds stage 3: the match, the fire and hint number that fade in, a keypad set up by Tenkey with
 * 3, 8, 1, and the kettle cover and rice ball, which get InVailCollider until the code matches.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st3: マッチで火をつけるとヒントの数字、テンキーが合うと釜のふたが開きおにぎりが取れる
	static void St3(Stage3 gm)
	{
		Items("match", "onigiri");
		Set(gm, "bgMatch", Sprite("ZoomMatch"));
		Set(gm, "zoomMatch", Sprite("Itemmatch", null, ItemView("match")));
		Sprite("OnFire");
		// Only the fire and hint are wrapped in FadesIn; the OnFire sprite is created as is and
		// not passed to gm.
		Set(gm, "fire", FadesIn(Sprite("Fire")));
		Set(gm, "hintNumber", FadesIn(Sprite("HintNumber")));
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		Tenkey(gm, 3, 8, 1);
		var cover = Sprite("KettleCover");
		cover.InVailCollider();
		Set(gm, "cookCover", cover);
		var onigiri = Sprite("ZoomOnigiri");
		onigiri.InVailCollider();
		Set(gm, "onigiri", onigiri);
		Sprite("Itemonigiri", null, ItemView("onigiri"));
	}
}
