/*
 * Runs the carrot stage. The opening line is set by SetStartSerif. Talking to kin swaps the
 * conversation to KinConverSation, a scripted sequence that stamps, shakes and cuts the firewood,
 * then re-enables the key pad and ends with isEnd set. A ten-key match plays a timed sequence that
 * opens the door and fades in the carrot. Taking the carrot clears the stage.
 */
using UnityEngine;
using System.Collections;


// *** Stage26の実装 *** 


public class Stage26 : GameManager {

	// *** Unityエディタからの入力データ *** 
	[SerializeField]	tk2dSprite	tenkeySS;
	[SerializeField]	tk2dSprite	bgCarrot;
	[SerializeField]	tk2dSprite	zoomCarrot;
	[SerializeField]	tk2dSprite[]	bgFireWood;
	[SerializeField]	tk2dSprite[]	zoomFireWood;
	[SerializeField]	tk2dSprite	bgStampDoor;
	[SerializeField]	tk2dSprite	zoomStampDoor;

	[SerializeField]	tk2dSprite[]	bgCutSlit;



	// *** 終了判定 *** 
	bool			isEnd;

	int kinSerifCount;

	// *** 開始会話 *** 
	protected override void StartPerStage(){
		
		StartCoroutine("LateSetSerif");
		
	}
	
	// Serifの読み込みは少し待ってもらう
	IEnumerator LateSetSerif() {
		
		yield return new WaitForSeconds(0.2f);
		
		if (PlayerPrefs.GetString( "tweet" ) == "true" || PlayerPrefs.GetString( "DoLine" ) == "true") {
			if (ConverSation != null) {
				ConverSation();
			}
		}
		else {
			EnableTwitterUI();
		}
		
		
	}
	
	protected override void SetStartSerif () {
		
		serifManager.EnableUpSerif( string.Empty , "momo" );
		serifManager.SetText (serifManager.Serif[ "開始Serif" + startSerifCount ]);
		serifManager.SetCharacter ("momo",1);
		
	}

	// きん会話
	void KinConverSation() {
		
		serifManager.SetText( serifManager.Serif [ "きんSerif"	+	kinSerifCount ] );
		// Each call shows line kinSerifCount and then advances it, so steps 0 to 10 run one per
		// advance. Steps 7 and 9 only change the text.
		if (kinSerifCount == 0) {
			
			MyException.InVailCollider(tenkeySS);
			serifManager.EnableUpSerif (string.Empty, "momo");
			serifManager.SetCharacter ("momo", 1);
			serifManager.EnabledAdbanceBtn();
		} else if (kinSerifCount == 1) {
			serifManager.SetKin ();
		} else if (kinSerifCount == 2) {
			
			serifManager.SetCharacter ("momo", 1);
		} else if (kinSerifCount == 3) {
			
			serifManager.SetKin ();
		} else if (kinSerifCount == 4) {
			
			serifManager.SetCharacter ("momo", 1);
		} else if (kinSerifCount == 5) {
			UpStamp ();
		} else if (kinSerifCount == 6) {
			StartCoroutine ("ShakeEffect");
		} else if (kinSerifCount == 8) {
			StartCoroutine ("ShakeEffect");
			SuccessCut ();
		}else if (kinSerifCount == 10) {
			// The last step re-enables the key pad, hides btn[2], sets isEnd and clears
			// ConverSation. After this, KinSerif uses the base behaviour.
			MyException.VailCollider(tenkeySS);
			serifManager.SetCharacter ("momo", 1);
			serifManager.DisabledAdbanceBtn();
			
			MyException.SetActive (btnManager.btn [2], false);
			isEnd = true;
			ConverSation = null;
		}
		kinSerifCount++;
	}

	IEnumerator ShakeEffect(){

		
		
		btnManager.EnableDefence ();
		
		playerAction.SmallShakeEffect();
		yield return new WaitForSeconds(0.8f);
		
		btnManager.DisableDefece ();

	}

