/*
 * Runs the nail-pulling stage by routing touches by object name. Once the hammer is taken and in
 * use, tapping board needles records their indices in playerAnswer. The third tap compares the
 * three picks with answer. A match locks the needles and enables the needle zoom collider, from
 * which the needle is taken and the stage cleared. A mismatch resets the picks and briefly shows a
 * failure line before restoring the previous text.
 */
using UnityEngine;
using System.Collections;

using System.Linq;

// *** Stage23の実装 *** 
public class Stage23 : GameManager {

	// *** Unityエディタからの入力データ *** 
	[SerializeField]	tk2dSprite zoomHummer;
	[SerializeField]	GameObject bgNeedle;
	[SerializeField]	tk2dSprite[] onBoardNeedle;
	[SerializeField]	GameObject	zoomNeedleCollider;


	bool				isGetHummer;
	int tapCount;


	// 答え
	[SerializeField]	int[]	answer;

	bool isMatch;

	/// <summary>
	/// Holds the three needle indices in tap order; tapCount is the next slot to write.
	/// </summary>
	int[] playerAnswer = new int[3];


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
		
		serifManager.SetText (serifManager.Serif[ "開始Serif" + startSerifCount ]);
		serifManager.EnableUpSerif( string.Empty , "momo" );
		serifManager.SetKin();

	}


	// *** 各ステージのタッチアクション *** 
	protected override void TouchAction(Transform _hit) {
		if (_hit.name == "ZoomHummer") {
			
			// 金槌ズーム
			ZoomHummer();
			
		} else if (_hit.name == "ItemHummer") {
			
			// 金槌押下
			GetHummer();

		} else if (_hit.name == "ZoomNeedle") {
			
			// 釘ズーム
			ZoomNeedle();
			
		} else if (_hit.name == "ItemNeedle") {
			
			// 釘押下
			GetNeedle();
			
		} else if (_hit.name.Contains("OnBoardNeedle")) {
			
			// 釘押下
			BeetNeedle(_hit);
			
		} 

	}

	protected override void TouchAction2D(Transform _hit) {

	}

	// *** 金槌ズーム *** 
	void ZoomHummer() {
		
		// Uses the same key that BeetNeedle checks as the in-use item.
		btnManager.GimmicItemAction ("st30_nailpull", true);
		
	}

	// *** 金槌押下 *** 
	void GetHummer() {
		
		if (isGetHummer) {
			return;
		}
		
		itemManager.ItemGetAction (0, zoomHummer,true, true);
		isGetHummer = true;
		
	}


	void ZoomNeedle(){
		btnManager.GimmicItemAction ("st23_needle", true);
	}


	void GetNeedle(){
		// Disables every board needle and hides bgNeedle before adding item 1 and clearing the
		// stage.
		for (int i = 0; i < onBoardNeedle.Length; i++) {

			MyException.Disable(onBoardNeedle[i]);
			bgNeedle.SetActive (false);
		}
		itemManager.ItemGet (1,false);
		StageClear ();
	}

	void BeetNeedle(Transform _hit){


		if (itemManager.UseItemCheck ("st30_nailpull")) {
			
			AudioController.Play("st23_釘を抜く");

		// OnBoardNeedle is thirteen characters, so OnBoardNeedle2 yields needle 2. Taps do nothing
		// unless the hammer item is in use.
		string keyWord = _hit.name.Substring( 13 );
		int no = int.Parse(keyWord);
		playerAnswer[tapCount] = no;
			onBoardNeedle[no].animation.Play();


			// tapCount advances only before the third tap. The third pick is written at index 2
			// and then checked, so a fourth tap cannot overrun the array.
			if(tapCount == 2){
				AnswerChecker();
			}else{
				tapCount++;
			}

		}

	}

	void AnswerChecker(){
		if(answer.SequenceEqual(playerAnswer)){
			Match();
		}else{
			StartCoroutine("UnMatch");
		}
		
	}
	
	
	void Match(){
		
		AudioController.Play("正解音");
		serifManager.SetText (serifManager.Serif[ "正解"]);
		serifManager.SetKin();
		MyException.VailCollider(zoomNeedleCollider);
		for(int i = 0; i < onBoardNeedle.Length; i++){

			MyException.InVailCollider(onBoardNeedle[i]);
		}
		this.isMatch = true;
		
	}


	IEnumerator UnMatch(){

		AudioController.Play("不正解音");

		// Saves the current text so it can be shown again after the 0.8 second failure display.
		// EnableDefence and DisableDefece bracket that wait.
		string preText = serifManager.wordsText.text;

		// Rewinds to the first slot and overwrites all picks with 9, so the next attempt starts
		// from a fresh array.
		tapCount = 0;
		for (int i=0; i< playerAnswer.Length; i++) {
			playerAnswer[i] = 9;
		}

		btnManager.EnableDefence ();
		serifManager.SetText(serifManager.Serif[ "釘抜き失敗"]);
		serifManager.SetCharacter("kin", 2);
		yield return new WaitForSeconds(0.8f);
		serifManager.SetCharacter("kin", 1);
		serifManager.SetText (preText);
		btnManager.DisableDefece ();

	}

	// 釘会話
	protected override void St18ZoomNeedleSerif(){
		
		serifManager.SetText (serifManager.Serif[ "釘"]);
		
	}

		
	protected override void BoardSerif() {
		if(isMatch){
			serifManager.SetText (serifManager.Serif ["正解"]);
		}else{
			serifManager.SetText (serifManager.Serif ["看板"]);
		}
		serifManager.SetCharacter ("kin", 1);
	}


}
