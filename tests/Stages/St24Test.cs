using Xunit;

public class St24Test
{
	[Fact]
	public void TheStickShowsTheCodeThatFreesTheAnchorThatClears()
	{
		Play.Start("st24");
		Play.Taps("ZoomStick", "ItemStick", "Gimmic_UpWay", "UseItem1", "SetStick", "WordsClose", "BtnClose");
		Play.Taps("Tenkeybtn3", "Tenkeybtn1", "Tenkeybtn4", "Tenkeybtn1", "Tenkeybtn5");
		Play.Taps("ZoomAncher", "ItemAncher");
		Play.AssertCleared(24);
	}
}
