using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st15: 答えを入れるとロープがほどけて子ガメが泳ぎ去り、わかめが残る
	static void St15(Stage15 gm)
	{
		Items("st15_bottle_1", "st15_wakame");
		View("UpTenkey");
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn"));
		Set(gm, "answer", new[] { "かめ", "カメ" });
		Set(gm, "turtle", Sprite("Turtle"));
		var wakame = Sprite("ZoomWakame");
		wakame.Disable();
		Set(gm, "zoomWakame", wakame);
	}
}
