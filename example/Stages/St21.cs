using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st21: 斧を取り、木の欠片を答えの順に斧で叩いて切り倒し（倒れる絵の終わりで防御壁が下りる）、落ちたハンドルを拾う
	static void St21(Stage21 gm)
	{
		Items("st21_ono", "st21_handle");
		Set(gm, "zoomAxe", Sprite("ZoomAxe"));
		var tree = View("UpTree");
		Set(gm, "treeFlack", Sprites("TreeFlake", 4, tree));
		Set(gm, "answer", new[] { 2, 0, 3, 1, 2 });
		var anime = new[] { Sprite("AnimeTree0", null, null, false), Sprite("AnimeTree1", null, null, false) };
		Set(gm, "animeTree", anime);
		Set(anime[0].gameObject.AddComponent<TreeDown>(), "btnManager", btnManager);
		Set(gm, "zoomHandle", new[] { Sprite("ZoomHandle0"), Sprite("ZoomHandle", null, anime[1].gameObject) });
	}
}
