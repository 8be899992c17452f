using Xunit;

public class St3Test
{
	[Fact]
	public void LightingTheFireAndKeyingItsNumberOpensTheKettleForTheOnigiriThatClears()
	{
		Play.Start("st3");
		Play.Taps("ZoomMatch", "Itemmatch", "UseItem1", "OnFire");
		Game.Wait(2.6f);
		Play.Taps("TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnDown1", "TenkeyBtnDown1", "TenkeyBtnUp2", "TenkeyOkBtn");
		Play.Taps("KettleCover", "ZoomOnigiri", "Itemonigiri");
		Play.AssertCleared(3);
	}
}
