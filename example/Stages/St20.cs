/*
 * Builds stage 20: the opening characters, the fishing character whose catch is the compass
 * needle, the riddle keypad that yields the purse and dumplings, the bird carrying the compass,
 * and the compass close-up where needle and base are joined.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st20: 桃子のなぞなぞの答えで巾着のきびだんご、鳥に投げて落ちたコンパスに浦子が釣った針を付ける
	static void St20(Stage20 gm)
	{
		Items("st20_needle", "st20_purse", "st20_dango", "st20_compass");
		Sprite("Character_momo");
		// 開始の会話で現れる浦子と金ちゃん（会話を閉じると消える）
		Set(gm, "bgAppeartUra", Sprite("BgAppearUra"));
		Set(gm, "bgAppeartKin", Sprite("BgAppearKin"));
		// 釣りをする浦子：釣れると針
		Set(gm, "ura", Sprite("Character_ura"));
		var uraSao = Sprite("UraSao", "st18_sao");
		uraSao.Hide();
		Set(gm, "uraSao", uraSao);
		Set(gm, "zoomCompassNeedle", FadesIn(Sprite("ZoomCompassNeedle", "st20_needle")));
		var needleView = ItemView("st20_needle");
		Sprite("GetCompassNeedle", null, needleView);
		Sprite("SetCompassBase", null, needleView);
		// なぞなぞ：答えを入力すると巾着、開けるときびだんご
		View("UpTenkey");
		Set(gm, "answer", new[] { "せいざ", "星座" });
		// Assigned with =, so gm.GetInputText replaces any submit handler set before this stage.
		Singleton<UIManager>.Instance.playerInput.onSubmit = gm.GetInputText;
		Set(gm, "bgPurse", Sprite("BgPurse", "st20_purse"));
		Sprite("Purse", null, ItemView("st20_purse"));
		// 鳥：きびだんごを投げるとコンパスを落とす
		var bird = Sprite("Bird");
		Set(gm, "bird", bird);
		// The dumpling and both compass sprites are created under the bird's GameObject, so they
		// follow the bird.
		var dango = Sprite("OnBirdDango", "st20_dango", bird.gameObject);
		dango.Hide();
		Set(gm, "onBirdDango", dango);
		Set(gm, "onBirdCompass", Sprite("OnBirdCompass", "st20_compass", bird.gameObject));
		var fallCompass = Sprite("FallCompass", "st20_compass", bird.gameObject);
		fallCompass.Hide();
		fallCompass.InVailCollider();
		Set(gm, "fallCompass", fallCompass);
		// The same falling-compass sprite is passed under two field names, so both refer to one
		// object.
		Set(gm, "zoomCompassBase", fallCompass);
		// コンパスのアップ：拾う所、針を付ける所、できたコンパス
		var compass = ItemView("st20_compass");
		Sprite("GetCompassBase", null, compass);
		// The needle spot on the compass starts hidden; the finished-compass sprite below gets
		// InVailCollider until the needle is set.
		var set = Sprite("SetCompassNeedle", "st20_needle", compass);
		set.Hide();
		Set(gm, "onCompassNeedle", set);
		var get = Sprite("GetCompass", null, compass);
		get.InVailCollider();
		Set(gm, "getCompassCollider", get);
	}
}
