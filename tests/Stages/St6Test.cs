using Xunit;

public class St6Test
{
	[Fact]
	public void TurningTheFourDialsToTheAnswerOpensTheKettleWithTheCorn()
	{
		Play.Start("st6");
		Game.Tap("WordsClose");
		Play.Taps("RotatsBtn0", "RotatsBtn0", "RotatsBtn2", "RotatsBtn2", "RotatsBtn2", "RotatsBtn3", "TenkeyOkBtn");
		Play.Taps("KettleCover", "ZoomCorn", "Itemcorn");
		Play.AssertCleared(6);
	}
}
