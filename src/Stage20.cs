/*
 * Chains stage 20's item steps toward a compass. An opening dialogue and a talk with momo advance
 * through counters on the ConverSation delegate. When the talk ends, the word input opens, and an
 * entry found in answer grants item 1. The purse then gives dango; throwing dango at the bird
 * drops a compass that yields the base item, while repeated Ura taps have a one-in-three chance to
 * reveal the needle. Combining needle and base from either side enables the final collider, whose
 * tap calls StageClear. isEndMomoSerif, isMatchWord and isShowNeedle pick the branch each tap
 * takes.
 */
using UnityEngine;
using System.Collections;

public class Stage20 : GameManager {

	//飛んでる自分
	[SerializeField]
	private tk2dSprite bird;

	//飛んでる団子
	[SerializeField]
	private tk2dSprite onBirdDango;

	//飛んでいるコンパス
	[SerializeField]
	private tk2dSprite onBirdCompass;

	//落ちてくるコンパス
	[SerializeField]
	private tk2dSprite fallCompass;

	//金ちゃん演出
	[SerializeField]
	private tk2dSprite bgAppeartUra;

	//桃演出
	[SerializeField]
	private tk2dSprite bgAppeartKin;

	//車リアクション
	[SerializeField]
	private tk2dSprite uraSao;

	//車本体
	[SerializeField]
	private tk2dSprite ura;

	//コンパスズーム針
	[SerializeField]
	private tk2dSprite zoomCompassNeedle;

	//コンパズズーム本体
	[SerializeField]
	private tk2dSprite zoomCompassBase;

	//コンパス合体
	[SerializeField]
	private tk2dSprite onCompassNeedle;

	//コンパス取得
	[SerializeField]
	private tk2dSprite getCompassCollider;

	//巾着
	[SerializeField]
	private tk2dSprite bgPurse;
	

	//シリアルカウント
	private int momoCount;

	//桃シリアル終了
	private bool isEndMomoSerif;

	//コンパス取得
	private bool isGetCompassNeedle;

	//コンパス合成
	private bool isCompound;

	//車で釣り上げた時のフラグ
	private bool isShowNeedle;

	//回答
	private string inputedText;

	//回答セット
	[SerializeField]
	private string[] answer;

	//巾着出現
	private bool isMatchWord;

	protected override void StartPerStage () {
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
		// The key comes from startSerifCount before the branch, so counts 2, 4, 5 and 8 only show
		// their line and advance.
		serifManager.SetText (serifManager.Serif ["開始Serif" + startSerifCount.ToString ()]);
		
		if (startSerifCount == 0) {
			serifManager.EnableUpSerif (string.Empty, "momo");
			serifManager.SetKin ();
			serifManager.EnabledAdbanceBtn ();
		}
		
		else if (startSerifCount == 1)
			serifManager.SetCharacter ("ura", 1);
		
		else if (startSerifCount == 3) {
			serifManager.SetCharacter ("kin", 2);
			// Replaces the line just set with an animated run of dots.
			StartCoroutine ("StopSerifEffect");
			
		}
		
		else if (startSerifCount == 6)
			serifManager.SetCharacter ("ura", 2);
		
		else if (startSerifCount == 7)
			serifManager.SetCharacter ("momo", 2);
		
		else if (startSerifCount == 9)
			serifManager.SetCharacter ("ura", 2);
		
		else if (startSerifCount == 10)
			serifManager.SetCharacter ("kin", 2);
		
		else if (startSerifCount == 11) {
			// The last step ends the opening: uraSao is shown, the advance button is disabled and
			// the delegate is cleared, leaving startSerifCount at 11.
			MyException.Show (uraSao);
			serifManager.SetCharacter ("ura", 2);
			serifManager.DisabledAdbanceBtn ();
			ConverSation = null;
			return;
		}
		
		startSerifCount ++;

	}

	//シリフ表示を止める
	private IEnumerator StopSerifEffect () {
		
		//シリアル間に挿入する効果音
		string addWords = "・";
		
		// Input stays blocked through four 0.6-second waits, 2.4 seconds in all, and is released
		// only after the final text is set.
		btnManager.EnableDefence ();
		btnManager.InVaildBtns ();
		
		//桃せりふ入力
		serifManager.wordsText.text = string.Empty;

		//説明の4回回す
		for (int i=0; i<4; i++) {
			// Each pass appends one dot to the current text, so four dots build up before the
			// fixed ending replaces them.
			serifManager.SetText (serifManager.wordsText.text + addWords);

			yield return new WaitForSeconds (0.6f);
		}
		
		serifManager.SetText ("・・・・。");
		btnManager.VaildBtns ();
		btnManager.DisableDefece ();
	}

