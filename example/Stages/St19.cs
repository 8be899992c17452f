/*
 * Builds stage 19: the box held by the character and, on its item close-up, four buttons with tap
 * counters, the expected answer, and the top and cloth, which get InVailCollider until the buttons
 * match.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st19: 浦子にもらった玉手箱の四つのボタンを合わせると蓋が開いて布
	static void St19(Stage19 gm)
	{
		Items("st19_cloth", "st19_box_ss");
		Sprite("Character_ura");
		// 浦子が持っている玉手箱（もらうと消える）
		Set(gm, "zoomBox", Sprite("Gimmic_UpBoxTenkey", "st19_box_ss"));
		View("UpBoxTenkey");
		// もらった玉手箱のアップ：四つのボタン、蓋、布
		var box = ItemView("st19_box_ss");
		Set(gm, "boxTenkeyBtn", Sprites("BoxButton", 4, box));
		// Four counters, one per box button, all starting at zero.
		Set(gm, "tapTenkeyCount", new int[4]);
		Set(gm, "tenkeyAnswer", new[] { 1, 2, 0, 1 });
		var top = Sprite("BoxTop", null, box);
		top.InVailCollider();
		Set(gm, "boxTop", top);
		var cloth = Sprite("ZoomCloth", "st19_cloth", box);
		cloth.InVailCollider();
		Set(gm, "zoomCloth", cloth);
		var clothView = ItemView("st19_cloth");
		Sprite("ItemCloth", null, clothView);
		Sprite("GetBoard", null, clothView);
	}
}
