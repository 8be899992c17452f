/*
 * Plays stage 17 to its clear: after the talk and a leaf shake, the magnifier on the back tree
 * shows insect 3. The tenkey refuses one TenkeyBtn0 press, then takes counted presses that open
 * the tool box.
 */
using Xunit;

public class St17Test
{
	[Fact]
	public void TheInsectsColoursThroughTheMagnifierOpenTheTenkeyForTheToolBoxWhoseToolsClear()
	{
		Play.Start("st17");
		Assert.False(Play.Hit("ZoomToolBox"));
		Play.Taps("Character_momo", "WordsAdbance", "WordsAdbance", "WordsAdbance", "WordsAdbance", "BtnClose2", "BgLeavesShake0");
		Game.Wait(1f);
		Play.Taps("Gimmic_UpBackTree", "UseItem1", "ZoomInsect");
		Assert.True(Play.Hit("ForestInsect3") && Game.Find("ForestInsect3").renderer.enabled && !Game.Find("UpBackTree").activeSelf);
		Play.Taps("BtnClose", "Gimmic_UpTenkey", "TenkeyBtn0", "TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomToolBox"));
		// Each pair is a button index and a press count: two presses on button 0, one on 1, four
		// on 2.
		foreach (var (n, k) in new[] { (0, 2), (1, 1), (2, 4) })
			for (int i = 0; i < k; i++) Game.Tap("TenkeyBtn" + n);
		Play.Taps("TenkeyOkBtn", "BtnClose", "ZoomToolBox", "ToolBox", "ZoomTools");
		Play.AssertCleared(17);
	}
}
