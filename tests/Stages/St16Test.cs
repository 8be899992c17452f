/*
 * Plays stage 16 to its clear: the rope stays out of reach through the talk and after a box entry
 * of one BoxButton0 press. It comes within reach once the next presses open the box.
 */
using Xunit;

public class St16Test
{
	[Fact]
	public void AfterTheTalkTheColouredBoxGivesTheRopeThatClears()
	{
		Play.Start("st16");
		Assert.False(Play.Hit("ZoomRope"));
		Game.Tap("BtnTwitterClose");
		// Nineteen advances read the talk; the first and sixteenth are each followed by a wait
		// before the next tap.
		for (int i = 1; i <= 19; i++) { Game.Tap("WordsAdbance"); if (i == 1 || i == 16) Game.Wait(2.5f); }
		Assert.Contains("使えそうな物を探しましょう", Singleton<SerifManager>.Instance.wordsText.text);
		Play.Taps("WordsClose", "Gimmic_UpBoxTenkey", "BoxButton0", "BoxTenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomRope"));
		Game.Tap("BoxButton0");
		for (int i = 0; i < 5; i++) Game.Tap("BoxButton2");
		Play.Taps("BoxTenkeyOkBtn", "BoxTop", "ZoomRope", "ItemRope");
		Play.AssertCleared(16);
	}
}
