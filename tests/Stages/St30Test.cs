/*
 * Plays the last stage: the tenkey refuses its untouched entry and opens on the set one. Four
 * seconds after the canned peach is taken, the test checks the clear record, the clear post and
 * the loaded ED scene directly instead of with Play.AssertCleared.
 */
using UnityEngine;
using Xunit;

public class St30Test
{
	[Fact]
	public void TheTenkeyOpensThePeachAndTheCannedPeachFadesToWhiteIntoTheEnding()
	{
		Play.Start("st30");
		Assert.False(Play.Hit("ZoomCanned"));
		Play.Taps("WordsClose", "Gimmic_UpTenkey", "TenkeyOkBtn");
		Assert.False(Play.Hit("ZoomCanned"));
		Game.Wait(0.8f);
		Play.Taps("TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp0", "TenkeyBtnUp1");
		for (int i = 0; i < 3; i++) Game.Tap("TenkeyBtnDown2");
		Play.Taps("TenkeyOkBtn", "BtnClose", "ZoomCanned", "ItemCanned");
		Game.Wait(4f);
		Assert.Empty(Engine.Errors);
		Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage30"));
		Assert.True(Play.Posted("momo/clear_update.php", "clearstage=30"));
		Assert.Equal("ED", Application.loadedLevelName);
	}
}
