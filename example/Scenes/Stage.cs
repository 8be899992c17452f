// The layout every "stN" scene shares: the managers, the item box, the conversation window, the navigation
// and UI buttons, the hint, share and input panels, the clear-rate meter and the joint panel. Then the
// stage's own data from Stages/StN.cs.
using System;
using System.Linq;
using UnityEngine;
using static Layout;

public static partial class Scenes
{
	/// <summary>
	/// Set by Stage before any View call, because View and ItemView read and replace the view
	/// arrays of this manager; between builds it still refers to the previous stage's manager.
	/// </summary>
	static BtnManager btnManager;

	/// <summary>
	/// The shared stage layout is built first and the stage's own method last, so St&lt;N&gt; can
	/// find btnManager, the gimmicView array and the other shared objects. Scenes.Build then fills
	/// empty references with placeholders.
	/// </summary>
	static void Stage(int n)
	{
		// The stage's manager type is looked up by name in the Momotaro assembly and must derive
		// from GameManager. For n = 12 this is "Stage12, Momotaro", and that instance is later
		// handed to St12.
		var gm = (GameManager)Obj("GameManager").AddComponent(Type.GetType("Stage" + n + ", Momotaro"));
		Add<FlagManager>("FlagManager");
		var serif = Add<SerifManager>("SerifManager");
		serif.gameObject.AddComponent<SerifDictionary>().serifManager = serif;
		Add<ItemManager>("ItemManager");
		var stage = Add<StageManager>("StageManager");
		var ui = UI();
		// Stored in the static field here, ahead of the first View call below.
		var btn = btnManager = Add<BtnManager>("BtnManager");

		// 広告
		var ad = Add<AdManager>("Ad");
		// All three ad components sit on the Ad object itself. Set reaches the fields whatever
		// their visibility.
		Set(ad, "footerBanner", ad.gameObject.AddComponent<AdWebViewBanner>());
		Set(ad, "bigBanner", ad.gameObject.AddComponent<AdWebViewBanner>());
		Set(ad, "icon", ad.gameObject.AddComponent<AdWebViewIcon>());
		// One chained assignment turns on automaticDisplay for the footer banner and the icon
		// only; bigBanner keeps its default.
		Get<AdWebViewBanner>(ad, "footerBanner").automaticDisplay = Get<AdWebViewIcon>(ad, "icon").automaticDisplay = true;
		var interstitial = ad.gameObject.AddComponent<ImobileInterstitial>();
		interstitial.publisherId = "10000"; interstitial.mediaid = "200000"; interstitial.spotid = "300000";
		Set(ad, "interstitial", interstitial);
		Sprite("FooterBannerBase"); Sprite("Rectangle"); Sprite("IconBase");
		Add<ToolBarManager>("ToolBar");
		Add<UIAnchor>("BottomToolbar"); Add<UIAnchor>("TopToolbar");
		Sprite("Toolbarbg"); Sprite("TerminalImage");

		// 会話ウィンドウ
		serif.words = Obj("Words");
		// Every part of the conversation window is a child of Words, so deactivating Words takes
		// all of them out of Visible and Hit at once.
		serif.namePlate = Widget<UISprite>("NamePlate", serif.words);
		serif.wordsText = Widget<UILabel>("WordsText", serif.words);
		serif.character = Widget<UISprite>("Character", serif.words);
		serif.character.spriteName = "chara_serifu_momo_1";
		serif.adbanceMark = Widget<UISprite>("AdbanceMark", serif.words);
		// WordsClose and WordsAdbance start inactive with 2D colliders. WordsCollider is active
		// and keeps the 3D collider.
		btn.wordsClose = Sprite("WordsClose", null, serif.words, false, true).gameObject;
		btn.wordsAdbance = Sprite("WordsAdbance", null, serif.words, false, true).gameObject;
		btn.wordsCollider = Sprite("WordsCollider", null, serif.words).gameObject;

		// 移動・閉じる・メニュー
		btn.btn = new[] { Sprite("LeftArrow"), Sprite("RightArrow"), Sprite("BtnClose", null, null, false, true), Sprite("BtnMenu"), Sprite("BtnClose2", null, null, false, true) }.Select(s => s.gameObject).ToArray();
		// The menu starts inactive, so BtnMenuClose, BtnReport and BtnReview under it cannot be
		// hit until it opens.
		btn.menu = Obj("Menu", null, false);
		Sprite("BtnMenuClose", null, btn.menu);
		// Index 3 of btn.btn is BtnMenu, so uiBtn holds BtnMenu and BtnHint.
		Set(btn, "uiBtn", new[] { btn.btn[3], Sprite("BtnHint").gameObject });
		Sprite("BtnShowTwitterUI");
		Set(btn, "defence", Sprite("Defence", null, null, false).gameObject);
		// Builds Room0 to Room3 with only Room0 active. Each room gets a background named Bg plus
		// the room name, so BgRoom0 is the only one visible at the start.
		btn.stageState = Enumerable.Range(0, 4).Select(i => Obj("Room" + i, null, i == 0)).ToArray();
		foreach (var room in btn.stageState) Sprite("Bg" + room.name, null, room);
		var itemUp = Obj("ItemUp", null, false);
		Set(btn, "itemUp", itemUp);
		Set(btn, "itemUpSprite", Sprite("ItemUpSprite", null, itemUp));
		// Starts as an empty array so View has something to append to; a null array would make
		// Append throw.
		Set(btn, "gimmicView", new GameObject[0]);
		Sprite("Gimmic_UpInduction");
		var induction = View("UpInduction");

		// アイテムボックス
		for (int i = 1; i <= 3; i++)
		{
			// UseItem1 to UseItem3 exist but have their renderers off, so Visible reports them as
			// hidden until the code turns them on.
			Sprite("UseItem" + i).renderer.enabled = false;
			Sprite("UseItemBox" + i, "item_box_off");
		}

		// UI
		Set(ui, "AM", ad);
		Set(ui, "btnManager", btn);
		Set(ui, "serifManager", serif);
		Set(ui, "stageManager", stage);
		var hint = Sprite("BtnHintClose").gameObject.AddComponent<AdWebViewMenu>();
		Set(hint, "uiManager", ui);
		// Stages start behind an opaque black fade, whereas the UI scenes set alpha 0.
		ui.fadeAnime.color = Color.black;
		// The joint panel parents the next, retry, home and select buttons, the two clear buttons
		// and the big-banner close button.
		var joint = stage.JointObj = Obj("Joint");
		foreach (var name in new[] { "btn_next", "btn_retry", "btn_home", "btn_select" }) Sprite(name, null, joint);
		ui.clearBtns = new[] { Sprite("ClearBtn", null, joint), Sprite("ClearBtnText", null, joint) };
		ui.clearBtns[0].InVailCollider();
		ui.clearBtns[1].Disable();
		ui.CloseBigBannerBtn = Sprite("CloseBigBannerBtn", null, joint).gameObject;
		ui.inductionIcon = new[] { Sprite("InductIcon0", null, induction), Sprite("InductIcon1", null, induction) };
		foreach (var icon in ui.inductionIcon) icon.Disable();
		ui.askBtn = new[] { Widget<UISprite>("GoToLink"), Widget<UISprite>("NoThank") };
		ui.iconURL = Enumerable.Range(0, 4).Select(i => "http://ads.example/momo/app" + i + ".html").ToArray();
		ui.clearRateBtn = Sprite("ClearRateBtn", "mater_btn");
		Set(ui, "clearRateUI", Obj("ClearRateUI", null, false));
		Set(ui, "clearStar", Enumerable.Range(0, 4).Select(i => Sprite("AreaStar" + i, null, Get<GameObject>(ui, "clearRateUI"))).ToArray());
		foreach (var s in Get<tk2dSprite[]>(ui, "clearStar")) s.Hide();
		Set(ui, "meterGage", Sprites("MeterGage", 4, Get<GameObject>(ui, "clearRateUI")));
		// Seven evenly spaced steps from 0 to 1 (i / 6f gives 0, 1/6, …, 1), and on the next line
		// ten steps (i / 9f gives 0, 1/9, …, 1).
		Set(ui, "scaleTimes0", Enumerable.Range(0, 7).Select(i => i / 6f).ToArray());
		Set(ui, "scaleTimes1", Enumerable.Range(0, 10).Select(i => i / 9f).ToArray());
		Set(ui, "minWaitTime", 1f); Set(ui, "maxWaitTime", 2f);
		// UIInput starts inactive, so Hit fails on PlayerInput and Game.Type does nothing until
		// the stage activates the panel and enables the input's collider.
		ui.uiInput = Obj("UIInput", null, false);
		ui.playerInput = Widget<UISprite>("PlayerInput", ui.uiInput).gameObject.AddComponent<UIInput>();
		ui.dontInput = Widget<UISprite>("DontInput", ui.uiInput);
		ui.playerInput.InVailCollider();
		ui.twitterUI = Obj("TwitterUI", null, false);
		foreach (var name in new[] { "BtnTwitter", "BtnLine", "BtnTwitterClose" }) Sprite(name, null, ui.twitterUI);
		// A click on BtnImageTweet calls ShareInTexture on the Social component that UI() put on
		// the UIManager.
		Sprite("BtnImageTweet", null, ui.twitterUI).gameObject.AddComponent<UIButton>().onClick = ui.Social.ShareInTexture;
		// The hint dialog starts inactive. Each of its three steps holds two of the buttons
		// created below.
		ui.hintAskUI = Sprite("HintAskUI", null, null, false);
		ui.hintAsk = new[] { Sprite("HintAsk0", null, ui.hintAskUI.gameObject), Sprite("HintAsk1", null, ui.hintAskUI.gameObject), Sprite("HintAsk2", null, ui.hintAskUI.gameObject) };
		Sprite("BtnLookAtAnswer", null, ui.hintAsk[0].gameObject); Sprite("CloseHintAskUI", null, ui.hintAsk[0].gameObject);
		Sprite("BtnNotLookAnswer", null, ui.hintAsk[1].gameObject); Sprite("BtnLookAtHint", null, ui.hintAsk[1].gameObject);
		Sprite("BtnStillAnswer", null, ui.hintAsk[2].gameObject); Sprite("BtnFinalNotLookAnswer", null, ui.hintAsk[2].gameObject);
		foreach (var name in new[] { "BtnReport", "BtnReview" }) Sprite(name, null, btn.menu);

		// The stage method is private static, hence NonPublic. It receives the GameManager created
		// above through the object array.
		typeof(Scenes).GetMethod("St" + n, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { gm });
	}

