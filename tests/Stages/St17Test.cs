using Xunit;

public class St17Test
{
	[Fact]
	public void TheColourTenkeyDropsTheToolBoxWhoseToolsClear()
	{
		Play.Start("st17");
		Assert.False(Play.Hit("ZoomToolBox"));
		Play.Taps("Gimmic_UpTenkey", "TenkeyBtn0", "TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomToolBox"));
		foreach (var (n, k) in new[] { (0, 2), (1, 1), (2, 4) })
			for (int i = 0; i < k; i++) Game.Tap("TenkeyBtn" + n);
		Play.Taps("TenkeyOkBtn", "BtnClose", "ZoomToolBox", "ToolBox", "ZoomTools");
		Play.AssertCleared(17);
	}
}
