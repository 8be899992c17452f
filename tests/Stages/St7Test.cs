/*
 * Plays stage 7 to its clear: after the share panel and the talk, the three shells are picked up
 * and set in the box. The box refuses あさり and opens on ほたて for the scallop.
 */
using Xunit;

public class St7Test
{
	[Fact]
	public void SettingTheThreeShellsAndTypingTheWordOpensTheBoxWithTheScallop()
	{
		Play.Start("st7");
		Assert.False(Play.Hit("ZoomHotate"));
		Play.Taps("BtnTwitterClose", "WordsAdbance");
		Game.Wait(1.2f);
		for (int i = 0; i < 12; i++) Game.Tap("WordsAdbance");
		Game.Tap("WordsClose");
		Play.Taps("ZoomYellowShell", "Itemshell_Yellow", "ZoomWhiteShell", "Itemshell_white", "ZoomPinkShell", "Itemshell_pink");
		Play.Taps("Gimmic_UpBoxTenkey", "UseItem1", "SetYellowShell", "UseItem2", "SetWhitekShell", "UseItem3", "SetPinkShell");
		Game.Type("あさり");
		Game.Tap("BoxTenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomHotate"));
		Game.Type("ほたて");
		Play.Taps("BoxTenkeyOkBtn", "BoxTop", "ZoomHotate", "Itemhotate");
		Play.AssertCleared(7);
	}
}
