/*
 * Runs a stage built from a chain of item steps: shaking the tree three times drops a stick,
 * hitting the village rock four times with the stick breaks it and shows a memo, a correct keypad
 * code enables the kettle cover, and under it a potato can be taken, placed, baked and collected
 * to end the stage. Touches are routed by object name to per-step handlers, most of them guarded
 * by flags so they act once. The grill dialogue picks its line from isSetPoteto, isBurn and the
 * inherited isOpenGrill.
 */
using UnityEngine;
using System.Collections;

public class Stage14 : GameManager
{
		#region Editor
		[SerializeField] private tk2dSprite onTreeStick;
		[SerializeField] private tk2dSprite stick;
		[SerializeField] private tk2dSprite crack;
		[SerializeField] private tk2dSprite bgBlock;
		[SerializeField] private tk2dSprite bgBrockenBlock;
		[SerializeField] private tk2dSprite brokenBlock;
		[SerializeField] private tk2dSprite zoomMemo;
		[SerializeField] private tk2dSprite tenkeySS;
		
		[SerializeField] private tk2dSprite kettleCover;
		[SerializeField] private tk2dSprite zoomPoteto;
		[SerializeField] private tk2dSprite setPoteto;
		[SerializeField] private tk2dSprite zoombornPoteto;
		
		[SerializeField] private GameObject[] closeGrillCover;
		#endregion
		/// <summary>
		/// Tree touches counted before the stick falls.
		/// </summary>
		private int shakeCount = 0;

		private bool isFallStick = false;
		private bool isGetStick = false;
		private bool isBroken = false;
		/// <summary>
		/// Stick hits on the rock so far; values 0 to 2 select the next crack sprite and 3 means
		/// the next hit breaks the rock.
		/// </summary>
		private int beetCount;
		private bool isGetMemo = false;
		private bool isGetPoteto = false;
		private bool isSetPoteto = false;
		private bool isBurn = false;

		[SerializeField]	private string[] answer;


		protected override void StartPerStage ()
		{
				StartCoroutine ("LateSetSerif");
		}
	//セリフ送りの設定
		IEnumerator LateSetSerif ()
		{
				yield return new WaitForSeconds (0.2f);
				if (PlayerPrefs.GetString ("tweet") == "true" || PlayerPrefs.GetString ("DoLine") == "true") {
						if (ConverSation != null)
								ConverSation ();
				} else {
						EnableTwitterUI ();
				}
		}
		protected override void SetStartSerif ()
		{
				serifManager.EnableUpSerif (serifManager.Serif ["開始Serif0"], "ura");
		}

		protected override void TouchAction (Transform _hit)
		{
				if (_hit.name == "BgLeavesShake1")
						ShakeCounter ();
				else if (_hit.name == "FallStick")
						ZoomStick ();
				else if (_hit.name == "ItemStick")
						GetStick ();
				else if (_hit.name == "VillageRock")
						BeedRock (_hit);
				else if (_hit.name == "ZoomMemo")
						ZoomMemo ();
				else if (_hit.name == "Itemsmemo")
						GetMemo ();
				else if (_hit.name == "KettleCover")
						RemoveCover (_hit);
				else if (_hit.name == "ZoomPoteto")
						ZoomPoteto ();
				else if (_hit.name == "SetPoteto")
						SetPoteto (_hit);
				else if (_hit.name == "ItemsPoteto")
						GetPoteto ();
				else if (_hit.name == "CloseGrill")
						ChangePoteto ();
				else if (_hit.name == "OpenGrill")
						LetsEatPotato ();
				else if (_hit.name == "ZoomBornPoteto")
						ZoomBornPoteto ();
				else if (_hit.name == "ItemsBornPoteto")
						GetBornPoteto ();
	
	

		}
		protected override void TouchAction2D (Transform _hit)
		{
				if (_hit.name == "BtnClose") {
						uiManager.DisableInput ();
				} 
		}

		private void LetsEatPotato ()
		{
				// Acts only after baking with the grill open: shows the eat line and disables the
				// collider of each closeGrillCover object.
				if (isBurn && isOpenGrill) {
						serifManager.SetText ("やきいも、たべよー。");
						for (int i = 0; i < closeGrillCover.Length; i++)
								MyException.InVailCollider (closeGrillCover [i]);
				}
		}

		//木を揺らす回数をカウント
		private void ShakeCounter ()
		{		
				if (isFallStick)
						return;
		
				// Example: touches one and two raise shakeCount to 1 and 2; the third touch finds
				// 2, hides the stick in the tree and starts the fall.
				if (shakeCount == 2) {
						MyException.Hide (onTreeStick);
						StartCoroutine ("FallStick");
						isFallStick = true;
						
						return;
				}	
		
				shakeCount++;
		}

		//棒落ちる
		IEnumerator FallStick ()
		{			
				// Button input is blocked while the stick is reparented under BgTree1 and its
				// animation plays; after 1 s its collider is enabled and input is restored.
				btnManager.EnableDefence ();
				stick.transform.parent = GameObject.Find ("BgTree1").transform;
				stick.gameObject.animation.Play ();
				yield return new WaitForSeconds (1.0f);
				MyException.VailCollider (stick);
				btnManager.DisableDefece ();

		}

		//ズームする
		private void ZoomStick ()
		{
				btnManager.GimmicItemAction ("st14_stick", true);
		}

