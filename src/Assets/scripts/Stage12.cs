/*
 * Runs one stage of a touch puzzle on top of GameManager: base-class touch callbacks are routed by
 * the hit object's name to zoom, pick-up and dialogue handlers, and overridden dialogue hooks pick
 * lines from serifManager according to the flags kept here. A conversation with the momo character
 * advances one step per call through serifCount and hands over the scissors on its fourth step.
 * While a zoomed item view is open, Update raycasts touches, and a horizontal swipe across the
 * memo with the scissors selected turns it into the cut memo. A matching keypad answer locks the
 * keypad and enables openCoverCollider, and taking the cheese calls StageClear.
 */
using UnityEngine;
using System.Collections;

public class Stage12 : GameManager
{
		#region Editor
		[SerializeField] private tk2dSprite bgMemo;
		[SerializeField] private tk2dSprite itemMemo;
		[SerializeField] private tk2dSprite zoomMemo;
		[SerializeField] private tk2dSprite bgScissor;
		[SerializeField] private tk2dSprite zoomCheese;
		[SerializeField] private tk2dSprite tenkeySS;
		[SerializeField] private GameObject openCoverCollider;
		#endregion

		/// <summary>
		/// Index of the next momo conversation step; MomoConverSation appends it to the "桃会話" key
		/// and increments it after every step except the last.
		/// </summary>
		private int serifCount = 0;

		/// <summary>
		/// Set by the final conversation step; from then on MomoSerif plays the base line instead
		/// of restarting the conversation.
		/// </summary>
		private bool isEndConverSation = false;
		private bool isGetScissor = false;
		private bool isGetMemo = false;
		private bool isOpenCover = false;

		/// <summary>
		/// Accepted keypad answers, filled in the inspector; the input must equal one of them
		/// exactly.
		/// </summary>
		[SerializeField] private string[] answer;

		private Touch playerTouch;
		/// <summary>
		/// Screen position of the touch at TouchPhase.Began; the origin that direction is measured
		/// from.
		/// </summary>
		private Vector2 sartPos;
		/// <summary>
		/// Offset from sartPos to the current touch, written only in the Moved phase, so it keeps
		/// its last value until the next move.
		/// </summary>
		private Vector2 direction;
		private Vector2 endPos;
		/// <summary>
		/// Minimum horizontal offset, in screen pixels, that counts as a swipe in either direction.
		/// </summary>
		[SerializeField] private float judgeRange;
		/// <summary>
		/// Once true, Update stops tracking swipes and St12MemoSerif switches to the cut-memo line.
		/// </summary>
		private bool isCutMemo = false;

		protected override void StartPerStage ()
		{
		}

