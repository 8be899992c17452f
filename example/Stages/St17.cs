using UnityEngine;
using static Layout;

public static partial class Scenes
{
	// st17: 色のテンキーを合わせると木から工具箱が落ちてきて、開けると工具がある
	static void St17(Stage17 gm)
	{
		Items("st17_glass", "st17_tool");
		var tenkey = View("UpTenkey");
		Set(gm, "tenkeyBtn", Sprites("TenkeyBtn", 3, tenkey));
		Set(gm, "tenkeyColor", Sprites("TenkeyColor", 3, tenkey));
		Set(gm, "tenkeyLamp", Sprites("TenkeyLamp", 2, tenkey));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, tenkey));
		Set(gm, "tapTenkeyCount", new int[3]);
		Set(gm, "tenkeyAnswer", new[] { 3, 1, 4 });
		Set(gm, "colorR", new[] { 255f, 255f, 0f, 0f, 255f });
		Set(gm, "colorG", new[] { 255f, 0f, 255f, 0f, 255f });
		Set(gm, "colorB", new[] { 255f, 0f, 0f, 255f, 0f });
		var zoomToolBox = Sprite("ZoomToolBox");
		zoomToolBox.InVailCollider();
		Set(gm, "zoomToolBox", zoomToolBox);
		var toolBox = View("UpToolBox");
		Set(gm, "toolBox", Sprite("ToolBox", "st18_box_close", toolBox));
		var tool = Sprite("ZoomTools", "st17_tool", toolBox);
		tool.Disable();
		Set(gm, "tool", tool);
	}
}
