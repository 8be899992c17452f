using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st8: 三つのブロックを砂の窪みにはめ、言葉を入れると網が開き焼き魚が取れる
	static void St8(Stage8 gm)
	{
		Items("symbol_big_1", "symbol_den_1", "symbol_gar_1", "Itemfish");
		View("UpTenkey");
		Set(gm, "enableSetCount", 2);
		Set(gm, "answer", "GARDEN");
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn"));
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		Set(gm, "zoomBIG", Sprite("ZoomBIG"));
		Set(gm, "zoomDEN", Sprite("ZoomDEN"));
		Set(gm, "zoomGAR", Sprite("ZoomGAR"));
		foreach (var name in new[] { "SetBIG", "SetDEN", "SetGAR" }) Sprite(name).Hide();
		var grill = Sprite("OpenGrill");
		grill.InVailCollider();
		Set(gm, "openCoverCollider", grill.gameObject);
		var open = Obj("GrillCover1", null, false);
		Set(gm, "grillCover", new[] { Obj("GrillCover0"), open });
		Set(gm, "zoomFish", Sprite("ZoomFish", null, open));
	}
}
