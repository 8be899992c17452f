/*
 * Builds stage 4: the box close-up with four gauges, four buttons, an OK button, and the top and
 * cat food, which get InVailCollider until gm opens the box.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st4: 箱の四つのボタン(0～3)を合わせるとふたが開き、ねこ缶が取れる
	static void St4(Stage4 gm)
	{
		Items("cat_food");
		Sprite("Gimmic_UpBoxTenkey");
		// 箱のアップ: 目盛り、ボタン、決定ボタン、ふたとねこ缶
		var box = View("UpBoxTenkey");
		Set(gm, "boxGage", Sprites("BoxGage", 4, box));
		// The buttons are passed as GameObjects, in the same order as the gauges.
		Set(gm, "boxTenkeyBnt", System.Array.ConvertAll(Sprites("BoxButton", 4, box), s => s.gameObject));
		Set(gm, "boxTenkeyOkBtn", Sprite("BoxTenkeyOkBtn", null, box));
		var top = Sprite("BoxTop", null, box);
		top.InVailCollider();
		Set(gm, "boxTop", top);
		var catFood = Sprite("ZoomCatFood", null, box);
		catFood.InVailCollider();
		Set(gm, "zoomCatFood", catFood);
		Sprite("Itemcat_food", null, ItemView("cat_food"));
		// Four scale steps and four answer entries, each answer value between 0 and 3.
		Set(gm, "scaleData", new[] { 0.25f, 0.5f, 0.75f, 1f });
		Set(gm, "answer", new[] { 2, 0, 3, 1 });
	}
}
