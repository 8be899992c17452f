using Xunit;

public class St23Test
{
	static bool Hit(string name) { var g = Game.Find(name); return g.activeInHierarchy && g.collider.enabled; }

	[Fact]
	public void PullingTheNailsInOrderGivesTheNailThatClears()
	{
		Play.Start("st23");
		Assert.False(Hit("ItemNeedle"));
		Play.Taps("ZoomHummer", "ItemHummer", "Gimmic_UpBoard", "UseItem1", "OnBoardNeedle0", "OnBoardNeedle1", "OnBoardNeedle2");
		Assert.False(Hit("ZoomNeedle"));
		Game.Wait(0.8f);
		Play.Taps("OnBoardNeedle2", "OnBoardNeedle0", "OnBoardNeedle1", "ZoomNeedle", "ItemNeedle");
		Play.AssertCleared(23);
	}
}
