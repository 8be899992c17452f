/*
 * Builds stage 15: the bottle, which gm tilts and checks against judgeRotate, the river view with
 * the turtle, sweat and seaweed, and a word keypad whose two accepted spellings are passed as
 * answer. The seaweed is created disabled inside the river view.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st15: 瓶を逆さにすると答え、入力すると子ガメのロープがほどけて泳ぎ去り、わかめが残る
	static void St15(Stage15 gm)
	{
		Items("st15_bottle_1", "st15_wakame");
		// 瓶：持って逆さに傾けると中が見える
		Set(gm, "zoomBottle", Sprite("ZoomBottle", "st15_bottle_1"));
		// The bottle sprite sits on its own item close-up and carries the same item name as the
		// room bottle.
		Set(gm, "bottle", Sprite("ItemBottle", "st15_bottle_1", ItemView("st15_bottle_1")));
		// 0.8f is passed unchanged; Stage15 decides how a rotation is compared with it.
		Set(gm, "judgeRotate", 0.8f);
		// 川：ロープが絡まった子ガメ、泳ぎ去るとわかめ
		Sprite("Gimmic_UpRiver");
		var river = View("UpRiver");
		Set(gm, "turtle", Sprite("Turtle", null, river));
		Set(gm, "sweat", Sprite("Sweat", null, river));
		var wakame = Sprite("ZoomWakame", "st15_wakame", river);
		wakame.Disable();
		Set(gm, "zoomWakame", wakame);
		Sprite("ItemWakame", null, ItemView("st15_wakame"));
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "answer", new[] { "かめ", "カメ" });
	}
}
