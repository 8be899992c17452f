/*
 * Plays stage 27 to its clear: the box refuses すいか and opens on かき. The powder and then the
 * watering can, each followed by Seeding on the field, grow the kaki.
 */
using Xunit;

public class St27Test
{
	[Fact]
	public void TheTypedWordOpensTheBoxAndThePowderAndWaterGrowTheKakiTree()
	{
		Play.Start("st27");
		Assert.False(Play.Hit("ZoomKaki"));
		Play.Taps("ZoomWatering", "ItemWatering", "Gimmic_UpBoxTenkey");
		Game.Type("すいか");
		Assert.False(Play.Hit("BoxTop"));
		Game.Wait(0.8f);
		Game.Type("かき");
		Play.Taps("BoxTop", "ZoomPowder", "ItemPowder", "BtnClose");
		Play.Taps("Gimmic_UpField", "UseItem2", "Seeding", "UseItem1", "Seeding");
		Game.Wait(1.5f);
		Play.Taps("ZoomKaki", "ItemKaki");
		Play.AssertCleared(27);
	}
}