	/// <summary>A zoom view X (opened by the tap "Gimmic_"+X or by the stage), closed at the start.</summary>
	static GameObject View(string name, string views = "gimmicView")
	{
		// Each call appends a new inactive object to the chosen array. After UpInduction and then
		// UpZenmai, for example, gimmicView holds those two in that order.
		var view = Obj(name, null, false);
		Set(btnManager, views, Get<GameObject[]>(btnManager, views).Append(view).ToArray());
		return view;
	}

	/// <summary>An item's own view, named after its sprite (opened by BtnManager.GimmicItemAction), closed at the start.</summary>
	static GameObject ItemView(string sprite) { return View(sprite, "itemView"); }

	/// <summary>The stage's items: "Item0", "Item1", … carrying these sprite names, as ItemManager.ItemGet finds them.</summary>
	static void Items(params string[] sprites)
	{
		// Item0, Item1 and so on carry the given sprite names in order, and their colliders are
		// destroyed, so none of them is a tap target.
		for (int i = 0; i < sprites.Length; i++) UnityEngine.Object.Destroy(Sprite("Item" + i, sprites[i]).collider);
	}

	/// <summary>A tenkey's lamps (wrong, right), out of sight until an answer lights one.</summary>
	static tk2dSprite[] Lamps(GameObject view)
	{
		// TenkeyLamp0 is the wrong-answer lamp and TenkeyLamp1 the right-answer lamp, both
		// disabled at the start.
		var lamps = Sprites("TenkeyLamp", 2, view);
		foreach (var lamp in lamps) lamp.Disable();
		return lamps;
	}

