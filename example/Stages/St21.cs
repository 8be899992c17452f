/*
 * Builds stage 21: the axe, the tree close-up with four flakes hit in the answer order, and the
 * two falling-tree sprites driven by a TreeDown component that is given the button manager and
 * both cameras. The handle appears in the room and on the second falling-tree sprite.
 */
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st21: 斧を取り、木の欠片を答えの順に斧で叩いて切り倒し（倒れる絵の揺れと終わりは絵のイベント）、落ちたハンドルを拾う
	static void St21(Stage21 gm)
	{
		Items("st21_ono", "st21_handle");
		Set(gm, "zoomAxe", Sprite("ZoomAxe"));
		Sprite("ItemAxe", null, ItemView("st21_ono"));
		Sprite("Gimmic_UpTreeBoard");
		View("UpTreeBoard");
		Set(gm, "upTreeCollider", Sprite("Gimmic_UpTree").gameObject);
		// 木のアップ: 斧で叩く欠片
		var flakes = Sprites("TreeFlake", 4, View("UpTree"));
		// Flakes start invisible and are only flashed when hit.
		foreach (var flake in flakes) flake.InVisible();	// 叩くと一瞬見える
		Set(gm, "treeFlack", flakes);
		// Five hits over four flakes, so index 2 is hit twice.
		Set(gm, "answer", new[] { 2, 0, 3, 1, 2 });
		var anime = new[] { Sprite("AnimeTree0", null, null, false), Sprite("AnimeTree1", null, null, false) };
		Set(gm, "animeTree", anime);
		// TreeDown lives on the first falling-tree sprite and is given the button manager and both
		// cameras.
		var down = anime[0].gameObject.AddComponent<TreeDown>();
		Set(down, "btnManager", btnManager);
		// The main camera gets an Animation component before its tk2dCamera is handed to TreeDown.
		Camera.main.gameObject.AddComponent<Animation>();
		Set(down, "mainCamera", Camera.main.GetComponent<tk2dCamera>());
		var bg = Add<tk2dCamera>("BgCamera");
		bg.gameObject.AddComponent<Animation>();
		Set(down, "bgCamera", bg);
		// The second handle sprite sits under the second falling-tree sprite.
		Set(gm, "zoomHandle", new[] { Sprite("ZoomHandle0"), Sprite("ZoomHandle", null, anime[1].gameObject) });
		Sprite("ItemHandle", null, ItemView("st21_handle"));
	}
}
