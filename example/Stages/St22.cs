using System.Linq;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st22: 四つの車輪を答えの向きに回して取り、荷車に付けて（裏側は荷車を回して）、荷車でスクリューを運ぶ
	static void St22(Stage22 gm)
	{
		Items("st22_dolly_itembox", "st22_screw", "st22_wheel_green", "st22_wheel_blue", "st22_wheel_red", "st22_wheel_yellow");
		Set(gm, "colorName", new[] { "green", "blue", "red", "yellow" });
		Set(gm, "angle", new[] { 0f, 90f, 180f, 270f });
		Set(gm, "answer", new[] { 1, 3, 0, 2 });
		Set(gm, "wheelBtn", Sprites("WheelBtn", 4).Select(s => s.gameObject).ToArray());
		var get = Sprites("GetWheel", 4);
		foreach (var s in get) s.InVailCollider();
		Set(gm, "getWheel", get);
		Set(gm, "bgMiniWheel", Sprites("BgMiniWheel", 4));
		Set(gm, "trunBoxCollider", Sprite("TrunBox"));
		var cart = Sprite("Cart");
		cart.InVailCollider();
		Set(gm, "cart", cart);
		var wheels = new[] { Obj("Wheels0"), Obj("Wheels1", null, false) };
		Set(gm, "wheels", wheels);
		var set = Enumerable.Range(0, 4).Select(i => Sprite("SetWheel" + i, null, wheels[i / 2])).ToArray();
		foreach (var s in set) s.Hide();
		Set(gm, "setWheel", set);
		Set(gm, "zoomCart", Sprite("ZoomCart"));
		Set(gm, "zoomScrew", Sprite("ZoomScrew"));
	}
}
