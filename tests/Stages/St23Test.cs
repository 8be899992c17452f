using Xunit;

public class St23Test
{
	[Fact]
	public void PullingTheNailsInOrderGivesTheNailThatClears()
	{
		Play.Start("st23");
		Play.Taps("ZoomHummer", "ItemHummer", "UseItem1", "OnBoardNeedle2", "OnBoardNeedle0", "OnBoardNeedle1");
		Play.Taps("ZoomNeedle", "ItemNeedle");
		Play.AssertCleared(23);
	}
}
