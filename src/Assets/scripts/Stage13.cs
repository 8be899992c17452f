/*
 * Runs a stage in which three memos are collected, a keypad code on a box is solved and the tofu
 * inside ends the stage. Touches are routed by object name to zoom, pick-up and box handlers; the
 * second memo can also be handed over at the end of a two-step conversation with momo, and each
 * memo pick-up calls JudgeEnableInput. Update raycasts touches on the Sand object and counts
 * alternating horizontal swipes; after three, the sand fades out and the third memo's collider is
 * enabled. A correct box code enables the lid and tofu colliders, and taking the tofu calls
 * StageClear.
 */
using UnityEngine;
using System.Collections;

public class Stage13 : GameManager
{
		#region Editor
		[SerializeField] private tk2dSprite bgMemo;
		[SerializeField] private tk2dSprite[] zoomMemo;
		[SerializeField] private tk2dSprite sand;
		[SerializeField] private tk2dSprite bgSand;
		[SerializeField] private tk2dSprite boxTop;
		[SerializeField] private tk2dSprite zoomTofu;

		#endregion
		/// <summary>
		/// Set when the box lid is removed; BoxTenkeySerif then stops re-enabling keypad input.
		/// </summary>
		private bool isRemoveCover = false;

		/// <summary>
		/// Step index of the momo conversation; TakeMemo appends it to the "メモ受け取り" key.
		/// </summary>
		private int serifCount = 0;
		[SerializeField]	private string[] answer;
		private bool isMatchAnswer = false;

		private Touch playerTouch;
		private Vector2 sartPos;
		private Vector2 direction;
		private Vector2 endPos;
		[SerializeField] private float judgeRange;
		/// <summary>
		/// Direction the next counted swipe must go: false expects a leftward swipe, true a
		/// rightward one, so the first counted swipe is leftward.
		/// </summary>
		private bool judgeSwipe = false;
		/// <summary>
		/// Number of counted alternating swipes; at 3 the next JudgeSwipe call removes the sand.
		/// </summary>
		private int swipeCount;

		private bool isRemoveSand = false;

