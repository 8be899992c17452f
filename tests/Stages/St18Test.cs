/*
 * Plays stage 18 to its clear: the tenkey refuses うみ and accepts ふね, which opens the item box
 * holding the rod and needle. The rod is then used at ura, and the fixed seed decides the catch.
 */
using Xunit;

public class St18Test
{
	[Fact]
	public void TheRodWithItsNeedleFishesUpTheBoardThatClears()
	{
		Play.Start("st18");
		Assert.False(Play.Hit("GetBoard"));
		Game.Tap("Gimmic_UpTenkey");
		Game.Type("うみ");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ItemBox"));
		Game.Type("ふね");
		Play.Taps("TenkeyOkBtn", "BtnClose", "Gimmic_UpItemBox", "ItemBox", "ZoomSao", "GetSao", "BtnClose", "ZoomNeedle", "GetNeedle");
		Play.Taps("UseItem1", "UseItem1", "UseItem2", "SetNeedle");	// 竿を開いて、針を付ける
		Play.Taps("UseItem1", "Character_ura", "WordsAdbance", "WordsAdbance", "WordsAdbance", "BtnClose2");
		UnityEngine.Random.seed = 0;	// 板が釣れる
		Game.Tap("Character_ura");
		Game.Wait(1.6f);
		Play.Taps("GetItem", "GetBoard");
		Play.AssertCleared(18);
	}
}
