/*
 * Builds stage 30: the peach and tramp views, a keypad set up by Tenkey with 4, 1, 7, the peach
 * sprite and the canned food, created with false until the peach splits.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st30: テンキーを合わせると桃が割れて缶詰、取るとEDへ
	static void St30(Stage30 gm)
	{
		Items("st30_canned");
		foreach (var v in new[] { "UpPeach", "UpTramp" }) { Sprite("Gimmic_" + v); View(v); }
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey").gameObject);
		Tenkey(gm, 4, 1, 7);
		Set(gm, "peach", Sprite("Peach", "st30_peach1"));
		Set(gm, "zoomCanned", Sprite("ZoomCanned", "st30_canned", null, false));
		Sprite("ItemCanned", null, ItemView("st30_canned"));
	}
}
