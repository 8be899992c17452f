/*
 * Plays stage 12: talking to momo and taking the memo, cutting it with the scissors, then entering
 * the tenkey answer uncovers the cheese that clears.
 */
using UnityEngine;
using Xunit;

public class St12Test
{
	[Fact]
	public void CuttingTheMemoWithMomosScissorsGivesTheAnswerThatOpensTheCheese()
	{
		Play.Start("st12");
		Assert.False(Play.Hit("ZoomCheese"));
		Game.Tap("Character_momo");
		for (int i = 0; i < 5; i++) Game.Tap("WordsAdbance");
		Play.Taps("WordsClose", "Gimmic_UpField", "ZoomMemo", "Itemsmemo", "BtnClose");
		Play.Taps("UseItem2", "UseItem2", "UseItem1");	// メモを開いて、はさみを選ぶ
		// A swipe of 200 with the scissors selected cuts the memo, changing its sprite to
		// st12_memo_2.
		Game.Swipe("Itemsmemo", 200);
		Assert.Contains("st12_memo_2", Singleton<ItemManager>.Instance.SpriteName);
		Play.Taps("BtnClose2", "Gimmic_UpTenkey");
		Game.Type("とうふ");
		Game.Tap("TenkeyOkBtn");
		Game.Wait(1f);
		// A wrong word leaves the cheese untappable, and the right one opens it.
		Assert.False(Play.Hit("ZoomCheese"));
		Game.Type("チーズ");
		Play.Taps("TenkeyOkBtn", "BtnClose", "ZoomCheese", "ItemsCheese");
		Play.AssertCleared(12);
	}
}
