/*
 * Builds stage 29: the sieve, the river sand, the sieve close-up where shaking turns sand into a
 * key, the two shining sprites, and the lock close-up with three key slots and lamps that yields
 * the cookie. The expected key order and the shake threshold are passed as answer and judgeValue.
 */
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
		Sprite("Gimmic_UpBoard");
		View("UpBoard");
		Set(gm, "zoomFurui", Sprite("ZoomFurui", "furui_ss_1"));
		Sprite("ItemFurui", null, ItemView("furui_ss"));
		Sprite("Gimmic_UpRiver");
		Set(gm, "inReverSand", Sprite("InReverSamd", null, View("UpRiver")));
		// 砂の入ったふるい: 振ると砂が消えて鍵が出る(鍵が出たあと開き直すと furui_ss_3 の画面)
		var sand = ItemView("furui_ss_2");
		var setFurui = Sprite("SetFurui", "furui_ss_2", sand);
		var onSand = Sprite("OnFuruiSand", null, sand);
		// Only the first key is created in the sand close-up; the other two are room sprites.
		var keys = new[] { Sprite("ZoomKey0", "st29_key_1", sand), Sprite("ZoomKey1", "st29_key_2"), Sprite("ZoomKey2", "st29_key_3") };
		setFurui.Hide(); onSand.Hide(); keys[0].Hide(); keys[0].InVailCollider();
		// A second ZoomKey0 is placed on the furui_ss_3 close-up and is not passed to gm.
		Sprite("ZoomKey0", "st29_key_1", ItemView("furui_ss_3"));
		Set(gm, "setFurui", setFurui);
		Set(gm, "onFuruiSand", onSand);
		Set(gm, "zoomKey", keys);
		// Each shining sprite is run through FadesIn and the results are passed as one array.
		Set(gm, "shining", System.Array.ConvertAll(Sprites("Shining", 2), FadesIn));
		// Index i maps to item number i + 1, so ItemKey0 goes on st29_key_1.
		for (int i = 0; i < 3; i++) Sprite("ItemKey" + i, null, ItemView("st29_key_" + (i + 1)));
		// 鍵穴のアップ: 三つの鍵穴とランプ
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var lockUp = View("UpTenkey");
		var setKeys = Sprites("SetKey", 3, lockUp);
		// All three key slots start hidden until a key is set.
		foreach (var k in setKeys) k.Hide();
		Set(gm, "setkey", setKeys);
		Set(gm, "tenkeyLamp", Lamps(lockUp));
		Set(gm, "zoomCookie", Sprite("ZoomCookie", "st29_cookie", null, false));
		Sprite("ItemCookie", null, ItemView("st29_cookie"));
	}
}
