using Xunit;

public class St2Test
{
	[Fact]
	public void DiggingTheSoilInOrderWithTheScoopFindsThePumpkinThatClears()
	{
		Play.Start("st2");
		Play.Taps("ZoomScoop", "Itemscoop", "UseItem1");
		foreach (var soil in new[] { "Soil0", "Soil2", "Soil1" }) { Game.Tap(soil); Game.Wait(0.2f); }
		Play.Taps("ZoomPumkin", "Itempumpkin");
		Play.AssertCleared(2);
	}
}
