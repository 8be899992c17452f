using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st20: 桃子のなぞなぞの答えできびだんご、鳥に投げて落ちたコンパスに浦子が釣った針を付ける
	static void St20(Stage20 gm)
	{
		Items("st20_needle", "st20_purse", "st20_dango", "st20_compass");
		View("UpTenkey");
		Set(gm, "answer", new[] { "ほし", "星" });
		Singleton<UIManager>.Instance.playerInput.onSubmit = gm.GetInputText;
		var fallCompass = Sprite("FallCompass", "st20_compass");
		fallCompass.Hide();
		fallCompass.InVailCollider();
		Set(gm, "fallCompass", fallCompass);
		var needle = Sprite("ZoomCompassNeedle", "st20_needle");
		needle.InVisible();
		needle.InVailCollider();
		Set(gm, "zoomCompassNeedle", needle);
		var get = Sprite("GetCompass");
		get.InVailCollider();
		Set(gm, "getCompassCollider", get);
	}
}
