// The UI inside every stage, played in stage 1, and the big banner of the joint panel.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class UITest
{
	/// <summary>
	/// Both shortcuts fetch the singleton on each use instead of caching it, so after a test starts
	/// another stage they reach the instance current then.
	/// </summary>
	static UIManager UI { get { return Singleton<UIManager>.Instance; } }
	static SerifManager Serif { get { return Singleton<SerifManager>.Instance; } }

	/// <summary>Stage 1 with its opening conversation read and closed.</summary>
	static void StartStage1(bool keepPrefs = false)
	{
		// keepPrefs goes to Play.Start; tests that write PlayerPrefs before starting pass true so
		// those values reach the stage.
		Play.Start("st1", keepPrefs);
		Play.Taps("WordsAdbance", "WordsAdbance", "WordsClose");
	}

	[Fact]
	public void HintAsksUntilAnsweredThenShowsThisStagesHintPage()
	{
		StartStage1();
		// The hint post is expected from the stage start alone, before any hint button is touched.
		Assert.True(Play.Posted("momo/hint_update.php"));
		Play.Taps("BtnHint");
		Assert.True(UI.hintAskUI.gameObject.activeSelf);
		Assert.True(UI.hintAsk[0].gameObject.activeSelf);
		Play.Taps("CloseHintAskUI");
		Assert.False(UI.hintAskUI.gameObject.activeSelf);

		// The question runs through the hintAsk pages: LookAtAnswer opens page 1 and NotLookAnswer
		// page 2. StillAnswer goes back to page 1, and FinalNotLookAnswer stores NoReviw and
		// closes the panel.
		Play.Taps("BtnHint", "BtnLookAtAnswer");
		Assert.False(UI.hintAsk[0].gameObject.activeSelf);
		Assert.True(UI.hintAsk[1].gameObject.activeSelf);
		Play.Taps("BtnNotLookAnswer");
		Assert.True(UI.hintAsk[2].gameObject.activeSelf);
		Play.Taps("BtnStillAnswer");
		Assert.True(UI.hintAsk[1].gameObject.activeSelf);
		Assert.False(UI.hintAsk[2].gameObject.activeSelf);
		Play.Taps("BtnNotLookAnswer", "BtnFinalNotLookAnswer");
		Assert.Equal("NoReviw", PlayerPrefs.GetString("AnswerReview"));
		Assert.False(UI.hintAskUI.gameObject.activeSelf);

		// Once the question is answered, BtnHint shows the hint web view instead of asking. Its
		// URL carries stage=1 between ampersands.
		var hint = Game.Get<WebViewObject>("webViewObjectMenu");
		Assert.StartsWith("http://ads.example/momo/hint_android.php?", hint.url);
		Assert.Contains("&stage=1&", hint.url);
		Assert.False(hint.visibility);
		Play.Taps("BtnHint");
		Assert.True(hint.visibility);
		Play.Taps("BtnHintClose");
		Assert.False(hint.visibility);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShareOpensTwitterAndLineWithTheServersTextAndSharesTheImage()
	{
		StartStage1();
		// lineurl is set before the panel opens, since the LINE message checked below ends with
		// it.
		PlayerPrefs.SetString("lineurl", "http://app.example/momo");
		Play.Taps("BtnShowTwitterUI");
		Assert.True(UI.twitterUI.activeSelf);

		// Tweeting opens the Twitter intent with the escaped message, where the score is 0 in a
		// fresh stage 1. It then stores tweet as true and posts com=1.
		Play.Taps("BtnTwitter");
		Game.Wait(0.5f);
		var text = "『謎解き桃太郎 〜鬼ヶ島からの脱出〜』で桃から脱出した！スコアは0点！";
		Assert.Equal("https://twitter.com/intent/tweet?&text=" + WWW.EscapeURL(text), Application.openedURLs.Last());
		Assert.Equal("true", PlayerPrefs.GetString("tweet"));
		Assert.True(Play.Posted("momo/twitter/str_a.php", "com=1"));

		Play.Taps("BtnLine");
		Game.Wait(0.5f);
		Assert.Equal("http://line.me/R/msg/text/?" + WWW.EscapeURL("『脱出ゲーム 脱出ゲーム 謎解き桃太郎 〜鬼ヶ島からの脱出〜』アプリ！！→http://app.example/momo"),
			Application.openedURLs.Last());
		Assert.Equal("true", PlayerPrefs.GetString("DoLine"));

		// The shared list is emptied first so Assert.Single sees only the image share. That
		// share's text is the message plus the path of the saved screenshot, one of SSName0 to
		// SSName2.
		SocialConnector.shared.Clear();
		Play.Taps("BtnImageTweet");
		Game.Wait(0.5f);
		Assert.Equal("『謎解き桃太郎 〜鬼ヶ島からの脱出〜』で鬼ヶ島からの脱出に挑戦中！  " + Application.persistentDataPath + "/" + UI.Social.p_path,
			Assert.Single(SocialConnector.shared));
		Assert.Matches("^SSName[0-2].png$", UI.Social.p_path);
		Assert.False(UI.twitterUI.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(7, "ura", 1)]
	[InlineData(16, "kin", 2)]
	[InlineData(26, "momo", 0)]
	public void TheSharePanelOpensAtTheStartOfStages7_16_26AndCloses(int stage, string chara, int shot)
	{
		// Each row gives a stage, the character on the panel and the screenshot it shares. While
		// the panel is open the hint button's collider is off.
		Play.Start("st" + stage);
		Assert.True(UI.twitterUI.activeSelf);
		Assert.Equal("SSName" + shot + ".png", UI.Social.p_path);
		Assert.Equal("share_chara_" + chara, Game.Get<tk2dSprite>("twitterChara").GetCurrentSpriteDef().name);
		Assert.False(Game.Find("BtnHint").collider.enabled);

		Play.Taps("BtnTwitterClose");
		Assert.False(UI.twitterUI.activeSelf);
		Assert.True(Game.Find("BtnHint").collider.enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ReportMailsSupportAndReviewOpensTheStore()
	{
		StartStage1();
		PlayerPrefs.SetString("reviewurl", "market://details?id=app.example.momo");
		Play.Taps("BtnMenu", "BtnReport");
		Game.Wait(0.5f);
		// EscapeURL writes spaces as +, so the expected subject swaps them for %20 before the
		// version suffix.
		Assert.Equal("mailto:support@mail.example?subject=" + WWW.EscapeURL("脱出ゲーム 謎解き桃太郎 〜鬼ヶ島からの脱出〜：不具合報告").Replace("+", "%20") + "ver102",
			Application.openedURLs.Last());
		Play.Taps("BtnReview");
		Game.Wait(0.5f);
		Assert.Equal("market://details?id=app.example.momo", Application.openedURLs.Last());
		Assert.Equal("Fin", PlayerPrefs.GetString("ReviewFin"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ClearRateMeterScalesWithClearedStagesAndStarsAFullArea()
	{
		// Nine clears are written before the start and kept with keepPrefs: true, so the meter is
		// built from them.
		for (int i = 1; i <= 9; i++) PlayerPrefs.SetString("ClearStage" + i, "Clear");
		StartStage1(keepPrefs: true);
		// The expected scales are read from the UI's own scaleTimes tables at the indices nine
		// clears select, so the table values themselves are not pinned.
		var gage = Layout.Get<tk2dSprite[]>(UI, "meterGage");
		Assert.Equal(Layout.Get<float[]>(UI, "scaleTimes0")[6], gage[0].scale.x);
		Assert.Equal(Layout.Get<float[]>(UI, "scaleTimes1")[3], gage[1].scale.x);
		Assert.Equal(Layout.Get<float[]>(UI, "scaleTimes1")[0], gage[2].scale.x);
		var star = Layout.Get<tk2dSprite[]>(UI, "clearStar");
		Assert.True(star[0].renderer.enabled);
		Assert.False(star[1].renderer.enabled);

		// ClearRateBtn toggles the meter and its sprite: mater_btn_close while open, mater_btn
		// while shut.
		var meter = Layout.Get<GameObject>(UI, "clearRateUI");
		Play.Taps("ClearRateBtn");
		Assert.True(meter.activeSelf);
		Assert.Equal("mater_btn_close", UI.clearRateBtn.GetCurrentSpriteDef().name);
		Play.Taps("ClearRateBtn");
		Assert.False(meter.activeSelf);
		Assert.Equal("mater_btn", UI.clearRateBtn.GetCurrentSpriteDef().name);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TerminalShowsTwoAppsAndAsksBeforeOpeningOne()
	{
		StartStage1();
		// The seed fixes which two icons appear; the test only needs two different names from
		// InductIcon0 to InductIcon3.
		UnityEngine.Random.seed = 3;
		Play.Taps("Gimmic_UpInduction");
		var icons = UI.inductionIcon.Select(i => i.GetCurrentSpriteDef().name).ToArray();
		Assert.All(icons, n => Assert.Matches("^InductIcon[0-3]$", n));
		Assert.NotEqual(icons[0], icons[1]);
		Assert.All(UI.inductionIcon, i => Assert.True(i.renderer.enabled));

		// The words are saved before the tap to check that they come back after either answer.
		var text = Serif.wordsText.text;
		Play.Taps("InductIcon1");
		Assert.Equal(Serif.Serif["IconTap0"], Serif.wordsText.text);
		Assert.All(UI.askBtn, b => Assert.True(b.gameObject.activeSelf));
		Play.Taps("GoToLink");
		// The URL index is the digit after the ten letters of InductIcon: for InductIcon2,
		// icons[1][10] is '2', and '2' - '0' selects iconURL[2].
		Assert.Equal(UI.iconURL[icons[1][10] - '0'], Assert.Single(Application.openedURLs));
		Assert.Equal(text, Serif.wordsText.text);
		Assert.All(UI.askBtn, b => Assert.False(b.gameObject.activeSelf));

		Play.Taps("InductIcon0");
		Assert.Equal(Serif.Serif["IconTap0"], Serif.wordsText.text);
		// NoThank restores the words without opening a link, so GoToLink's URL is still the only
		// one.
		Play.Taps("NoThank");
		Assert.Equal(text, Serif.wordsText.text);
		Assert.Single(Application.openedURLs);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ItemBoxHoldsThreeSelectsOneAndLetsAUsedItemGo()
	{
		StartStage1();
		var items = Singleton<ItemManager>.Instance;
		// Item1 to Item3 get peach, dango and kibi, while Item0 shows apple, so picking up 0, 1
		// and 2 fills the box as apple, peach, dango.
		foreach (var (n, s) in new[] { (1, "peach"), (2, "dango"), (3, "kibi") }) Layout.Sprite("Item" + n, s);
		for (int n = 0; n < 3; n++) items.ItemGet(n, false);
		Assert.Equal(new[] { "apple", "peach", "dango" }, items.SpriteName);
		Assert.All(items.UseItemSprite, s => Assert.True(s.renderer.enabled));

		// A fourth pickup is refused with the full-box line, and Item3 stays in the scene to be
		// taken later.
		items.ItemGetAction(3, Game.Find("Item3"));
		Assert.Equal("これ以上は持てないわ", Serif.wordsText.text);
		Assert.True(Game.Find("Item3").activeSelf);
		Assert.DoesNotContain("kibi", items.SpriteName);
		Game.Wait(1f);

		Play.Taps("UseItem1");
		Assert.Equal("item_box_on", items.UseItemBoxSprite[0].GetCurrentSpriteDef().name);
		Assert.Equal("apple", items.GetUsingItemName());
		Play.Taps("UseItem2");
		Assert.Equal("item_box_off", items.UseItemBoxSprite[0].GetCurrentSpriteDef().name);
		Assert.Equal("item_box_on", items.UseItemBoxSprite[1].GetCurrentSpriteDef().name);
		Assert.Equal("peach", items.GetUsingItemName());

		Assert.True(items.UseItemCheck("peach"));
		// Letting peach go empties its slot to "" and clears the item in use. The next pickup
		// fills that freed middle slot, so kibi lands at index 1 and Item3 is hidden.
		items.UseItemViewDisable("peach");
		Assert.Equal(new[] { "apple", "", "dango" }, items.SpriteName);
		Assert.False(items.UseItemSprite[1].renderer.enabled);
		Assert.Equal("", items.GetUsingItemName());
		items.ItemGetAction(3, Game.Find("Item3"));
		Assert.Equal("kibi", items.SpriteName[1]);
		Assert.False(Game.Find("Item3").activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ConversationAdvancesAndClosesWithTheSpeakersPictureAndName()
	{
		Play.Start("st1");
		Assert.True(Serif.words.activeSelf);
		Assert.Equal(Serif.Serif["開始Serif0"], Serif.wordsText.text);
		Assert.Equal("chara_serifu_momo_2", Serif.character.spriteName);
		Assert.Equal("UI_name_momo", Serif.namePlate.spriteName);
		Assert.True(Serif.namePlate.gameObject.activeSelf);
		Play.Taps("WordsAdbance");
		Assert.Equal("このまま置いては帰れないわ。", Serif.wordsText.text);
		Play.Taps("WordsAdbance");
		Assert.Equal(Serif.Serif["開始Serif2"], Serif.wordsText.text);
		Assert.Equal("chara_serifu_momo_1", Serif.character.spriteName);
		Assert.False(Game.Find("WordsAdbance").activeSelf);
		// SetCharacter takes a character name and a picture number, and changes the picture and
		// the name plate together.
		Serif.SetCharacter("ura", 1);
		Assert.Equal("chara_serifu_ura_1", Serif.character.spriteName);
		Assert.Equal("UI_name_ura", Serif.namePlate.spriteName);
		Play.Taps("WordsClose");
		Assert.False(Serif.words.activeSelf);
		Assert.True(Game.Find("LeftArrow").activeSelf);
		Assert.Empty(Engine.Errors);

		// The same opening key shows momo_1 in stage 2 instead of momo_2, so the picture does not
		// follow from the text key alone.
		Play.Start("st2");
		Assert.Equal(Serif.Serif["開始Serif0"], Serif.wordsText.text);
		Assert.Equal("chara_serifu_momo_1", Serif.character.spriteName);
	}

	[Fact]
	public void SoundManagerPlaysByClipNameMutesAndWarnsOnAnUnknownName()
	{
		Play.Start("st1");
		// A SoundManager is added and given one BGM and two SE clips, so the test controls which
		// names exist.
		var sound = Layout.Add<SoundManager>("SoundManager");
		Layout.Set(sound, "bgm_list", new[] { Clip(new BGM(), "bgm_stage") });
		Layout.Set(sound, "se_list", new[] { Clip(new SE(), "se_door"), Clip(new SE(), "se_item") });

		sound.PlayBGM("bgm_stage");
		sound.PlaySE("se_door");
		Assert.Contains("Sound bgm_stage", Play.Log);
		Assert.Contains("Sound se_door", Play.Log);
		Assert.True(sound.IsPlaySE("se_door"));
		Assert.False(sound.IsPlaySE("se_item"));
		var bgm = Layout.Get<AudioSource>(sound, "bgm_source");
		Assert.True(bgm.loop && bgm.isPlaying);

		// Muting both channels brings the volumes to 0, checked after a short wait.
		sound.bgm_mute = sound.se_mute = true;
		Game.Wait(0.1f);
		Assert.Equal(0f, bgm.volume);
		Assert.All(Layout.Get<AudioSource[]>(sound, "se_source"), s => Assert.Equal(0f, s.volume));

		sound.PlayBGM("bgm_none");
		sound.PlaySE("se_none");
		Assert.Contains("Warning: BGMName \"bgm_none\" Not Found", Play.Log);
		Assert.Contains("Warning: SEName \"se_none\" Not Found", Play.Log);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Gives a BGM or SE entry an AudioClip with the given name and returns that entry, so the
	/// lists can be built inline.
	/// </summary>
	static T Clip<T>(T sound, string name)
	{
		Layout.Set(sound, "clip", new AudioClip { name = name });
		return sound;
	}

	/// <summary>
	/// Goes from the AdManager on the Ad object to the named AdWebViewBanner field, then to that
	/// banner's web view.
	/// </summary>
	static WebViewObject Banner(string field) { return Layout.Get<WebViewObject>(Layout.Get<AdWebViewBanner>(Game.Get<AdManager>("Ad"), field), "webViewObjectBanner"); }

	[Fact]
	public void WithAdsOnTheStageShowsTheFooterAndIconAndAfterTheClearTheBigBanner()
	{
		// Ads are switched on and AnswerReview preset, with prefs kept, so BtnHint goes straight
		// to the hint page.
		PlayerPrefs.SetString("adEnable", "adon");
		PlayerPrefs.SetString("AnswerReview", "ReviewOK");
		StartStage1(true);
		bool Shown() { return Banner("footerBanner").visibility && Game.Get<WebViewObject>("webViewObjectIcon").visibility; }
		Assert.True(Shown());
		Play.Taps("BtnHint");
		// The footer banner and icon hide while the hint is open and come back when it closes.
		Assert.False(Banner("footerBanner").visibility || Game.Get<WebViewObject>("webViewObjectIcon").visibility);
		Play.Taps("BtnHintClose");
		Assert.True(Shown());

		// After a clear the big banner shows along with the Rectangle object, and closing it hides
		// both.
		Play.ClearStage1(true);
		var banner = Banner("bigBanner");
		Assert.True(Game.Find("Rectangle").activeSelf);
		Assert.True(banner.visibility);
		Play.Taps("CloseBigBannerBtn");
		Assert.False(Game.Find("Rectangle").activeSelf);
		Assert.False(banner.visibility);

		// With adoff the same clear leaves no WebViewObject visible in the scene.
		PlayerPrefs.SetString("adEnable", "adoff");
		Play.ClearStage1(true);
		Assert.DoesNotContain(Engine.Objects, g => g.GetComponent<WebViewObject>() is WebViewObject w && w.visibility);
		Assert.Empty(Engine.Errors);
	}
}
