/*
 * Builds stage 26: the character and plain gimmick views, a keypad set up by Tenkey with 2, 6, 1,
 * paired firewood and cut-slit sprites in the room and the stamp close-up, and the carrots, which
 * start invisible in the room and fade in on the stamp.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st26: きんの薪割りを見てから、テンキーで切り株のドアを開けてにんじんをもらう
	static void St26(Stage26 gm)
	{
		Items("st26_carrots");
		Sprite("Character_kin");
		// Each name gives both a Gimmic_ sprite and its view.
		foreach (var v in new[] { "UpBigMash", "UpMiniRock" }) { Sprite("Gimmic_" + v); View(v); }
		Sprite("Gimmic_UpStamp");
		var stamp = View("UpStamp");
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		Tenkey(gm, 2, 6, 1);
		var bgWood = Sprites("BgFireWood", 2);
		var zoomWood = Sprites("ZoomFireWood", 2, stamp);
		var slits = Sprites("BgCutSlit", 2);
		// Index 1 of both firewood arrays and every slit start hidden, so only the first firewood
		// pieces show at the start.
		bgWood[1].Hide(); zoomWood[1].Hide(); foreach (var s in slits) s.Hide();
		Set(gm, "bgFireWood", bgWood);
		Set(gm, "zoomFireWood", zoomWood);
		Set(gm, "bgCutSlit", slits);
		var bgCarrot = Sprite("BgCarrot", "st26_carrots");
		bgCarrot.InVisible();
		Set(gm, "bgCarrot", bgCarrot);
		Set(gm, "zoomCarrot", FadesIn(Sprite("ZoomCarrot", "st26_carrots", stamp)));
		Sprite("ItemCarrot", null, ItemView("st26_carrots"));
	}
}
