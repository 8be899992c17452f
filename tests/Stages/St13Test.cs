/*
 * Plays stage 13: two memos, swiping the sand and the box tenkey open the box, and the tofu inside
 * clears.
 */
using UnityEngine;
using Xunit;

public class St13Test
{
	[Fact]
	public void ThreeMemosOpenTheBoxAndTheTofuClearsWithAFullBox()
	{
		Play.Start("st13");
		Assert.False(Play.Hit("ZoomTofu"));
		Play.Taps("ZoomMemo1", "Itemsmemo1", "Character_momo", "WordsAdbance", "BtnClose2");
		// Three swipes back and forth on the sand, then 0.3 s, bring up memo 3.
		foreach (var dx in new[] { -200f, 200f, -200f }) Game.Swipe("Sand", dx);
		Game.Wait(0.3f);
		Play.Taps("ZoomMemo3", "Itemsmemo3", "Gimmic_UpBoxTenkey");
		Game.Type("さかな");
		Game.Tap("BoxTenkeyOkBtn");
		Game.Wait(1f);
		Assert.False(Play.Hit("ZoomTofu"));
		Game.Type("とうふ");
		Play.Taps("BoxTenkeyOkBtn", "BoxTop", "ZoomTofu", "ItemsTofu");
		// Taking the tofu must put this line in the words text.
		Assert.Equal("これ以上は持てないわ", Singleton<SerifManager>.Instance.wordsText.text);
		Play.AssertCleared(13);
	}
}
