using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st14: 木から落ちた金棒で岩を崩し、答えでお釜の蓋が開き、芋をグリルで焼く
	static void St14(Stage14 gm)
	{
		Items("st14_stick", "st14_memo", "st14_potato_1", "st14_potato_2");
		View("UpTenkey");
		Set(gm, "bgLeavs", Sprites("BgLeave", 3));
		Sprite("BgLeavesShake1");
		Sprite("BgTree1");
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn"));
		Set(gm, "answer", new[] { "さかな", "魚" });
		var stick = Sprite("FallStick");
		stick.InVailCollider();
		Set(gm, "stick", stick);
		Sprite("VillageRock");
		var cover = Sprite("KettleCover");
		var potato = Sprite("ZoomPoteto");
		cover.InVailCollider();
		potato.InVailCollider();
		Set(gm, "kettleCover", cover);
		Set(gm, "zoomPoteto", potato);
		// グリル：閉じた扉と、開いた中（閉じる扉、芋を置く所、焼けた芋）
		var inside = Obj("GrillInside", null, false);
		Set(gm, "grillCover", new[] { Sprite("OpenGrill").gameObject, inside });
		Set(gm, "closeGrillCover", new[] { Sprite("CloseGrill", null, inside).gameObject });
		var set = Sprite("SetPoteto", null, inside);
		set.Hide();
		Set(gm, "setPoteto", set);
		var born = Sprite("ZoomBornPoteto", null, inside);
		born.Disable();
		Set(gm, "zoombornPoteto", born);
	}
}
