/*
 * Plays stage 19 to its clear: the box from ura stays shut after BoxButton0 and BoxButton1, and
 * further presses of 1 and 3 let it open on the cloth.
 */
using Xunit;

public class St19Test
{
	[Fact]
	public void TheBoxFromUraOpensOnItsButtonsAndTheClothClears()
	{
		Play.Start("st19");
		Assert.False(Play.Hit("ItemCloth"));
		Play.Taps("Character_ura", "WordsAdbance", "WordsAdbance", "WordsAdbance", "BtnClose2");
		Play.Taps("UseItem1", "UseItem1", "BoxButton0", "BoxButton1");	// 箱をアイテムボックスから開く
		Assert.False(Play.Hit("ZoomCloth"));
		Play.Taps("BoxButton1", "BoxButton3", "BoxTop", "ZoomCloth", "ItemCloth");
		Play.AssertCleared(19);
	}
}
