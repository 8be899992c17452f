/*
 * Drives stage 19's box puzzle. Each box button cycles through three sprite states, and when the
 * inherited tapTenkeyCount array equals tenkeyAnswer the box top and cloth become touchable;
 * taking the cloth calls StageClear. A separate HandBox dialogue runs through the ConverSation
 * delegate, started from UraSerif while isTakeBox is false: it locks the buttons at step 0, grants
 * item 1 at step 1 and unlocks them at step 3. After a match, isTenkeyMatch makes both box
 * dialogue overrides show a fixed line.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Stage19 : GameManager {

	[SerializeField]
	private tk2dSprite boxTop;

	/// <summary>
	/// Indexed by the digit parsed from a tapped BoxButton name; TenkeyBtnInvail and TenkeyBtnVail
	/// toggle every entry's collider.
	/// </summary>
	[SerializeField]
	private tk2dSprite[] boxTenkeyBtn;

	[SerializeField]
	private tk2dSprite zoomBox;

	[SerializeField]
	private tk2dSprite zoomCloth;

	//問題のシリフカウント
	private int handSerifCount;

	//箱を開いたか
	private bool isTakeBox;

	protected override void StartPerStage () {
		StartCoroutine ("LateSetSerif");
	}
	private IEnumerator LateSetSerif () {

		//ステージ最初のシリアル表示を0.2秒遅らせる
		yield return new WaitForSeconds (0.2f);
		
		// The delayed opening runs only when PlayerPrefs holds "true" under "tweet" or "DoLine",
		// otherwise the Twitter UI is enabled. No delegate is assigned in this class before the
		// call, so it runs whatever ConverSation already holds, if anything.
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
		serifManager.SetKin();
		serifManager.SetText(serifManager.Serif["開始Serif" + startSerifCount.ToString()]);

	}

	//問題シリアル
	private void HandBox () {
		// The key is built from handSerifCount before the branch, so each step shows its own line;
		// step 2 has no branch and only shows its line and advances.
		serifManager.SetText(serifManager.Serif["玉手箱" + handSerifCount.ToString()]);
		
		if (handSerifCount == 0) {
			serifManager.EnableUpSerif (string.Empty, "momo");
			serifManager.SetKin();
			serifManager.EnabledAdbanceBtn ();
			itemManager.EnableItemBoxProtect ();
			TenkeyBtnInvail ();
		}
		
		else if (handSerifCount == 1) {
			btnManager.GimmicItemAction ("st19_box_ss", false);
			itemManager.ItemGet(1, false);
			MyException.SetActive (btnManager.btn[4], false);
			MyException.SetActive ((zoomBox), false);
			serifManager.SetText(serifManager.Serif["玉手箱1"]);
			serifManager.SetUra();
			// Once set, UraSerif stops routing to HandBox and falls through to the base version.
			isTakeBox = true;
		}
		
		else if (handSerifCount == 3) {
			serifManager.DisabledAdbanceBtn();
			serifManager.SetKin();
			MyException.SetActive (btnManager.wordsClose, false);
			MyException.SetActive (btnManager.btn[4], true);
			itemManager.DisableItemBoxProtect ();
			TenkeyBtnVail ();
			// Clearing the delegate ends the dialogue, and returning before the increment leaves
			// handSerifCount at 3.
			ConverSation = null;
			return;
		}
		
		handSerifCount ++;
	}



	override protected void TouchAction (Transform _hit){
		if (_hit.name == "BoxTop") {
			OpenItemBox (_hit);
		}

		else if (_hit.name.Contains("BoxButton")) {
			OperateTenkey (_hit);
		}

		else if (_hit.name == "GetBoard") {
			GetCloth ();
		}

		else if (_hit.name == "ZoomCloth") {
			ZoomCloth ();
		}

		else if (_hit.name == "ItemCloth") {
			GetCloth();
		}
	}

	//テンキー操作
	private void OperateTenkey (Transform _hit) {
		AudioController.Play ("テンキーの音");
		// BoxButton is nine characters, so a hit named BoxButton2 yields 2; a name with no
		// trailing digits would make int.Parse throw.
		int _no = int.Parse (_hit.name.Substring (9));

		// Each tap steps the state 0, 1, 2 and wraps to 0; the sprite suffix is state plus one, so
		// tapping at state 2 shows sprite 1.
		tapTenkeyCount [_no]++;
		if (tapTenkeyCount [_no] == 3)
			tapTenkeyCount [_no] = 0;

		if (_no == 0)
			boxTenkeyBtn [_no].SetSprite ("st19_banel1_" + (tapTenkeyCount [_no] + 1).ToString ());

		else if (_no == 1)
			boxTenkeyBtn [_no].SetSprite ("st19_banel2_" + (tapTenkeyCount [_no]+1).ToString ());

		else if (_no == 2)
			boxTenkeyBtn [_no].SetSprite ("st19_banel3_" + (tapTenkeyCount [_no]+1).ToString ());

		else if (_no == 3)
			boxTenkeyBtn [_no].SetSprite ("st19_banel4_" + (tapTenkeyCount [_no]+1).ToString ());

		AnswerChecker ();
	}

	//回答チェック
	private void AnswerChecker () {
		// Checked after every tap, so the match fires as soon as every state equals its answer
		// entry.
		if (tenkeyAnswer.SequenceEqual (tapTenkeyCount))
			MatchTenkey();
	}

	//テンキー正解
	override protected void MatchTenkey () {
		AudioController.Play ("正解音");

		serifManager.SetText(serifManager.Serif["正解"]);
		serifManager.SetCharacter ("kin", 1);
		isTenkeyMatch = true;
		// The box top and cloth become touchable only here, and the buttons are locked so the
		// solved code can't be changed.
		MyException.VailCollider (boxTop);
		MyException.VailCollider (zoomCloth);
		TenkeyBtnInvail ();
	}

	//テンキーを無効に
	private void TenkeyBtnInvail () {
		for (int i=0; i<boxTenkeyBtn.Length; i++)
			MyException.InVailCollider (boxTenkeyBtn[i]);
	}

	//テンキーを有効にする
	private void TenkeyBtnVail () {
		for (int i=0; i<boxTenkeyBtn.Length; i++)
			MyException.VailCollider (boxTenkeyBtn[i]);
	}

	//2Dタッチ
	override protected void TouchAction2D (Transform _hit){
		if (_hit.name == "BtnClose")
			uiManager.DisableInput ();
	}

	//箱開ける
	private void OpenItemBox (Transform _hit) {
		MyException.SetActive (_hit, false);
	}

	//布をズーム
	private void ZoomCloth () {
		btnManager.GimmicItemAction ("st19_cloth", true);
	}

	//布取得
	private void GetCloth () {
		itemManager.ItemGetAction (0, zoomCloth, false, true);
		StageClear();
	}

	override protected void UraSerif () {
		if (!isTakeBox) {
			ConverSation = HandBox;
			ConverSation ();
		}

		else
			base.UraSerif ();
	}

	override protected void BoxTenkeySerif () {
		if (isTenkeyMatch) {
			serifManager.SetText (serifManager.Serif ["箱正解"]);
			return;
		}
		base.BoxTenkeySerif ();
		serifManager.SetCharacter ("kin", 2);
	}


	override protected void St19ZoomBoxSerif () {
		if (isTenkeyMatch) {
			serifManager.SetText (serifManager.Serif ["箱正解"]);
			serifManager.SetCharacter ("kin", 1);
			return;
		}

		base.St19ZoomBoxSerif ();
		serifManager.SetCharacter ("kin", 2);
	}
}
