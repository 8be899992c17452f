/*
 * Runs a stage where shaking leaves releases insects, the magnifying glass lets the bush insects
 * be examined, and solving a five-state color keypad drops a toolbox. Opening the toolbox and
 * taking the tool ends the stage. The glass is granted only through the TakeGlass talk sequence,
 * which MomoSerif routes to until isGetGlass is set. isFly and isTenkeyMatch switch the bush and
 * keypad lines to their after-event versions.
 */
using UnityEngine;
using System.Collections;

public class Stage17 : GameManager {
	//テンキー（スプライト）
	[SerializeField] private tk2dSprite tenkeySS;
	//箱テンキーOKボタン
	[SerializeField] private tk2dSprite boxTenkeyOkBtn;
	//虫達
	[SerializeField] private tk2dSprite[] villageInsect;
	/// <summary>
	/// Paired by index with villageInsect. Each forest insect is shown when its partner's animation
	/// starts.
	/// </summary>
	[SerializeField] private tk2dSprite[] forestInsect;
	//虫眼鏡
	[SerializeField]private tk2dSprite glass;
	//テンキーのスプライト達
	[SerializeField]private tk2dSprite[] tenkeyColor;
	//テンキーのbtn達
	[SerializeField]private tk2dSprite[] tenkeyBtn;
	//ツールボックスズーム
	[SerializeField] private tk2dSprite zoomToolBox;
	//ツールボックス
	[SerializeField] private tk2dSprite toolBox;
	//ツール
	[SerializeField]private tk2dSprite tool;

	//虫眼鏡を受け取ったときのセリフカウント
	int takeSerifCount;

	//色のテーブル
	[SerializeField] [Range(0,255)] private float[] colorR;
	/// <summary>
	/// The three color tables are read with the same index, so each must have at least five entries
	/// for the taps 0 to 4.
	/// </summary>
	[Range(0,255)][SerializeField] private float[] colorG;
	[Range(0,255)][SerializeField] private float[] colorB;
	//虫眼鏡を拾ったか
	bool isGetGlass;
	//虫が飛んでいるか
	bool isFly;
	/// <summary>
	/// Only delays the opening. Whatever ConverSation holds at that point is what LateSetSerif
	/// runs.
	/// </summary>
	protected override void StartPerStage()
	{
		StartCoroutine("LateSetSerif");
	}
	/// <summary>
	/// スタートのセリフオブジェクト取得に若干時間がかかるので遅らせる
	/// </summary>
	/// <returns>The set serif.</returns>
	private IEnumerator LateSetSerif()
	{
		// Same 0.2 second delay and PlayerPrefs check as the other stages. Without either flag,
		// the Twitter UI is shown instead.
		yield return new WaitForSeconds(0.2f);
		if(PlayerPrefs.GetString("tweet")=="true"||PlayerPrefs.GetString("DoLine")== "true")
		{
			if (ConverSation != null)ConverSation();
		}else
		{
			EnableTwitterUI();
		}
	}
	/// <summary>
	/// Shows only the line for the current startSerifCount. This method does not advance the
	/// counter.
	/// </summary>
	protected override void SetStartSerif()
	{
		//イベントスクリプト呼出
		serifManager.EnableUpSerif(string.Empty,"momo");
		serifManager.SetKin();

		//セリフセット
		serifManager.SetText(serifManager.Serif["開始Serif"+startSerifCount.ToString()]);
	}

