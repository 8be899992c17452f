/*
 * Builds stage 28: a clock keypad with three buttons and hands that opens the grill with the
 * honey, the watering can and river, and the grass close-up whose grass, flower and bee fade in. A
 * st28BeenAnime object with its own Animation holds the three honey sprites.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st28: ジョウロで川の水を汲んで枯れた草にあげると花と蜂。時計の針を合わせて釜戸を開けるとハチミツ
	static void St28(Stage28 gm)
	{
		Items("st28_watering_1", "st28_watering_2", "st28_honey");
		Set(gm, "answer", new[] { 2, 1, 3 });
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var clock = View("UpTenkey");
		Set(gm, "clockBtn", Sprites("ClockBtn", 3, clock));
		Set(gm, "clockNeedle", Sprites("ClockNeedle", 3, clock));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, clock));
		Set(gm, "tenkeyLamp", Lamps(clock));
		var grill = Sprite("OpenGrill");
		grill.InVailCollider();
		// The name grillOpen holds the CloseGrill sprite, created with false, and the honey is
		// placed under it.
		var grillOpen = Sprite("CloseGrill", null, null, false).gameObject;
		Set(gm, "grillDoorCollider", grill.gameObject);
		// grillCover pairs the door with that inner object, so gm can switch both together.
		Set(gm, "grillCover", new[] { grill.gameObject, grillOpen });
		Set(gm, "zoomHoney", Sprite("ZoomHoney", "st28_honey", grillOpen));
		Set(gm, "zoomWatering", Sprite("zoomWatering", "st28_watering_1"));
		Sprite("River");
		Sprite("Gimmic_UpGrass");
		var grass = View("UpGrass");
		Sprite("GreenGrass", null, grass);
		Set(gm, "grass", FadesIn(Sprite("Grass", null, grass)));
		Set(gm, "flower", FadesIn(Sprite("Flower", null, grass)));
		Set(gm, "been", FadesIn(Sprite("Been", null, grass)));
		Set(gm, "bgFlower", FadesIn(Sprite("BgFlower")));
		// The bee animation object is added inside the grass view and is given an Animation
		// component before its honey sprites are set.
		var been = Add<st28BeenAnime>("BeenAnime", grass);
		been.gameObject.AddComponent<Animation>();
		Set(been, "beenHoney", Sprites("BeenHoney", 3, been.gameObject));
		Set(gm, "beenAnime", been.gameObject);
		// The watering-can sprite carries the first watering item name but sits on the second
		// one's close-up.
		Set(gm, "itemWatering", Sprite("ItemWatering", "st28_watering_1", ItemView("st28_watering_2")));
		Sprite("ItemHoney", null, ItemView("st28_honey"));
	}
}
