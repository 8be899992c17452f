using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st13: メモを三枚（一枚は桃から、一枚は砂の下）集めると箱の入力ができ、箱の中に豆腐
	static void St13(Stage13 gm)
	{
		Items("st13_memo_1", "st13_memo_2", "st13_memo_3", "st13_toufu");
		View("UpBoxTenkey");
		Set(gm, "enableSetCount", 2);
		Set(gm, "answer", new[] { "とうふ", "豆腐" });
		Set(gm, "judgeRange", 100f);
		Set(gm, "tenkeyOkBtn", Sprite("BoxTenkeyOkBtn"));
		var memo3 = Sprite("ZoomMemo3");
		memo3.InVailCollider();
		Set(gm, "zoomMemo", new[] { Sprite("ZoomMemo1"), Sprite("ZoomMemo2"), memo3 });
		Set(gm, "sand", Sprite("Sand"));
		var boxTop = Sprite("BoxTop");
		var tofu = Sprite("ZoomTofu");
		boxTop.InVailCollider();
		tofu.InVailCollider();
		Set(gm, "boxTop", boxTop);
		Set(gm, "zoomTofu", tofu);
	}
}
