using Xunit;

public class St15Test
{
	[Fact]
	public void TheAnswerFreesTheTurtleThatLeavesTheWakameThatClears()
	{
		Play.Start("st15");
		Assert.False(Game.Find("ItemWakame").activeInHierarchy);
		Game.Tap("Gimmic_UpTenkey");
		Game.Type("いか");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Game.Find("ZoomWakame").collider.enabled);
		Game.Type("かめ");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(0.6f);
		Play.Taps("BtnClose", "Gimmic_UpRiver", "ZoomWakame", "ItemWakame");
		Play.AssertCleared(15);
	}
}
