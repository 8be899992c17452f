/*
 * Drives stage 2 and the stage select by named taps, then checks BtnManager's room index, its
 * gimmick and item views with their flags, the host's lists of shown and tappable objects, and
 * that nothing was logged as an error.
 */
using UnityEngine;
using Xunit;

// Taps reach the managers through PlayerAction, and BtnManager moves between rooms and views.
public class NavigationTest
{
	/// <summary>
	/// Opens stage 2 on fresh prefs and closes its opening words, so each test starts in room 0
	/// with no dialogue in the way.
	/// </summary>
	static BtnManager Start()
	{
		Play.Start("st2");
		Game.Tap("WordsClose");
		return Singleton<BtnManager>.Instance;
	}

	[Fact]
	public void ArrowsChangeTheRoom()
	{
		var btn = Start();
		// Once the words are closed, WordsClose must no longer be on the host's tappable list.
		Assert.DoesNotContain(Game.Shown(), l => l.StartsWith("can tap: ") && l.Contains("WordsClose"));
		Game.Tap("RightArrow");
		Assert.Equal(1, btn.stateNo);
		var shown = Game.Shown();
		Assert.Contains("shown: BgRoom1", shown);
		Assert.Contains("hidden: BgRoom0", shown);
		Assert.True(btn.stageState[1].activeSelf && !btn.stageState[0].activeSelf);
		// Two left taps from room 1 pass room 0 and wrap round to the last room, index
		// stageState.Length - 1.
		Game.Tap("LeftArrow");
		Game.Tap("LeftArrow");
		Assert.Equal(btn.stageState.Length - 1, btn.stateNo);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AGimmickViewOpensFromItsTapAndCloses()
	{
		var btn = Start();
		// Opening a gimmick swaps btn[0] for btn[2]; BtnClose brings btn[0] and btn[1] back.
		Game.Tap("Gimmic_UpInduction");
		Assert.True(btn.gimmicUpFlg && Game.Find("UpInduction").activeSelf && btn.btn[2].activeSelf && !btn.btn[0].activeSelf);
		Game.Tap("BtnClose");
		Assert.False(btn.gimmicUpFlg || Game.Find("UpInduction").activeSelf);
		Assert.True(btn.btn[0].activeSelf && btn.btn[1].activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnItemIsPickedUpSelectedOpenedWithItsDescriptionAndClosed()
	{
		var btn = Start();
		var items = Singleton<ItemManager>.Instance;
		var serif = Singleton<SerifManager>.Instance;
		Play.Taps("ZoomScoop", "Itemscoop");
		Assert.Equal("scoop", items.SpriteName[0]);
		Assert.False(btn.gimmicItemUpFlg);
		// The first tap on a held item only selects it, and the second tap on the same slot opens
		// its view.
		Game.Tap("UseItem1");
		Assert.Equal("scoop", items.GetUsingItemName());
		// The words are blanked first, so the check after the second tap shows that tap wrote the
		// item's description.
		serif.SetText("");
		Game.Tap("UseItem1");
		Assert.True(btn.gimmicItemUpFlg && btn.gimmicItemUpName == "scoop" && btn.btn[4].activeSelf);
		Assert.NotEqual("", serif.wordsText.text);
		Game.Tap("BtnClose2");
		Assert.False(btn.gimmicItemUpFlg || btn.btn[4].activeSelf);
		Assert.Equal("", items.GetUsingItemName());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ATapReachesOnlyWhatTheSceneHoldsAndTheHostShowsWhatCanBeTapped()
	{
		Play.Start("StageSelect");
		Assert.Throws<KeyNotFoundException>(() => Game.Tap("NoSuchThing"));
		// The line is "can tap: " (9 characters) followed by comma-separated names; on fresh prefs
		// st1 is open and st2 is not.
		var canTap = Game.Shown().Single(l => l.StartsWith("can tap: ")).Substring(9).Split(", ");
		Assert.Contains("st1", canTap);
		Assert.DoesNotContain("st2", canTap);
		Assert.DoesNotContain("CloseBigBannerBtn", canTap);	// UIManager の空き参照（プレースホルダー）
		Game.Tap("CloseBigBannerBtn");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TapsUnderTheDefenceDoNothing()
	{
		var btn = Start();
		// While the defence is on, room and gimmick taps leave stateNo and gimmicUpFlg as they
		// were; DisableDefece ends it.
		btn.EnableDefence();
		Play.Taps("RightArrow", "Gimmic_UpInduction");
		Assert.Equal(0, btn.stateNo);
		Assert.False(btn.gimmicUpFlg);
		btn.DisableDefece();
		Game.Tap("RightArrow");
		Assert.Equal(1, btn.stateNo);
	}
}