	/// <summary>
	/// 浦ちゃんの会話を止める.
	/// </summary>
	/// <returns>The ura.</returns>
	private IEnumerator StopUra()
	{
		// Clears the text, then shows one to four dots at 0.6 second steps, ending with "・・・・。".
		// Touch is blocked the whole time.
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
	/// 全部のセリフをカウントして個別の台詞を表示する
	/// </summary>
	private void TakeGlass()
	{
		// Five steps keyed "虫眼鏡受け取り" plus takeSerifCount. Step 3 grants the glass, and step 4 ends
		// the sequence.
		serifManager.SetText(serifManager.Serif["虫眼鏡受け取り"+takeSerifCount.ToString()]);
		if(takeSerifCount			==0)
		{
			//会話に差し込む
			serifManager.EnableUpSerif(string.Empty,"momo");
			serifManager.SetKin();
			//「次へボタン」をONにする
			serifManager.EnabledAdbanceBtn();
		}else if(takeSerifCount 	==1)
		{
			serifManager.SetCharacter("momo",1);
		}else if(takeSerifCount 	==2)
		{
			serifManager.SetKin();
		}else if(takeSerifCount 	==3)
		{
			// GetGlass overwrites the text with the step 3 line.
			GetGlass();
			serifManager.SetCharacter("momo",1);
			serifManager.EnabledAdbanceBtn();
		}else if(takeSerifCount 	==4)
		{
			serifManager.DisabledAdbanceBtn();
			serifManager.SetCharacter("kin",2);
			// The last step hides the words close button, shows btn[4], and clears ConverSation.
			// The counter stays at 4.
			btnManager.wordsClose.SetActive(false);
			btnManager.btn[4].SetActive(true);
			ConverSation = null;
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
	
		//虫達
		if(_hit.name.Contains("BgLeavesShake"))
		{
			// Runs as a coroutine because the second pair of insects starts 0.6 seconds after the
			// first.
			StartCoroutine(FlyInsect(_hit));
			return;
		}
		//虫眼鏡つかったおしたよ
		if(_hit.name =="ZoomInsect")
		{
			// Nothing happens unless the glass is the item in use.
			ZoomBushInsect();
			return;
		}
		//テンキー触ったよ
		if(_hit.name.Contains("TenkeyBtn"))
		{
			// Any name containing "TenkeyBtn" is a color key.
			OperateTenkey(_hit);
			return;
		}

		//ツールボックスズーム来たよ
		if(_hit.name =="ZoomToolBox")
		{
			ZoomToolBox();
			return;
		}

		//ツールボックスきたよ
		if(_hit.name =="ToolBox")
		{
			OpenToolBox(_hit);
			return;
		}
		//ツールズーム来たよ
		if(_hit.name =="ZoomTools")
		{
			GetTool();
			return;
		}
	}

	protected override void TouchAction2D(Transform _hit)
	{
		if(_hit.name == "BtnClose")
		{
			//ユーザー入力を不可にする
			uiManager.DisableInput ();

			return;
		}
	}

	/// <summary>
	/// テンキー操作
	/// </summary>
	/// <param name="_hit">_hit.</param>
	private void OperateTenkey(Transform _hit)
	{
		AudioController.Play("テンキーの音");
		// "TenkeyBtn" is nine characters, so "TenkeyBtn1" gives index 1.
		int no=int.Parse(_hit.name.Substring(9));
		tapTenkeyCount[no]++;
		// Cycles 0 to 4, so a fifth tap wraps to 0.
		if(tapTenkeyCount[no]==5)tapTenkeyCount[no]=0;
		// The tables hold 0 to 255 values. Dividing by 255 gives Unity's 0 to 1 range; for example
		// 255 becomes 1.0 and 51 becomes 0.2.
		tenkeyColor[no].color=new Color(colorR[tapTenkeyCount[no]]/255,colorG[tapTenkeyCount[no]]/255,colorB[tapTenkeyCount[no]]/255);
	}

	/// <summary>
	/// テンキー正解処理
	/// </summary>
	protected override void MatchTenkey()
	{
		AudioController.Play("正解音");
		// The base handler runs first, then every key collider is switched off.
		base.MatchTenkey();
		TenkeyInVail();
		serifManager.SetText(serifManager.Serif["正解"]+"\n木から何か落ちてきたわ。");
		// Plays the named fall animation, then makes the fallen toolbox touchable.
		zoomToolBox.gameObject.animation.Play("st17FallToolBox");
		zoomToolBox.VailCollider();
	}
	/// <summary>
	/// テンキーを操作不可にする
	/// </summary>
	protected override void TenkeyInVail()
	{
		base.TenkeyInVail();
		print("movecheck");
		// Extends the base lock by also disabling each key button's collider.
		for(int i=0;i<tenkeyBtn.Length;++i)
			tenkeyBtn[i].InVailCollider();
	}

	//森の茂みの虫
	private void ZoomBushInsect()
	{
		// Passing false as the second argument is the same form ConverSation paths in the other
		// stages use to test the held item.
		if(itemManager.UseItemCheck("st17_glass",false))
		{
			btnManager.GimmicAction("UpInsect",true);
			St17BushInsectSerif();
		}
	}

	/// <summary>
	/// 虫眼鏡を拾う
	/// </summary>
	private void GetGlass()
	{
		if(isGetGlass==true)return;
		itemManager.ItemGet(0,true);
		//ギミック系オブジェクトを消す
		btnManager.GimmicItemAction("st17_glass",false);
		// Hides btn[4] while the glass is handed over; step 4 of TakeGlass shows it again.
		btnManager.btn[4].SetActive(false);
		glass.SetActive(false);
		serifManager.SetText(serifManager.Serif["虫眼鏡受け取り3"]);
		isGetGlass =true;
	}
	/// <summary>
	/// ズームツールボックス
	/// </summary>
	private void ZoomToolBox()
	{
		btnManager.GimmicAction("UpToolBox",true);
	}
	private void OpenToolBox(Transform _hit)
	{
		// The collider is turned off first so the box can be opened only once.
		_hit.InVailCollider();
		toolBox.SetSprite("st18_box_open");
		// The tool becomes available only after the box is open.
		tool.Enable();
	}

	/// <summary>
	/// ツールズーム来たよ
	/// </summary>
	private void ZoomTool()
	{
		btnManager.GimmicItemAction("st17_tool",true);
	}

	/// <summary>
	/// ツール拾ったよ
	/// </summary>
	private void GetTool()
	{
		// Item slot 1. The tool pickup ends the stage.
		itemManager.ItemGetAction(1,tool,false);
		StageClear();
	}
	/// <summary>
	/// 森の虫が飛んでいくアニメを再生する
	/// </summary>
	/// <returns>The insect.</returns>
	private IEnumerator FlyInsect(Transform _hit)
	{
		// isFly is set before the name is checked, so any leaf touch consumes the single run.
		if(isFly==true)yield break;
		isFly = true;
		// "BgLeavesShake" is thirteen characters, so the digits after it give the number. Only 0
		// and 1 play the insects.
		int no = int.Parse(_hit.name.Substring(13));
		if(no == 0||no==1)
		{
			for(int i=0;i<2;++i)
			{
				villageInsect[i].gameObject.animation.Play();
				forestInsect[i].Show();
			}
			yield return new WaitForSeconds(0.6f);
			for(int i=2;i<4;++i)
			{
				villageInsect[i].gameObject.animation.Play();
				forestInsect[i].Show();
			}
		}
	}
	protected override void MomoSerif()
	{
		// Talking to momo runs the glass hand-over sequence until the glass is held.
		if(isGetGlass)base.MomoSerif();
		else
		{
			ConverSation = TakeGlass;
			ConverSation();
		}
	}

	/// <summary>
	/// 森の茂みセリフ
	/// </summary>
	protected override void BushSerif()
	{
		// After the insects have flown, the bush gives the insect line with the kin speaker.
		if(isFly==true)
		{
			serifManager.SetText(serifManager.Serif["森の茂みの虫"]);
			serifManager.SetCharacter("kin",2);
		}else{
			base.BushSerif();
		}
	}
	/// <summary>
	/// テンキーセリフ
	/// </summary>
	protected override void TenkeySerif()
	{
		if(isTenkeyMatch==true)
		{
			// Repeats the text MatchTenkey shows, so revisiting the keypad after success gives the
			// same message.
			serifManager.SetText(serifManager.Serif["正解"]+"\n木から何か落ちてきたわ。");
		}else{
			base.TenkeySerif();
		}
	}
}
