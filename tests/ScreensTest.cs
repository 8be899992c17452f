/*
 * Walks the screens outside the stages as a player would: title, opening, stage select, the joint
 * panel after stage 1's clear, and the four endings. Timed waits let fades and typed lines finish
 * before each tap. Each test checks the loaded level, sprite names, opacity, enabled colliders and
 * the share URLs in Application.openedURLs, and that no error was logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTest
{
	[Fact]
	public void TitleStartGoesToTheOpeningAndSelectToTheStageSelect()
	{
		Play.Start("Title");
		Assert.True(Game.Find("BtnTwitter").collider.enabled);
		Assert.True(Game.Find("BtnLine").collider.enabled);
		Game.Tap("BtnStart");
		Game.Wait(1f);
		Assert.Equal("Op", Application.loadedLevelName);

		// A second start puts the game back on the title, so the select path starts from the same
		// state.
		Play.Start("Title");
		Game.Tap("BtnSelect");
		Game.Wait(1f);
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OpeningTapsThroughTheTextsToStage1()
	{
		Play.Start("Op");
		Game.Wait(0.2f);
		var text = Game.Get<tk2dSprite>("TextImage");
		// Each tap moves the text on one image, so the first tap shows op_font_2 and the third
		// op_font_4, with 1.1 s to settle before the next tap.
		for (int i = 2; i <= 4; i++)
		{
			Assert.True(Game.Find("AdbanceBtn").collider.enabled);
			Game.Tap("AdbanceBtn");
			Assert.Equal("op_font_" + i, text.GetCurrentSpriteDef().name);
			Game.Wait(1.1f);
		}
		Assert.Equal("op_pic_2", Game.Get<tk2dSprite>("Picture").GetCurrentSpriteDef().name);
		// A fourth tap ends the opening, and stage 1 is loaded within 1.6 s.
		Game.Tap("AdbanceBtn");
		Game.Wait(1.6f);
		Assert.Equal("st1", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StageSelectShowsTheStarOpensTheNextStageAndLoadsATappedOne()
	{
		// ClearStage1 saves stage 1 as cleared, which is what the star and the st2 button are
		// checked against here.
		Play.ClearStage1();
		Game.Tap("btn_select");
		Game.Wait(1f);
		// The "shown: " line (7 characters) lists the visible objects, separated by commas.
		var shown = Game.Shown().Single(l => l.StartsWith("shown: ")).Substring(7).Split(", ");
		Assert.Contains("ClearStar1", shown);
		Assert.DoesNotContain("ClearStar2", shown);
		Assert.True(Play.Hit("st2"));
		Assert.False(Play.Hit("st3"));
		Game.Tap("st2");
		Game.Wait(1f);
		Assert.Equal("st2", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// After stage 1's clear, each joint-panel button loads its scene within 1 s; next goes to st2
	/// and retry goes back to st1.
	/// </summary>
	[Theory]
	[InlineData("btn_next", "st2")]
	[InlineData("btn_retry", "st1")]
	[InlineData("btn_home", "Title")]
	[InlineData("btn_select", "StageSelect")]
	public void JointPanelButtonGoesOn(string button, string scene)
	{
		Play.ClearStage1();
		Game.Tap(button);
		Game.Wait(1f);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void JointPanelPostsTheClearOnceAndItsBigBannerCloses()
	{
		// Play.Start brings the shared server up, and it keeps posts for the whole run, so the
		// count is taken against whatever earlier tests posted.
		Play.Start("Title");
		int posts = GameServer.PostsSnapshot().Count(l => l.Contains("clearstage=1"));
		Play.ClearStage1(true);
		Game.Tap("CloseBigBannerBtn");
		Assert.False(Singleton<UIManager>.Instance.CloseBigBannerBtn.activeSelf);
		// ClearBtn must disable itself and hide its text, and the clear together with this tap
		// must add exactly one clearstage=1 post.
		Game.Tap("ClearBtn");
		Game.Wait(1f);
		Assert.False(Game.Find("ClearBtn").collider.enabled);
		Assert.False(Game.Find("ClearBtnText").renderer.enabled);
		Assert.Equal(posts + 1, GameServer.PostsSnapshot().Count(l => l.Contains("clearstage=1")));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EndingShowsThirteenLinesThenTheAllClear()
	{
		Play.Start("ED");
		Game.Wait(0.2f);
		var text = Game.Get<tk2dSprite>("EdText");
		var fukidashi = Game.Get<tk2dSprite>("Fukidashi");
		// The speaker of each line: line i+1 shows ed_com_<speaker>_<i+1> in balloon
		// ed_com_base_<speaker>, so i = 0 gives ed_com_momo_1 in ed_com_base_momo.
		var chara = new[] { "momo", "ura", "kin", "momo", "ura", "kin", "ura", "kin", "momo", "kin", "ura", "momo", "momo" };
		for (int i = 0; i < 13; i++)
		{
			Assert.True(Game.Find("AdbanceBtn").collider.enabled);
			Game.Tap("AdbanceBtn");
			Assert.Equal("ed_com_" + chara[i] + "_" + (i + 1), text.GetCurrentSpriteDef().name);
			Assert.Equal("ed_com_base_" + chara[i], fukidashi.GetCurrentSpriteDef().name);
			Game.Wait(1.3f);
		}
		// A fourteenth tap ends the lines, and within 3.5 s the all-clear text and its four
		// buttons are fully opaque and enabled.
		Game.Tap("AdbanceBtn");
		Game.Wait(3.5f);
		Assert.Equal("ed_font_2", Game.Get<tk2dSprite>("ClearText1").GetCurrentSpriteDef().name);
		foreach (var name in new[] { "BtnTwitter", "BtnLine", "BtnHome", "BtnSelect" })
		{
			Assert.True(Game.Find(name).collider.enabled);
			Assert.Equal(1f, Game.Get<tk2dSprite>(name).color.a);
		}
		var served = WWW.EscapeURL("『謎解き桃太郎 〜鬼ヶ島からの脱出〜』で鬼ヶ島からの脱出に挑戦中！");
		Game.Tap("BtnTwitter");
		Game.Wait(0.5f);
		Assert.Equal("https://twitter.com/intent/tweet?&text=" + served, Application.openedURLs.Last());
		Game.Tap("BtnLine");
		Game.Wait(0.5f);
		Assert.Equal("http://line.me/R/msg/text/?" + served, Application.openedURLs.Last());
		Game.Tap("BtnHome");
		Game.Wait(1f);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>Taps the text after each line has been typed out, checking each line in turn.</summary>
	static void ReadLines(string prefix, int count, UILabel text, SerifManager serif)
	{
		// Line i is the SerifManager entry prefix + i (BadEnd0, BadEnd1, ...); the 2 s wait lets
		// it type out before the text button is checked and tapped.
		for (int i = 0; i < count; i++)
		{
			Assert.Equal(serif.Serif[prefix + i], text.text);
			Game.Wait(2f);
			Assert.True(Game.Find("OverAllTextBtn").collider2D.enabled);
			Game.Tap("OverAllTextBtn");
		}
	}

	[Fact]
	public void BadEndReadsItsLinesThenShowsTheButtons()
	{
		Play.Start("BadEnd");
		Game.Wait(3f);
		var serif = Game.Get<SerifManager>("SerifManager");
		ReadLines("BadEnd", 7, Game.Get<UILabel>("Text"), serif);
		// After the seventh line, 5.5 s brings the logo to full opacity and the share buttons on.
		Game.Wait(5.5f);
		Assert.Equal(1f, Game.Get<UISprite>("BadEndLogo").color.a);
		Assert.True(Game.Find("BtnTweet").collider2D.enabled);
		Game.Tap("BtnTweet");
		Game.Tap("BtnLineShare");
		Game.Wait(1f);
		Assert.Contains(Application.openedURLs, u => u.StartsWith("https://twitter.com/intent/tweet"));
		Assert.Contains(Application.openedURLs, u => u.StartsWith("http://line.me/R/msg/text/"));
		Game.Tap("BtnGoToTitle");
		Game.Wait(1.2f);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TrueEndReadsItsLinesThenShowsTheStaffAndTheButtons()
	{
		Play.Start("TrueEnd");
		var serif = Game.Get<SerifManager>("SerifManager");
		ReadLines("TrueEnd", 6, Game.Get<UILabel>("Text"), serif);
		// The staff roll and the thanks take 10 s to reach full opacity.
		Game.Wait(10f);
		Assert.Equal(1f, Game.Get<UISprite>("Staff").color.a);
		Assert.Equal(1f, Game.Get<UISprite>("ThanksText").color.a);
		Assert.True(Game.Find("BtnReviewStore").collider2D.enabled);
		Game.Tap("BtnTweet");
		Game.Tap("BtnLineShare");
		Game.Tap("BtnReportMail");
		Game.Tap("BtnReviewStore");
		Game.Wait(1f);
		Assert.Contains(Application.openedURLs, u => u.StartsWith("https://twitter.com/intent/tweet"));
		Assert.Contains(Application.openedURLs, u => u.StartsWith("http://line.me/R/msg/text/"));
		Assert.Contains(Application.openedURLs, u => u.StartsWith("mailto:"));
		// The store review tap stores Fin under ReviewFin.
		Assert.Equal("Fin", PlayerPrefs.GetString("ReviewFin"));
		Game.Tap("BtnGoToTitle");
		Game.Wait(1.2f);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnotherEndTellsItsThreeLinesThenHomeGoesToTheTitle()
	{
		Play.Start("AnotherEnd");
		var text = Game.Get<UILabel>("WordsText");
		// The lines arrive at about 4 s, 7.5 s and 11 s, and Home is enabled by 13.5 s.
		Game.Wait(4f);
		Assert.StartsWith("人々に", text.text);
		Game.Wait(3.5f);
		Assert.StartsWith("アリスの", text.text);
		Game.Wait(3.5f);
		Assert.StartsWith("そしてアリスも", text.text);
		Game.Wait(2.5f);
		Assert.True(Game.Find("BtnHome").collider.enabled);
		Game.Tap("BtnHome");
		// AudioController logs "Sound " plus the id, so this catches the button sound played on
		// the tap.
		Assert.Contains(Play.Log, l => l.Contains("Sound Btn"));
		Game.Wait(1.2f);
		// The announcement shows 1.2 s after the tap, and the title loads 2.2 s after that.
		Assert.True(Game.Get<UILabel>("AnnouncementText").enabled);
		Game.Wait(2.2f);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
