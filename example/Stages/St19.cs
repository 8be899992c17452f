using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st19: 浦子にもらった玉手箱の四つのボタンを合わせて開けると布がある
	static void St19(Stage19 gm)
	{
		Items("st19_cloth", "st19_box_ss");
		var box = Obj("st19_box_ss", null, false);
		Set(btnManager, "itemView", new[] { box });
		Set(gm, "boxTenkeyBtn", Sprites("BoxButton", 4, box));
		Set(gm, "tapTenkeyCount", new int[4]);
		Set(gm, "tenkeyAnswer", new[] { 1, 2, 0, 1 });
		var top = Sprite("BoxTop", null, box);
		top.InVailCollider();
		Set(gm, "boxTop", top);
		var cloth = Sprite("ZoomCloth", "st19_cloth", box);
		cloth.InVailCollider();
		Set(gm, "zoomCloth", cloth);
	}
}