	void UpStamp(){
		
		btnManager.GimmicAction("UpStamp", false );
		serifManager.SetKin ();
		serifManager.SetText( serifManager.Serif [ "きんSerif"	+	kinSerifCount ] );
		MyException.SetActive (btnManager.btn [2], false);
	}

	void SuccessCut(){

		MyException.SetActive(bgFireWood[0], false);
		MyException.SetActive (zoomFireWood [0], false);
		MyException.Show (bgFireWood [1]);
		MyException.Show (zoomFireWood [1]);
		
		for (int i = 0; i < bgCutSlit.Length; i++) {
			
			MyException.Show (bgCutSlit [i]);
		}

	}
	
	// *** 各ステージのタッチアクション *** 
	protected override void TouchAction(Transform _hit) {

		if (_hit.name == "ZoomCarrot") {
			
			// 人参ズーム
			ZoomCarrot();
			
		} else if (_hit.name == "ItemCarrot") {
			
			// 人参押下
			GetCarrot();
			
		} 
		
	}
	
	protected override void TouchAction2D(Transform _hit) {

		if (_hit.name == "WordsClose"  && btnManager.gimmicUpFlg) {
			btnManager.GimmicClose(false);
		}
		
	}
	
	// *** 人参ズーム *** 
	void ZoomCarrot() {
		
		btnManager.GimmicItemAction ("st26_carrots", true );
		
	}
	
	
	
	// *** 人参押下 *** 
	void GetCarrot() {
		
		
		// Has no taken-flag guard; each call adds item 0 and calls StageClear.
		itemManager.ItemGetAction (0, bgCarrot,false, true);
		StageClear();
		
	}

	// テンキーの正解処理
	protected override void MatchTenkey(){
		// Hides the key pad at once; the rest of the match handling runs in the MatchEffect
		// coroutine.
		MyException.SetActive( tenkeySS , false );
		StartCoroutine("MatchEffect");
	}
	// 正解演出
	IEnumerator MatchEffect(){
		
		// Captures the text before base.MatchTenkey runs.
		string preText = serifManager.wordsText.text;
		
		base.MatchTenkey();
		
		btnManager.InVaildBtns();
		btnManager.EnableDefence();
		// The waits total 0.8 + 0.8 + 0.4 + 0.8 = 2.8 seconds, with buttons disabled and input
		// guarded throughout.
		yield return new WaitForSeconds( 0.8f );
		
		btnManager.GimmicClose(false);
		serifManager.SetText (serifManager.Serif[ "正解"]);
		
		yield return new WaitForSeconds( 0.8f );
		
		
		// ドア開錠
		zoomStampDoor.SetSprite( "st26_door_open" );
		bgStampDoor.SetSprite( "st26_door_open" );
		
		yield return new WaitForSeconds( 0.4f );
		
		// Fades both carrot sprites with MyEffect.AlphaFade. Only the zoom carrot's callback
		// enables its collider and shows the carrot line, so it becomes touchable once its fade
		// completes.
		StartCoroutine(
			MyEffect.AlphaFade(
				bgCarrot ,	0.5f ,	255 ,	null
				)
			);
		StartCoroutine(
			MyEffect.AlphaFade(
				zoomCarrot ,	0.5f ,	255 ,
				()=>
				{MyException.VailCollider(zoomCarrot);
					serifManager.SetText (serifManager.Serif[ "にんじんアップ"]);
				}
				)
			);

		yield return new WaitForSeconds( 0.8f );
		
		btnManager.VaildBtns();
		btnManager.DisableDefece();
		
	}

	// きん会話
	protected override void KinSerif() {
		
		if (isEnd) {
			base.KinSerif();
		} else {
			// Before the script ends, each kin talk installs KinConverSation so that later
			// advances continue the same sequence.
			ConverSation = KinConverSation;
			ConverSation();
		}
		
	}

	protected override void StampSerif() {
		serifManager.SetCharacter("momo",1);
		serifManager.SetText(serifManager.Serif ["切り株アップ"]);
	}

}
