/*
 * Plays stage 4 to its clear: the box refuses an untouched entry and opens after presses 0, 0, 2,
 * 2, 2, 3 for the cat food.
 */
using Xunit;

public class St4Test
{
	[Fact]
	public void SettingTheBoxButtonsOpensTheBoxForTheCatFoodThatClears()
	{
		Play.Start("st4");
		Assert.False(Play.Hit("ZoomCatFood"));
		Play.Taps("Gimmic_UpBoxTenkey", "BoxTenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomCatFood"));
		Play.Taps("BoxButton0", "BoxButton0", "BoxButton2", "BoxButton2", "BoxButton2", "BoxButton3", "BoxTenkeyOkBtn");
		Play.Taps("BoxTop", "ZoomCatFood", "Itemcat_food");
		Play.AssertCleared(4);
	}
}
