using Xunit;

public class St5Test
{
	[Fact]
	public void TheGrillsHammerBreaksTheWoodBoxForTheSeedThatClears()
	{
		Play.Start("st5");
		Play.Taps("ZoomScoop", "Itemscope", "UseItem1", "HintMark", "BtnClose");
		Play.Taps("TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnDown1", "TenkeyBtnUp2", "TenkeyBtnUp2", "TenkeyOkBtn");
		Play.Taps("OpenGrill", "ZoomHummer", "Itemhammer", "UseItem2");
		for (int i = 0; i < 4; i++) { Game.Tap("WoodBox"); Game.Wait(0.4f); }
		Game.Wait(0.6f);
		Play.Taps("ZoomSeed", "Itemseed");
		Play.AssertCleared(5);
	}
}
