using Xunit;

public class St17Test
{
	[Fact]
	public void TheColourTenkeyDropsTheToolBoxWhoseToolsClear()
	{
		Play.Start("st17");
		Game.Tap("Gimmic_UpTenkey");
		foreach (var (n, k) in new[] { (0, 3), (1, 1), (2, 4) })
			for (int i = 0; i < k; i++) Game.Tap("TenkeyBtn" + n);
		Play.Taps("TenkeyOkBtn", "BtnClose", "ZoomToolBox", "ToolBox", "ZoomTools");
		Play.AssertCleared(17);
	}
}
