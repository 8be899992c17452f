using Xunit;

public class St8Test
{
	[Fact]
	public void SettingTheThreeBlocksAndTypingTheWordOpensTheGrillWithTheFish()
	{
		Play.Start("st8");
		Game.Tap("WordsClose");
		Play.Taps("ZoomBIG", "symbol_big_1", "ZoomDEN", "symbol_den_1", "ZoomGAR", "symbol_gar_1");
		Play.Taps("UseItem1", "SetBIG", "UseItem2", "SetDEN", "UseItem3", "SetGAR");
		Game.Tap("Gimmic_UpTenkey");
		Game.Type("GARDEN");
		Play.Taps("TenkeyOkBtn", "BtnClose", "OpenGrill", "ZoomFish", "ItemFish");
		Play.AssertCleared(8);
	}
}
