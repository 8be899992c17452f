using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st28: 時計の針を合わせて釜戸を開けるとハチミツ。ジョウロで川の水を汲んで枯れた草にあげると花と蜂
	static void St28(Stage28 gm)
	{
		Items("st28_watering_1", "st28_watering_2", "st28_honey");
		Set(gm, "answer", new[] { 2, 1, 3 });
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var clock = View("UpTenkey");
		Set(gm, "clockBtn", Sprites("ClockBtn", 3, clock));
		Set(gm, "clockNeedle", Sprites("ClockNeedle", 3, clock));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, clock));
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2, clock));
		var grill = Sprite("OpenGrill");
		grill.InVailCollider();
		var grillOpen = Obj("GrillOpen", null, false);
		Set(gm, "grillDoorCollider", grill.gameObject);
		Set(gm, "grillCover", new[] { grill.gameObject, grillOpen });
		Set(gm, "zoomHoney", Sprite("ZoomHoney", "st28_honey", grillOpen));
		Set(gm, "zoomWatering", Sprite("zoomWatering", "st28_watering_1"));
		Sprite("River");
		Sprite("Gimmic_UpGrass");
		var grass = View("UpGrass");
		Sprite("GreenGrass", null, grass);
		var been = Add<st28BeenAnime>("BeenAnime", grass);
		been.gameObject.AddComponent<Animation>();
		Set(been, "beenHoney", Sprites("BeenHoney", 3, been.gameObject));
		Set(gm, "beenAnime", been.gameObject);
		var ups = new[] { Obj("st28_watering_2", null, false), Obj("st28_honey", null, false) };
		Set(gm, "itemWatering", Sprite("ItemWatering", "st28_watering_1", ups[0]));
		Sprite("ItemHoney", null, ups[1]);
		Set(btnManager, "itemView", ups);
	}
}
