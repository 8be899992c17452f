/*
 * Plays stage 1 to its clear: after the opening talk, three shakes of the tree, each given 1.2
 * seconds, bring the apple within reach.
 */
using Xunit;

public class St1Test
{
	[Fact]
	public void ShakingTheTreeThreeTimesDropsTheAppleThatClears()
	{
		Play.Start("st1");
		Assert.False(Play.Hit("ZoomApple"));
		Play.Taps("WordsAdbance", "WordsAdbance", "WordsClose");
		for (int i = 0; i < 3; i++) { Game.Tap("BgLeavesShake1"); Game.Wait(1.2f); }
		Play.Taps("ZoomApple", "ItemApple");
		Play.AssertCleared(1);
	}
}
