using Xunit;

public class St6Test
{
	[Fact]
	public void TurningTheFourDialsToTheAnswerOpensTheKettleWithTheCorn()
	{
		Play.Start("st6");
		var corn = Game.Find("ZoomCorn");
		Assert.False(corn.activeInHierarchy && corn.collider.enabled);
		Play.Taps("WordsClose", "Gimmic_UpBoard", "BtnClose", "Gimmic_UpTenkey", "RotatsBtn0", "TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(corn.collider.enabled);
		Play.Taps("RotatsBtn0", "RotatsBtn2", "RotatsBtn2", "RotatsBtn2", "RotatsBtn3", "TenkeyOkBtn");
		Play.Taps("BtnClose", "KettleCover", "ZoomCorn", "Itemcorn");
		Play.AssertCleared(6);
	}
}
