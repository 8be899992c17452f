using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st29: ふるいで川の砂をすくって振ると鍵、三本の鍵を正しい順にさすとクッキー
	static void St29(Stage29 gm)
	{
		Items("furui_ss_1", "st29_key_1", "st29_key_2", "st29_key_3", "st29_cookie");
		Set(gm, "answer", new[] { 2, 3, 1 });
		Set(gm, "judgeValue", 0.5f);
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		Set(gm, "zoomFurui", Sprite("ZoomFurui", "furui_ss_1"));
		Sprite("Gimmic_UpRiver");
		var river = View("UpRiver");
		Set(gm, "inReverSand", Sprite("InReverSamd", null, river));
		var furuiUp = Obj("furui_ss", null, false);
		var sandUp = Obj("furui_ss_2", null, false);
		Sprite("ItemFurui", null, furuiUp);
		var setFurui = Sprite("SetFurui", "furui_ss_2", sandUp);
		var onSand = Sprite("OnFuruiSand", null, sandUp);
		var keys = new[] { Sprite("ZoomKey0", "st29_key_1", sandUp), Sprite("ZoomKey1", "st29_key_2"), Sprite("ZoomKey2", "st29_key_3") };
		setFurui.Hide(); onSand.Hide(); keys[0].Hide(); keys[0].InVailCollider();
		Set(gm, "setFurui", setFurui);
		Set(gm, "onFuruiSand", onSand);
		Set(gm, "zoomKey", keys);
		Set(gm, "shining", Sprites("Shining", 2));
		var setKeys = Sprites("SetKey", 3);
		foreach (var k in setKeys) k.Hide();
		Set(gm, "setkey", setKeys);
		var cookie = Sprite("ZoomCookie", "st29_cookie", null, false);
		Set(gm, "zoomCookie", cookie);
		var ups = new[] { furuiUp, sandUp, Obj("st29_key_1", null, false), Obj("st29_key_2", null, false), Obj("st29_key_3", null, false), Obj("st29_cookie", null, false) };
		for (int i = 0; i < 3; i++) Sprite("ItemKey" + i, null, ups[2 + i]);
		Sprite("ItemCookie", null, ups[5]);
		Set(btnManager, "itemView", ups);
	}
}