	//桃とのお話
	private void MomoConverSation () {
		serifManager.SetText(serifManager.Serif["ももSerif" + momoCount.ToString()]);
		
		if (momoCount == 0) {
			serifManager.EnableUpSerif (string.Empty, "momo");
			serifManager.SetKin();
			serifManager.EnabledAdbanceBtn ();
		}
		
		else if (momoCount == 1){
			serifManager.SetCharacter("momo", 1);
		}
		
		else if (momoCount == 2) {
			serifManager.SetCharacter("kin", 2);
		}
		
		else if (momoCount == 3) {
			serifManager.SetCharacter("momo", 1);
		}
		
		else if (momoCount == 4) {
			// The flag is set before MomoSerif is called, so that call takes the input branch
			// instead of restarting this conversation.
			serifManager.DisabledAdbanceBtn();
			isEndMomoSerif = true;
			ConverSation = null;
			MomoSerif ();
			return;	//段四のシリアルまで表示させる,回答を促す
		}
		
		momoCount ++;
	}

	//MOMOで喋りかけた時
	override protected void MomoSerif () {
		// Three states: talk finished with no match opens the word input; talk unfinished starts
		// or continues MomoConverSation through the delegate; after a match the base behaviour
		// runs.
		if (isEndMomoSerif == true && isMatchWord == false) {
			uiManager.EnableUIInput ();
			JudgeEnableInput ();
			btnManager.GimmicAction ("UpTenkey", true);
			serifManager.SetCharacter ("momo", 1);
			serifManager.SetText (serifManager.Serif ["ももSerif4"]);
		}

		else if (isEndMomoSerif == false && isMatchWord == false) {
			ConverSation = MomoConverSation;
			ConverSation ();
		}

		else if (isMatchWord == true)
			base.MomoSerif ();
	}


	override protected void TouchAction (Transform _hit){
		if (_hit.name == "ZoomCompassNeedle") {
			ZoomCompassNeedle();
		}

		else if (_hit.name == "GetCompassNeedle") {
			GetCompassNeedle(_hit);
		}

		else if (_hit.name == "Purse") {
			GetDango();
		}

		else if (_hit.name == "FallCompass") {
			ZoomCompassBase ();
		}

		else if (_hit.name == "GetCompassBase") {
			GetCompassBase (_hit);
		}

		else if (_hit.name == "SetCompassNeedle") {
			CompoundCompassFromBase (_hit);
		}

		else if (_hit.name == "SetCompassBase") {
			CompoundCompassFromNeedl (_hit);
		}

		else if (_hit.name == "GetCompass") {
			AudioController.Play ("正解音");
			StageClear();
		}

		else if (_hit.name == "Bird") {
			StartCoroutine ("throughDango");
		}
	}

	override protected void TouchAction2D (Transform _hit){
		if (_hit.name == "BtnClose")
			uiManager.DisableInput ();

		else if (_hit.name == "WordsClose")
			HideBgCharacter ();
	}

	//背景キャラ消す
	private void HideBgCharacter () {
		// Each background character is deactivated only if it is currently active.
		if (MyException.ActiveSelf (bgAppeartUra))
			MyException.SetActive (bgAppeartUra, false);

		if (MyException.ActiveSelf (bgAppeartKin))
			MyException.SetActive (bgAppeartKin, false);
	}

	//ニードルアップimgク
	private void ZoomCompassNeedle () {
		btnManager.GimmicItemAction ("st20_needle", true);
	}

	//ニードル取得
	private void GetCompassNeedle (Transform _hit) {
		MyException.InVailCollider (_hit);
		itemManager.ItemGetAction(0, zoomCompassNeedle, true, true);
		isGetCompassNeedle = true;
	}

	//巾着取得
	private void GetPurse () {
		btnManager.GimmicItemAction ("st20_purse", true);
		itemManager.ItemGetAction (1, bgPurse, true, true);
	}

	//団子をゲット
	private void GetDango () {
		btnManager.GimmicItemAction ("st20_dango", true);
		itemManager.UseItemViewDisable ("st20_purse");
		itemManager.ItemGet (2, false);
	}

	//コンパス土台ズーム
	private void ZoomCompassBase () {
		btnManager.GimmicItemAction ("st20_compass", true);
	}


	//コンパス土台取得
	private void GetCompassBase (Transform _hit) {
		MyException.InVailCollider (_hit);
		itemManager.ItemGetAction(3, zoomCompassBase, true, true);
	}

	//団子を鳥にぶつける
	private IEnumerator throughDango () {
		// Does nothing unless dango is the item in use.
		if (!itemManager.UseItemCheck ("st20_dango", false))
			yield break;
		
		AudioController.Play ("st20_きび団子投げた時");
		
		//鳥が叫んでだんご出現、コンパス演出
		itemManager.UseItemViewDisable ("st20_dango");
		btnManager.EnableDefence ();
		MyException.Show (onBirdDango);
		onBirdDango.animation.Play ("st20TroughDango");
		
		yield return new WaitForSeconds (1.2f);
		
		//コンパスを落とす
		MyException.SetActive (onBirdCompass, false);
		MyException.Show (fallCompass);
		fallCompass.animation.Play ();
		
		yield return new WaitForSeconds (0.9f);


		// Detached only after the 0.9-second fall, so the compass no longer moves with its former
		// parent and is then made touchable.
		fallCompass.transform.parent = null;
		MyException.VailCollider (fallCompass);
		btnManager.DisableDefece ();
	}

