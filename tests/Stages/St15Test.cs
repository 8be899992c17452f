using Xunit;

public class St15Test
{
	[Fact]
	public void TheAnswerFreesTheTurtleThatLeavesTheWakameThatClears()
	{
		Play.Start("st15");
		Game.Tap("Gimmic_UpTenkey");
		Game.Type("かめ");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(0.6f);
		Play.Taps("BtnClose", "ZoomWakame", "ItemWakame");
		Play.AssertCleared(15);
	}
}
