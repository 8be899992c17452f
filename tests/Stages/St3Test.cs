/*
 * Plays stage 3 to its clear: the hint number is hidden until the lit fire shows it, and the
 * tenkey lamps are off when the tenkey opens. An untouched entry is refused, and the set entry
 * opens the kettle for the onigiri.
 */
using Xunit;

public class St3Test
{
	[Fact]
	public void LightingTheFireAndKeyingItsNumberOpensTheKettleForTheOnigiriThatClears()
	{
		Play.Start("st3");
		Assert.False(Play.Hit("ZoomOnigiri"));
		Assert.False(Game.Visible(Game.Find("HintNumber")));
		Play.Taps("WordsClose", "ZoomMatch", "Itemmatch", "UseItem1", "OnFire");
		Game.Wait(2.6f);
		Assert.Contains(Game.Shown(), l => l.StartsWith("shown: ") && l.Contains("HintNumber"));
		Game.Tap("Gimmic_UpTenkey");
		Assert.False(Game.Visible(Game.Find("TenkeyLamp0")) || Game.Visible(Game.Find("TenkeyLamp1")));
		Game.Tap("TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomOnigiri"));
		Play.Taps("TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnDown1", "TenkeyBtnDown1", "TenkeyBtnUp2", "TenkeyOkBtn");
		Play.Taps("BtnClose", "KettleCover", "ZoomOnigiri", "Itemonigiri");
		Play.AssertCleared(3);
	}
}
