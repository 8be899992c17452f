/*
 * Runs the on-screen interface of each scene. Start branches on the loaded scene name: the
 * stage-select screen lights up cleared stages, while a stage scene wires in the singleton
 * managers, parses its stage number, draws the clear-rate meters and fades in from black. Taps
 * arrive as a hit Transform through UIAction or UIAction2D, which dispatch on the object's name to
 * scene changes, hint and answer prompts, share panels, the clear button and the induction icons.
 * The screenchenge flag is shared by the three scene-change coroutines, so once one of them starts
 * a load, later calls return early. PlayerPrefs strings such as ClearStage1 to ClearStage30,
 * AnswerReview and ReviewFin decide which panels appear, and the GoAlpha coroutines fade sprite
 * alpha over time for callers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Other scripts reach this through the Singleton base. Several inspector-wired fields are
/// overwritten in Start when the scene is a stage scene.
/// </summary>
public class UIManager : Singleton<UIManager> {
	/* 変数の宣言
	-------- ---------------------------------------------------- */
	int[] materCount = new int[4];
	/// <summary>
	/// iconNo holds two different sprite indices from 0 to 3 chosen by SetIcon. pushedIconNo picks
	/// one of them, and that value then indexes iconURL when GoToLink is tapped.
	/// </summary>
	int[] iconNo 	 = new int[2];

	// マネージャースクリプト
	[SerializeField]
	AdManager 		AM;
	[SerializeField]
	BtnManager 		btnManager;
	[SerializeField]
	FlagManager 	flagManager;
	[SerializeField]
	SerifManager 	serifManager;
	[SerializeField]
	StageManager 	stageManager;

	/// <summary>
	/// In stage scenes Start replaces this with the component found on BtnHintClose. It shows
	/// hints, carries the review pop-up flag and runs Review.
	/// </summary>
	[SerializeField]
	AdWebViewMenu 	hintObj;			// Holaadの宣言
	[SerializeField]
	Social 			social;				// シェアソーシャルのスクリプト

	// ステージナンバーの名前
	[SerializeField]
	tk2dSprite jointStageNo;
	[SerializeField]
	tk2dSprite	menuStageNo;

	// 小さい理由でオブジェクトにおこせなかったやつ
	[SerializeField]
	GameObject[] 	inActivs;
	/// <summary>
	/// ReviewPopUp brings this on screen by moving it to local position (320, 480) rather than by
	/// activating it; ReviewClose deactivates it.
	/// </summary>
	public GameObject reviewPopUpObj;

	public Social Social { get { return social;} } // 他のスクリプトでのソーシャル宣言

	/// <summary>
	/// In stage scenes Start parses this from the scene name after its first two characters, so
	/// "st12" gives 12. It selects the stage number sprite and the icon-tap dialogue.
	/// </summary>
	public int 	nowStage; 							       			            // 現在のステージ
	/// <summary>
	/// Only the z component is read, by ReviewPopUp.
	/// </summary>
	Vector3 	reviewPos;

	/// <summary>
	/// Set by Next_Secene, Retry_Secene and SelectSecene, each of which returns early while it is
	/// true, so repeated taps cannot queue a second level load.
	/// </summary>
	private bool screenchenge								   	  	            = false;

	/********** 画像系 **********/
	public  UISprite 	fadeAnime;
	/// <summary>
	/// Index 0 is a backdrop that EnableClearBtn tints black at 75% alpha and makes tappable; index
	/// 1 is the button itself.
	/// </summary>
	public tk2dSprite[] clearBtns;
	public GameObject 	CloseBigBannerBtn;
	/// <summary>
	/// The two icons are named InductIcon0 and InductIcon1, and ShowAsk relies on that to read
	/// which one was tapped.
	/// </summary>
	public tk2dSprite[] inductionIcon;
	[SerializeField]
	private tk2dSprite	terminalImage;
	public UISprite[]	askBtn;
	public tk2dSprite 	clearRateBtn;

	[SerializeField]
	private GameObject 	clearRateUI;
	[SerializeField]
	private tk2dSprite[]clearStar;
	[SerializeField]
	private tk2dSprite[]meterGage;
	/// <summary>
	/// Lookup tables of x scales indexed by the cleared-stage count of an area. scaleTimes0 serves
	/// the two six-stage areas, so it needs entries 0 to 6; scaleTimes1 serves the nine-stage
	/// areas, so it needs entries 0 to 9.
	/// </summary>
	[SerializeField]
	private float[]		scaleTimes0;
	[SerializeField]
	private float[]		scaleTimes1;
	[SerializeField]
	private tk2dSprite 	locationName;
	public GameObject 	uiInput;
	public UIInput playerInput;
	public UISprite dontInput;

	public GameObject 	twitterUI;
	[SerializeField]
	private tk2dSprite 	twitterChara;
	[SerializeField]
	private tk2dSprite 	twitterSerifImage;
	[SerializeField]
	private tk2dSprite 	twitterCardImage;

	public tk2dSprite 	hintAskUI;
	public tk2dSprite[] hintAsk;
	public tk2dSprite 	btnLookAtAnswer;

	/// <summary>
	/// minWaitTime and maxWaitTime bound the random delay in EnableClearBtn before input returns
	/// and the big banner shows.
	/// </summary>
	[SerializeField]
	private float 		minWaitTime;
	[SerializeField]
	private float 		maxWaitTime;
	/// <summary>
	/// Flipped by VisibleClearRateControl to record whether the clear-rate panel is open.
	/// </summary>
	public  bool 		isShowClearRate = false;
	/// <summary>
	/// The order matters: RandomSetTweetUIImage casts a random 0 to 2 to this enum, so the index
	/// matches both the name used in sprite names and the SSName file number.
	/// </summary>
	private enum Character{momo, ura, kin};
	/// <summary>
	/// The numeric value goes into sprite names, so nomal (2) with "momo" yields
	/// "share_font2_momo".
	/// </summary>
	public enum FontType{Release=01, nomal=02};

	/// <summary>
	/// 0 or 1, parsed from the tapped icon's name in ShowAsk.
	/// </summary>
	private int pushedIconNo;
	/// <summary>
	/// Dialogue text saved by ShowAsk and restored by HideAsk.
	/// </summary>
	private string preText;

	/// <summary>
	/// Indexed by the value stored in iconNo, so it needs entries for indices 0 to 3.
	/// </summary>
	public string[] iconURL;
	public GameObject askWindow;
	//******************************************************************************
	//
	void Awake(){
		Avtivation ();
	}//END_ VOID_AWAKE()

	/// <summary>
	/// Running this in Awake, before any Start, lets objects left inactive in the scene be found by
	/// GameObject.Find, which only returns active objects. Null slots are skipped.
	/// </summary>
	void Avtivation(){
		// 未入力のオブジェクト防止。
		for(int i = 0; i < inActivs.Length; i++){
			if(inActivs[i] != null && inActivs[i].activeSelf == false){
				inActivs[i].SetActive(true);
			}
		}
	}

	//******************************************************************************
	//
	void Start(){
		//======================================================================================
		// ストーリーが進むごとにステージの画像が透明から表示されていくシステム。詰んだとか、
		//====================================================
		switch (Application.loadedLevelName) {
		case "Title"    : break;
		case "OP"       : break;
		// Every stage from st1 to st30 and ClearStar1 to ClearStar30 must exist and be active by
		// this point, because they are found by name and GetComponent is called on each result.
		case "StageSelect":
		{
			// クリアしたステージがあるかどうか判定してクリアした分だけ画像を表示する。
			int clearStage = PlayerPrefs.GetInt("ClearStage", 0);
			tk2dSprite[] stage 	   = new tk2dSprite[30];
			GameObject[] clearStar = new GameObject[30];

			for (int i = 0; i < stage.Length; i++) {
				stage[i] = GameObject.Find("st" + (i + 1)).GetComponent<tk2dSprite>();
				clearStar[i] = GameObject.Find("ClearStar" + (i + 1));
			}

			for (int i = 0 ; i < stage.Length ; i++) {
				// Each stage keeps its own key, "ClearStage" plus its number, and holds "Clear"
				// once beaten.
				string clearStageCheck = PlayerPrefs.GetString("ClearStage" + (i + 1), string.Empty);
				// Each stage first gets its base sprite, whether cleared or not.
				stage[i].SetSprite("select_btn_base_" + (i+1));
				// A cleared stage shows its own star and enables the next stage's button, so
				// clearing stage 3 lights ClearStar3 and enables st4.
				if (clearStageCheck == "Clear") {
					MyException.Show(clearStar[i]);
					// Stage 30 has no successor, so returning here keeps i + 1 within the 30
					// slots; nothing follows the switch, so ending Start changes nothing else.
					if (i == 29) { return; }
					MyException.Vaild(stage[i + 1]);
					continue;
				}
			}

			break;
		}
		case "BadEnd"   : break;
		case "Archive"  : break;
		case "TrueEnd"  : break;
		case "ED"       : break;
		// Any scene name not listed above is treated as a stage scene whose name carries the
		// number after two characters.
		default :
			flagManager  = FlagManager.Instance;
			serifManager = SerifManager.Instance;
			btnManager   = BtnManager.Instance;
			stageManager = StageManager.Instance;
			// For example "st7" gives 7. A remainder that is not a number makes int.Parse throw a
			// FormatException.
			nowStage = int.Parse(Application.loadedLevelName.Substring(2));
			hintObj  = GameObject.Find("BtnHintClose").GetComponent<AdWebViewMenu>();
			terminalImage = GameObject.Find("TerminalImage").GetComponent<tk2dSprite>();
			hintObj.HintShow(nowStage);
			SetStageNo();
			SetClearRate();
			// It is started by name, so it can also be stopped by that string.
			StartCoroutine("DisableJoint");
			SetTerminalBody();
			HideAskBtn();
			break;
		}
	}//END_ VOID_START()
	//------------------------------------+/
	// クリックできないようにする処理		 |/
	//------------------------------------+/
	IEnumerator DisableJoint(){

		// Hides the joint object, waits 0.2 s, then fades fadeAnime to alpha 0 over 1.5 s and only
		// then calls DisableDefece.
		if (stageManager.JointObj.activeSelf) {
			stageManager.JointObj.SetActive(false);
		}
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (MyEffect.AlphaFade (fadeAnime, 1.5f, 0, delegate {
			btnManager.DisableDefece ();
		}));
	}//END_ IENUMERATOR_DISABLE_JOINT()


	// ソーシャルシェアがらみの処理
	public void SetTwitterChara(string _charaName){
		// The share panel sprites are built from the character name, so "momo" selects
		// "share_chara_momo" here and "share_pic_momo" in TwitterCardImage.
		twitterChara.SetSprite("share_chara_" + _charaName);
	}
	public void SetTwitterSerif(FontType _type, string _charName){
		twitterSerifImage.SetSprite("share_font" + (int)_type + "_" + _charName);
	}
	public void TwitterCardImage(string _cardName){
		twitterCardImage.SetSprite("share_pic_" + _cardName);
	}




	//------------------------------------+/
	// クリアしたステージの数をカウント		 |/
	//------------------------------------+/
	void ClearStageCounter(){
		// Sorts cleared stages into four areas: 1 to 6, 7 to 15, 16 to 24 and 25 to 30, which hold
		// 6, 9, 9 and 6 stages. Clearing stages 1, 2 and 8 adds {2, 1, 0, 0}. Counts are added to
		// whatever materCount already holds.
		for (int i = 0 ; i < 30 ; i++) {
			string clearStageCheck = PlayerPrefs.GetString("ClearStage" + (i + 1), string.Empty);
			if (clearStageCheck == "Clear") {
				if (i + 1 <= 6) 						{ materCount[0]++;} 
				else if (i + 1 >= 7 && i + 1 <= 15) 	{ materCount[1]++;}
				else if (i + 1 >= 16 && i + 1 <= 24)	{ materCount[2]++;}
				else if (i + 1 >= 25) 					{ materCount[3]++;}
			}
		}
	}//END_ CLEAR_STAGE_COUNTER()
	//------------------------------------+/
	// ステージ達成率をグラフ化処理			 |/
	//------------------------------------+/
	void SetClearRate(){
		ClearStageCounter();
		// Each area count indexes its scale table, so four cleared stages in the first area give x
		// = scaleTimes0[4]. The y scale is kept and z is set to 1.
		meterGage[0].scale = new Vector3(scaleTimes0[materCount[0]], meterGage[0].scale.y, 1);
		meterGage[1].scale = new Vector3(scaleTimes1[materCount[1]], meterGage[1].scale.y, 1);
		meterGage[2].scale = new Vector3(scaleTimes1[materCount[2]], meterGage[2].scale.y, 1);
		meterGage[3].scale = new Vector3(scaleTimes0[materCount[3]], meterGage[3].scale.y, 1);
		SetStar();
	}//END_ SET_CLEAR_RATE()
	//------------------------------------+/
	// 全クリアできたエリアに星を表示する	 |/
	//------------------------------------+/
	void SetStar(){
		// An area earns its star only when its count equals its full size.
		if (materCount[0] == 6) { MyException.Show(clearStar[0]);}
		if (materCount[1] == 9) { MyException.Show(clearStar[1]);}
		if (materCount[2] == 9) { MyException.Show(clearStar[2]);}
		if (materCount[3] == 6) { MyException.Show(clearStar[3]);}
	}//END_ SET_STAR()

	//------------------------------------+/
	// フェードエフェクト					 |/
	//------------------------------------+/
	public void StartFadeEffect (UISprite _sprite, float _time = 1f) {

		// The sprite is activated, faded to alpha 0 over _time, and only then has its colliders
		// disabled, so it keeps catching taps until it has vanished.
		if (!_sprite.gameObject.activeSelf) { _sprite.gameObject.SetActive (true);}

		StartCoroutine (MyEffect.AlphaFade (_sprite, _time, 0, delegate {
			if (_sprite.collider != null)        { _sprite.collider.enabled    = false;}
			if (_sprite.collider2D != null)      { _sprite.collider2D.enabled  = false;}
		}));
	}//END_ START_FADE_EFFECT
	/// <summary>
	/// Colliders are enabled before the fade to 255, so the sprite blocks taps for the whole
	/// fade-in.
	/// </summary>
	public void EndFadeEffect (UISprite _sprite, float _time = 1f) {

		if (!_sprite.gameObject.activeSelf) { _sprite.gameObject.SetActive (true);}
		if (_sprite.collider != null)       { _sprite.collider.enabled   = true;}
		if (_sprite.collider2D != null)     { _sprite.collider2D.enabled = true;}

		StartCoroutine (MyEffect.AlphaFade (_sprite, _time, 255));
	}//END_ END_FADE_EFFECT
	//------------------------------------+/
	// ClearBtnFlag == trueを読み込んだら	 |/
	//------------------------------------+/
	public IEnumerator EnableClearBtn(){
		print ("クリアボタンを表示");	

		// The delay is drawn once. Taps are then held by the defence and the buttons are disabled
		// until the wait ends, after which the big banner and its close button appear.
		float time = UnityEngine.Random.Range(minWaitTime, maxWaitTime);
		btnManager.EnableDefence ();
		btnManager.DisableBtns ();

		MyException.VailCollider (clearBtns [0]);
		clearBtns[0].color = new Color (0f , 0f ,0f , 0.75f);
		MyException.Show (clearBtns [1]);
		yield return new WaitForSeconds (time);
		btnManager.DisableDefece ();
		AM.AdShowBigBanner();
		CloseBigBannerBtn.SetActive (true);
	}//END_ IENUMERATOR_ENABLE_CLEAR_BTN()

	/// <summary>
	/// The collider of clearBtns[1] is enabled only here, after the banner has been closed, so the
	/// clear button cannot be pressed while the banner is up.
	/// </summary>
	void HideRectangleAd (Transform _hit) {
		MyException.SetActive (_hit, false);
		AM.AdHideBigBanner();
		MyException.VailCollider (clearBtns [1]);
		Debug.Log ("Move it the hide Bigbanner on joint");
	}//END_ VOID_HIDE_RECTANGLE_AD()
	//------------------------------------+/
	// ClearBtnを押されたらShareBoadを出す	 |/
	//------------------------------------+/
	public void DisableClearBtn(){
		// Both clear sprites are hidden before stageManager.Save runs.
		AudioController.Play("clear_btn_se");
		MyException.SetActive(clearBtns[0], false);
		MyException.SetActive(clearBtns[1], false);
		stageManager.Save();
	}//END_ DIASBLE_CLEAR_BTN()
	//------------------------------------+/
	// ステージ番号の表示					 |/
	//------------------------------------+/
	void SetStageNo(){
		// Both stage number sprites use the same name, for example "menu_st_no_12".
		jointStageNo.SetSprite("menu_st_no_" + nowStage);
		menuStageNo.SetSprite("menu_st_no_" + nowStage);
	}//END_ VOID_SET_STAGE_NO()
	//------------------------------------+/
	// UIクラスの壁を展開					 |/
	//------------------------------------+/
	public void EnableUIInput(){
		if(!uiInput.activeSelf){
			uiInput.SetActive(true);
		}
	}
	public void DisableInput(){
		if(uiInput.activeSelf){
			uiInput.SetActive(false);
		}
	}
	public void EnableInput(){
		// Turns off the collider on the blocking dontInput sprite and turns on the one on
		// playerInput.
		MyException.InVailCollider(dontInput);
		MyException.VailCollider(playerInput);
	}//END_ VOID_ENABLE_INPUT()
	//------------------------------------+/
	// UIのTap判定のとき						 |/
	//------------------------------------+/
	public void UIAction(Transform _hit){
		// Dispatches on the tapped object's name, and the first match wins. Some buttons are
		// accepted under two spellings, such as "BtnHome" and "btn_home".
		string uiName = _hit.name;
		if (uiName == "BtnHome" || uiName == "btn_home") {
			StartCoroutine (SelectSecene ("Title"));
		} else if(uiName == "BtnStart") { 
			StartCoroutine (SelectSecene ("Op"));
		} else if (uiName == "BtnSelect" || uiName == "btn_select") {
			StartCoroutine (SelectSecene ("StageSelect"));
		} else if (uiName == "BtnHint") {
			// In this path the hint goes through the ask flow, while UIAction2D opens the hint
			// directly.
			ShowHintAskUI();
		} else if (uiName == "BtnHintClose") {
			HintView (false);
		} else if (uiName == "CloseHintAskUI") {
			HideHintAskUI();
		} else if (uiName == "BtnLookAtHint") {
			HintView (true);
		} else if (uiName == "BtnLookAtAnswer") {
			ShowHowToLookAnswer ();
		} else if (uiName == "BtnNotLookAnswer") {
			ShowNotLookAnswer ();
		} else if (uiName == "BtnStillAnswer") {
			ShowStillLookAnswer ();
		} else if (uiName == "BtnFinalNotLookAnswer") {
			FinalyNotLookAnswer ();
		} else if (uiName == "btn_next") {
			StartCoroutine (Next_Secene ());
		} else if (uiName == "btn_retry") {
			StartCoroutine (Retry_Secene ());
		} else if (uiName == "BtnLine") {
			StartCoroutine (Line ());
		} else if (uiName == "BtnImageTweet") {
		} else if (uiName == "BtnTwitter") {
			StartCoroutine (Tweet ());
		} else if (uiName == "BtnShowLineUI" || uiName == "BtnShowTwitterUI") {
			EnableTwitterUI();
		} else if (uiName == "BtnTwitterClose") {
			DisableTwitterUI();
		} else if (uiName == "BtnReport") {
			StartCoroutine (Report ());
		} else if (uiName == "BtnReview") {
			StartCoroutine (Review ());
		} else if (uiName == "BtnReviewClose") {
			ReviewClose ();
		} else if (uiName == "LeftArrow" || uiName == "RightArrow") {
			// The arrows are deliberately ignored here.
			return ;
		} else if (_hit.name == "ClearBtn") {
			DisableClearBtn();
		} else if (_hit.name == "CloseBigBannerBtn") {
			HideRectangleAd (_hit);
		} else if (_hit.name == "Gimmic_UpInduction") {
			SetTerminalDisplay();
		} else if (_hit.name == "InductIcon0") {
			ShowAsk(_hit);
		} else if (_hit.name == "InductIcon1") {
			ShowAsk(_hit);
		} else if (_hit.name == "ClearRateBtn") {
			VisibleClearRateControl();
		}
	}//END_ VOID_UIACTION()
	//------------------------------------+/
	// UI2Dの当たり判定						 |/
	//------------------------------------+/
	public void UIAction2D(Transform _hit2D){
		string uiName = _hit2D.name;
		if (_hit2D.name == "BtnHome" || uiName == "btn_home") {
			StartCoroutine (SelectSecene ("Title"));
		} else if (uiName == "BtnSelect" || uiName == "btn_select") {
			StartCoroutine (SelectSecene ("StageSelect"));
		} else if (uiName == "BtnHint") {
			HintView (true);
		} else if (uiName == "BtnHintClose") {
			HintView (false);
		} else if (uiName == "BtnLine") {
			StartCoroutine (Line ());
		} else if (uiName == "BtnTwitter") {
			StartCoroutine (Tweet ());
		} else if (uiName == "BtnReport") {
			StartCoroutine (Report ());
		} else if (uiName == "BtnReview") {
			StartCoroutine (Review ());
		} else if (uiName == "BtnReviewClose") {
			ReviewClose ();
		} else if(uiName.Substring(0, 2) == "st") {
			StartCoroutine (SelectSecene (uiName));
		} else if(_hit2D.name == "GoToLink") {
			// If pushedIconNo is 1 and iconNo is {2, 0}, this opens iconURL[0].
			Application.OpenURL(iconURL[iconNo[pushedIconNo]]);
			HideAsk();
		} else if(_hit2D.name == "NoThank") {
			HideAsk();
		}
	}//END_ VOID_ACTION_2D()

	private void EnableTwitterUI(){
		twitterUI.SetActive(true);
		// Only in stage scenes, whose names start with "st", are the UI buttons disabled and the
		// big banner hidden while the share panel is open.
		if (MyAction.GetSceneName().Substring(0, 2) == "st"){
			btnManager.InVailUIBtns();
			AM.AdHideBigBanner();
		}
		RandomSetTweetUIImage();
	}

	public void DisableTwitterUI(){
		twitterUI.SetActive(false);
		if (MyAction.GetSceneName().Substring(0, 2) == "st"){
			btnManager.VailUIBtns();
			// The banner returns only when the hint ask panel is closed and the menu is showing.
			if (!MyException.ActiveSelf(hintAskUI) && btnManager.menu.activeSelf){
				AM.AdShowBigBanner();
			}
		}
	}

	private void RandomSetTweetUIImage(){
		// The integer Random.Range excludes its upper bound, so i is 0, 1 or 2. For example, 1
		// gives "ura" for every share sprite, and p_path is built from "SSName", "1" and ".png".
		int i = UnityEngine.Random.Range(0, 3);
		string _charName = ((Character)i).ToString();
		SetTwitterSerif(FontType.nomal, _charName);
		SetTwitterChara(_charName);
		TwitterCardImage(_charName);
		social.p_path = MyStringBuild.StringBuild("SSName", i.ToString(), ".png");
    }
	//------------------------------------+/
	// 達成率の表示切り替え					 |/
	//------------------------------------+/
	private void VisibleClearRateControl(){
		AudioController.Play("UIボタン系");
		// Closing the panel restores the button sprite and the buttons. Opening it disables the
		// buttons and hides the text window if it is visible.
		if(isShowClearRate){
			isShowClearRate = false;
			clearRateBtn.SetSprite("mater_btn");
			btnManager.VaildBtns();
			clearRateUI.SetActive(false);
			// The text window is shown again only when this condition holds.
			if (btnManager.gimmicUpFlg || btnManager.gimmicItemUpFlg || flagManager.Flag["会話"] || this.isActiveAndEnabled) { 
				serifManager.ShowTextWindow ();
			}
		}else{
			isShowClearRate = true;
			clearRateBtn.SetSprite("mater_btn_close");
			btnManager.InVaildBtns();
			clearRateUI.SetActive(true);
			if (serifManager.words.activeSelf) { 
				serifManager.HideTextWindow ();
			}
		}
	}//END_ TERMINAL_SYSTEM()

	public void SetLocationName(){
		// For example stateNo 3 selects "UI_location_bg3".
		locationName.SetSprite("UI_location_bg" + btnManager.stateNo);
	}//END VOID_SET_LOCATION_NAME()
	//------------------------------------+/
	// アスク：はい、いいえの処理			 |/
	//------------------------------------+/
	public void ShowAskBtn(){
		for(int i = 0; i < askBtn.Length; i++){
			MyException.SetActive(askBtn[i], true);
		}
	}//END_ VOID_SHOW_ASK_BTN()
	public void HideAskBtn(){
		for(int i = 0; i < askBtn.Length; i++){
			MyException.SetActive(askBtn[i], false);
		}
	}//END_ VOID_HIDE_ASK_BTN()
	//------------------------------------+/
	// ヒントシステムの表示					 |/
	//------------------------------------+/
	void SetTerminalBody(){
		terminalImage.SetSprite("induction_and");
	}
	void ShowIcon(){
		// ShowIcon and HideIcon enable or disable the icon objects, while VailIcon and InVailIcon
		// call Vaild and Invaild on the sprites themselves.
		for(int i = 0; i < inductionIcon.Length; i++){
			MyException.Enable(inductionIcon[i].gameObject);
		}
	}
	void HideIcon(){
		for(int i = 0; i < inductionIcon.Length; i++){
			MyException.Disable(inductionIcon[i].gameObject);
		}
	}
	void VailIcon(){
		for(int i = 0; i < inductionIcon.Length; i++){
			MyException.Vaild(inductionIcon[i]);
		}
	}
	void InVailIcon(){
		for(int i = 0; i < inductionIcon.Length; i++){
			MyException.Invaild(inductionIcon[i]);
		}
	}
	/// <summary>
	/// Draws two values from 0 to 3 and draws both again until they differ. {2, 2} is redrawn,
	/// while {3, 1} sets InductIcon3 and InductIcon1.
	/// </summary>
	void SetIcon(){
		for (int i = 0; i < iconNo.Length; i++){
			iconNo[i] = UnityEngine.Random.Range(0,4);
		}
		if (iconNo[0] == iconNo[1]){
			SetIcon();
		} else {
			inductionIcon[0].SetSprite("InductIcon" + iconNo[0]);
			inductionIcon[1].SetSprite("InductIcon" + iconNo[1]);
		}
	}

	private void ShowAsk(Transform _hit){
		AudioController.Play("UIボタン系");
		// "InductIcon" has 10 characters, so Substring(10) leaves "0" or "1".
		pushedIconNo = int.Parse(_hit.name.Substring(10));
		// The current dialogue is saved before it is replaced, so HideAsk can put it back.
		preText = serifManager.wordsText.text;
		ShowAskBtn();
		btnManager.InVailUIBtns();
		InVailIcon();
		// Stages 1 to 6 and 25 to 30 keep the current speaker and use IconTap0. Stages 7 to 15
		// switch to ura with IconTap1, and 16 to 24 switch to kin with IconTap2.
		if(nowStage <= 6 || nowStage >= 25) {
			serifManager.SetText(serifManager.Serif["IconTap0"]);
		} else if(nowStage >= 7 && nowStage <= 15) {
			serifManager.SetCharacter ("ura", 1);
			serifManager.SetText(serifManager.Serif["IconTap1"]);
		} else if(nowStage >= 16 && nowStage <= 24) {
			serifManager.SetCharacter ("kin", 1);
			serifManager.SetText(serifManager.Serif["IconTap2"]);
		}
	}//END_ IENUMERATOR_ASK_GO_JOINT_WINDOW()
	/// <summary>
	/// Undoes ShowAsk in reverse: it hides the buttons, re-enables the icons and the UI buttons,
	/// and restores the saved text.
	/// </summary>
	private void HideAsk(){
		AudioController.Play("UIボタン系");
		HideAskBtn();
		VailIcon();
		btnManager.VailUIBtns();
		serifManager.SetText(preText);
	}

	/// <summary>
	/// The icons are shown first, then given two different random sprites.
	/// </summary>
	public void SetTerminalDisplay(){
		ShowIcon();
		SetIcon();
	}//END_ VOID_SET_TERMINAL_DISPLAY()
	//------------------------------------+/
	// ネクストを押されたら次のステージに遷移	 |/
	//------------------------------------+/
	IEnumerator Next_Secene(){
		// The overlay is made opaque black before the guard, so repeated taps still keep the
		// screen covered.
		MyException.SetActive  (this.fadeAnime, true);
		this.fadeAnime.color = new Color(0f,0f,0f,1f);
		if(screenchenge) {
			yield break;
		}
		AudioController.Play("UIボタン系");
		screenchenge = true;
		// The next level in build order loads only when Joint is active; its ad hook runs first.
		if(GameObject.Find("Joint").activeSelf){
			GameObject.Find("Joint").SetActive(false);
			AM.SceanMove();
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}//END_ IENUMERATOR_NEXT_SCENE()
	//------------------------------------+/
	// リトライを押されたら現在のステージに	 |/
	//------------------------------------+/
	IEnumerator Retry_Secene(){
		MyException.SetActive  (this.fadeAnime, true);
		this.fadeAnime.color = new Color(0f,0f,0f,1f);
		if(screenchenge) {
			yield break;
		}
		AudioController.Play("UIボタン系");
		// Unlike Next_Secene, this checks Joint for null and reloads the current level whether or
		// not Joint was active.
		if(GameObject.Find("Joint") != null && GameObject.Find("Joint").activeSelf){
			GameObject.Find("Joint").SetActive(false);
			AM.SceanMove();
		}
		screenchenge = true;
		Application.LoadLevel(Application.loadedLevel);
	}//END_ IENUMERATOR_RETRY_SCENE()
	//------------------------------------+/
	// シーン名を変えて遷移					 |/
	//------------------------------------+/
	public void SeceneChange(string SeceneName){
		StartCoroutine(SelectSecene(SeceneName));
	}//END_ SET_SCENE_CHANGE()
	/// <summary>
	/// With an overlay, it fades to 255 over 0.8 s and loads in the callback. If a Rectangle object
	/// exists, it, Joint and the big banner are hidden first. Without an overlay, it loads at once.
	/// </summary>
	IEnumerator SelectSecene(string SeceneName){
		if(screenchenge) {
			yield break;
		}

		AudioController.Play("UIボタン系");
		screenchenge = true;
		print ("moveCheck ======= 0");
		if(fadeAnime != null){
			StartCoroutine (MyEffect.AlphaFade (fadeAnime, 0.8f, 255, delegate {
				if (GameObject.Find("Rectangle")){
					GameObject.Find("Rectangle").SetActive(false);
					GameObject.Find("Joint").SetActive(false);
					AM.BigBannerHide();
					Application.LoadLevel(SeceneName);
					print ("moveCheck ======= 1");
				} else {
					Application.LoadLevel(SeceneName);
				}
			}));
			yield break;
		}
		if(fadeAnime == null){
			Application.LoadLevel(SeceneName);
		}
	}//END_ IENUMERATOR_MOVE_SCENE()
	//------------------------------------+/
	// HintをDisableで呼び出すか			 |/
	//------------------------------------+/
	public void ShowHintAskUI(){
		AudioController.Play("UIボタン系");
		// Once AnswerReview is "ReviewOK" or "NoReviw", the hint opens directly with no questions.
		if (PlayerPrefs.GetString("AnswerReview") == "ReviewOK" || PlayerPrefs.GetString("AnswerReview") == "NoReviw"){
			HintView(true);
		} else {
			MyException.SetActive(hintAskUI, true);
			// Every page is hidden before page 0 is shown, so the question flow always restarts
			// from its first page.
			for(int i = 0; i < hintAsk.Length; i++){
				if (MyException.ActiveSelf(hintAsk[i])){
					MyException.SetActive(hintAsk[i], false);
				}
			}
			MyException.SetActive(hintAsk[0], true);
			AM.AdHideBigBanner();
			hintObj.hint_review_pop_view_flg = true;
		}
	}
	public void HideHintAskUI(){
		AudioController.Play("UIボタン系");
		MyException.SetActive(hintAskUI, false);
		// The banner returns only while the menu is showing, and the review pop-up flag is
		// cleared.
		if(btnManager.menu.activeSelf){
			AM.AdShowBigBanner();
		}
		hintObj.hint_review_pop_view_flg = false;
	}//END_ VOID_SET_HINT_ASK_UI()
	//------------------------------------+/
	// Hintを見た後にAnswerも見るか聞く		 |/
	//------------------------------------+/
	public void ShowHowToLookAnswer(){
		AudioController.Play("UIボタン系");
		// The pages move from 0 to 1 here. NotLook goes from 1 to 2, StillLook from 2 back to 1,
		// and FinalyNotLookAnswer ends the flow.
		if(PlayerPrefs.GetString("AnswerReview") == "ReviewOK"){
			HintView(true);
		} else {
			MyException.SetActive(hintAsk[0], false);
			MyException.SetActive(hintAsk[1], true);
		}
	}//END_ VOID_SHOW_HOW_TO_LOOK_ANSWER()
	public void ShowNotLookAnswer(){
		AudioController.Play("UIボタン系");
		MyException.SetActive(hintAsk[1], false);
		MyException.SetActive(hintAsk[2], true);
	}//END_ VOID_SHOW_NOT_LOOK_ANSWER()
	public void ShowStillLookAnswer(){
		AudioController.Play("UIボタン系");
		MyException.SetActive(hintAsk[2], false);
		MyException.SetActive(hintAsk[1], true);
	}//END_ VOID_SHOW_STILL_LOOK_ANSWER()
	public void FinalyNotLookAnswer(){
		// Persisting "NoReviw" makes later hint taps skip the questions through ShowHintAskUI.
		PlayerPrefs.SetString("AnswerReview", "NoReviw");
		HideHintAskUI();
	}//END_ VOID_FINALY_NOT_LOOK_ANSWER()
	//------------------------------------+/
	// Holaadを呼び出す						 |/
	//------------------------------------+/
	void HintView(bool IconView){
		AudioController.Play ("moveBtn");
		// true hides the ad icon and shows the hint view; false does the reverse.
		if(IconView){
			AM.IconHide();
			hintObj.SetVisibilityOn();
		}else{
			print ("hintView Move ============= "+ 2);
			AM.IconShow();
			hintObj.SetVisibilityOff();
		}
	}//END_ VOID_HINTVIEW ()
	//------------------------------------+/
	// ラインでシェア						 |/
	//------------------------------------+/
	public IEnumerator Line(){
		// The ED scene does nothing. Elsewhere, sharing also sets AnswerReview to "ReviewOK",
		// which unlocks the answer path in ShowHintAskUI.
		if (MyAction.GetSceneName() == "ED") { yield break; }

		PlayerPrefs.SetString ("DoLine", "true");
		PlayerPrefs.SetString("AnswerReview", "ReviewOK");
		AudioController.Play ("UIボタン系");
		yield return new WaitForSeconds(0.3f);
		string MSG = "『脱出ゲーム 脱出ゲーム 謎解き桃太郎 〜鬼ヶ島からの脱出〜』アプリ！！→" + 
						PlayerPrefs.GetString ("lineurl", string.Empty);
		// The message and the stored "lineurl" are URL-escaped into LINE's text-sharing scheme and
		// opened after a 0.3 s pause.
		string URL = "http://line.me/R/msg/text/?" + WWW.EscapeURL(MSG);
		Application.OpenURL(URL);
	}//END_ IENUMERATOR_LINE()
	//------------------------------------+/
	// ツイートを送信する						 |/
	//------------------------------------+/
	public IEnumerator Tweet () {
		if (MyAction.GetSceneName() == "ED") { yield break; }

		PlayerPrefs.SetString ("tweet", "true");
		AudioController.Play ("UIボタン系");
		PlayerPrefs.SetString("AnswerReview", "ReviewOK");

		string getMessageUrl = "http://share.example/momo/twitter/str_a.php";
		WWWForm form = new WWWForm();
		// Posts com = 1 and the saved MyScore to the share server, which returns the tweet text.
		form.AddField("com", 1);
		form.AddField("point", PlayerPrefs.GetInt("MyScore"));

		WWW www = new WWW (getMessageUrl, form);

		yield return www;
		// On a network error the reason is logged and no tweet page opens.
		if (!string.IsNullOrEmpty(www.error)) { Debug.Log(www.error); yield break; }

		string format = "https://twitter.com/intent/tweet?&text={0}";
		// The server's text is URL-escaped into Twitter's tweet intent.
		string url = string.Format(format, WWW.EscapeURL(www.text));

		Application.OpenURL (url);
	}//END_ IENUMERATOR_TWEET()
	//------------------------------------+/
	// レビュー依頼画面を表示する				 |/
	//------------------------------------+/
	public void ReviewPopUp(){
		// Only shown while ReviewFin is empty; Review sets it to "Fin", so the pop-up stays off
		// screen once the player has reviewed.
		if (PlayerPrefs.GetString ("ReviewFin", string.Empty) == string.Empty) {
			reviewPopUpObj.transform.localPosition = new Vector3(320, 480, reviewPos.z);
		}
	}//END_ IENUMERATOR_REVIEW_POP_UP()
	//------------------------------------+/
	// 不具合報告								 |/
	//------------------------------------+/
	public void SetReport(){
		// SetReport and SetReview start their coroutines by name.
		StartCoroutine("Report");
	}
	public IEnumerator Report(){
		AudioController.Play("UIボタン系");

		yield return new WaitForSeconds(0.3f);
		string email   = "support@mail.example";
		string subject = "脱出ゲーム 謎解き桃太郎 〜鬼ヶ島からの脱出〜：不具合報告";
		subject = WWW.EscapeURL(subject).Replace("+","%20");
		subject = subject + "ver102";
		Application.OpenURL("mailto:" + email + "?subject=" + subject);
	}//END_ IENUMERATOR_REPORT()
	//------------------------------------+/
	// レビュー依頼							 |/
	//------------------------------------+/
	public void SetReview(){
		StartCoroutine("Review");
	}
	public IEnumerator Review() {
		AudioController.Play("UIボタン系");
		yield return new WaitForSeconds(0.3f);
		PlayerPrefs.SetString("ReviewFin", "Fin");
		hintObj.Review ();
	}//END_ IENUMERATOR_REVIEW()
	/// <summary>
	/// This loads Title at once, without the screenchenge guard or a fade.
	/// </summary>
	public void ReviewClose() {
		AudioController.Play("UIボタン系");
		reviewPopUpObj.SetActive(false);
		Application.LoadLevel("Title");
	}//END_ IENUMERATOR_REVIEW()
	//------------------------------------+/
	// アルファ値を0から255になるまで増やす	 |/
	//------------------------------------+/
	public IEnumerator GoAlpha255(UISprite sprite , float sec , Action cb)
	{
		// aTime grows by half of each frame's time, so a full ramp takes 2 × sec real seconds.
		// With sec = 1, alpha is about 0.5 after one second. The callback runs after the loop, and
		// one more frame is yielded.
		float aTime = 0f;
		while(aTime < sec)
		{
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color (sprite.color.r , sprite.color.g , sprite.color.b, (aTime /sec));

			yield return 0;
		}
		if(cb != null) { cb();}
		yield return 0;
	}//END_ IENUMERATOR_GO_ALPHA_255
	//------------------------------------+/
	// アルファ値を255から0になるまで減らす	 |/
	//------------------------------------+/
	public IEnumerator GoAlpha0(UISprite sprite , float sec ,Action cb)
	{
		// The mirror of GoAlpha255: alpha is 1 - aTime / sec, at the same half speed.
		float aTime = 0f;
		while(aTime < sec)
		{
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color (sprite.color.r , sprite.color.g , sprite.color.b,1 - aTime / sec);

			yield return 0;
		}
		if(cb != null) { cb();}
		yield return 0;
	}//END_ IENUMERATOR_GO_ALPHA_0
	//------------------------------------+/
	// tk2dに対応したFade処理				 |/
	//------------------------------------+/
	public IEnumerator GoAlpha_tk2d_255(tk2dSprite sprite , float sec ,Action cb)
	{
		// The same ramps as the UISprite pair, applied to tk2dSprite colours.
		float aTime = 0f;
		while(aTime < sec)
		{
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color (sprite.color.r , sprite.color.g , sprite.color.b, (aTime / sec));

			yield return 0;
		}
		if (cb != null) { cb();}
		yield return 0;
	}//END_ IENUMERATOR_GO_ALPHA_255
	public IEnumerator GoAlpha_tk2d_0(tk2dSprite sprite , float sec ,Action cb)
	{
		float aTime = 0f;
		while(aTime < sec)
		{
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color (sprite.color.r , sprite.color.g , sprite.color.b,1 - aTime / sec);

			yield return 0;
		}
		if (cb != null) { cb();}
		yield return 0;
	}//END_ IENUMERATOR_GO_ALPHA_255
	//------------------------------------+/
	// 現在の状態を受け取って0にFade			 |/
	//------------------------------------+/
	public IEnumerator ReGoAlpha0(tk2dSprite sprite , float sec, float StartAlpha, float TargetAlpha, Action cb)
	{
		// StartAlpha and TargetAlpha are on a 0 to 255 scale and are interpolated, then divided by
		// 255. With start 255, target 0 and sec 1, aTime 0.5 gives 127.5 / 255 = 0.5. The fade
		// lasts 2 × sec seconds.
		float aTime = 0f;
		float alphaNumber = 0;
		while(aTime < sec)
		{
			aTime += Time.deltaTime / 2f;
			alphaNumber = (StartAlpha + (TargetAlpha - StartAlpha) * aTime / sec) / 255;
			sprite.color = new Color (sprite.color.r , sprite.color.g , sprite.color.b,alphaNumber);

			yield return 0;
		}
		if (cb != null) { cb();}
		yield return 0;
	}//END_ IENUMERATOR_RE_GO_ALPHA_0
	//------------------------------------+/
	// 現在の状態を受け取って255にFade		 |/
	//------------------------------------+/
	public IEnumerator ReGoAlpha255(tk2dSprite sprite , float sec, float StartAlpha, float TargetAlpha, Action cb)
	{
		// The loop stops once aTime reaches sec × TargetAlpha / 255. With sec 2, StartAlpha 0 and
		// TargetAlpha 127.5, the limit is 2 - 1 = 1, so the alpha stops near 1 / 2 = 0.5.
		float aTime = 0f;
		float ConvertStartAlphaToTime	 = (StartAlpha) / 255;
		float ConvertTargetAlphaToTime	 = (1 - TargetAlpha / 255) * sec;

		while(aTime + ConvertTargetAlphaToTime < sec)
		{
			aTime += Time.deltaTime / 2f;
			sprite.color = new Color (sprite.color.r , sprite.color.g , sprite.color.b,((aTime) + (ConvertStartAlphaToTime)) / sec);
			yield return 0;
		}
		if (cb != null) { cb();}
		yield return 0;
	}//END_ IENUMERATOR_RE_GO_ALPHA_255
}
