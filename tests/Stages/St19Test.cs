using Xunit;

public class St19Test
{
	[Fact]
	public void TheBoxFromUraOpensOnItsButtonsAndTheClothClears()
	{
		Play.Start("st19");
		Play.Taps("Character_ura", "WordsAdbance", "WordsAdbance", "WordsAdbance", "BtnClose2");
		Play.Taps("UseItem1", "UseItem1");	// 箱をアイテムボックスから開く
		Play.Taps("BoxButton0", "BoxButton1", "BoxButton1", "BoxButton3");
		Play.Taps("BoxTop", "ZoomCloth", "ItemCloth");
		Play.AssertCleared(19);
	}
}
