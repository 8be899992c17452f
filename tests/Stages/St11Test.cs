/*
 * Plays stage 11: after the mushroom and stone views, stepping the stones 2, 0, 1 shows the asari
 * that clears.
 */
using Xunit;

public class St11Test
{
	[Fact]
	public void SteppingTheStonesInTheMushroomsOrderShowsTheAsariThatClears()
	{
		Play.Start("st11");
		Assert.False(Play.Hit("ItemAsari"));
		Play.Taps("Gimmic_UpMash", "BtnClose", "Gimmic_UpStone");
		// Each stone tap gets 0.4 s, and each whole sequence 1.2 s more.
		void Step(params int[] order) { foreach (var n in order) { Game.Tap("SinkBlock" + n); Game.Wait(0.4f); } Game.Wait(1.2f); }
		Step(0, 1, 2);
		Assert.False(Play.Hit("ZoomAsari"));	// 違う順では石が戻るだけ
		Step(2, 0, 1);
		Play.Taps("ZoomAsari", "ItemAsari");
		Play.AssertCleared(11);
	}
}
