/*
 * Builds stage 8: three letter blocks in the room and on their close-ups, three hidden slots in
 * the river sand, a word keypad, and the grill holding the fish, whose cover gets InVailCollider.
 * The answer here is one string, not an array of spellings.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st8: 三つのブロックを川の砂の窪みにはめ、言葉を入れるとグリルが開き焼き魚が取れる
	static void St8(Stage8 gm)
	{
		Items("symbol_big_1", "symbol_den_1", "symbol_gar_1", "Itemfish");
		Set(gm, "enableSetCount", 2);
		Set(gm, "answer", "GARDEN");
		Set(gm, "zoomBIG", Sprite("ZoomBIG"));
		// The room DEN sprite is passed as bgDEN, so zoomDEN can take its close-up sprite below.
		Set(gm, "bgDEN", Sprite("ZoomDEN"));
		Set(gm, "zoomGAR", Sprite("ZoomGAR"));
		// ブロックのアップ(取るボタンはアップと同じ名前)
		var take = System.Array.ConvertAll(new[] { "symbol_big_1", "symbol_den_1", "symbol_gar_1" }, name => Sprite(name, null, ItemView(name)));
		Set(gm, "zoomDEN", take[1]);
		// 川のアップ: 砂の窪み
		Sprite("Gimmic_UpRiver");
		var river = View("UpRiver");
		// The slots are hidden at once and are not passed to gm.
		foreach (var name in new[] { "SetBIG", "SetDEN", "SetGAR" }) Sprite(name, null, river).Hide();
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		var grill = Sprite("OpenGrill").gameObject;
		grill.InVailCollider();
		Set(gm, "openCoverCollider", grill);
		var open = Sprite("CloseGrill", null, null, false).gameObject;
		Set(gm, "grillCover", new[] { grill, open });
		Set(gm, "zoomFish", Sprite("ZoomFish", null, open));
		Sprite("ItemFish", null, ItemView("Itemfish"));
	}
}
