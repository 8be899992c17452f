/*
 * Plays stage 20 to its clear: the riddle refuses ほし and drops the purse on せいざ, and the purse
 * used on the bird drops the compass base. A seeded catch at ura then gives the needle that
 * completes the compass.
 */
using Xunit;

public class St20Test
{
	[Fact]
	public void TheRiddlesDangoDropsTheCompassThatTheFishedNeedleCompletes()
	{
		Play.Start("st20");
		Assert.False(Play.Hit("GetCompass"));
		for (int i = 1; i <= 11; i++) { Game.Tap("WordsAdbance"); if (i == 3) Game.Wait(2.5f); }
		Play.Taps("WordsClose", "Character_momo", "WordsAdbance", "WordsAdbance", "WordsAdbance", "WordsAdbance");
		Game.Type("ほし");
		Game.Wait(1.2f);
		Assert.False(Play.Hit("Purse"));
		Game.Type("せいざ");	// 座っているのに空にあるもの
		Game.Wait(1.2f);
		Play.Taps("Purse", "BtnClose2", "UseItem1", "Bird");
		Game.Wait(2.2f);
		Play.Taps("FallCompass", "GetCompassBase");
		UnityEngine.Random.seed = 5;	// 針が釣れる
		Game.Tap("Character_ura");
		Game.Wait(1.6f);
		Play.Taps("ZoomCompassNeedle", "GetCompassNeedle", "UseItem1", "UseItem1", "UseItem2", "SetCompassNeedle", "GetCompass");
		Play.AssertCleared(20);
	}
}
