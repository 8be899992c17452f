using Xunit;

public class St11Test
{
	[Fact]
	public void SteppingTheSunkenBlocksInOrderShowsTheAsariThatClears()
	{
		Play.Start("st11");
		foreach (var n in new[] { 2, 0, 1 }) { Game.Tap("SinkBlock" + n); Game.Wait(0.4f); }
		Game.Wait(1.2f);
		Play.Taps("ZoomAsari", "ItemAsari");
		Play.AssertCleared(11);
	}
}
