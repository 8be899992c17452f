/*
 * Stage 12's data: three items, the scissors and memo sprites the manager holds, the UpRock and
 * UpField views, a text-answer tenkey, and the zoomed cheese under the cover.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st12: 桃にはさみを借り、畑のメモを切って答えを入力すると蓋が開いてチーズ
	static void St12(Stage12 gm)
	{
		Items("st12_memo_1", "st12_cheese", "st12_scissors");
		Sprite("Character_momo");
		Set(gm, "bgScissor", Sprite("BgScissor", "st12_scissors"));
		Sprite("Gimmic_UpRock");
		Sprite("Hint", null, View("UpRock"));	// 岩に書かれたヒント
		// 畑のメモ：拾うアップと、持っているメモのアップ（はさみを選んでスワイプで切る）
		Set(gm, "bgMemo", Sprite("BgMemo", "st12_memo_1"));
		Sprite("Gimmic_UpField");
		Set(gm, "zoomMemo", Sprite("ZoomMemo", "st12_memo_1", View("UpField")));
		// Two item views each get a sprite named Itemsmemo, one for "st12_memo" and one for
		// "st12_memo_1". Game.Find resolves that name by preferring a tappable object, then an
		// active one.
		Sprite("Itemsmemo", null, ItemView("st12_memo"));
		Set(gm, "itemMemo", Sprite("Itemsmemo", "st12_memo_1", ItemView("st12_memo_1")));
		Set(gm, "judgeRange", 100f);
		// The tenkey view is built by hand here rather than through Tenkey, because the answer is
		// a list of strings and there are no digit columns.
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey"));
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyLamp", Lamps(tenkey));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "answer", new[] { "ちーず", "チーズ" });
		// 蓋の下のチーズ：正解で触れる
		var cheese = Sprite("ZoomCheese", "st12_cheese");
		cheese.InVailCollider();
		Set(gm, "zoomCheese", cheese);
		// The same cheese object serves as both the zoom sprite and the cover collider.
		Set(gm, "openCoverCollider", cheese.gameObject);
		Sprite("ItemsCheese", null, ItemView("st12_cheese"));
	}
}
