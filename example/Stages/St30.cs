using System.Linq;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st30: テンキーを合わせると桃が割れて缶詰、取るとEDへ
	static void St30(Stage30 gm)
	{
		Items("st30_canned");
		Set(gm, "tenkeySS", Sprite("Gimmic_UpTenkey").gameObject);
		var tenkey = View("UpTenkey");
		Tenkey(gm, 4, 1, 7);
		foreach (var b in Get<tk2dSprite[]>(gm, "tenkeyUpBtn").Concat(Get<tk2dSprite[]>(gm, "tenkeyDownBtn")).Append(Get<tk2dSprite>(gm, "tenkeyOkBtn"))) b.transform.parent = tenkey.transform;
		Set(gm, "peach", Sprite("Peach", "st30_peach1"));
		Set(gm, "zoomCanned", Sprite("ZoomCanned", "st30_canned", null, false));
		var cannedUp = Obj("st30_canned", null, false);
		Sprite("ItemCanned", null, cannedUp);
		Set(btnManager, "itemView", new[] { cannedUp });
	}
}
