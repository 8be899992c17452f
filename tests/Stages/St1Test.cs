using Xunit;

public class St1Test
{
	[Fact]
	public void ShakingTheTreeThreeTimesDropsTheAppleThatClears()
	{
		Play.Start("st1");
		for (int i = 0; i < 3; i++) { Game.Tap("BgLeavesShake1"); Game.Wait(1.2f); }
		Game.Tap("ItemApple");
		Play.AssertCleared(1);
	}
}
