using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st16: 開始の会話のあと、箱の三つのボタンを色合わせして開けると縄がある
	static void St16(Stage16 gm)
	{
		Items("st16_ink", "st16_leaves_ss", "st16_sango", "st16_rope");
		var box = View("UpBoxTenkey");
		var btns = Sprites("BoxButton", 3, box);
		Set(gm, "boxTenkeyBnt", System.Array.ConvertAll(btns, b => b.gameObject));
		Set(gm, "boxTenkeyColor", btns);
		Set(gm, "boxTenkeyOkBtn", Sprite("BoxTenkeyOkBtn", null, box));
		var top = Sprite("BoxTop", null, box);
		top.InVailCollider();
		Set(gm, "boxTop", top);
		var rope = Sprite("ZoomRope", null, box);
		rope.InVailCollider();
		Set(gm, "zoomRope", rope);
		Set(gm, "answer", new[] { 2, 0, 5 });
	}
}
