using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st18: 答えで竿箱が開き、竿に針を付けて浦子に渡すと板が釣れる
	static void St18(Stage18 gm)
	{
		Items("st18_sao", "st18_needle", "st18_boad");
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2, tenkey));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "answer", new[] { "ふね", "船" });
		var itemBox = Sprite("ItemBox", "st18_box_close");
		itemBox.InVailCollider();
		Set(gm, "itemBox", itemBox);
		var sao = Sprite("Sao", "st18_sao");
		sao.Disable();
		Set(gm, "sao", sao);
		Set(gm, "zoomNeedle", Sprite("ZoomNeedle", "st18_needle"));
		var setNeedle = Sprite("SetNeedle");
		setNeedle.Hide();
		Set(gm, "setNeedle", setNeedle);
		var setUraSao = Sprite("SetUraSao");
		setUraSao.Hide();
		Set(gm, "setUraSao", setUraSao);
		var getItem = Sprite("GetItem");
		getItem.Disable();
		Set(gm, "getItem", getItem);
	}
}
