using Xunit;

public class St18Test
{
	[Fact]
	public void TheRodWithItsNeedleFishesUpTheBoardThatClears()
	{
		Play.Start("st18");
		Game.Tap("Gimmic_UpTenkey");
		Game.Type("ふね");
		Play.Taps("TenkeyOkBtn", "BtnClose", "ItemBox", "GetSao", "ZoomNeedle", "GetNeedle");
		Play.Taps("UseItem2", "SetNeedle", "UseItem1", "Character_ura", "WordsAdbance", "WordsAdbance", "WordsAdbance", "BtnClose2");
		UnityEngine.Random.seed = 0;	// 板が釣れる
		Game.Tap("Character_ura");
		Game.Wait(1.6f);
		Play.Taps("GetItem", "GetBoard");
		Play.AssertCleared(18);
	}
}
