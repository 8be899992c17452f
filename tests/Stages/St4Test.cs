using Xunit;

public class St4Test
{
	[Fact]
	public void SettingTheBoxButtonsOpensTheBoxForTheCatFoodThatClears()
	{
		Play.Start("st4");
		var catFood = Game.Find("ZoomCatFood");
		Assert.False(catFood.activeInHierarchy && catFood.collider.enabled);
		Play.Taps("Gimmic_UpBoxTenkey", "BoxTenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(catFood.collider.enabled);
		Play.Taps("BoxButton0", "BoxButton0", "BoxButton2", "BoxButton2", "BoxButton2", "BoxButton3", "BoxTenkeyOkBtn");
		Play.Taps("BoxTop", "ZoomCatFood", "Itemcat_food");
		Play.AssertCleared(4);
	}
}
