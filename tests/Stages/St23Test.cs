/*
 * Plays stage 23 to its clear: with the hammer, nails pulled in the order 0, 1, 2 leave the nail
 * out of reach, and after a wait the order 2, 0, 1 releases it.
 */
using Xunit;

public class St23Test
{
	[Fact]
	public void PullingTheNailsInOrderGivesTheNailThatClears()
	{
		Play.Start("st23");
		Assert.False(Play.Hit("ItemNeedle"));
		Play.Taps("ZoomHummer", "ItemHummer", "Gimmic_UpBoard", "UseItem1", "OnBoardNeedle0", "OnBoardNeedle1", "OnBoardNeedle2");
		Assert.False(Play.Hit("ZoomNeedle"));
		Game.Wait(0.8f);
		Play.Taps("OnBoardNeedle2", "OnBoardNeedle0", "OnBoardNeedle1", "ZoomNeedle", "ItemNeedle");
		Play.AssertCleared(23);
	}
}
