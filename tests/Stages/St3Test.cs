using Xunit;

public class St3Test
{
	[Fact]
	public void LightingTheFireAndKeyingItsNumberOpensTheKettleForTheOnigiriThatClears()
	{
		Play.Start("st3");
		Assert.False(Play.Hit("ZoomOnigiri"));
		Play.Taps("WordsClose", "ZoomMatch", "Itemmatch", "UseItem1", "OnFire");
		Game.Wait(2.6f);
		Play.Taps("Gimmic_UpTenkey", "TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomOnigiri"));
		Play.Taps("TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnDown1", "TenkeyBtnDown1", "TenkeyBtnUp2", "TenkeyOkBtn");
		Play.Taps("BtnClose", "KettleCover", "ZoomOnigiri", "Itemonigiri");
		Play.AssertCleared(3);
	}
}
