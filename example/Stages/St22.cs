/*
 * Builds stage 22: four colour wheels turned by buttons on the wheel close-up, the cart that the
 * wheels are set into on two sides, and the screw. The colour names, angles and answer are passed
 * as arrays, and item names are built by joining the colour names.
 */
using System.Linq;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st22: 四つの車輪を答えの向きに回して取り、荷車に付けて（裏側は荷車を回して）、荷車でスクリューを運ぶ
	static void St22(Stage22 gm)
	{
		Items("st22_dolly_itembox", "st22_screw", "st22_wheel_green", "st22_wheel_blue", "st22_wheel_red", "st22_wheel_yellow");
		// The colour order here fixes the index used by the wheel arrays and the item names below.
		var colors = new[] { "green", "blue", "red", "yellow" };
		Set(gm, "colorName", colors);
		// Four angles in steps of 90 degrees, and four answer entries, one per wheel.
		Set(gm, "angle", new[] { 0f, 90f, 180f, 270f });
		Set(gm, "answer", new[] { 1, 3, 0, 2 });
		Sprite("Gimmic_UpOni");
		View("UpOni");
		// 車輪のアップ: 回すボタンと、向きが合うと取れる車輪
		Sprite("Gimmic_UpWheels");
		var up = View("UpWheels");
		Set(gm, "wheelBtn", Sprites("WheelBtn", 4, up).Select(s => s.gameObject).ToArray());
		var get = Sprites("GetWheel", 4, up);
		foreach (var s in get) s.InVailCollider();
		Set(gm, "getWheel", get);
		// Builds names per colour, for example green gives Itemstwheel_green on the
		// st22_wheel_green close-up.
		foreach (var c in colors) Sprite("Itemstwheel_" + c, null, ItemView("st22_wheel_" + c));
		Set(gm, "bgMiniWheel", Sprites("BgMiniWheel", 4));
		Set(gm, "trunBoxCollider", Sprite("TrunBox"));
		// 荷車: 車輪が四つ付くまでは回すだけ(TrunBox)、付くと取れる
		var cart = Sprite("ZoomCart");
		cart.InVailCollider();
		Set(gm, "cart", cart);
		// The same cart sprite is passed as both cart and zoomCart.
		Set(gm, "zoomCart", cart);
		Sprite("ItemCart", null, ItemView("st22_box"));
		var wheels = new[] { Obj("Wheels0", cart.gameObject), Obj("Wheels1", cart.gameObject, false) };
		Set(gm, "wheels", wheels);
		// i / 2 uses integer division, so SetWheel0 and SetWheel1 go under Wheels0 and SetWheel2
		// and SetWheel3 under Wheels1.
		var set = Enumerable.Range(0, 4).Select(i => Sprite("SetWheel" + i, null, wheels[i / 2])).ToArray();
		foreach (var s in set) s.Hide();
		Set(gm, "setWheel", set);
		Set(gm, "zoomScrew", Sprite("ZoomScrew"));
		Sprite("ItemScrew", null, ItemView("st22_screw"));
	}
}