		/// <summary>
		/// One pick-up flag per memo, indexes 0 to 2 matching GetMemo1 to GetMemo3.
		/// </summary>
		private bool[] isGetMemo = new bool[3];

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
				if (_hit.name == "ZoomMemo1")
						ZoomMemo1 ();
				else if (_hit.name == "ZoomMemo3")
						ZoomMemo3 ();
				else if (_hit.name == "Itemsmemo1")
						GetMemo1 ();
				else if (_hit.name == "Itemsmemo2")
						GetMemo2 ();
				else if (_hit.name == "Itemsmemo3")
						GetMemo3 ();
				else if (_hit.name == "ZoomTofu")
						ZoomTofu ();
				else if (_hit.name == "BoxTop")
						RemoveBoxTop (_hit);
				else if (_hit.name == "ItemsTofu")
						GetTofu ();
				else if (_hit.name == "BoxTenkeyOkBtn")
						AnswerChecker ();

		}
		protected override void TouchAction2D (Transform _hit)
		{
				if (_hit.name == "BtnClose") {
						uiManager.DisableInput ();
				} 
		}
		private void ZoomMemo1 ()
		{
				btnManager.GimmicItemAction ("st13_memo_1", true);
		}

		private void ZoomMemo2 ()
		{
				btnManager.GimmicItemAction ("st13_memo_2", true);
		}

		private void ZoomMemo3 ()
		{
				btnManager.GimmicItemAction ("st13_memo_3", true);
		}

		//メモ取得（1個目）
		private void GetMemo1 ()
		{		
				// Guard so the first memo is added only once.
				if (isGetMemo [0])
						return;
		
				itemManager.ItemGetAction (0, zoomMemo [0], true, true);
				MyException.SetActive (bgMemo, false);
				isGetMemo [0] = true;
				JudgeEnableInput ();
		}

		//メモ取得（2個目）
		private void GetMemo2 ()
		{		
				if (isGetMemo [1])
						return;
		
				// The second memo is added with ItemGet rather than ItemGetAction, so its zoom
				// sprite, zoom view and words-close button are put away by hand before the receipt
				// line is shown.
				itemManager.ItemGet (1, true);
				MyException.SetActive (zoomMemo [1], false);
				btnManager.GimmicItemAction ("st13_memo_2", false);
				MyException.SetActive (btnManager.wordsClose, false);
				serifManager.SetText (serifManager.Serif ["メモ受け取り1"]);
				isGetMemo [1] = true;
				JudgeEnableInput ();
		}

		//メモ取得（3個目）
		private void GetMemo3 ()
		{		
				// Guard so the third memo is added only once.
				if (isGetMemo [2])
						return;
		
				itemManager.ItemGetAction (2, zoomMemo [2], true, true);
				isGetMemo [2] = true;
				JudgeEnableInput ();
		}
		//ズーム
		private void ZoomTofu ()
		{
				btnManager.GimmicItemAction ("st13_toufu", true);
		}

		//箱の蓋をはずす
		private void RemoveBoxTop (Transform _hit)
		{		
				// Hides the touched lid and closes keypad input; isRemoveCover keeps
				// BoxTenkeySerif from reopening it.
				MyException.SetActive (_hit, false);
				uiManager.DisableInput ();
				isRemoveCover = true;
		}


		//豆腐を取得
		private void GetTofu ()
		{
				// Taking the tofu adds item 3 and ends the stage in the same call.
				itemManager.ItemGetAction (3, zoomTofu, true, true);
				StageClear ();		
	
		}
		protected override void MomoSerif ()
		{		
				// Once the second memo is held, momo's base line plays; before that, each call
				// runs the next TakeMemo step.
				if (isGetMemo [1])
						base.MomoSerif ();
				else {
						ConverSation = TakeMemo;
						ConverSation ();
				}
		}
		private void TakeMemo ()
		{
				serifManager.SetText (serifManager.Serif ["メモ受け取り" + serifCount]);

				// Step 0 protects the item box and opens momo's dialogue with the advance button;
				// step 1 lifts the protection, hands over the second memo and clears ConverSation,
				// returning before the increment.
				switch (serifCount) {
				case 0:
						itemManager.EnableItemBoxProtect ();
						serifManager.EnableUpSerif (string.Empty, "momo");
						serifManager.SetCharacter ("momo", 1);
						serifManager.EnabledAdbanceBtn ();
						break;
				case 1:
						itemManager.DisableItemBoxProtect ();
						serifManager.SetCharacter ("ura", 1);
						serifManager.DisabledAdbanceBtn ();
						GetMemo2 ();
						ConverSation = null;
						return;
				}
				serifCount++;
		}

		/// <summary>
		/// Same exact-match answer check as the keypad, but run from the BoxTenkeyOkBtn touch; a
		/// miss starts UnMatcTenkey.
		/// </summary>
		private void AnswerChecker ()
		{		
				
				string answerText = uiManager.playerInput.value;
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
				AudioController.Play ("正解音");
				// Records the match for BoxTenkeySerif, disables the OK button and input
				// colliders, and enables the lid and tofu colliders.
				isMatchAnswer = true;
				serifManager.SetText (serifManager.Serif ["箱正解"]);
				MyException.InVailCollider (tenkeyOkBtn);
				uiManager.playerInput.collider2D.enabled = false;
				MyException.VailCollider (boxTop);
				MyException.VailCollider (zoomTofu);

		}
	
		protected override void BoxTenkeySerif ()
		{
				// Keypad input reopens only while the lid is still on.
				if (!isRemoveCover)
						uiManager.EnableUIInput ();
				
				if (isMatchAnswer)
						serifManager.SetText (serifManager.Serif ["箱正解"]);
				else
						serifManager.SetText (serifManager.Serif ["箱"]);
				
				serifManager.SetCharacter ("ura", 1);
		}
		#region スワイプ処理

		private void Update ()
		{
				if (isRemoveSand)
						return;
		
				//オブジェクトの取得
				if (Input.touchCount > 0)
						GetObjectName ();
		}
		private void GetObjectName ()
		{
				Ray touchPoint = Camera.main.ScreenPointToRay (Input.mousePosition);
		
				RaycastHit touchHit;
				if (Physics.Raycast (touchPoint, out touchHit, float.PositiveInfinity)) {
						ObjectNamePerInstruct (touchHit.transform);
				}
		}

		//オブジェクト名別の処理
		private void ObjectNamePerInstruct (Transform _hit)
		{
				if (_hit.name == "Sand") {
						GetSwipeInformation ();	
				}
		}

		//スワイプ情報の取得
		private void GetSwipeInformation ()
		{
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
				// The sand is removed on the call after the third counted swipe, while the finger
				// is still on the sand.
				if (swipeCount == 3) {
						RemoveSand ();
						return;
				}

				// direction is measured from the touch start, so swipes alternate sides of it.
				// Example with judgeRange 80: left to -90 counts 1 and now expects right; right to
				// +85 counts 2; left to -90 counts 3; the next call removes the sand. Repeated
				// swipes in the same direction are not counted.
				if (direction.x >= judgeRange && judgeSwipe) {
						swipeCount++;
						judgeSwipe = false;
						AudioController.Play ("st2_土を掘る_st13_土をはらう");
						return;
				}
				if (direction.x <= -judgeRange && !judgeSwipe) {
						swipeCount++;
						judgeSwipe = true;
						AudioController.Play ("st2_土を掘る_st13_土をはらう");
						return;
				}
		}
	
		//土をどける
		private void RemoveSand ()
		{
				// Guard so the fade is started once.
				if (isRemoveSand)
						return;
		
				// Both sand sprites fade with MyEffect.AlphaFade; only the sand fade's callback
				// deactivates it and enables the third memo's collider, while isRemoveSand is set
				// at once so Update stops tracking before the fade ends.
				StartCoroutine (MyEffect.AlphaFade (bgSand, 0.2f, 0.0f, null));
				StartCoroutine (MyEffect.AlphaFade (sand, 0.2f, 0.0f, () => {	 
						MyException.SetActive (sand, false);
						MyException.VailCollider (zoomMemo [2]);
				}));
				isRemoveSand = true;
		}

		#endregion
}