		//セリフ送りの設定
		IEnumerator LateSetSerif ()
		{
				// After a 0.2 s wait, replays any pending conversation step if either PlayerPrefs
				// flag holds the string "true"; otherwise it shows the Twitter UI.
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

		
		/// <summary>
		/// 桃の話
		/// </summary>
		private void MomoConverSation ()
		{
				// The text is set before the switch, so each step shows the line keyed "桃会話" plus
				// the current serifCount.
				serifManager.SetText (serifManager.Serif ["桃会話" + serifCount]);

				switch (serifCount) {
				// Step 0 opens the upper dialogue box for momo and enables the advance button,
				// which drives the steps that follow.
				case 0:
						serifManager.EnableUpSerif (string.Empty, "momo");
						serifManager.SetCharacter ("ura", 1);
						serifManager.EnabledAdbanceBtn ();
						break;
				case 1:
						serifManager.SetCharacter ("momo", 2);
						break;
				case 2:
						serifManager.SetCharacter ("ura", 1);
						break;
				// Step 3 grants the scissors, then sets the same line again, so the dialogue text
				// is set after the item-get calls have run.
				case 3:
						GetScissor ();
						serifManager.SetCharacter ("momo", 2);
						serifManager.SetText (serifManager.Serif ["桃会話" + serifCount]);
						break;
				case 4:
						serifManager.SetCharacter ("momo", 1);
						break;
				// The last step disables advancing, marks the talk finished and clears
				// ConverSation so LateSetSerif no longer replays it; it returns before the
				// increment, leaving serifCount at 5.
				case 5:
						serifManager.SetCharacter ("ura", 1);
						serifManager.DisabledAdbanceBtn ();
						isEndConverSation = true;
						ConverSation = null;
						return;
				}
				serifCount++;
		}

		//はさみゲット
		private void GetScissor ()
		{
				// Guard so the scissors item is granted and its scene sprite and button hidden
				// only once.
				if (isGetScissor)
						return;
	
				btnManager.GimmicItemAction ("st12_scissors", false);
				itemManager.ItemGet (2, false);
				MyException.SetActive (bgScissor, false);
				MyException.SetActive (btnManager.btn [4], false);
				isGetScissor = true;
		}
		protected override void TouchAction (Transform _hit)
		{
				// Dispatch is by exact GameObject name; touches on any other object do nothing
				// here.
				if (_hit.name == "Hint")
						HintSerif ();
				else if (_hit.name == "ZoomMemo")
						ZoomMemo ();
				else if (_hit.name == "Itemsmemo")
						GetMemo ();
				else if (_hit.name == "ZoomCheese")
						ZoomCheese ();
				else if (_hit.name == "ItemsCheese")
						GetCheese ();
		}
		protected override void TouchAction2D (Transform _hit)
		{
				if (_hit.name == "BtnClose") {
						uiManager.DisableInput ();
				} else if (_hit.name == "WordsClose" && btnManager.gimmicItemUpFlg) {
						btnManager.GimmicItemClose ();
				}
		}
 
		//ズーム
		private void ZoomMemo ()
		{
				btnManager.GimmicItemAction ("st12_memo", true);
		}

		//メモ取得
		private void GetMemo ()
		{
				// Guard so the memo is added only once even if its item object is touched again.
				if (isGetMemo)
						return;
		
				itemManager.ItemGetAction (0, zoomMemo, true, true);
				MyException.SetActive (bgMemo, false);
				isGetMemo = true;
		}

		//ズーム
		private void ZoomCheese ()
		{
				btnManager.GimmicItemAction ("st12_cheese", true);
		}

		//チーズ取得
		private void GetCheese ()
		{
				// Taking the cheese adds item 1 and ends the stage in the same call.
				itemManager.ItemGetAction (1, zoomCheese, false, true);
				StageClear ();
		}


		//ふた解除
		private void OpenCoverCheck ()
		{		
				if (isOpenCover)
						return;
		
				isOpenCover = true;
		}

		private void HintSerif ()
		{		
				serifManager.SetText (serifManager.Serif ["岩ヒント"]);

		}
		protected override void AnswerCheckForTenkey ()
		{		
				string answerText = uiManager.playerInput.value;
				// Tries each accepted answer in order; with no match it starts the UnMatcTenkey
				// coroutine instead.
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
				// A correct code disables the keypad's input collider and the tenkeySS collider,
				// then enables openCoverCollider.
				AudioController.Play ("正解音");
				MatchTenkey ();
				TenkeyInVail();
				uiManager.playerInput.collider2D.enabled = false;
				MyException.InVailCollider (tenkeySS);
				MyException.VailCollider (openCoverCollider);
		}
		protected override void TenkeySerif ()
		{		
				// Input is re-enabled on each keypad dialogue; after a match the "正解" line
				// replaces the base keypad line.
				JudgeEnableInput ();
				uiManager.EnableUIInput ();

				if (isTenkeyMatch) {
						serifManager.SetText (serifManager.Serif ["正解"]);
				} else
						base.TenkeySerif ();
		}			
	
		protected override void St12MemoSerif ()
		{
				// Once the memo is cut, the memo dialogue shows the cut-memo line instead of the
				// base one.
				serifManager.SetCharacter ("ura", 1);
				if (isCutMemo)
						serifManager.SetText (serifManager.Serif ["きれたメモ"]);
				else
						base.St12MemoSerif ();
		}
		protected override void MomoSerif ()
		{
				// Until the conversation ends, each call installs MomoConverSation as ConverSation
				// and runs its next step; serifCount carries progress between calls.
				if (isEndConverSation)
						base.MomoSerif ();
				else {
						ConverSation = MomoConverSation;
						ConverSation ();
				}
		}

		#region スワイプ処理

		private void Update ()
		{
				// Swipe tracking runs only until the memo is cut and only while a zoom view is
				// open.
				if (isCutMemo)
						return;
				if (!btnManager.gimmicItemUpFlg)
						return;
		
				//オブジェクトの取得
				if (Input.touchCount > 0)
						GetObjectName ();
		}
	private void GetObjectName ()
	{
		// Casts a 3D physics ray through the screen point and acts only on the first collider it
		// hits.
		Ray touchPoint = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit touchHit;
		if(Physics.Raycast(touchPoint,out touchHit, float.PositiveInfinity))
		{
			ObjectNamePerInstruct(touchHit.transform);
		}
	}

		//オブジェクト名別の処理
		private void ObjectNamePerInstruct (Transform _hit)
		{
				if (_hit.name == "Itemsmemo") {
						GetSwipeInformation ();	
				}
		}

		//スワイプ情報の取得
		private void GetSwipeInformation ()
		{
				// Only the first touch is read; direction is updated only on Moved, so a call in
				// the Began or Ended phase judges the last stored offset.
				playerTouch = Input.GetTouch (0);
				switch (playerTouch.phase) {
				case TouchPhase.Began:
						sartPos = playerTouch.position;
						break;
				case TouchPhase.Moved:
						direction = playerTouch.position - sartPos;
						break;

				case TouchPhase.Ended:
						endPos = playerTouch.position;
						break;
				}

				print ("  sartPos  =========== " + sartPos);
				print ("  direction  =========== " + direction);
				print ("  endPos  =========== " + endPos);
				JudgeSwipe ();
		}

		//スワイプの判定処理
		private void JudgeSwipe ()
		{
				// Example: with judgeRange 100, a drag from x 200 to x 320 gives direction.x 120
				// and cuts; to x 80 gives -120 and also cuts; to x 150 gives -50 and does nothing.
				if (direction.x >= judgeRange) {
						CutMemo ();
						return;
				}
				if (direction.x <= -judgeRange) {
						CutMemo ();
						return;
				}

		}
		private void CutMemo ()
		{
				if (isCutMemo)
						return;
		
				//はさみを使っているかの判定。
				if (itemManager.UseItemCheck ("st12_scissors", false)) {
						itemManager.ChangeItemState ("st12_memo_1", "st12_memo_2");
						itemMemo.SetSprite ("st12_memo_2");
						serifManager.SetText (serifManager.Serif ["きれたメモ"]);				
						isCutMemo = true;
				}

		}

		#endregion
}
