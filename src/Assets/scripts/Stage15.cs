/*
 * Runs a stage in which a bottle is picked up and flipped by tilting the device, a keypad code
 * frees a turtle, and taking the wakame ends the stage. Touches are routed by object name to zoom
 * and pick-up handlers. Update reads the accelerometer only while the bottle is held and a zoom
 * view is open, switching the bottle between two sprites with a gap between the flip and flip-back
 * thresholds. A correct code hides the keypad and sweat sprite, switches the turtle animation
 * after 0.5 s and enables the wakame; ReverSerif picks the turtle line and animation from
 * isTenkeyMatch.
 */
using UnityEngine;
using System.Collections;

public class Stage15 : GameManager
{
		#region Editor
		[SerializeField] private tk2dSprite tenkeySS; 
		[SerializeField] private tk2dSprite turtle; 
		[SerializeField] private tk2dSprite sweat; 
		[SerializeField] private tk2dSprite zoomBottle; 
		[SerializeField] private tk2dSprite bottle; 
		[SerializeField] private tk2dSprite zoomWakame; 
		#endregion

		private bool isGetButtle = false;
	
		[SerializeField] private string[] answer;

		/// <summary>
		/// Accelerometer y at or above which the bottle flips; it flips back only at judgeRotate -
		/// 0.2 or lower.
		/// </summary>
		[SerializeField] private float judgeRotate;
		/// <summary>
		/// True while the bottle shows its flipped sprite; it keeps the sound and sprite change to
		/// one per crossing.
		/// </summary>
		private bool isChange = false;
		protected override void StartPerStage ()
		{
				turtle.gameObject.animation.Play ("st15TurtleAnime");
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
				if (_hit.name == "ZoomBottle")
						ZoomBottle ();
				else if (_hit.name == "ItemBottle")
						GetBottle ();
				else if (_hit.name == "ZoomWakame")
						ZoomWakame ();
				else if (_hit.name == "ItemWakame")
						GetWakeme ();
		}
		protected override void TouchAction2D (Transform _hit)
		{
				if (_hit.name == "BtnClose") {
						uiManager.DisableInput ();
				} 
		}
		private void ZoomBottle ()
		{
		
				btnManager.GimmicItemAction ("st15_bottle_1", true);
		}

		//ボトル取得
		private void GetBottle ()
		{		
				// Guard so the bottle is added once; the flag also enables tilt handling in
				// Update.
				if (isGetButtle)
						return;
		
				itemManager.ItemGetAction (0, zoomBottle, true, true);
				isGetButtle = true;
		}

		//ズーム
		private void ZoomWakame ()
		{
				btnManager.GimmicItemAction ("st15_wakame", true);
		}

		//わかめを取得
		private void GetWakeme ()
		{
				// Taking the wakame adds item 1 and ends the stage in the same call.
				itemManager.ItemGetAction (1, zoomWakame, false, true);
				StageClear ();			
		}
  
		protected override void AnswerCheckForTenkey ()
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
				MatchTenkey ();
			     TenkeyInVail();
				uiManager.playerInput.collider2D.enabled = false;
				// Sets the inherited isTenkeyMatch that ReverSerif and TenkeySerif read, then
				// starts the turtle sequence.
				isTenkeyMatch = true;
				StartCoroutine ("RemoveTenkey");
		}

		IEnumerator RemoveTenkey ()
		{
				// Hides the keypad sprite and sweat and stops the turtle, then after 0.5 s starts
				// the swim animation and enables the wakame.
				MyException.SetActive (tenkeySS, false);
				MyException.Hide (sweat);
				turtle.gameObject.animation.Stop ();
				yield return new WaitForSeconds (0.5f);	
				turtle.gameObject.animation.Play ("st15TurtleSwim");
				MyException.Enable (zoomWakame);
		}
		protected override void ReverSerif ()
		{		
				// After a match the turtle keeps swimming with the caution line; before it, the
				// original animation and line play.
				if (isTenkeyMatch) {
						serifManager.SetText (serifManager.Serif ["亀、気をつけて"]);		
						serifManager.SetCharacter ("ura", 1);
						turtle.gameObject.animation.Play ("st15TurtleSwim");
				} else {
						serifManager.SetText (serifManager.Serif ["亀"]);
						serifManager.SetCharacter ("ura", 2);
						turtle.gameObject.animation.Play ("st15TurtleAnime");
				}
		
		}
		protected override void TenkeySerif ()
		{		
				uiManager.EnableUIInput ();
				JudgeEnableInput ();
				if (isTenkeyMatch) {
						serifManager.SetText (serifManager.Serif ["正解"]);
				} else
						base.TenkeySerif ();
		}

		private void Update ()
		{
				// Tilt is read only after the bottle is taken and while a zoom view is open.
				if (!isGetButtle)
						return;
		
				if (!btnManager.gimmicItemUpFlg)
						return;
		
				GetAccelarate ();
		}
		private void GetAccelarate ()
		{
				float y = Input.acceleration.y;
		
				// Example with judgeRotate 0.5: y 0.6 flips the bottle; y between 0.3 and 0.5
				// keeps whichever state it is in; y 0.25 flips it back. The 0.2 gap keeps small
				// shakes near one value from toggling it.
				if (y >= judgeRotate) {
						if (isChange)
								return;
						AudioController.Play ("st15_瓶をひっくり返えす");
						bottle.SetSprite ("st15_bottle_2");
						// A scale of -1 on both x and y mirrors the sprite on both axes, turning
						// it upside down; flipping back restores a scale of 1.
						bottle.transform.localScale = new Vector3 (-1.0f, -1.0f, 1.0f);
						isChange = true;
				} else if (y <= judgeRotate - 0.2f) {		
						if (!isChange)
								return;
						AudioController.Play ("st15_瓶をひっくり返えす");
						bottle.SetSprite ("st15_bottle_1");
						bottle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
						isChange = false;
				}	
		}
}
