/*
 * Builds stage 14 as four connected puzzles: the shaking tree drops the stick, the village rock
 * close-up gives the memo, the kettle word keypad gives the first potato, and the grill close-up
 * turns it into the second potato. Each gimmick is created as a Gimmic_ sprite plus its named
 * View, and the moving parts are passed to gm by field name.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st14: 木を三回揺らして落ちた金棒で村の岩を崩すとメモ、答えでお釜の蓋が開き、芋をグリルで焼く
	static void St14(Stage14 gm)
	{
		Items("st14_stick", "st14_memo", "st14_potato_1", "st14_potato_2");
		// 木：三回揺らすと金棒が落ちる
		Set(gm, "bgLeavs", Sprites("BgLeave", 3));
		Sprite("BgLeavesShake1");
		Sprite("BgTree1");
		Set(gm, "onTreeStick", Sprite("OnTreeStick", "st14_stick"));
		var stick = Sprite("FallStick", "st14_stick");
		// The stick on the tree and the falling stick share the st14_stick item name; the falling
		// one gets InVailCollider before it is stored.
		stick.InVailCollider();
		Set(gm, "stick", stick);
		Sprite("ItemStick", null, ItemView("st14_stick"));
		// 村の岩：金棒で四回叩くと崩れてメモ
		Set(gm, "bgBlock", Sprite("BgBlock"));
		var bgBroken = Sprite("BgBrockenBlock");
		bgBroken.Hide();
		Set(gm, "bgBrockenBlock", bgBroken);
		Sprite("Gimmic_UpVillageRock");
		var rock = View("UpVillageRock");
		Sprite("VillageRock", null, rock);
		Set(gm, "crack", Sprite("Crack", null, rock));
		var broken = Sprite("BrokenBlock", null, rock);
		broken.Hide();
		Set(gm, "brokenBlock", broken);
		var memo = Sprite("ZoomMemo", "st14_memo", rock);
		memo.Disable();
		Set(gm, "zoomMemo", memo);
		Sprite("Itemsmemo", null, ItemView("st14_memo"));
		Sprite("Gimmic_UpFishs");
		// The fish view is built with nothing passed to gm, so no script state depends on it.
		View("UpFishs");	// 色の違う魚
		// お釜の言葉の鍵：正解で蓋が外せて芋
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "answer", new[] { "さかな", "魚" });
		var cover = Sprite("KettleCover");
		var potato = Sprite("ZoomPoteto", "st14_potato_1");
		cover.InVailCollider();
		potato.InVailCollider();
		Set(gm, "kettleCover", cover);
		Set(gm, "zoomPoteto", potato);
		Sprite("ItemsPoteto", null, ItemView("st14_potato_1"));
		// グリル：閉じた扉と、開いた中（閉じる扉、芋を置く所、焼けた芋）
		Sprite("Gimmic_UpGrill");
		var grill = View("UpGrill");
		// GrillInside is created with false, so it differs from the open-grill sprite it is paired
		// with in grillCover.
		var inside = Obj("GrillInside", grill, false);
		// grillCover pairs the open-grill GameObject with the inside object, so gm can switch both
		// in one step; closeGrillCover is a one-element array for the door inside.
		Set(gm, "grillCover", new[] { Sprite("OpenGrill", null, grill).gameObject, inside });
		Set(gm, "closeGrillCover", new[] { Sprite("CloseGrill", null, inside).gameObject });
		var set = Sprite("SetPoteto", "st14_potato_1", inside);
		set.Hide();
		Set(gm, "setPoteto", set);
		// The grilled potato lives inside the grill and carries the second potato item name, not
		// the first.
		var born = Sprite("ZoomBornPoteto", "st14_potato_2", inside);
		born.Disable();
		Set(gm, "zoombornPoteto", born);
		Sprite("ItemsBornPoteto", null, ItemView("st14_potato_2"));
	}
}
