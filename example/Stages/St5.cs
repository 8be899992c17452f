using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st5: 望遠鏡でヒント、テンキーでグリルが開きハンマー、木箱を四回叩くとひまわりの種
	static void St5(Stage5 gm)
	{
		Items("scope", "hammer", "seed");
		var up = Get<GameObject>(btnManager, "itemUp");
		foreach (var name in new[] { "Itemscope", "Itemhammer", "Itemseed" }) Sprite(name, null, up);
		Set(gm, "zoomScoop", Sprite("ZoomScoop"));
		Sprite("HintMark");
		View("UpHint");
		Tenkey(gm, 4, 9, 2);
		var door = Sprite("OpenGrill").gameObject;
		door.InVailCollider();
		Set(gm, "grillDoor", door);
		var open = Sprite("CloseGrill", null, null, false).gameObject;
		Set(gm, "grillCover", new[] { door, open });
		Set(gm, "zoomHummer", Sprite("ZoomHummer", null, open));
		Sprite("WoodBox");
		var crack = Sprite("BoxCrack", "crack_1");
		crack.Hide();
		Set(gm, "boxCrack", crack);
		var seed = Sprite("ZoomSeed");
		seed.InVailCollider();
		seed.color = new Color(1, 1, 1, 0);
		Set(gm, "seed", seed);
	}
}
