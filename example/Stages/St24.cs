/*
 * Builds stage 24: the stick that is set into the path to show a pattern, and the river close-up
 * with a ten-key pad, lamps, a five-digit answer and the anchor, which gets InVailCollider until
 * it is solved.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st24: 棒を道にはめると模様が読め、その五桁を川のテンキーに打つと碇が取れる
	static void St24(Stage24 gm)
	{
		Items("st24_anchor_2", "st24_stick");
		Set(gm, "zoomStick", Sprite("ZoomStick"));
		Sprite("ItemStick", null, ItemView("st24_stick"));
		Sprite("Gimmic_UpWay");
		var stick = Sprite("SetStick", null, View("UpWay"));
		stick.Hide();
		Set(gm, "setStick", stick);
		var bgStick = Sprite("BgStick", "st24_stick");	// 道にはめた棒（部屋の絵）
		// The set stick in the room starts disabled; the one on the path close-up starts hidden.
		bgStick.Disable();
		Set(gm, "bgStick", bgStick);
		// 川のアップ: テンキー(正解で消える)と碇
		Sprite("Gimmic_UpRiver");
		var river = View("UpRiver");
		var pad = Sprite("TenkeyPanel", null, river);
		Set(gm, "tenkeySS", pad);
		// Ten buttons are created under the pad's GameObject, while the lamps sit under the river
		// view.
		Set(gm, "tenkeyBtn", Sprites("Tenkeybtn", 10, pad.gameObject));
		Set(gm, "tenkeyLamp", Lamps(river));
		Set(gm, "tenkeyAnswer", new[] { 3, 1, 4, 1, 5 });
		var ancher = Sprite("ZoomAncher", null, river);
		ancher.InVailCollider();
		Set(gm, "zoomAncher", ancher);
		Sprite("ItemAncher", null, ItemView("st24_anchor_2"));
	}
}