	//コンパス合体_針から
	private void CompoundCompassFromNeedl (Transform _hit){
		// Reached by tapping the base slot while the compass item is in use; like
		// CompoundCompassFromBase, it enables getCompassCollider and sets isCompound.
		if (!itemManager.UseItemCheck ("st20_compass", false))
			return;
		
		AudioController.Play ("アイテム同士合体音＊全部共通");
		itemManager.EnableItemBoxProtect ();
		itemManager.UseItemViewDisable ("st20_needle");
		btnManager.GimmicItemAction ("st20_compass", true);
		serifManager.SetText(serifManager.Serif["コンパス合体"]);
		MyException.Show (onCompassNeedle);
		MyException.InVailCollider (onCompassNeedle);
		MyException.VailCollider (getCompassCollider);
		isCompound = true;
		btnManager.InVaildBtns ();
	}

	//コンパス合体_土台から
	private void CompoundCompassFromBase (Transform _hit){
		// Tapping the needle slot with the needle item in use shows that slot and disables its
		// collider so it can't fire twice.
		if (!itemManager.UseItemCheck ("st20_needle", false))
			return;
		
		AudioController.Play ("アイテム同士合体音＊全部共通");
		itemManager.EnableItemBoxProtect ();
		itemManager.UseItemViewDisable ("st20_needle");
		MyException.Show (_hit);
		MyException.InVailCollider (_hit);
		serifManager.SetText (serifManager.Serif ["コンパス合体"]);
		MyException.VailCollider (getCompassCollider);
		isCompound = true;
		btnManager.InVaildBtns ();
	}

	//車を押したら棒の有無を確かめる
	private IEnumerator RandamGetCompass () {
		if (isShowNeedle == true)
			yield break;

		// Random.Range with int bounds excludes the upper bound, so no is 0, 1 or 2 and only 1
		// reveals the needle, a one-in-three chance per try.
		int no = Random.Range (0, 3);
		btnManager.EnableDefence ();
		ura.animation.Play ();
		yield return new WaitForSeconds (1f);
		
		if (no == 1) {
			isShowNeedle = true;
			// The collider is enabled only in the fade callback, so the needle can't be taken
			// while it is still fading in.
			StartCoroutine (MyEffect.AlphaFade (zoomCompassNeedle, 0.5f, 255, () => {
				MyException.VailCollider (zoomCompassNeedle);
			}));
		}

		else {
			serifManager.EnableUpSerif ("何も釣れない…。", "momo");
			serifManager.SetCharacter ("ura", 2);
		}

		btnManager.DisableDefece ();
	}

	//テンキーの入力結果
	public void GetInputText () {
		// Public entry point reading uiManager.playerInput.value; an entry that matches no answer
		// does nothing.
		inputedText = uiManager.playerInput.value;
		AnswerCheckForTenkey ();
	}

	//テンキーで回答チェック
	override protected void AnswerCheckForTenkey () {
		for (int i=0; i<answer.Length; i++) {
			// Exact string comparison against each serialized answer; the first hit starts
			// WordMatch and ends the loop.
			if (inputedText == answer [i]) {
				StartCoroutine ("WordMatch");
				return;
			}
		}
	}

	//回答正解の演出
	private IEnumerator WordMatch () {
		AudioController.Play ("正解音");
		
		isMatchWord = true;
		TenkeyInVail ();
		btnManager.EnableDefence ();
		
		//正解演出
		serifManager.SetCharacter ("momo", 1);
		serifManager.SetText ("正解よ！");
		
		//数秒秒待つ
		yield return new WaitForSeconds (1f);
		
		//がま口取得を可能に
		btnManager.GimmicClose (false);
		// After a one-second pause the purse gimmick opens and item 1 is granted, and the input
		// collider is turned off so no further entries are accepted.
		btnManager.GimmicItemAction("st20_purse", true);
		serifManager.SetText ("はい、きびだんご");
		MyException.Hide (bgPurse);
		serifManager.SetCharacter ("momo", 1);
		itemManager.ItemGet (1, false);
		uiManager.playerInput.collider2D.enabled = false;
		btnManager.DisableDefece ();
	}
	override protected void UraSerif () {
		// Once the needle has appeared, Ura stops fishing and shows one line before the needle is
		// taken and another after.
		if (isShowNeedle == true && isGetCompassNeedle == false)
			serifManager.EnableUpSerif ("金ちゃんー\nなんか釣れたよー！", "ura");

		else if (isGetCompassNeedle == true)
			serifManager.EnableUpSerif ("帰ったら金ちゃんにも\nメイソンヂャー作ってくるね！", "ura");

		else
			StartCoroutine ("RandamGetCompass");
	}
}
