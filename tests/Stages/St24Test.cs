using Xunit;

public class St24Test
{
	static bool Hit(string name) { var g = Game.Find(name); return g.activeInHierarchy && g.collider.enabled; }

	[Fact]
	public void TheStickShowsTheCodeThatFreesTheAnchorThatClears()
	{
		Play.Start("st24");
		Assert.False(Hit("ItemAncher"));
		Play.Taps("ZoomStick", "ItemStick", "Gimmic_UpWay", "UseItem1", "SetStick", "BtnClose", "Gimmic_UpRiver");
		Play.Taps("Tenkeybtn3", "Tenkeybtn1", "Tenkeybtn4", "Tenkeybtn1", "Tenkeybtn6");
		Assert.False(Hit("ZoomAncher"));
		Game.Wait(0.8f);
		Play.Taps("Tenkeybtn3", "Tenkeybtn1", "Tenkeybtn4", "Tenkeybtn1", "Tenkeybtn5", "ZoomAncher", "ItemAncher");
		Play.AssertCleared(24);
	}
}
