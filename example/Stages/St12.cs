using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st12: 桃からはさみを借りてメモを切り、答えを入力するとチーズの蓋が開く
	static void St12(Stage12 gm)
	{
		Items("st12_memo_1", "st12_cheese", "st12_scissors");
		View("UpTenkey");
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn"));
		Set(gm, "answer", new[] { "ちーず", "チーズ" });
		Set(gm, "judgeRange", 100f);
		Set(gm, "bgMemo", Sprite("ZoomMemo"));
		// 畑のメモのアップと、持っているメモのアップ
		var zoomView = Obj("st12_memo", null, false);
		var itemView = Obj("st12_memo_1", null, false);
		Set(btnManager, "itemView", new[] { zoomView, itemView });
		Set(gm, "zoomMemo", Sprite("Itemsmemo", "st12_memo_1", zoomView));
		Set(gm, "itemMemo", Sprite("Itemsmemo", "st12_memo_1", itemView));
		var cheese = Sprite("ZoomCheese");
		cheese.InVailCollider();
		Set(gm, "zoomCheese", cheese);
		Set(gm, "openCoverCollider", cheese.gameObject);
	}
}
