/*
 * Builds stage 16: the opening characters, the ink, leaf and coral clue sprites, and a
 * three-button colour box whose top and rope get InVailCollider until gm opens it. The box
 * buttons, their OK button and the expected answer are all passed to gm by field name.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st16: 開始の会話のあと、インク・落ち葉・浦子のサンゴの色に箱の三つのボタンを合わせて開けると縄
	static void St16(Stage16 gm)
	{
		Items("st16_ink", "st16_leaves_ss", "st16_sango", "st16_rope");
		// 開始の会話で現れる金ちゃん（絵のアニメーション）と浦子（会話を閉じると消える）
		Set(gm, "bgAppeartkin", FadesIn(Sprite("BgAppearKin")));
		Set(gm, "bgAppeartUra", Sprite("BgAppearUra"));
		Sprite("Character_ura");
		Set(gm, "zoomSango", Sprite("BgSango", "st16_sango"));
		Set(gm, "zoomInk", Sprite("ZoomInk", "st16_ink"));
		Sprite("ItemInk", null, ItemView("st16_ink"));
		Set(gm, "bgLeave", Sprite("BgLeave", "st16_leaves_ss"));
		Set(gm, "zoomLeave", Sprite("ZoomLeave", "st16_leaves_ss"));
		Sprite("ItemLeave", null, ItemView("st16_leaves_ss"));
		Sprite("Gimmic_UpBoxTenkey");
		var box = View("UpBoxTenkey");
		var btns = Sprites("BoxButton", 3, box);
		// The same three buttons are passed twice, as GameObjects and as sprites, so index i in
		// boxTenkeyBnt and boxTenkeyColor is always the same button.
		Set(gm, "boxTenkeyBnt", System.Array.ConvertAll(btns, b => b.gameObject));
		Set(gm, "boxTenkeyColor", btns);
		Set(gm, "boxTenkeyOkBtn", Sprite("BoxTenkeyOkBtn", null, box));
		// One answer value per button, in the same order as btns.
		Set(gm, "answer", new[] { 2, 0, 5 });
		var top = Sprite("BoxTop", null, box);
		top.InVailCollider();
		Set(gm, "boxTop", top);
		var rope = Sprite("ZoomRope", "st16_rope", box);
		rope.InVailCollider();
		Set(gm, "zoomRope", rope);
		Sprite("ItemRope", null, ItemView("st16_rope"));
	}
}
