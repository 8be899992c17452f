/*
 * Builds stage 7: the opening character, the three shells in the room and on their close-ups, and
 * the box close-up with three shell slots, a word keypad, and the top and scallop. The set count
 * and the two accepted spellings are passed first.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st7: 三つの貝殻を箱の窪みにはめ、箱の言葉を入れるとホタテが出る
	static void St7(Stage7 gm)
	{
		Items("shell_yellow", "shell_white", "shell_pink", "hotate");
		Set(gm, "enableSetCount", 2);
		Set(gm, "answer", new[] { "ほたて", "ホタテ" });
		Set(gm, "bgAppeartUra", FadesIn(Sprite("BgAppearUra")));	// 開始の会話で現れる（絵のアニメーション）
		Set(gm, "bgYellowShell", Sprite("ZoomYellowShell"));
		// The yellow shell's room sprite goes to bgYellowShell and its close-up sprite to
		// zoomYellowShell, while the other shells pass only the room sprite.
		Set(gm, "zoomYellowShell", Sprite("Itemshell_Yellow", null, ItemView("shell_yellow")));
		Set(gm, "zoomWhiteShell", Sprite("ZoomWhiteShell"));
		Sprite("Itemshell_white", null, ItemView("shell_white"));
		Set(gm, "zoomPinkShell", Sprite("ZoomPinkShell"));
		Sprite("Itemshell_pink", null, ItemView("shell_pink"));
		// 箱のアップ: 貝の窪み、言葉の決定ボタンとランプ、ふたとホタテ
		Sprite("Gimmic_UpBoxTenkey");
		var box = View("UpBoxTenkey");
		// The shell slots are hidden right away and are not passed to gm.
		foreach (var name in new[] { "SetYellowShell", "SetWhitekShell", "SetPinkShell" }) Sprite(name, null, box).Hide();
		Set(gm, "tenkeyOkBtn", Sprite("BoxTenkeyOkBtn", null, box));
		Set(gm, "tenkeyLamp", Lamps(box));
		var top = Sprite("BoxTop", null, box);
		var hotate = Sprite("ZoomHotate", null, box);
		top.InVailCollider();
		hotate.InVailCollider();
		Set(gm, "boxTop", top);
		Set(gm, "zoomHotate", hotate);
		Sprite("Itemhotate", null, ItemView("hotate"));
	}
}
