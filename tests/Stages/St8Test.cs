/*
 * Plays stage 8 to its clear: the three blocks picked up are set at the river. The tenkey refuses
 * GRADEN, leaving the grill locked, and takes GARDEN, which opens it for the fish.
 */
using Xunit;

public class St8Test
{
	[Fact]
	public void SettingTheThreeBlocksAndTypingTheWordOpensTheGrillWithTheFish()
	{
		Play.Start("st8");
		Assert.False(Play.Hit("ZoomFish"));
		Game.Tap("WordsClose");
		Play.Taps("ZoomBIG", "symbol_big_1", "ZoomDEN", "symbol_den_1", "ZoomGAR", "symbol_gar_1");
		Play.Taps("Gimmic_UpRiver", "UseItem1", "SetBIG", "UseItem2", "SetDEN", "UseItem3", "SetGAR", "BtnClose", "Gimmic_UpTenkey");
		Game.Type("GRADEN");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Game.Find("OpenGrill").collider.enabled);
		Game.Type("GARDEN");
		Play.Taps("TenkeyOkBtn", "BtnClose", "OpenGrill", "ZoomFish", "ItemFish");
		Play.AssertCleared(8);
	}
}
