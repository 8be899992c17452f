/*
 * Plays stage 6 to its clear: after an entry with one turn of dial 0 is refused, turns of dials 0,
 * 2, 2, 2, 3 open the kettle with the corn.
 */
using Xunit;

public class St6Test
{
	[Fact]
	public void TurningTheFourDialsToTheAnswerOpensTheKettleWithTheCorn()
	{
		Play.Start("st6");
		Assert.False(Play.Hit("ZoomCorn"));
		Play.Taps("WordsClose", "Gimmic_UpBoard", "BtnClose", "Gimmic_UpTenkey", "RotatsBtn0", "TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomCorn"));
		Play.Taps("RotatsBtn0", "RotatsBtn2", "RotatsBtn2", "RotatsBtn2", "RotatsBtn3", "TenkeyOkBtn");
		Play.Taps("BtnClose", "KettleCover", "ZoomCorn", "Itemcorn");
		Play.AssertCleared(6);
	}
}
