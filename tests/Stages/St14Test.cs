/*
 * Plays stage 14: the shaken tree drops a stick that breaks the rock, the memo's answer opens the
 * kettle, and the grill bakes its potato to clear.
 */
using Xunit;

public class St14Test
{
	[Fact]
	public void TheStickBreaksTheRockAndTheGrillBakesThePotatoThatClears()
	{
		Play.Start("st14");
		Assert.False(Play.Hit("ZoomBornPoteto"));
		// Three shakes, each 1.2 s apart, drop the stick.
		for (int i = 0; i < 3; i++) { Game.Tap("BgLeavesShake1"); Game.Wait(1.2f); }
		Play.Taps("FallStick", "ItemStick", "Gimmic_UpVillageRock", "UseItem1");
		// Four taps with the stick break the rock in front of the memo.
		for (int i = 0; i < 4; i++) Game.Tap("VillageRock");
		Play.Taps("ZoomMemo", "Itemsmemo", "BtnClose", "Gimmic_UpTenkey");
		Game.Type("いぬ");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(1f);
		// A wrong word leaves the kettle cover untappable.
		Assert.False(Play.Hit("KettleCover"));
		Game.Type("さかな");
		Play.Taps("TenkeyOkBtn", "BtnClose", "KettleCover", "ZoomPoteto", "ItemsPoteto");
		Play.Taps("Gimmic_UpGrill", "OpenGrill", "UseItem2", "SetPoteto", "CloseGrill", "OpenGrill", "ZoomBornPoteto", "ItemsBornPoteto");
		Play.AssertCleared(14);
	}
}