	/// <summary>Art that the code fades in: transparent at the start, nothing to tap.</summary>
	static tk2dSprite FadesIn(tk2dSprite s)
	{
		// Starts transparent and with its collider off, so neither Visible nor Hit counts it until
		// the code restores both.
		s.InVisible();
		s.InVailCollider();
		return s;
	}

	/// <summary>The common tenkey in its zoom view UpTenkey: up/down buttons, digits and lamps, the OK button, and the answer.</summary>
	static void Tenkey(GameManager gm, params int[] answer)
	{
		// The answer's length sets how many digit columns there are. Tenkey(gm, 3, 1, 4), for
		// example, makes TenkeyBtnUp0 to 2, TenkeyBtnDown0 to 2, TenkeyNumber0 to 2 and a zeroed
		// int[3] for tapTenkeyCount.
		var view = View("UpTenkey");
		Set(gm, "tenkeyUpBtn", Sprites("TenkeyBtnUp", answer.Length, view));
		Set(gm, "tenkeyDownBtn", Sprites("TenkeyBtnDown", answer.Length, view));
		Set(gm, "tenkeyNumber", Sprites("TenkeyNumber", answer.Length, view));
		Set(gm, "tenkeyLamp", Lamps(view));
		Set(gm, "tenkeyOkBtn", Sprite("TenkeyOkBtn", null, view));
		Set(gm, "tapTenkeyCount", new int[answer.Length]);
		Set(gm, "tenkeyAnswer", answer);
	}
}
