/*
 * Runs a fishing stage. Typing an accepted word enables the item box, opening the box reveals the
 * rod, and the rod and a hook are picked up and combined. The combined rod is then handed to ura
 * through the HandSao sequence. Each later talk with ura rolls between rain boots and a board.
 * Catching the board and taking it ends the stage. isConpound, isHandedSao and isHitBoard choose
 * which branch UraSerif takes, and the same flags shape the rod zoom line.
 */
using UnityEngine;
using System.Collections;

public class Stage18 : GameManager {
	//テンキー（スプライト）
	[SerializeField] private tk2dSprite tenkeySS;
	//箱テンキーOKボタン
	[SerializeField] private tk2dSprite boxTenkeyOkBtn;
	//アイテムボックス
	[SerializeField] private tk2dSprite itemBox;
	//サオ
	[SerializeField] private tk2dSprite sao;
	//釣針ズーム
	[SerializeField] private tk2dSprite zoomNeedle;
	//サオセットする釣針の画像
	[SerializeField] private tk2dSprite setNeedle;
	//サオセットする浦ちゃん
	[SerializeField] private tk2dSprite setUraSao;
	//取れるもの
	[SerializeField] private tk2dSprite getItem;
	//帽子被ってない浦ちゃん
	[SerializeField] private tk2dSprite ura;


	/// <summary>
	/// Step counter for the HandSao sequence. It stays at 3 after the last step.
	/// </summary>
	int handSerifCount;
	//サオを拾ったか
	private bool isGetSao;
	//釣針を拾ったか
	private bool isGetNeedle;
	//サオをセットしたか
	private bool isSetUraSao;
	//針で竿を合成したらtrue
	private bool isConpound;
	//看板釣れたか
	private bool isHitBoard;
	//正解データ
	[SerializeField]private string[] answer;
	//サオを渡したかどうか
	private bool isHandedSao;
	/// <summary>
	/// Only delays the opening. Whatever ConverSation holds is run by LateSetSerif.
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
		// Waits 0.2 seconds. The opening runs only if either PlayerPrefs key is "true"; otherwise
		// the Twitter UI is shown.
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
	/// Shows only the current opening line and does not advance startSerifCount.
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
	/// 釣竿のセリフ
	/// </summary>
	private void HandSao()
	{
		// Four steps keyed "釣竿渡し" plus handSerifCount.
		serifManager.SetText(serifManager.Serif["釣竿渡し"+handSerifCount.ToString()]);
		if(handSerifCount			==0)
		{
			//スタートセリフをセットする
			serifManager.EnableUpSerif(string.Empty,"momo");
			serifManager.SetKin();
			//「次へボタン」を「ON」にする
			serifManager.EnabledAdbanceBtn();	
			//アイテムボックスにかかっている保護レングランを消す
			itemManager.EnableItemBoxProtect();
		}else if(handSerifCount 	==1)
		{
			serifManager.SetUra();
		}else if(handSerifCount 	==2)
		{
			// Step 2 removes the rod from the item views, shows ura holding it, and sets
			// isHandedSao, which UraSerif checks next time.
			serifManager.SetKin();
			//ギミック系オブジェクトを消す
			btnManager.GimmicItemAction("st18_sao",false);
			itemManager.UseItemViewDisable("st18_sao");
			serifManager.SetText(serifManager.Serif["釣竿渡し2"]);
			btnManager.btn[4].SetActive(false);
			setUraSao.Show();
			isHandedSao = true;
		}else if(handSerifCount 	==3)
		{
			//「次へボタン」を「OFF」にする
			serifManager.DisabledAdbanceBtn();
			serifManager.SetUra();
			btnManager.wordsClose.SetActive(false);
			btnManager.btn[4].SetActive(true);
			//アイテムボックスにかけられている保護レングランを消す
			itemManager.DisableItemBoxProtect();
			// Clearing the delegate ends the sequence. The counter stays at 3.
			ConverSation = null;
			return;
		}
		//スタートセリフの行数を進める
		handSerifCount++;
	}

