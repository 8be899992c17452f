using Xunit;

public class St25Test
{
	[Fact]
	public void TheBoardPulledOutHusksTheChestnutThatClears()
	{
		Play.Start("st25");
		for (int i = 0; i < 8; i++) Game.Tap("WordsAdbance");
		Play.Taps("WordsClose", "Gimmic_UpMiniBoard");
		foreach (var n in new[] { 1, 0, 0, 1 }) { Game.Tap("MiniBoardBtn" + n); Game.Wait(0.5f); }
		Play.Taps("ZoomMiniBoard", "ItemMiniBoard", "ZoomKuri", "UseItem1", "ItemKuri", "ItemKuri");
		Play.AssertCleared(25);
	}
}
