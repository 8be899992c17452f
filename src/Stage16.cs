/*
 * Runs one stage by overriding GameManager hooks: touches are routed by the touched object's name,
 * and talk events switch between base lines and this stage's scripted sequences. A scripted
 * sequence runs through the ConverSation delegate. Each call shows the line for the current
 * counter and then advances the counter, until the last step sets the delegate to null. Boolean
 * flags record which items were taken and whether the box is open, so repeated touches do nothing
 * and later dialogue overrides pick the right line. The coral is only granted inside the ura talk
 * sequence. Solving the three-button box enables the zoomRope collider, and taking the rope calls
 * StageClear.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Stage16 : GameManager {
	//テンキー（スプライト）
	[SerializeField] private tk2dSprite tenkeySS;
	//箱テンキーボタン達
	[SerializeField] private GameObject[] boxTenkeyBnt;
	/// <summary>
	/// Indexed by the button number parsed from the touched name. Each entry's sprite shows that
	/// button's tapCount value.
	/// </summary>
	[SerializeField] private tk2dSprite[] boxTenkeyColor;
	//箱テンキーOKボタン
	[SerializeField] private tk2dSprite boxTenkeyOkBtn;
	//箱の蓋
	[SerializeField] private tk2dSprite boxTop;
	//森の境内のBG
	[SerializeField] private tk2dSprite bgLeave;
	//落ち葉のズーム
	[SerializeField] private tk2dSprite zoomLeave;
	//インクのズーム
	[SerializeField] private tk2dSprite zoomInk;
	//サンゴのズーム
	[SerializeField] private tk2dSprite zoomSango;
	//縄のズーム
	[SerializeField] private tk2dSprite zoomRope;
	//浦ちゃん出現のスプライト
	[SerializeField] private tk2dSprite bgAppeartkin;
	//きんちゃん出現のスプライト
	[SerializeField] private tk2dSprite bgAppeartUra;
	//スタート会話が終了したか 
	bool isEndStartSerif;
	//サンゴを受け取ったときのセリフカウント
	int takeSerifCount;
	//正解データ
	[SerializeField] private int[] answer;
	//箱を開けたかどうか
	bool isOpenBox;
	//箱テンキーの操作数
	int[] tapCount = new int[3];

	//インクを拾ったかどうか
	bool isGetInk;
	//落ち葉を拾ったかどうか
	bool isGetLeave;
	//サンゴを拾ったかどうか
	bool isGetSango;
	//縄を拾ったかどうか
	bool isGetRope;

	/// <summary>
	/// The delegate must be set before LateSetSerif runs, because that coroutine only invokes it
	/// when it is non-null.
	/// </summary>
	protected override void StartPerStage()
	{
		//スタートのセリフ
		ConverSation = SetStartSerif;
		// Started by name, so the string must match the method name exactly.
		StartCoroutine("LateSetSerif");
	}
	/// <summary>
	/// スタートのセリフオブジェクト取得に若干時間がかかるので遅らせる
	/// </summary>
	/// <returns>The set serif.</returns>
	private IEnumerator LateSetSerif()
	{
		// A 0.2 second delay before touching the dialogue objects.
		yield return new WaitForSeconds(0.2f);
		// The dialogue starts here only when either PlayerPrefs key holds exactly "true".
		// Otherwise the Twitter UI is shown, and TouchAction's BtnImageTweet branch starts the
		// dialogue later.
		if(PlayerPrefs.GetString("tweet")=="true"||PlayerPrefs.GetString("DoLine")== "true")
		{
			if (ConverSation != null)ConverSation();
		}else
		{
			EnableTwitterUI();
		}
	}

	/// <summary>
	/// ゲームスタート時のセリフ
	/// </summary>
	protected override void SetStartSerif()
	{
		//セリフセット
		serifManager.SetText(serifManager.Serif["開始Serif"+startSerifCount.ToString()]);
		// Each call shows the line "開始Serif" plus the counter, then sets the speaker for that
		// step. Counts 4 and 11 have no branch, so only the text changes and the counter still
		// advances.
		if(startSerifCount			==0)
		{
			serifManager.EnableUpSerif(string.Empty,"momo");
			serifManager.SetKin();
			//「次へボタン」を「ON」にする
			serifManager.EnabledAdbanceBtn();	
			//アイテムボックスにかかっている保護レングランを消す
			itemManager.EnableItemBoxProtect();
		}else if(startSerifCount 	==1)
		{//浦ちゃん出現イベント
			// Step 1 also locks input while the appearance animation plays; PlayUraAppearAnime
			// unlocks it.
			serifManager.SetCharacter("momo",1);
			StartCoroutine("PlayUraAppearAnime");
		}else if(startSerifCount 	==2){serifManager.SetCharacter("ura",1);
		}else if(startSerifCount 	==3){serifManager.SetCharacter("kin",1);
		}else if(startSerifCount 	==5){serifManager.SetCharacter("momo",2);
		}else if(startSerifCount 	==6){serifManager.SetCharacter("ura",1);
		}else if(startSerifCount 	==7){serifManager.SetCharacter("kin",1);
		}else if(startSerifCount 	==8){serifManager.SetCharacter("momo",2);
		}else if(startSerifCount 	==9){serifManager.SetCharacter("ura",2);
		}else if(startSerifCount 	==10){serifManager.SetCharacter("kin",2);
		}else if(startSerifCount 	==12){serifManager.SetCharacter("ura",1);
		}else if(startSerifCount 	==13){serifManager.SetCharacter("kin",1);
		}else if(startSerifCount 	==14){serifManager.SetCharacter("ura",1);
		}else if(startSerifCount 	==15){serifManager.SetCharacter("kin",1);
		}else if(startSerifCount 	==16){
			//浦の会話を止める演出
			serifManager.SetCharacter("ura",1);
			// StopUra overwrites the text just set here with a dot animation and blocks touches
			// for about 2.4 seconds.
			StartCoroutine("StopUra");
		}else if(startSerifCount 	==17){serifManager.SetCharacter("kin",1);
		}else if(startSerifCount 	==18){serifManager.SetCharacter("ura",1);
		}else if(startSerifCount 	==19){
			// Last step. It returns before the increment, so the counter stays at 19, and with
			// ConverSation null no further advance reaches this method.
			serifManager.SetCharacter("kin",1);
			//「次へボタン」を「OFF」にする
			serifManager.DisabledAdbanceBtn();
			//アイテムボックスにかけられている保護レングランを消す
			itemManager.DisableItemBoxProtect();
			//スタート時のセリフ終了の意思表示
			ConverSation = null;
			//スタートセリフ終了
			isEndStartSerif = true;
			return;
		}
		//スタートセリフの行数を進める
		startSerifCount++;	
	}

	private IEnumerator StopUra()
	{
		// The text is cleared and then grows one dot per pass: after the fourth pass it holds four
		// dots, followed by the fixed "・・・・。". Defence and button validity are released only after
		// the loop, in reverse order of setup.
		string addWords="・";
		//タッチをさせない
		btnManager.EnableDefence();
		//「次へボタン」も含めてタッチを受け付けなくする
		btnManager.InVaildBtns();
		
		//セリフエリアを空に
		serifManager.wordsText.text=string.Empty;
		//４回繰り返す
		for(int i=0;i<4;++i)
		{
			//1つ前の内容を取得
			string preContents = serifManager.wordsText.text;
			//点を一つ足す
			preContents+=addWords;
			//セリフエリアのセリフを差し替える
			serifManager.SetText(preContents);
			//0.6秒待つ
			yield return new WaitForSeconds(0.6f);
		}
		
		//セリフエリアのセリフを差し替える
		serifManager.SetText("・・・・。");
		//「次へボタン」を含めてタッチを受け付けるようにする
		btnManager.VaildBtns();
		//タッチさせるようにする
		btnManager.DisableDefece();
	}
	/// <summary>
	/// 浦ちゃん初登場演出
	/// </summary>
	/// <returns>The ura appear anime.</returns>
	private IEnumerator PlayUraAppearAnime()
	{
		//タッチをさせない
		btnManager.EnableDefence();
		//「次へボタン」も含めてタッチを受け付けなくする
		btnManager.InVaildBtns();
		// The animation runs for the 1.2 second wait. Touch stays blocked until the flip below is
		// done.
		bgAppeartkin.gameObject.animation.Play();
		yield return new WaitForSeconds(1.2f);
		// A negative x scale mirrors the sprite horizontally.
		bgAppeartUra.scale=new Vector3(-1f,1f,1f);
		//「次へボタン」を含めてタッチを受け付けるようにする
		btnManager.VaildBtns();
		//タッチさせるようにする
		btnManager.DisableDefece();
	}

	/// <summary>
	/// 全部のセリフをカウントして個別の台詞を表示する
	/// </summary>
	private void TakeSango()
	{
		// Same stepping pattern as SetStartSerif, keyed "サンゴ受け取り" plus takeSerifCount, with three
		// steps (0 to 2).
		serifManager.SetText(serifManager.Serif["サンゴ受け取り"+takeSerifCount.ToString()]);
		if(takeSerifCount			==0)
		{
			serifManager.EnableUpSerif(string.Empty,"momo");
			serifManager.SetKin();
			//「次へボタン」を「ON」にする
			serifManager.EnabledAdbanceBtn();	
			//アイテムボックスにかかっている保護レングランを消す
			itemManager.EnableItemBoxProtect();
		}else if(takeSerifCount 	==1)
		{
			serifManager.SetUra();
		}else if(takeSerifCount 	==2)
		{
			//「次へボタン」を「OFF」にする
			serifManager.DisabledAdbanceBtn();
			// GetSango sets the text to the same key "サンゴ受け取り2" and sets isGetSango, which makes
			// UraSerif use the base line from then on.
			GetSango();
			serifManager.SetUra();
			//アイテムボックスにかけられている保護レングランを消す
			itemManager.DisableItemBoxProtect();
			//スタート時のセリフ終了の意思表示　
			ConverSation = null;
			// Returns before the increment, so takeSerifCount stays at 2.
			return;
		}
		//スタートセリフの行数を進める
		takeSerifCount++;
	}
	/// <summary>
	/// オブジェクトをタッチしたときの処理
	/// </summary>
	/// <param name="_hit">_hit.</param>
	protected override void TouchAction(Transform _hit)
	{
		// While the opening dialogue is unfinished, touching this button re-enables buttons and
		// resumes the dialogue at the current count. There is no return, so control falls through
		// the later checks, none of which match this name.
		if(_hit.name=="BtnImageTweet")
		{
			//スタートセリフが終わるまでツイッターは開かない
			if(isEndStartSerif==false)
			{
				//セリフ送りのためBtnの使用許可
				btnManager.VaildBtns();
				//開始セリフ
				ConverSation = SetStartSerif;
				ConverSation();
			}
		}

		if(_hit.name=="BtnTwitterClose")
		{
			// Closing the Twitter panel does nothing in this stage.
			return;
		}
		//ズーム中のオブジェクト落ち葉
		if(_hit.name=="ZoomLeave")
		{
			ZoomLeave();
			return;
		}
		//ズームインク
		if(_hit.name=="ZoomInk")
		{
			ZoomInk();
			return;
		}
		//ズーム中のオブジェクト縄
		if(_hit.name=="ZoomRope")
		{
			ZoomRope();
			return;
		}

		//フィールドのインク
		if(_hit.name=="ItemInk")
		{
			GetInk();
			return;
		}
		//フィールドの落ち葉
		if(_hit.name=="ItemLeave")
		{
			GetLeave();
			return;
		}
		//フィールドの縄
		if(_hit.name=="ItemRope")
		{
			GetRope();
			return;
		}
		//箱のトップ
		if(_hit.name=="BoxTop")
		{
			//テンキーボックスを開ける
			RemoveBoxTop(_hit);
			return;
		}
		//ボックスのテンキー操作
		if(_hit.name.Contains("BoxButton"))
		{

			// Matches any name containing "BoxButton". The digits after that prefix pick the
			// button.
			OperateBoxTenkey(_hit);
			return;
		}

		//ボックステンキーOKボタン
		if(_hit.name=="BoxTenkeyOkBtn")
		{
			// The OK button compares all three button states at once.
			BoxAnswerChecker();
			return;
		}
	}
	/// <summary>
	/// 2Dオブジェクトタッチ時の挙動
	/// </summary>
	/// <param name="_hit">_hit.</param>
	protected override void TouchAction2D(Transform _hit)
	{
		if(_hit.name == "BtnClose")
		{
			//ユーザー入力を不可にする
			uiManager.DisableInput ();
			// Returns so no further 2D name checks run.
			return;
		}
		if(_hit.name=="WordsClose")
		{
			// Closing the words panel also hides both appearance sprites.
			HideBgCharacter();
			return;
		}
	}
	/// <summary>
	/// きんちゃんのBGを消す.
	/// </summary>
	private void HideBgCharacter() {
		// Each sprite is deactivated only if it is currently active.
		if (bgAppeartUra.ActiveSelf())
			bgAppeartUra.SetActive(false);
		if (bgAppeartkin.ActiveSelf())
			bgAppeartkin.SetActive(false);
	}

	/// <summary>
	/// 浦ちゃんの会話処理 
	/// </summary>
	protected override void UraSerif()
	{
		// Until the coral is held, talking to ura runs the TakeSango sequence instead of the base
		// line.
		if(isGetSango)
		{
			base.UraSerif();
		}else
		{
			ConverSation = TakeSango;
			ConverSation();
		}	
	}

	/// <summary>
	/// ボックスのテンキー操作
	/// </summary>
	/// <param name="_hit">_hit.</param>
	private void OperateBoxTenkey(Transform _hit)
	{
		AudioController.Play("テンキーの音");
		// "BoxButton" is nine characters, so Substring(9) yields the index. For example
		// "BoxButton2" gives 2.
		int no=int.Parse(_hit.name.Substring(9));
		tapCount[no]++;
		// Each tap advances the button through values 0 to 5. A sixth tap wraps to 0.
		if(tapCount[no]==6)tapCount[no]=0;
		// The sprite name carries the value, e.g. "st16_tenkey_3" after three taps.
		boxTenkeyColor[no].SetSprite("st16_tenkey_"+tapCount[no].ToString());
	}
	/// <summary>
	/// テンキーの正解判定。
	/// </summary>
	private void BoxAnswerChecker()
	{
		//全要素が一致していれば正解
		if(Enumerable.SequenceEqual(answer,tapCount))
		{
			// SequenceEqual needs equal length and equal values in order. For example, answer
			// {2,0,5} needs button 0 at two taps, button 1 at zero (or six), and button 2 at five.
			MatchBoxTenkey();
		}else
		{
			// Started by name. It runs for 0.8 seconds.
			StartCoroutine("UnMatchBoxTenkey");
		}
	}
	/// <summary>
	/// ボックステンキー正解時
	/// </summary>
	private void MatchBoxTenkey()
	{
		// On success the box lid and the rope zoom become touchable, and every keypad collider,
		// including OK, is turned off so the answer can't be changed.
		AudioController.Play("正解音");
		//正解ーセリフ（固定
		serifManager.SetText(serifManager.Serif["箱正解"]);
		//箱のトップタッチ可
		boxTop.VailCollider();
		//ゲットエリアタッチ可
		zoomRope.VailCollider();
		//テンキーボタンタッチ不可
		boxTenkeyOkBtn.InVailCollider();
		for(int i=0;i<boxTenkeyBnt.Length;++i)
		{
			boxTenkeyBnt[i].InVailCollider();
		}
		// Read by BoxTenkeySerif to pick the solved line.
		isOpenBox=true;
	}
	/// <summary>
	/// テンキー不正解時
	/// </summary>
	private IEnumerator UnMatchBoxTenkey()
	{
		AudioController.Play("不正解音");
		// The current line is saved so it can be restored after the wrong-answer message.
		string pretext =serifManager.wordsText.text;

		serifManager.SetText(serifManager.Serif["箱不正解"]);
		//タッチさせない。
		btnManager.EnableDefence();
		// Touch stays blocked while the wrong-answer text is shown.
		yield return new WaitForSeconds(0.8f);
		//タッチさせるようにする。
		btnManager.DisableDefece();
		// Restores the line that was showing before the wrong answer.
		serifManager.SetText(pretext);
	}



	/// <summary>
	/// テンキーの蓋
	/// </summary>
	/// <param name="_hit">_hit.</param>
	private void RemoveBoxTop(Transform _hit)
	{
		// Deactivates the touched lid object itself, so it cannot be touched again.
		_hit.gameObject.SetActive(false);
	}

	/// <summary>
	/// オブジェクトのインクズーム
	/// </summary>
	private void ZoomInk()
	{
		// The key passed here must match the key GetSango later passes with false for the coral.
		btnManager.GimmicItemAction("st16_ink",true);
	}

	/// <summary>
	/// オブジェクトの落ち葉ズーム
	/// </summary>
	private void ZoomLeave()
	{
		btnManager.GimmicItemAction("st16_leaves_ss",true);
	}

	/// <summary>
	/// オブジェクトのサンゴズーム
	/// </summary>
	private void ZoomSango()
	{
		btnManager.GimmicItemAction("st16_sango",true);
	}

	/// <summary>
	/// オブジェクトの縄ズーム
	/// </summary>
	private void ZoomRope()
	{
		btnManager.GimmicItemAction("st16_rope",true);
	}



	/// <summary>
	/// インクを拾う。
	/// </summary>
	private void GetInk()
	{
		// The flag guards against a second pickup. The first argument is the item slot: ink 0,
		// leaves 1, coral 2, rope 3.
		if (isGetInk == true)return;
		itemManager.ItemGetAction(0,zoomInk,true);
		isGetInk = true;
	}

	/// <summary>
	/// 落ち葉を拾う。
	/// </summary>
	private void GetLeave()
	{
		if (isGetLeave == true)return;
		itemManager.ItemGetAction(1,zoomLeave,true);
		// Picking up the leaves also hides the leaf background sprite.
		bgLeave.SetActive (false);
		isGetLeave = true;
	}
	/// <summary>
	/// サンゴを拾う
	/// </summary>
	private void GetSango()
	{
		if (isGetSango == true)return;
		// Uses ItemGet instead of ItemGetAction because the coral is handed over in dialogue, not
		// picked from a zoom sprite.
		itemManager.ItemGet(2,true);
		//ギミック系オブジェクトを消す
		btnManager.GimmicItemAction("st16_sango",false);
		zoomSango.SetActive (false);
		// Hides the words close button while the coral sequence is still running.
		btnManager.wordsClose.SetActive (false);
		serifManager.SetText(serifManager.Serif["サンゴ受け取り2"]);
		isGetSango = true;
	}

	/// <summary>
	/// 縄を拾う
	/// </summary>
	private void GetRope()
	{
		if (isGetRope == true)return;
	
		itemManager.ItemGetAction(3,zoomRope,false);
		isGetRope = true;
		// Taking the rope is the final step and ends the stage.
		StageClear ();
	}

	/// <summary>
	/// 箱テンキーのセリフ
	/// </summary>
	protected override void BoxTenkeySerif()
	{
		// Once the box is open, the solved line replaces the base keypad line.
		if (isOpenBox == true)
			serifManager.SetText(serifManager.Serif["箱正解"]);
		else
			base.BoxTenkeySerif ();
	}
}
