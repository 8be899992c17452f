/*
 * Implements stage 2's digging puzzle. With the scoop in use, the first three soil digs are
 * recorded in playerAnswer and compared with answer. A correct order deactivates soil[1] and
 * enables the pumpkin, whose pickup calls StageClear. A wrong order resets the record and starts
 * the miss dialogue. TouchAction dispatches by hit object name.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Stage2 : GameManager {

	//スコップ画像1
	[SerializeField]
	private tk2dSprite bgScoop;

	//スコップ画像2
	[SerializeField]
	private tk2dSprite zoomScoop;

	//土6つ
	[SerializeField]
	private tk2dSprite[] soil;

	//カボチャ
	[SerializeField]
	private tk2dSprite pumpkin;
	
	//スコップの取得フラグ
	private bool isGetScoop;

	//土を撤去したか
	private bool isRemoveSoil;

	//土をなん回したか
	private int tapCount;

	//プレイヤーの回答
	private int[] playerAnswer = {9,9,9};

	//正解の回答
	private int[] answer = {0,2,1};


	protected override void StartPerStage () {
		// Assigned before the delay so LateSetSerif has the opening line to run.
		ConverSation = SetStartSerif;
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
		serifManager.EnableUpSerif (string.Empty, "momo");
		serifManager.SetText(serifManager.Serif["開始Serif0"]);
	}

	//タッチした場所の処理
	override protected void TouchAction (Transform _hit){
		if (_hit.name == "ZoomScoop") {
			ZoomScoop();
		}

		else if (_hit.name == "Itemscoop") {
			GetScoop();
		}

		else if (_hit.name.Contains("Soil")) {
			RemoveSoil (_hit);
		}

		else if (_hit.name == "ZoomPumkin") {
			ZoomPumpkin ();
		}

		else if (_hit.name == "Itempumpkin") {
			GetPumpkin ();
		}
	}

	//スコップズーム
	private void ZoomScoop () {
		btnManager.GimmicItemAction ("scoop", true);

		//スコップズーム発言
		ScoopSerif ();	
	}

	//スコップ取得
	private void GetScoop () {
		//重複取得するか
		if (isGetScoop == true)
			return;

		itemManager.ItemGetAction (0, zoomScoop, true, true);
		MyException.SetActive (bgScoop, false);
		isGetScoop = true;
	
	}

	//土の撤去アクション
	private void RemoveSoil (Transform _hit) {
		// Set by Match, so every later dig is ignored.
		if (isRemoveSoil == true)
			return;

		if (itemManager.UseItemCheck ("scoop", false)) {
			AudioController.Play ("st2_土を掘る_st13_土をはらう");

			// Soil is four characters, so a hit named Soil2 gives 2.
			int _no = int.Parse (_hit.name.Substring (4));
			StartCoroutine(MyEffect.TapScaleEffect(_hit.GetComponent<tk2dSprite>()));
			// tapCount 0, 1 and 2 fill one slot each; the third dig checks instead of
			// incrementing. Example: Soil0, Soil2, Soil1 records {0,2,1}, which matches.
			playerAnswer [tapCount] = _no;
			if (tapCount == 2)
				AnswerChecker ();
			else
				tapCount ++;
		}
	
	}

	//正解チェック
	private void AnswerChecker () {
		if (playerAnswer.SequenceEqual (answer))
			Match ();

		else
			UnMatch ();
	}

	//正解
	private void Match () {
		AudioController.Play ("正解音");
		MyException.SetActive (soil [1], false);
		MyException.Enable (pumpkin);
		itemManager.UseItemViewDisable ("scoop");
		isRemoveSoil = true;
	}

	//不正解
	private void UnMatch () {
		AudioController.Play ("不正解音");
		for (int i=0; i<playerAnswer.Length; i++)
			playerAnswer [i] = 9;
		tapCount = 0;
		StartCoroutine (SetUnMatchSerif ());
	}

	//カボチャズーム
	private void ZoomPumpkin () {
		btnManager.GimmicItemAction ("pumpkin", true);

		//かぼちゃズーム発言
		PumpkinSerif ();
	}

	//カボチャ取得
	private void GetPumpkin () {
		itemManager.ItemGetAction (1, pumpkin, false, true);
		StageClear ();
	}
}
