/*
 * Plays stage 2 to its clear: with the scoop, digging soil 0, 1, 2 leaves the pumpkin out of reach
 * and digging 0, 2, 1 unearths it, each dig given 0.9 seconds.
 */
using Xunit;

public class St2Test
{
	[Fact]
	public void DiggingTheSoilInOrderWithTheScoopFindsThePumpkinThatClears()
	{
		Play.Start("st2");
		Assert.False(Play.Hit("ZoomPumkin"));
		Play.Taps("WordsClose", "ZoomScoop", "Itemscoop", "UseItem1");
		foreach (var soil in new[] { "Soil0", "Soil1", "Soil2" }) { Game.Tap(soil); Game.Wait(0.9f); }
		Assert.False(Play.Hit("ZoomPumkin"));
		foreach (var soil in new[] { "Soil0", "Soil2", "Soil1" }) { Game.Tap(soil); Game.Wait(0.9f); }
		Play.Taps("ZoomPumkin", "Itempumpkin");
		Play.AssertCleared(2);
	}
}
