/*
 * Runs the chestnut stage. A scripted opening advances one step per ConverSation call. The mini
 * board is taken and used on the spiky chestnut, which swaps the chestnut sprites; tapping the
 * chestnut again takes it and clears the stage. Left and right board buttons play an animation and
 * record a four-step sequence that is checked against answer. Closing the words panel hides any
 * background characters once the opening has finished.
 */
using UnityEngine;
using System.Collections;

using System.Linq;

// *** Stage25の実装 *** 

public class Stage25 : GameManager {

	// *** SpreadSheetデータ *** 

	[SerializeField]	tk2dSprite[]	bgAppearCharacter;


	// *** Unityエディタからの入力データ *** 
	[SerializeField]	tk2dSprite	q_miniBorad;
	[SerializeField]	GameObject[]	q_miniBoardBtn;
	[SerializeField]	tk2dSprite	zoomMiniBoard;
	[SerializeField]	tk2dSprite	bgMiniBoard;
	[SerializeField]	tk2dSprite	zoomKuri;
	[SerializeField]	tk2dSprite	itemKuri;

	bool isRemoveNeedle;
	bool isGetMiniBoard;
	int tapCount;

	// 答え
	[SerializeField]	int[]	answer;

	bool isMatch;

	int[] playerAnswer = new int[4];


	// *** 開始会話 *** 
	protected override void StartPerStage(){

		// Makes SetStartSerif the conversation step, so each ConverSation call advances the
		// opening by one line.
		ConverSation = SetStartSerif;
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
		
		serifManager.SetText (serifManager.Serif[ "開始Serif" + startSerifCount ]);
		
		// Steps 0 to 8 pick speakers; steps without a branch, such as 2 and 5, only change the
		// text. Step 0 also enables the advance button.
		if (startSerifCount == 0) {
			serifManager.EnableUpSerif( string.Empty , "momo" );
			serifManager.SetCharacter("momo", 1);

			serifManager.EnabledAdbanceBtn();
		} else if (startSerifCount == 1) {
			serifManager.SetCharacter ("ura",2);
		} else if (startSerifCount == 3) {
			serifManager.SetCharacter("kin", 1);
		} else if (startSerifCount == 4) {
			serifManager.SetCharacter ("momo",1);
		}else if (startSerifCount == 6) {
			serifManager.SetCharacter ("ura",1);
		}else if (startSerifCount == 7) {
			serifManager.SetCharacter ("kin",1);
		}else if (startSerifCount == 8) {
			// The last step disables advancing, sets canSerif, and clears ConverSation so the
			// opening cannot run again.
			serifManager.DisabledAdbanceBtn();
			
			serifManager.SetCharacter ("momo",1);
			
			canSerif = true;
			ConverSation = null;
		}
		startSerifCount++;
	}

	// *** 各ステージのタッチアクション *** 
	protected override void TouchAction(Transform _hit) {
		if (_hit.name == "ZoomKuri") {
			
			// 栗ズーム
			ZoomKuri();
			
		} else if (_hit.name == "ItemKuri") {
			
			// 栗押下
			GetKuri();
			
		} else if (_hit.name == "ZoomMiniBoard") {
			
			// ミニ看板ズーム
			ZoomMiniBoard();
			
		} else if (_hit.name == "ItemMiniBoard") {
			
			// ミニ看板押下
			GetMiniBoard();
			
		} else if (_hit.name.Contains("MiniBoardBtn")) {
			
			// ミニ看板ボタン押下
			OperateMiniBoard(_hit);
			
		} 

	}

	protected override void TouchAction2D(Transform _hit) {

		if (_hit.name == "WordsClose") {
			DisableBgCharacter();
		}

	}

	void DisableBgCharacter(){

		// Before the opening ends, closing the words panel leaves background characters visible.
		if (!canSerif) {
			return;
		}

		for(int i = 0; i < bgAppearCharacter.Length; i++){
			
			if(MyException.ActiveSelf(bgAppearCharacter[i])){
				MyException.SetActive(bgAppearCharacter[i],false);
			}
			
		}


	}

	// *** 栗ズーム *** 
	void ZoomKuri() {
		
		btnManager.GimmicItemAction ("st25_kuri_1", true);
		
	}

