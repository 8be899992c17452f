using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st7: 三つの貝殻を箱の窪みにはめ、箱の言葉を入れるとホタテが出る
	static void St7(Stage7 gm)
	{
		Items("shell_yellow", "shell_white", "shell_pink", "hotate");
		View("UpBoxTenkey");
		Set(gm, "enableSetCount", 2);
		Set(gm, "answer", new[] { "ほたて", "ホタテ" });
		Set(gm, "zoomYellowShell", Sprite("ZoomYellowShell"));
		Set(gm, "zoomWhiteShell", Sprite("ZoomWhiteShell"));
		Set(gm, "zoomPinkShell", Sprite("ZoomPinkShell"));
		foreach (var name in new[] { "SetYellowShell", "SetWhitekShell", "SetPinkShell" }) Sprite(name).Hide();
		var top = Sprite("BoxTop");
		var hotate = Sprite("ZoomHotate");
		top.InVailCollider();
		hotate.InVailCollider();
		Set(gm, "boxTop", top);
		Set(gm, "zoomHotate", hotate);
	}
}
