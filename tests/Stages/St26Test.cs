/*
 * Tests stage 26 in two ways. One test plays through kin's talk to the carrot, with the tenkey
 * refusing its untouched entry and opening the stump on the set one. The other checks that a
 * camera shake started during another still returns the camera to where it began.
 */
using UnityEngine;
using Xunit;

public class St26Test
{
	[Fact]
	public void WatchingKinSplitWoodThenTheTenkeyOpensTheStumpDoorForTheCarrot()
	{
		Play.Start("st26");
		Assert.False(Play.Hit("ZoomCarrot"));
		Play.Taps("BtnTwitterClose", "Character_kin");
		for (int i = 0; i < 10; i++) { Game.Tap("WordsAdbance"); Game.Wait(0.8f); }
		Play.Taps("WordsClose", "Gimmic_UpTenkey", "TenkeyOkBtn");
		Game.Wait(0.8f);
		Assert.False(Game.Find("ZoomCarrot").collider.enabled);
		Play.Taps("TenkeyBtnUp0", "TenkeyBtnUp0");
		for (int i = 0; i < 4; i++) Game.Tap("TenkeyBtnDown1");
		Play.Taps("TenkeyBtnUp2", "TenkeyOkBtn");
		Game.Wait(3f);
		Play.Taps("WordsClose", "Gimmic_UpStamp", "ZoomCarrot", "ItemCarrot");
		Play.AssertCleared(26);
	}

	[Fact]
	public void AShakeStartedDuringAnotherLeavesTheCameraWhereItWas()
	{
		Play.Start("st26");
		var camera = Camera.main.transform;
		// The position is taken before either shake, so the final check compares against the
		// resting spot, not a point reached mid-shake.
		var at = camera.localPosition;
		Singleton<PlayerAction>.Instance.SmallShakeEffect();
		Game.Wait(0.1f);
		Singleton<PlayerAction>.Instance.SmallShakeEffect();
		Game.Wait(0.5f);
		Assert.Equal(at, camera.localPosition);
	}
}
