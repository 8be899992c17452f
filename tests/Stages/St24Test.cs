/*
 * Plays stage 24 to its clear: the stick set on the way shows the code. The river tenkey refuses
 * 3, 1, 4, 1, 6, and after a wait it takes 3, 1, 4, 1, 5, freeing the anchor.
 */
using Xunit;

public class St24Test
{
	[Fact]
	public void TheStickShowsTheCodeThatFreesTheAnchorThatClears()
	{
		Play.Start("st24");
		Assert.False(Play.Hit("ItemAncher"));
		Play.Taps("ZoomStick", "ItemStick", "Gimmic_UpWay", "UseItem1", "SetStick", "BtnClose", "Gimmic_UpRiver");
		Play.Taps("Tenkeybtn3", "Tenkeybtn1", "Tenkeybtn4", "Tenkeybtn1", "Tenkeybtn6");
		Assert.False(Play.Hit("ZoomAncher"));
		Game.Wait(0.8f);
		Play.Taps("Tenkeybtn3", "Tenkeybtn1", "Tenkeybtn4", "Tenkeybtn1", "Tenkeybtn5", "ZoomAncher", "ItemAncher");
		Play.AssertCleared(24);
	}
}
