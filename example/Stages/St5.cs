/*
 * Builds stage 5: the telescope and hint mark, a keypad set up by Tenkey with 4, 9, 2 that opens
 * the grill with the hammer, and the wood box close-up, whose crack starts hidden and whose seed
 * starts clear.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st5: 望遠鏡でヒント、テンキーでグリルが開きハンマー、木箱を四回叩くとひまわりの種
	static void St5(Stage5 gm)
	{
		Items("scope", "hammer", "seed");
		Set(gm, "zoomScoop", Sprite("ZoomScoop"));
		Sprite("Itemscope", null, ItemView("scope"));
		Set(gm, "hintnMark", Sprite("HintMark"));
		View("UpHint");
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		Tenkey(gm, 4, 9, 2);
		var door = Sprite("OpenGrill").gameObject;
		door.InVailCollider();
		Set(gm, "grillDoor", door);
		// The CloseGrill sprite is created with false, paired with the door in grillCover, and
		// holds the hammer.
		var open = Sprite("CloseGrill", null, null, false).gameObject;
		Set(gm, "grillCover", new[] { door, open });
		Set(gm, "zoomHummer", Sprite("ZoomHummer", null, open));
		Sprite("Itemhammer", null, ItemView("hammer"));
		// 木箱のアップ: 叩くとひびが入り、四回で種が出る
		Sprite("Gimmic_UpWoodBox");
		var box = View("UpWoodBox");
		Sprite("WoodBox", null, box);
		var crack = Sprite("BoxCrack", "crack_1", box);
		crack.Hide();
		Set(gm, "boxCrack", crack);
		var seed = Sprite("ZoomSeed", null, box);
		seed.InVailCollider();
		// Alpha 0 makes the seed fully clear while it still exists, and it also gets
		// InVailCollider.
		seed.color = new Color(1, 1, 1, 0);
		Set(gm, "seed", seed);
		Sprite("Itemseed", null, ItemView("seed"));
	}
}