	/// <summary>
	/// オブジェクトをタッチしたときの処理
	/// </summary>
	/// <param name="_hit">_hit.</param>
	protected override void TouchAction(Transform _hit)
	{
		//アイテムボックス
		if(_hit.name=="ItemBox")
		{
			OpenItemBox(_hit);
			return;
		}
		//ズームサオのアイテム
		if(_hit.name=="ZoomSao")
		{
			ZoomSao();
			return;
		}

		//サオ拾う
		if(_hit.name =="GetSao")
		{
			GetSao(_hit);
			return;
		}

		//針拾う
		if(_hit.name =="GetNeedle")
		{
			GetNeedle(_hit);
			return;
		}
		//針ズームだよ
		if(_hit.name =="ZoomNeedle")
		{
			ZoomNeedle();
			return;
		}	

	
		//サオ持って針に使います。
		if(_hit.name =="SetSao")
		{
			// Touching the hook spot while holding the rod.
			ConpoundNeedle();
		return;
		}

				//針持って釣竿に使います。
		if(_hit.name =="SetNeedle")
		{
			// Touching the rod spot while holding the hook. Both routes lead to the same combined
			// state.
			ConpoundSao();
			return;
		}
	
		if(_hit.name =="GetItem")
		{
			// GetItem shows either catch, so the current sprite decides which zoom opens.
			ZoomItem(_hit);
			return;
		}	
		if(_hit.name =="GetBoard")
		{
			GetBoard();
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
			return;
		}
	}
	/// <summary>
	/// ツールボックスズーム来たよ
	/// </summary>
	private void ZoomToolBox()
	{
		btnManager.GimmicAction("UpToolBox",true);
	}
	/// <summary>
	/// アイテムボックス開けたよ
	/// </summary>
	/// <param name="_hit">_hit.</param>
	private void OpenItemBox(Transform _hit)
	{
		// Opening the box disables its collider and reveals the rod.
		_hit.InVailCollider();
		itemBox.SetSprite("st18_box_open");
		sao.Enable();
	}

	//オマケさおズーム
	private void ZoomSao()
	{
		btnManager.GimmicItemAction("st18_sao",true);

	}

	/// <summary>
	/// サオ拾ったよ
	/// </summary>
	private void GetSao(Transform _hit)
	{
		// The flag and the disabled collider both stop a second pickup. The rod is slot 0.
		if(isGetSao==true)return;
		_hit.InVailCollider();
		itemManager.ItemGetAction(0,sao,true);
		isGetSao =true;
	}
	/// <summary>
	/// 針ズームしたよ
	/// </summary>
	private void ZoomNeedle()
	{
		btnManager.GimmicItemAction("st18_needle",true);

	}
	/// <summary>
	/// 針拾ったよ
	/// </summary>
	private void GetNeedle(Transform _hit)
	{
		if(isGetNeedle==true)return;
		_hit.InVailCollider();
		// The hook is slot 1 and is taken from the zoomed hook sprite.
		itemManager.ItemGetAction(1,zoomNeedle,true);
		isGetNeedle =true;
	}
	/// <summary>
	/// 浦ちゃんに釣り竿セットするよ
	/// </summary>
	private void SetUraSao()
	{
		if(isSetUraSao==true)return;
		setUraSao.Show();
		isSetUraSao = true;
	}

	//サオ持って針に重ねたよ
	private void ConpoundNeedle()
	{
		// Only acts when the rod is the item in use. Both combine paths hide the hook view and set
		// isConpound.
		if(itemManager.UseItemCheck("st18_sao",false))
		{
			AudioController.Play("アイテム同士合体音＊全部共通");
			itemManager.UseItemViewDisable("st18_needle");
			btnManager.GimmicItemAction("st18_sao",true);
			serifManager.SetText(serifManager.Serif["合成済み釣竿"]);
			setNeedle.Show();
			isConpound = true;
		}
	}

	//針持ってサオに重ねたよ
	private void ConpoundSao()
	{
		if(itemManager.UseItemCheck("st18_needle",false))
		{
			AudioController.Play("アイテム同士合体音＊全部共通");
			itemManager.UseItemViewDisable("st18_needle");
			serifManager.SetText(serifManager.Serif["合成済み釣竿"]);
			setNeedle.Show();
			isConpound = true;
		}
	}
	/// <summary>
	/// 浦ちゃんに竿渡したときの演出
	/// </summary>
	/// <returns>The item for rever.</returns>
	private IEnumerator GetItemForRever()
	{
	
		//抽選
		int no =UnityEngine.Random.Range(0,2);
		//タッチをさせない
		btnManager.EnableDefence();
		//浦の振り向き
		ura.animation.Play();
		// Touch is blocked while the turn animation plays for one second.
		yield return new WaitForSeconds(1.0f);
		if(no==1)
		{
			AudioController.Play("st18_浦ちゃん長靴か板が釣れた時");
			getItem.SetSprite("st18_boad");
			// Once set, UraSerif stops rolling and gives the fixed line.
			isHitBoard=true;
		}else
		{
			getItem.SetSprite("st18_rain_boots");
		}
		getItem.Show();
		// The collider is enabled only in the fade's completion callback. The defence below is
		// released right after the fade starts.
		StartCoroutine(MyEffect.AlphaFade(getItem,0.5f,255,delegate{
			getItem.VailCollider();}));
		//タッチさせるようにする
		btnManager.DisableDefece();
	}

