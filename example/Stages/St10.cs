/*
 * Stage 10's data: three items, a judge range of 40, the knife zoom and grinding sprites, and the
 * UpZenmai view with its zoomed zenmai, opened by Gimmic_UpZenmai.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st10: 錆びたナイフを岩で研ぎ、研いだナイフでゼンマイを摘む
	static void St10(Stage10 gm)
	{
		Items("st10_knif_1", "st10_knif_2", "st10_zenmai");
		Set(gm, "judgeRange", 40f);
		Set(gm, "zoomKinfe", Sprite("ZoomKnife"));
		Sprite("ItemNonGrindKinfe", null, ItemView("st10_knif_1"));
		Sprite("KinfeGrind");
		// ゼンマイのアップ
		Sprite("Gimmic_UpZenmai");
		Set(gm, "zoomZenmai", Sprite("Zenmai", null, View("UpZenmai")));
		Sprite("ItemZenmai", null, ItemView("st10_zenmai"));
	}
}
