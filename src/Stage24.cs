/*
 * Runs the anchor stage. The stick is picked up and then fitted into the road, which updates the
 * road line. A five-digit ten-key entry is compared with tenkeyAnswer from GameManager. On a match
 * the keys lock, the key pad sprite hides, and the anchor's collider is enabled, so it can be
 * taken to clear the stage. On a mismatch the entry resets.
 */
using UnityEngine;
using System.Collections;

using System.Linq;

// *** Stage24の実装 *** 

public class Stage24 : GameManager {

	// *** Unityエディタからの入力データ *** 
	[SerializeField]	tk2dSprite	tenkeySS;
	[SerializeField]	tk2dSprite[]tenkeyBtn;
	[SerializeField]	tk2dSprite	zoomAncher;
	[SerializeField]	tk2dSprite	zoomStick;
	[SerializeField]	tk2dSprite	bgStick;
	[SerializeField]	tk2dSprite	setStick;


	bool isGetStick;
	bool isGetAncher;
	bool isSetStick;

	int tapCount;
	/// <summary>
	/// Holds five digits in entry order; tapCount is the slot the next key press writes.
	/// </summary>
	int[] playerAnswer = new int[5];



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

		if (_hit.name == "ZoomStick") {
			
			// 棒ズーム
			ZoomStick();
			
		} else if (_hit.name == "ItemStick") {
			
			// 棒押下
			GetStick();
			
		} else if (_hit.name == "ZoomAncher") {
			
			// 碇ズーム
			ZoomAncher();
			
		} else if (_hit.name == "ItemAncher") {
			
			// 碇押下
			GetAncher();
			
		} else if (_hit.name == "SetStick") {
			
			// 棒押下
			SetStick(_hit);
			
		} else if (_hit.name.Contains("Tenkeybtn")) {
			
			// テンキー押下
			OperateTenkey(_hit);
			
		}
		
	}
	
	protected override void TouchAction2D(Transform _hit) {

	}

	// *** 支柱ズーム *** 
	void ZoomStick() {
		
		btnManager.GimmicItemAction ("st24_stick", true);
		
	}
	
	
	// *** 碇ズーム *** 
	void ZoomAncher() {
		
		btnManager.GimmicItemAction ("st24_anchor_2", true);
		
	}

	// *** 支柱押下 *** 
	void GetStick() {
		
		if (isGetStick) {
			return;
		}
		
		itemManager.ItemGetAction (1, zoomStick,true, true);
		isGetStick = true;
		
	}
	
	// *** 碇押下 *** 
	void GetAncher() {
		
		if (isGetAncher) {
			return;
		}
		
		itemManager.ItemGetAction (0, zoomAncher,false, true);
		StageClear();
		isGetAncher = true;
		
	}



// 支柱はめる
	void SetStick(Transform _hit){

		if (isSetStick) {
			return;
		}

		// Fitting needs the stick to be the item in use; the stick view is removed and both stick
		// sprites are shown.
		if (itemManager.UseItemCheck ("st24_stick")) {
			itemManager.UseItemViewDisable("st24_stick");
			MyException.Show( bgStick );
			MyException.Show( _hit );
			MyException.InVailCollider( _hit );
			isSetStick = true;
			WaySerif();
		}

	}


	void OperateTenkey(Transform _hit){
		AudioController.Play("テンキーの音");
		// Tenkeybtn is nine characters, so Tenkeybtn7 yields digit 7.
		string keyWord = _hit.name.Substring( 9 );
		int no = int.Parse(keyWord);
		playerAnswer[tapCount] = no;
		// The fifth press writes index 4 and triggers the check instead of advancing.
		if(tapCount == 4){
			AnswerCheckForTenkey();
		}else{
			tapCount++;
		}
		
	}


	protected override void AnswerCheckForTenkey(){
		if(tenkeyAnswer.SequenceEqual(playerAnswer)){
			MatchTenkey();
		}else{
			StartCoroutine("UnMatcTenkey");
		}
	}
	
	
	/// <summary>
	/// Runs the GameManager handling first, then disables every key and exposes the anchor for
	/// touch.
	/// </summary>
	protected override void MatchTenkey(){
		base.MatchTenkey ();
		for(int i = 0; i < tenkeyBtn.Length; i++){
			
			MyException.InVailCollider(tenkeyBtn[i]);
		}
		MyException.SetActive(tenkeySS, false);
		MyException.VailCollider (zoomAncher);
		
	}
	
	
	protected override IEnumerator UnMatcTenkey(){
		
		// Starts the base failure coroutine separately, then clears this stage's own entry state
		// and refills the digits with 9.
		StartCoroutine( base.UnMatcTenkey() );
		tapCount = 0;
		for (int i=0; i< playerAnswer.Length; i++) {
			playerAnswer[i] = 9;
		}
		
		yield return null;
		
	}

	protected override void WaySerif(){
		// Calls the base method first and then overwrites its text depending on whether the stick
		// is fitted.
		base.WaySerif ();
		if (isSetStick) {
			
			serifManager.SetText( serifManager.Serif [ "道に棒Set" ] );
		} else {
			serifManager.SetText( serifManager.Serif [ "道アップ" ] );
		}
		
	}
	
	// 川上会話
	protected override void ReverSerif(){
		base.ReverSerif ();
		// After a ten-key match this shows a fixed literal rather than a Serif table line.
		if (isTenkeyMatch) {
			
			serifManager.SetText("船に使えそうなイカリがあるわ。");
		}else{
			serifManager.SetText( serifManager.Serif [ "川の中の碇" ] );
		}
		
	}

}