	/// <summary>
	/// ズームしたアイテム判別
	/// </summary>
	/// <param name="_hit">_hit.</param>
	private void ZoomItem(Transform _hit)
	{
		// The catch is identified by the name of the sprite currently shown.
		string itemName = _hit.GetComponent<tk2dSprite>().GetCurrentSpriteDef().name;
		if( itemName == "st18_rain_boots")
		{
			ZoomRainBoots(_hit);
		}else if(itemName =="st18_boad")
		{
			ZoomBoard(_hit);
		}

	}
	/// <summary>
	/// レインブーツズームしたよ
	/// </summary>
	/// <param name="_hit">_hit.</param>
	private void ZoomRainBoots(Transform _hit)
	{
		_hit.gameObject.Disable();
		// Alpha 0 makes the catch invisible while its zoom is open.
		getItem.color= new Color(1,1,1,0);
		btnManager.GimmicItemAction("st18_rain_boots",true);
	}

	/// <summary>
	/// 看板ズームしたよ
	/// </summary>
	private void ZoomBoard(Transform _hit)
	{
		_hit.gameObject.Disable();
		getItem.color= new Color(1,1,1,0);
		btnManager.GimmicItemAction("st18_boad",true);
		//タッチをさせない
		btnManager.InVaildBtns();
	}
	/// <summary>
	/// 看板拾ったよ
	/// </summary>
	private void GetBoard()
	{
		// Slot 2. Taking the board ends the stage.
		itemManager.ItemGet(2,false);
		StageClear();
	}

	/// <summary>
	/// テンキーの正解判別
	/// </summary>
	protected override void AnswerCheckForTenkey()
	{
		// The input is compared as typed against each accepted answer. Any exact match counts.
		string pureIputWord=uiManager.playerInput.value;
		for(int i=0;i<answer.Length;++i)
		{
			if(pureIputWord ==answer[i])
			{
				WordMatch();
				return;
			}
		}
		// Reached only when no entry matched.
		StartCoroutine(UnMatcTenkey());
	}

	/// <summary>
	/// 正解の場合のテンキーの動き
	/// </summary>
	private void WordMatch()
	{
		MatchTenkey();
		TenkeyInVail();
		// The input field's collider and the keypad sprite are locked, and the item box becomes
		// touchable.
		uiManager.playerInput.collider2D.enabled =false;
		tenkeySS.InVailCollider();
		itemBox.VailCollider();
	}

	protected override void TenkeySerif()
	{	
		// Input is re-enabled before the line is chosen, for both the solved and unsolved cases.
		uiManager.EnableUIInput();
		JudgeEnableInput();
		if(isTenkeyMatch==true)
		{
			serifManager.SetText(serifManager.Serif["正解"]);
		}else{
			base.TenkeySerif();
		}
	}

	//合成済み釣竿
	protected override void St18ZoomSaoSerif()
	{
		if(isConpound)
			serifManager.SetText(serifManager.Serif["合成済み釣竿"]);
		else
			base.St18ZoomSaoSerif();
		// The kin speaker is set whichever line was shown.
		serifManager.SetKin();
	}

	/// <summary>
	/// 浦ちゃんのセリフ
	/// </summary>
	protected override void UraSerif()
	{
		//板ゲットしてたら
		if(isHitBoard==true)
		{
			serifManager.EnableUpSerif("変なのしか釣れない…。","momo");
			serifManager.SetCharacter("ura",2);
			return;
		}
		//長靴とれたてなら
		if(getItem.isRenderer())
		{
			serifManager.EnableUpSerif("釣れたー！\nきんちゃんとってとってー！","momo");
			serifManager.SetCharacter("ura",1);
			return;
		}
	
		
		if(isConpound&&isHandedSao)
		{
			// Fishing happens only after the combined rod has been handed over. Before handing it
			// over, holding the combined rod starts HandSao.
			StartCoroutine("GetItemForRever");
		}else if(isConpound&&itemManager.UseItemCheck("st18_sao",false))
		{
			//渡してください。
			ConverSation = HandSao;
			ConverSation();
		}else
			base.UraSerif();
	}
}
