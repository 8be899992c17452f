/*
 * Plays stage 25 to its clear: after the talk, four presses of MiniBoardBtn0 leave the board in
 * place and the order 1, 0, 0, 1 frees it. The board is then used on the chestnut so it can be
 * taken.
 */
using Xunit;

public class St25Test
{
	[Fact]
	public void TheBoardPulledOutHusksTheChestnutThatClears()
	{
		Play.Start("st25");
		Assert.False(Play.Hit("ItemKuri"));
		for (int i = 0; i < 8; i++) Game.Tap("WordsAdbance");
		Play.Taps("WordsClose", "Gimmic_UpMiniBoard");
		for (int i = 0; i < 4; i++) { Game.Tap("MiniBoardBtn0"); Game.Wait(0.5f); }
		Game.Wait(0.8f);
		Assert.False(Play.Hit("ZoomMiniBoard"));
		foreach (var n in new[] { 1, 0, 0, 1 }) { Game.Tap("MiniBoardBtn" + n); Game.Wait(0.5f); }
		Play.Taps("ZoomMiniBoard", "ItemMiniBoard", "ZoomKuri", "UseItem1", "ItemKuri", "ItemKuri");
		Play.AssertCleared(25);
	}
}
