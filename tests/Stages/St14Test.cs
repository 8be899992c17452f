using Xunit;

public class St14Test
{
	[Fact]
	public void TheStickBreaksTheRockAndTheGrillBakesThePotatoThatClears()
	{
		Play.Start("st14");
		for (int i = 0; i < 3; i++) { Game.Tap("BgLeavesShake1"); Game.Wait(1.2f); }
		Play.Taps("FallStick", "ItemStick", "UseItem1");
		for (int i = 0; i < 4; i++) Game.Tap("VillageRock");
		Game.Tap("Gimmic_UpTenkey");
		Game.Type("さかな");
		Play.Taps("TenkeyOkBtn", "BtnClose", "KettleCover", "ZoomPoteto", "ItemsPoteto");
		Play.Taps("OpenGrill", "UseItem1", "SetPoteto", "CloseGrill", "OpenGrill");
		Play.Taps("ZoomBornPoteto", "ItemsBornPoteto");
		Play.AssertCleared(14);
	}
}
