// The screens around the stages: the opening, the stage select and the endings (the title is in Scenes.cs,
// the joint panel in Stage.cs). NGUI buttons are wired here to the public methods they call, as the scene's
// inspector does.
using System.Linq;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	/// <summary>An NGUI button: a click runs the action.</summary>
	static T Button<T>(T widget, System.Action click) where T : Component
	{
		widget.gameObject.AddComponent<UIButton>().onClick = click;
		return widget;
	}

	/// <summary>A share button: a click runs Social.OnSNS of its own Social of that type.</summary>
	static tk2dSprite Share(tk2dSprite button, Social.SNSType type)
	{
		var social = button.gameObject.AddComponent<Social>();
		social.type = type;
		return Button(button, social.OnSNS);
	}

	// オープニング: タップで文字画像 op_font_2〜4、途中で絵が op_pic_2 に、最後のタップで st1 へ
	static void Op()
	{
		var op = Add<Opening>("Opening");
		var fade = Sprite("OpFadeAnime");
		fade.color = Color.black;
		Set(op, "fadeAnime", fade);
		Set(op, "adbanceBtn", Button(Sprite("AdbanceBtn"), () => op.AdbanceOpeningText()));
		Set(op, "picture", Sprite("Picture", "op_pic_1"));
		Set(op, "textImage", Sprite("TextImage", "op_font_1"));
		var momo = Sprite("Momo");
		momo.gameObject.AddComponent<tk2dSpriteAnimator>();
		Set(op, "momo", momo);
	}

	// ステージセレクト: st1 だけ押せる。クリア済みのステージは星が付き、次のステージが押せる
	static void StageSelect()
	{
		UI().fadeAnime.color = new Color(0, 0, 0, 0);
		for (int i = 1; i <= 30; i++)
		{
			var st = Sprite("st" + i, null, null, true, true);
			if (i > 1) st.Invaild();
			Sprite("ClearStar" + i).Disable();
		}
	}

	// エンディング: 13 の台詞 (ed_com_<話す人>_<番号>)、14 回目で全クリアの文字、ソーシャルと下のボタン
	static void ED()
	{
		UI().fadeAnime.color = new Color(0, 0, 0, 0);
		var ed = Add<Ending>("Ending");
		Set(ed, "fadeAnime", Sprite("EdFadeAnime"));
		Set(ed, "clearTexts", new[] { Sprite("ClearText0", "ed_font_0"), Sprite("ClearText1", "ed_font_1") });
		Set(ed, "socialBtns", new[] { Share(Sprite("BtnTwitter"), Social.SNSType.Twitter), Share(Sprite("BtnLine"), Social.SNSType.LINE) });
		Set(ed, "bottomButtons", new[] { Sprite("BtnHome"), Sprite("BtnSelect") });
		foreach (var s in new[] { "clearTexts", "socialBtns", "bottomButtons" }.SelectMany(f => Get<tk2dSprite[]>(ed, f))) FadesIn(s);
		var text = Sprite("EdText");
		text.InVisible();
		Set(ed, "textImage", text);
		var fukidashi = Sprite("Fukidashi", "ed_com_base_momo");
		fukidashi.InVisible();
		Set(ed, "fukidashi", fukidashi);
		var btn = Button(Sprite("AdbanceBtn"), () => ed.AdbanceText());
		btn.Invaild();
		Set(ed, "adbanceBtn", btn);
		Set(ed, "sayChara", new[] { "momo", "ura", "kin", "momo", "ura", "kin", "ura", "kin", "momo", "kin", "ura", "momo", "momo" });
	}

	/// <summary>The lines of an ending: SerifManager's dictionary filled by SerifDictionary (no conversation window here).</summary>
	static void EndLines()
	{
		var serif = Add<SerifManager>("SerifManager");
		serif.enabled = false;
		serif.gameObject.AddComponent<SerifDictionary>().serifManager = serif;
	}

	/// <summary>An ending's text: a label typed out, whose end makes the tap area under it pressable.</summary>
	static UILabel EndText(System.Action finished)
	{
		var text = Add<UILabel>("Text");
		text.color = new Color(1, 1, 1, 0);
		text.gameObject.AddComponent<TypewriterEffect>().onFinished = finished;
		return text;
	}

	/// <summary>Buttons that appear at the end: invisible and not pressable at first.</summary>
	static UISprite[] EndButtons(params (string name, System.Action click)[] buttons)
	{
		return buttons.Select(b =>
		{
			var w = Button(Widget<UISprite>(b.name), b.click);
			w.color = new Color(1, 1, 1, 0);
			w.collider2D.enabled = false;
			return w;
		}).ToArray();
	}

	static UISprite Hidden(string name)
	{
		var w = Widget<UISprite>(name);
		w.color = new Color(1, 1, 1, 0);
		return w;
	}

	// バッドエンド: 血の演出のあと 7 つの台詞、ロゴ・絵・ボタン
	static void BadEnd()
	{
		var ui = UI();
		ui.fadeAnime.color = new Color(0, 0, 0, 0);
		EndLines();
		var bad = Add<BadEnd>("BadEnd");
		Set(bad, "uiManager", ui);
		bad.fadeSprite = ui.fadeAnime;
		bad.blood = Enumerable.Range(0, 5).Select(i => Hidden("Blood" + i)).ToArray();
		bad.bg = new[] { Hidden("BadEndBg0"), Hidden("BadEndBg1") };
		bad.eyeEffect = new[] { Hidden("EyeEffect0"), Hidden("EyeEffect1") };
		bad.text = EndText(() => bad.EnableOverAllTextBtn());
		bad.overAllTextBtn = Button(Widget<UISprite>("OverAllTextBtn"), () => bad.BadEndSerif()).gameObject;
		bad.overAllTextBtn.collider2D.enabled = false;
		bad.badEndLogo = Hidden("BadEndLogo");
		bad.picture = Hidden("BadEndPicture");
		bad.hintFrame = Hidden("HintFrame");
		bad.badEndBtns = EndButtons(("BtnGoToTitle", () => bad.GoToTitle()), ("BtnTweet", () => bad.TweetAction()), ("BtnLineShare", () => bad.LineAction()));
	}

	// トゥルーエンド: 6 つの台詞 (5 つ目で絵)、ロゴ、制作・スタッフ・お礼、ボタン
	static void TrueEnd()
	{
		var ui = UI();
		ui.fadeAnime.color = new Color(0, 0, 0, 0);
		Set(ui, "hintObj", Obj("HintObj").AddComponent<AdWebViewMenu>());
		EndLines();
		var te = Add<TrueEnd>("TrueEnd");
		te.fadeSprite = ui.fadeAnime;
		te.text = EndText(() => te.EnableOverAllTextBtn());
		te.overAllTextBtn = Button(Widget<UISprite>("OverAllTextBtn"), () => te.TrueEndSerif());
		te.overAllTextBtn.collider2D.enabled = false;
		te.cursor = Widget<UISprite>("Cursor", te.overAllTextBtn.gameObject);
		te.trueEndLogo = Hidden("TrueEndLogo");
		te.trueEndPicture = new[] { Hidden("TrueEndPicture0"), Hidden("TrueEndPicture1") };
		te.compLogo = Hidden("CompLogo");
		te.staff = Hidden("Staff");
		te.thanksText = Hidden("ThanksText");
		te.trueEndBtns = EndButtons(("BtnGoToTitle", () => te.GoToTitle()), ("BtnTweet", () => te.TweetAction()), ("BtnLineShare", () => te.LineAction()),
			("BtnReportMail", () => te.ReportAction()), ("BtnReviewStore", () => te.ReviewAction()));
	}

	// アナザーエンド: 三つの台詞が時間で流れ、ホームボタンでタイトルへ (SoundManager の "Btn")
	static void AnotherEnd()
	{
		var sound = Add<SoundManager>("SoundManager");
		var se = new SE();
		Set(se, "clip", new AudioClip { name = "Btn" });
		Set(sound, "se_list", new[] { se });
		var end = Add<AnotherEnd>("AnotherEnd");
		var home = Add<UISprite>("BtnHome");
		home.color = new Color(1, 1, 1, 0);
		home.collider.enabled = false;
		Button(home, () => end.SendMessage("SceneChange"));
		Add<UISprite>("FadeAnime").color = Color.black;
		Sprite("Logo").InVisible();
		Sprite("Alice").InVisible();
		var words = Obj("Words");
		Add<UILabel>("WordsText", words);
		Add<UILabel>("AnnouncementText").enabled = false;
	}
}
