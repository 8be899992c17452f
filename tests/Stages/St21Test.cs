/*
 * Plays stage 21 to its clear: with the axe, five cuts on flake 1 leave the handle out of reach,
 * while cuts in the order 2, 0, 3, 1, 2 fell the tree. The test then sends the tree animation's
 * two events itself so the handle appears.
 */
using Xunit;

public class St21Test
{
	[Fact]
	public void CuttingTheFlakesInOrderFellsTheTreeAndTheHandleClears()
	{
		Play.Start("st21");
		Assert.False(Play.Hit("ZoomHandle"));
		Play.Taps("ZoomAxe", "ItemAxe", "Gimmic_UpTree", "WordsClose", "UseItem1");
		for (int i = 0; i < 5; i++) { Game.Tap("TreeFlake1"); Game.Wait(0.3f); }
		Game.Wait(0.8f);
		Assert.False(Play.Hit("ZoomHandle"));
		foreach (var n in new[] { 2, 0, 3, 1, 2 }) { Game.Tap("TreeFlake" + n); Game.Wait(0.3f); }
		Game.Tap("BtnClose");
		Game.Event("AnimeTree0", "ShakeEffect");
		Game.Event("AnimeTree0", "EndAnime");
		Play.Taps("ZoomHandle", "ItemHandle");
		Play.AssertCleared(21);
	}
}
