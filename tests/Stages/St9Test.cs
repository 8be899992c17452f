/*
 * Plays stage 9 to its clear: the colour buttons refuse an untouched entry and open the bottle
 * once each button i is pressed answer[i] times. That is button 0 three times, 1 once, 2 four
 * times and 3 twice.
 */
using Xunit;

public class St9Test
{
	[Fact]
	public void TheColourTenkeyOpensTheBottleWithTheSalt()
	{
		Play.Start("st9");
		Assert.False(Play.Hit("Bottle"));
		Play.Taps("ZoomMemo", "Itemmemo", "Gimmic_UpTenkey", "TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Game.Find("BottleCap").collider.enabled);
		int[] answer = { 3, 1, 4, 2 };
		for (int i = 0; i < 4; i++)
			for (int k = 0; k < answer[i]; k++) Game.Tap("TenkeyColorBtn" + i);
		Play.Taps("TenkeyOkBtn", "BtnClose", "Gimmic_UpBottle", "BottleCap", "Bottle", "ItemSalt");
		Play.AssertCleared(9);
	}
}
