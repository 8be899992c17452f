/*
 * Builds stage 18: the fishing character with her rod slot and catch sprite, a word keypad that
 * unlocks the rod box, and the rod and needle close-ups where the two items are joined. The joined
 * rod given to the character leads to the board catch.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st18: 答えで竿箱が開いて竿、針を付けて浦子に渡すと板が釣れる
	static void St18(Stage18 gm)
	{
		Items("st18_sao", "st18_needle", "st18_boad");
		// 釣りをする浦子：竿を渡すと持ち、長靴か板を釣る
		Set(gm, "ura", Sprite("Character_ura"));
		// The rod held by the character starts hidden and carries the st18_sao item name.
		var setUraSao = Sprite("SetUraSao", "st18_sao");
		setUraSao.Hide();
		Set(gm, "setUraSao", setUraSao);
		var getItem = Sprite("GetItem");
		getItem.Disable();
		Set(gm, "getItem", getItem);
		Sprite("GetBoard", null, ItemView("st18_boad"));
		// 言葉の鍵：正解で竿箱が開けられる
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "answer", new[] { "ふね", "船" });
		Sprite("Gimmic_UpItemBox");
		var box = View("UpItemBox");
		// The box sprite uses st18_box_close as its item name and gets InVailCollider until the
		// keypad is solved.
		var itemBox = Sprite("ItemBox", "st18_box_close", box);
		itemBox.InVailCollider();
		Set(gm, "itemBox", itemBox);
		var sao = Sprite("ZoomSao", "st18_sao", box);
		sao.Disable();
		Set(gm, "sao", sao);
		// 竿のアップ：拾う所と、針を付ける所
		var saoView = ItemView("st18_sao");
		Sprite("GetSao", null, saoView);
		var setNeedle = Sprite("SetNeedle", "st18_needle", saoView);
		setNeedle.Hide();
		Set(gm, "setNeedle", setNeedle);
		// 針のアップ：拾う所と、竿を付ける所
		Set(gm, "zoomNeedle", Sprite("ZoomNeedle", "st18_needle"));
		var needleView = ItemView("st18_needle");
		Sprite("GetNeedle", null, needleView);
		Sprite("SetSao", null, needleView);
	}
}
