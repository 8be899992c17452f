/*
 * Plays stage 5 to its clear: the scoop reveals the hint mark, and the tenkey unlocks the grill
 * only on the set entry. The hammer found in the grill then breaks the wood box in four hits for
 * the seed.
 */
using Xunit;

public class St5Test
{
	[Fact]
	public void TheGrillsHammerBreaksTheWoodBoxForTheSeedThatClears()
	{
		Play.Start("st5");
		Assert.False(Play.Hit("ZoomSeed"));
		Play.Taps("ZoomScoop", "Itemscope", "UseItem1", "HintMark", "BtnClose", "Gimmic_UpTenkey", "TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Game.Find("OpenGrill").collider.enabled);
		Play.Taps("TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnDown1", "TenkeyBtnUp2", "TenkeyBtnUp2", "TenkeyOkBtn");
		Play.Taps("BtnClose", "OpenGrill", "ZoomHummer", "Itemhammer", "Gimmic_UpWoodBox", "UseItem2");
		for (int i = 0; i < 4; i++) { Game.Tap("WoodBox"); Game.Wait(0.4f); }
		Game.Wait(0.6f);
		Play.Taps("ZoomSeed", "Itemseed");
		Play.AssertCleared(5);
	}
}
