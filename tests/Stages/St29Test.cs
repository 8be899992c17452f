/*
 * Plays stage 29 to its clear: three tilts back and forth shake the sieve in the river for three
 * keys. Set as items 1, 2, 3 into slots 0 to 2, the keys leave the cookie shut; set as items 2, 3,
 * 1 they drop it.
 */
using Xunit;

public class St29Test
{
	[Fact]
	public void ShakingTheSieveGivesAKeyAndTheKeysInOrderDropTheCookie()
	{
		Play.Start("st29");
		Assert.False(Play.Hit("ZoomCookie"));
		Play.Taps("ZoomFurui", "ItemFurui", "Gimmic_UpRiver", "UseItem1", "InReverSamd");
		for (int i = 0; i < 3; i++) { Game.Tilt(1f); Game.Tilt(-1f); }
		Game.Wait(1f);
		Play.Taps("ZoomKey0", "ItemKey0", "ZoomKey1", "ItemKey1", "ZoomKey2", "ItemKey2", "BtnClose", "Gimmic_UpTenkey");
		Play.Taps("UseItem1", "SetKey0", "UseItem2", "SetKey1", "UseItem3", "SetKey2");
		Assert.False(Play.Hit("ZoomCookie"));
		Game.Wait(1f);
		Play.Taps("UseItem2", "SetKey0", "UseItem3", "SetKey1", "UseItem1", "SetKey2", "ZoomCookie", "ItemCookie");
		Play.AssertCleared(29);
	}
}
