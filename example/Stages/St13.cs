/*
 * Builds stage 13 by registering its four items, then creating the memo, sand, box-keypad and tofu
 * sprites and passing each to gm under the field name it expects. Sprites created under an
 * ItemView belong to that item's close-up rather than to the room, and the box top and tofu get
 * InVailCollider before they are handed over.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st13: メモを三枚（一枚は桃から、一枚は砂の下）集めると箱に答えを入力でき、蓋を外すと豆腐
	static void St13(Stage13 gm)
	{
		Items("st13_memo_1", "st13_memo_2", "st13_memo_3", "st13_toufu");
		Sprite("Character_momo");
		Set(gm, "bgMemo", Sprite("BgMemo", "st13_memo_1"));
		var memo3 = Sprite("ZoomMemo3", "st13_memo_3");
		memo3.InVailCollider();
		// zoomMemo is kept in memo order, so index 1 is the memo-2 sprite on its item close-up
		// rather than a room sprite.
		Set(gm, "zoomMemo", new[] { Sprite("ZoomMemo1", "st13_memo_1"), Sprite("Itemsmemo2", null, ItemView("st13_memo_2")), memo3 });
		Sprite("Itemsmemo1", null, ItemView("st13_memo_1"));
		Sprite("Itemsmemo3", null, ItemView("st13_memo_3"));
		// 砂：左右にはらうと三枚目のメモ
		Set(gm, "bgSand", Sprite("BgSand"));
		Set(gm, "sand", Sprite("Sand"));
		// judgeRange is passed through as is; its unit and how it is compared are decided by
		// Stage13.
		Set(gm, "judgeRange", 100f);
		Set(gm, "enableSetCount", 2);	// メモ三枚で入力できる
		Sprite("Gimmic_UpBoxTenkey");
		var box = View("UpBoxTenkey");
		Set(gm, "tenkeyLamp", Lamps(box));
		Set(gm, "tenkeyOkBtn", Sprite("BoxTenkeyOkBtn", null, box));
		Set(gm, "answer", new[] { "とうふ", "豆腐" });
		var boxTop = Sprite("BoxTop", null, box);
		// The tofu is created inside the box view, so it only appears when the box close-up is
		// open.
		var tofu = Sprite("ZoomTofu", "st13_toufu", box);
		boxTop.InVailCollider();
		tofu.InVailCollider();
		Set(gm, "boxTop", boxTop);
		Set(gm, "zoomTofu", tofu);
		Sprite("ItemsTofu", null, ItemView("st13_toufu"));
	}
}