	// *** 栗押下 *** 
	void GetKuri() {

		// Before the spikes are removed, a tap only tries RemoveNeedle, which needs the board item
		// in use. The next tap after removal takes the chestnut and clears the stage.
		if (isRemoveNeedle) {
			itemManager.ItemGetAction (1, zoomKuri, false, true);
			StageClear ();

		} else {
			RemoveNeedle();
		}

	}



	void RemoveNeedle(){
		if(itemManager.UseItemCheck("st25_boad_2")){
			itemManager.UseItemViewDisable("st25_boad_2");
			itemKuri.SetSprite("st25_kuri_2");
			zoomKuri.SetSprite("st25_kuri_2");
			serifManager.SetText(serifManager.Serif[ "イガ無し栗"]);
			serifManager.SetCharacter("momo",1);
			isRemoveNeedle = true;

		}

	}

	// *** ミニ看板ズーム *** 
	void ZoomMiniBoard() {
		
		btnManager.GimmicItemAction("st25_boad_2",true);
		
	}

	// *** ミニ看板押下 *** 
	void GetMiniBoard() {

		if (isGetMiniBoard) {
			return;
		}

		itemManager.ItemGetAction (0, zoomMiniBoard, true, true);
		MyException.SetActive (bgMiniBoard, false);
		btnManager.GimmicClose (false);

		isGetMiniBoard = true;
		
	}


	void OperateMiniBoard(Transform _hit){
		AudioController.Play("テンキーの音");
		// MiniBoardBtn is twelve characters, so MiniBoardBtn1 yields 1, which plays the right-hand
		// animation.
		string keyWord = _hit.name.Substring( 12 );
		int no = int.Parse(keyWord);
		playerAnswer[tapCount] = no;
		StartCoroutine(PlayMiniBoardAnime(no) );

	}

	IEnumerator PlayMiniBoardAnime(int _no){

		btnManager.EnableDefence ();

		if (_no == 0) {
			
			q_miniBorad.animation.Play ("st25MiniBoardAnimeLeft");
		} else if (_no == 1) {
			
			q_miniBorad.animation.Play ("st25MiniBoardAnimeRight");
			
		}
		// tapCount advances only after this 0.4 second wait. Any tap during the wait would
		// overwrite the same slot unless the EnableDefence call blocks it.
		yield return new WaitForSeconds(0.4f);
		btnManager.DisableDefece ();
		// The fourth press, written at index 3, triggers the check.
		if(tapCount == 3){
			AnswerChecker();
		}else{
			tapCount++;
		}

	}

	void AnswerChecker(){
		if(answer.SequenceEqual(playerAnswer)){
			Match();
		}else{
			StartCoroutine("Unmatch");
		}
		
	}
	
	
	void Match(){
		
		AudioController.Play("正解音");
		// Swaps the puzzle board for the zoom board sprite.
		q_miniBorad.gameObject.SetActive(false);
		zoomMiniBoard.gameObject.SetActive(true);
		serifManager.SetText(serifManager.Serif[ "正解"]);
		serifManager.SetCharacter("momo",1);
		this.isMatch = true;
		
	}

	IEnumerator Unmatch(){

		AudioController.Play("不正解音");

		// Keeps the current text, shows the failure line and momo expression 2 for 0.8 seconds,
		// then restores both.
		string preText = serifManager.wordsText.text;
		
		tapCount = 0;
		for (int i=0; i< playerAnswer.Length; i++) {
			playerAnswer[i] = 9;
		}
		
		btnManager.EnableDefence ();
		serifManager.SetText(serifManager.Serif[ "板抜き失敗"]);
		serifManager.SetCharacter("momo", 2);
		yield return new WaitForSeconds(0.8f);
		serifManager.SetCharacter("momo", 1);
		serifManager.SetText (preText);
		btnManager.DisableDefece ();
		
	}


	// ミニ看板会話
	protected override void St25MiniBoardSerif() {
		
		serifManager.SetCharacter("momo",1);
		
		if (isMatch) {
			serifManager.SetText(serifManager.Serif ["正解"]);
		} else {
			base.St25MiniBoardSerif();
		}
		
	}

	// 栗会話
	protected override void St25ItemKuriSerif() {
		
		serifManager.SetCharacter("momo",1);
		
		if (isRemoveNeedle) {
			serifManager.SetText(serifManager.Serif ["イガ無し栗"]);
		} else {
			base.St25ItemKuriSerif();
		}
		
	}


}
