/*
 * Plays stage 15: a wrong tenkey word is refused, and the right one frees the turtle that leaves
 * the wakame.
 */
using Xunit;

public class St15Test
{
	[Fact]
	public void TheAnswerFreesTheTurtleThatLeavesTheWakameThatClears()
	{
		Play.Start("st15");
		Assert.False(Play.Hit("ItemWakame"));
		Game.Tap("Gimmic_UpTenkey");
		Game.Type("いか");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(1f);
		// The wakame stays untappable until the right word is entered.
		Assert.False(Play.Hit("ZoomWakame"));
		Game.Type("かめ");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(0.6f);
		Play.Taps("BtnClose", "Gimmic_UpRiver", "ZoomWakame", "ItemWakame");
		Play.AssertCleared(15);
	}
}
