/*
 * Lays out stage 27 for its Stage27 manager: the item list, the accepted answers and the river,
 * keypad-box and field views, with Set filling the manager's fields with the sprites it uses.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st27: 箱の文字を入力して粉を手に入れ、畑に撒いてジョウロ(st28のもの)で水をやると柿の木が育つ
	static void St27(Stage27 gm)
	{
		Items("st28_watering_2", "st27_powder", "st27_kaki");
		Set(gm, "answer", new[] { "かき", "カキ" });
		// Assignment replaces any earlier submit handler, so typed text reaches only this
		// manager's GetInputText.
		UIManager.Instance.playerInput.onSubmit = gm.GetInputText;
		Sprite("Gimmic_UpRiver");
		View("UpRiver");
		Sprite("Gimmic_UpBoxTenkey");
		var box = View("UpBoxTenkey");
		var boxTop = Sprite("BoxTop", null, box);
		var zoomPowder = Sprite("ZoomPowder", "st27_powder", box);
		boxTop.InVailCollider(); zoomPowder.InVailCollider();
		// Set throws an ArgumentException when Stage27 has no field of that name, so each string
		// must match a field exactly as spelled.
		Set(gm, "boxTop", boxTop);
		Set(gm, "zoomPowder", zoomPowder);
		Set(gm, "tenkeyLamp", Lamps(box));
		Set(gm, "zoomWatering", Sprite("ZoomWatering", "st28_watering_2"));
		Sprite("Gimmic_UpField");
		var field = View("UpField");
		Sprite("Seeding", null, field);
		Set(gm, "zoomKaki", FadesIn(Sprite("ZoomKaki", "st27_kaki", field)));
		Set(gm, "kakiTree", FadesIn(Sprite("KakiTree", null, field)));
		Set(gm, "bgKakoTree", FadesIn(Sprite("BgKakiTree")));
		Set(gm, "bgKaki", FadesIn(Sprite("BgKaki", "st27_kaki")));
		Sprite("ItemWatering", null, ItemView("st28_watering_2"));
		Sprite("ItemPowder", null, ItemView("st27_powder"));
		Sprite("ItemKaki", null, ItemView("st27_kaki"));
	}
}
