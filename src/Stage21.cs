/*
 * Implements stage 21's chopping puzzle. With the axe in use, five chops on tree flakes are
 * recorded in playerInput and compared with the serialized answer. A correct order sets isCutTree,
 * hides the standing tree and activates the felled-tree sprites; closing a 2D panel afterwards
 * plays the fall once. The handle can be reached only after the cut, and taking it calls
 * StageClear. A wrong order resets the record and starts the miss dialogue.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;

public class Stage21 : GameManager {

	//木の本体4つ
	[SerializeField]
	private tk2dSprite[] treeFlack;

	//斧ズーム背景
	[SerializeField]
	private tk2dSprite zoomAxe;

	//ハンドルズーム背景
	[SerializeField]
	private tk2dSprite[] zoomHandle;

	//マキマキスティック欠損
	[SerializeField]
	private tk2dSprite bgStick;

	//切り倒してないマキマキスティック
	[SerializeField]
	private tk2dSprite bgTree2;

	//キリベン　この上に切ってる木のアニメをおいてる
	[SerializeField]
	private tk2dSprite cutTree;

	//切り倒した木のアニメ
	[SerializeField]
	private tk2dSprite[] animeTree;

	//切った木でニュースだされないように
	[SerializeField]
	private GameObject upTreeCollider;
	
	//斧取得したか
	private bool isGetAxe;

	//入力回数
	private int tapCount;

	//木を切り倒したか
	private bool isCutTree;

	//回答ナンバー
	[SerializeField]
	private int[] answer;

	private bool isPlaied;

	/// <summary>
	/// Five slots, so answer must also hold five entries for SequenceEqual to match.
	/// </summary>
	private int[] playerInput = new int[5];

	protected override void StartPerStage () {
		StartCoroutine ("LateSetSerif");
	}


	private IEnumerator LateSetSerif () {
		
		//ステージ最初のシリアル表示を0.2秒遅らせる
		yield return new WaitForSeconds (0.2f);
		
		if (PlayerPrefs.GetString ("tweet") == "true" || PlayerPrefs.GetString ("DoLine") == "true") {
			if (ConverSation != null)
				ConverSation ();
		}
		
		else
			EnableTwitterUI ();
	}


	//ステージ開始時表現
	override protected void SetStartSerif () {
		serifManager.SetText (serifManager.Serif ["開始Serif" + startSerifCount.ToString ()]);
		serifManager.EnableUpSerif(string.Empty, "momo");
		serifManager.SetKin ();	
	}

	override protected void TouchAction (Transform _hit){
		if (_hit.name.Contains ("ZoomHandle")) {
			ZoomHandle ();
		}

		else if (_hit.name.Contains ("TreeFlake")){
			CutTree (_hit);
		}

		else if (_hit.name == "ZoomAxe") {
			ZoomAxe ();
		}

		else if (_hit.name == "ItemAxe") {
			GetAxe ();
		}

		else if (_hit.name == "ItemHandle") {
			GetHandle();
		}
	}

	override protected void TouchAction2D (Transform _hit){
		// The fall plays only on a close after the correct cut, and isPlaied stops a second run.
		if (_hit.name == "BtnClose" && isPlaied == false && isCutTree == true)
			PlayCutAnime ();
	}

	//ハンドルズーム
	private void ZoomHandle () {
		// Before the cut the handle can't be reached, and only a dialogue line appears.
		if (isCutTree == true) {
			btnManager.GimmicItemAction ("st21_handle", true);
		}

		else {
			serifManager.EnableUpSerif (serifManager.Serif ["高くて取れない"], "momo");
			serifManager.SetCharacter ("kin", 2);	
		}
	}



	//ハンドル取得
	private void GetHandle () {
		itemManager.ItemGetAction (1, zoomHandle [1], false, true);
		StageClear ();
	}

	//オノズーム
	private void ZoomAxe () {
		btnManager.GimmicItemAction ("st21_ono", true);
	}

	//斧取得
	private void GetAxe () {
		if (isGetAxe == true)
			return;

		itemManager.ItemGetAction (0, zoomAxe, true, true);
		isGetAxe = true;
	}

	//木を切る
	private void CutTree (Transform _hit) {
		if (itemManager.UseItemCheck ("st21_ono", false)) {
			AudioController.Play ("st21_木を切る");
			// TreeFlake is nine characters, so TreeFlake3 gives 3, which also indexes treeFlack.
			int _no = int.Parse (_hit.name.Substring (9));
			StartCoroutine (FlakeEffect (_no));
			playerInput [tapCount] = _no;
			// Slots 0 to 3 fill and advance; the fifth chop fills slot 4 and checks instead.
			if (tapCount >= 4)
				AnswerCheck ();
			else
				tapCount ++;
		}
	}

	//マキマキスティックの木から欠損を弾く
	private IEnumerator FlakeEffect (int _no) {
		btnManager.EnableDefence ();
		// AlphaFade runs toward 255, the cut animation plays, and after 0.2 seconds a second
		// AlphaFade runs toward 0, with input blocked in between.
		StartCoroutine (MyEffect.AlphaFade (treeFlack [_no], 0.1f, 255.0f, null));
		cutTree.animation.Play ();
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (MyEffect.AlphaFade (treeFlack [_no], 0.1f, 0f, null));
		btnManager.DisableDefece ();
	}


	//木を切ったアニメーション
	private void PlayCutAnime () {
		if (isPlaied)
			return;

		isPlaied = true;

	
		// upTreeCollider is deactivated before the first felled-tree animation plays.
		upTreeCollider.SetActive (false);


		btnManager.EnableDefence ();
		animeTree [0].animation.Play ();
	}
	
	//回答チェック
	private void AnswerCheck () {
		if (playerInput.SequenceEqual (answer))
			Match ();

		else
			UnMatch ();
	}

	//正解表現
	private void Match () {

		AudioController.Play ("正解音");

		isCutTree = true;
		serifManager.SetText (serifManager.Serif ["正解"]);
		itemManager.UseItemViewDisable ("st21_ono");
		MyException.SetActive (zoomHandle [0], false);
		MyException.SetActive (bgTree2, false);

		for (int i=0; i<animeTree.Length; i++) {
			MyException.SetActive (animeTree [i], true);
		}
	}

	//不正解表現
	private void UnMatch () {
		StartCoroutine (SetUnMatchSerif ());
		tapCount = 0;

		for (int i=0; i<playerInput.Length; i++)
			playerInput [i] = 9;
	}
}
