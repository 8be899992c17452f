using Xunit;

public class St9Test
{
	[Fact]
	public void TheColourTenkeyOpensTheBottleWithTheSalt()
	{
		Play.Start("st9");
		int[] answer = { 3, 1, 4, 2 };
		for (int i = 0; i < 4; i++)
			for (int k = 0; k < answer[i]; k++) Game.Tap("TenkeyColorBtn" + i);
		Play.Taps("TenkeyOkBtn", "BottleCap", "Bottle", "ItemSalt");
		Play.AssertCleared(9);
	}
}
