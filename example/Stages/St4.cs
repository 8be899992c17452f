using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st4: 箱の四つのボタン(0～3)を合わせるとふたが開き、ねこ缶が取れる
	static void St4(Stage4 gm)
	{
		Items("cat_food");
		var up = Get<GameObject>(btnManager, "itemUp");
		Set(gm, "boxGage", Sprites("BoxGage", 4));
		Set(gm, "boxTenkeyBnt", System.Array.ConvertAll(Sprites("BoxButton", 4), s => s.gameObject));
		Set(gm, "boxTenkeyOkBtn", Sprite("BoxTenkeyOkBtn"));
		var top = Sprite("BoxTop");
		top.InVailCollider();
		Set(gm, "boxTop", top);
		var catFood = Sprite("ZoomCatFood");
		catFood.InVailCollider();
		Set(gm, "zoomCatFood", catFood);
		Sprite("Itemcat_food", null, up);
		Set(gm, "scaleData", new[] { 0.25f, 0.5f, 0.75f, 1f });
		Set(gm, "answer", new[] { 2, 0, 3, 1 });
	}
}