		//棒ゲット
		private void GetStick ()
		{		
				// Guard so the stick is added only once.
				if (isGetStick)
						return;
		
				itemManager.ItemGetAction (0, stick, true, true);
				isGetStick = true;
		}
		private void BeedRock (Transform _hit)
		{
		
				if (isBroken)
						return;
		
				// Hits count only while the stick is the item in use.
				if (itemManager.UseItemCheck ("st14_stick", false)) {
						AudioController.Play ("st5_ハンマーで叩く");
						// Example: hits one to three show st14_crack_1 to st14_crack_3 and raise
						// beetCount to 3; the fourth hit swaps in the broken rock, shows the memo,
						// retires the stick and returns without counting.
						if (beetCount >= 0 && beetCount <= 2)
								crack.SetSprite ("st14_crack_" + (beetCount + 1).ToString ());
						else if (beetCount == 3) {					
								MyException.Disable (_hit.gameObject);
								MyException.Hide (bgBlock);
								MyException.Show (brokenBlock);
								MyException.Show (bgBrockenBlock);
								MyException.Enable (zoomMemo);
								MyException.SetActive (crack, false);
								itemManager.UseItemViewDisable ("st14_stick");
								serifManager.SetText (serifManager.Serif ["崩れた村の岩アップ"]);
								isBroken = true;
								// Also sets the inherited isBrokenVillageRock flag.
								isBrokenVillageRock = true;
								
								return;
						}	
						beetCount++;
				}
		}
		protected override void VillageRockSerif ()
		{
				// After the memo is taken, the rock dialogue switches to the "崩れた岩メモなし" line.
				if (isGetMemo)
						serifManager.SetText (serifManager.Serif ["崩れた岩メモなし"]);
				else
						base.VillageRockSerif ();
		}

		protected override void FishSerif ()
		{
				serifManager.SetText (serifManager.Serif ["魚"]);
				serifManager.SetCharacter ("ura", 1);
		}
		//ズーム
		private void ZoomMemo ()
		{
				btnManager.GimmicItemAction ("st14_memo", true);
		}

		//メモ取得
		private void GetMemo ()
		{
				if (isGetMemo)
						return;
		
				// The flag is set before ItemGetAction, so a repeated touch returns at the guard.
				isGetMemo = true;
				itemManager.ItemGetAction (1, zoomMemo, true, true);
		}
	
		//ふた解除
		private void RemoveCover (Transform _hit)
		{
				// Hides the kettle cover and enables the raw potato's collider; this has no guard
				// of its own.
				MyException.SetActive (_hit, false);
				MyException.VailCollider (zoomPoteto);
		}

		//ズームアイテム
		private void ZoomPoteto ()
		{
				btnManager.GimmicItemAction ("st14_potato_1", true);
		}

		//受け取る
		private void GetPoteto ()
		{
				if (isGetPoteto)
						return;
				itemManager.ItemGetAction (2, zoomPoteto, true, true);
				isGetPoteto = true;
		}

		//焼く前
		private void SetPoteto (Transform _hit)
		{
				// Placing needs the raw potato in use; it retires the item view, shows the placed
				// potato and asks for the door to be closed.
				if (itemManager.UseItemCheck ("st14_potato_1", false)) {
						itemManager.UseItemViewDisable ("st14_potato_1");
						serifManager.SetText ("トビラをしめてー。");
						MyException.Show (_hit);
						isSetPoteto = true;
				}
		}

		//焼いた後。
		private void ChangePoteto ()
		{
				// Touching the closed grill bakes only after the potato is placed and only once,
				// replacing the placed potato with the baked one.
				if (!isSetPoteto || isBurn)
						return;
		
				MyException.SetActive (setPoteto, false);
				MyException.Enable (zoombornPoteto);
				serifManager.SetText ("やきいも、できたかなー。");
				isBurn = true;
		}

		//焼いた後。
		private void ZoomBornPoteto ()
		{
				btnManager.GimmicItemAction ("st14_potato_2", true);
		}

		//焼いた後。
		private void GetBornPoteto ()
		{
				// Taking the baked potato adds item 3 and ends the stage in the same call.
				itemManager.ItemGetAction (3, zoombornPoteto, false, true);
				StageClear ();
		}
		protected override void AnswerCheckForTenkey ()
		{		
				
				string answerText = uiManager.playerInput.value;
				// Tries each accepted answer in order; with no match it starts the UnMatcTenkey
				// coroutine.
				for (int i = 0; i < answer.Length; i++) {
						if (answerText == answer [i]) {
								WordMatch ();
								return;
						}
				}

				StartCoroutine (UnMatcTenkey ());
		}

		private void WordMatch ()
		{
				// A correct code disables keypad input and the tenkeySS collider, then enables the
				// kettle cover's collider.
				AudioController.Play ("正解音");
				MatchTenkey ();
				TenkeyInVail();
				uiManager.playerInput.collider2D.enabled = false;
				MyException.InVailCollider (tenkeySS);
				MyException.VailCollider (kettleCover);
		}
		protected override void TenkeySerif ()
		{		
				
				// Input is re-enabled on each keypad dialogue; after a match the "正解" line
				// replaces the base keypad line.
				uiManager.EnableUIInput ();
				JudgeEnableInput ();

				if (isTenkeyMatch) {
						serifManager.SetText (serifManager.Serif ["正解"]);
				} else
						base.TenkeySerif ();
		}
		protected override void GrillSerif ()
		{
				//このセリフのパターン
				//デフォルト　　//グリルあける前と後では、セリフが変わる        
				serifManager.SetCharacter ("ura", 1);
				// Placed but unbaked with the grill open gives the close-door line; baked and
				// closed gives the done line; baked and open gives the eat line; every other case
				// plays the base grill line.
				if (isSetPoteto && !isBurn && isOpenGrill)
						serifManager.SetText ("トビラをしめてー。");
				else if (isBurn && !isOpenGrill)
						serifManager.SetText ("やきいも、できたかなー。");
				else if (isBurn && isOpenGrill)
						serifManager.SetText ("やきいも、たべよー。");
				else	
						base.GrillSerif ();
		}

}
