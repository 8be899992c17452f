/*
 * Plays stage 28 to its clear: the can used at the river waters the grass, and the test sends the
 * bee animation's three fade events itself. The clock refuses one press of button 0, then presses
 * 0, 1, 2, 2, 2 open the grill for the honey.
 */
using Xunit;

public class St28Test
{
	[Fact]
	public void TheWateredGrassFlowersAndTheClockOpensTheGrillForTheHoney()
	{
		Play.Start("st28");
		Assert.False(Play.Hit("ZoomHoney"));
		Play.Taps("zoomWatering", "ItemWatering", "UseItem1", "River", "BtnClose2");
		Play.Taps("Gimmic_UpGrass", "UseItem1", "GreenGrass");
		Game.Wait(2f);
		for (int i = 0; i < 3; i++) { Game.Event("BeenAnime", "HoneyFade" + i); Game.Wait(0.3f); }
		Play.Taps("BtnClose", "Gimmic_UpTenkey", "ClockBtn0", "TenkeyOkBtn");
		Assert.False(Play.Hit("OpenGrill"));
		Game.Wait(0.8f);
		Play.Taps("ClockBtn0", "ClockBtn1", "ClockBtn2", "ClockBtn2", "ClockBtn2", "TenkeyOkBtn", "BtnClose");
		Play.Taps("OpenGrill", "ZoomHoney", "ItemHoney");
		Play.AssertCleared(28);
	}
}
