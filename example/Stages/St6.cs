using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st6: 回転ボタン四つを合わせると釜のふたが開き、とうもろこしが取れる
	static void St6(Stage6 gm)
	{
		Items("corn");
		Set(gm, "rotateBtn", Sprites("RotatsBtn", 4));
		Set(gm, "angle", new[] { 0f, -90f, -180f, -270f });
		Set(gm, "answer", new[] { 2, 0, 3, 1 });
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn"));
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		var cover = Sprite("KettleCover");
		var corn = Sprite("ZoomCorn");
		cover.InVailCollider();
		corn.InVailCollider();
		Set(gm, "kettleCover", cover);
		Set(gm, "zoomCorn", corn);
	}
}
