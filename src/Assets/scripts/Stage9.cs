/*
 * Stage 9 logic built on GameManager's overridable hooks; taps are routed by object name to a
 * keypad, a memo and a salt bottle. Each keypad button cycles its digit sprite through 0–4. When
 * MatchTenkey runs, the keypad is disabled and hidden and the bottle cap becomes tappable.
 * Removing the cap enables the salt bottle, and taking the salt clears the stage. At start, after
 * a short wait, the conversation continues if a share flag is set, and otherwise the Twitter UI is
 * shown.
 */
using UnityEngine;
using System.Collections;

public class Stage9 : GameManager
{

	[SerializeField]
	
private tk2dSprite bgMemo;

	[SerializeField]
	
private tk2dSprite zoomMemo;

	[SerializeField]
	
private tk2dSprite[] tenkeyColorBtn;

	[SerializeField]
	
private tk2dSprite[] tenkeyOperator;

	[SerializeField]
	
private tk2dSprite tenkeySS;

	[SerializeField]
	
private tk2dSprite bottleCap;

	[SerializeField]
	
private tk2dSprite saltBottle;

	private bool isGetMemo;

	private bool isGetSalt;

	protected override void StartPerStage()
	{
		StartCoroutine("LateSetSerif");
	}

	IEnumerator LateSetSerif()
	{
		yield return new WaitForSeconds(0.2f);
		// Only the exact string "true" in either key counts as set.
		if (PlayerPrefs.GetString("tweet") == "true" || PlayerPrefs.GetString("DoLine") == "true") {
			if (ConverSation != null) {
				ConverSation();
			}
			yield break;
		}
		EnableTwitterUI();
	}

	protected override void SetStartSerif()
	{
		serifManager.EnableUpSerif(serifManager.Serif["開始Serif0"], "ura");
	}

	protected override void TouchAction(Transform _hit)
	{
		if (_hit.name.Contains("TenkeyColorBtn")) {
			OperateTenkey(_hit);
			return;
		}
		if (_hit.name == "ZoomMemo") {
			ZoomMemo();
			return;
		}
		if (_hit.name == "Itemmemo") {
			GetMemo();
			return;
		}
		if (_hit.name == "BottleCap") {
			RemoveCap(_hit);
			return;
		}
		if (_hit.name == "Bottle") {
			ZoomSalt();
			return;
		}
		if (_hit.name == "ItemSalt") {
			GetSalt();
			return;
		}
	}

	private void ZoomMemo()
	{
		btnManager.GimmicItemAction("st9_memo", true);
	}

	private void GetMemo()
	{
		// The flag stops the memo from being granted twice when it is tapped again.
		if (isGetMemo) {
			return;
		}
		itemManager.ItemGetAction(0, zoomMemo, true, true);
		MyException.SetActive(bgMemo, false);
		isGetMemo = true;
	}

	private void ZoomSalt()
	{
		btnManager.GimmicItemAction("st9_salt", true);
	}

	private void GetSalt()
	{
		if (isGetSalt) {
			return;
		}
		// The flag is set after StageClear, so the check above only guards later taps.
		itemManager.ItemGetAction(1, saltBottle, false, true);
		StageClear();
		isGetSalt = true;
	}

	private void RemoveCap(Transform _hit)
	{
		MyException.SetActive(_hit, false);
		MyException.VailCollider(saltBottle);
	}

	private void OperateTenkey(Transform _hit)
	{
		AudioController.Play("テンキーの音");
		// The index is the text after the 14-character prefix "TenkeyColorBtn", so
		// "TenkeyColorBtn2" gives 2. It indexes both tapTenkeyCount and tenkeyOperator.
		int num = int.Parse(_hit.name.Substring(14));
		this.tapTenkeyCount[num]++;
		// Counts wrap after 4, so tapping a key that shows 4 returns it to 0.
		if (this.tapTenkeyCount[num] == 5) {
			this.tapTenkeyCount[num] = 0;
		}
		this.tenkeyOperator[num].SetSprite("st9_tenkey_n_" + this.tapTenkeyCount[num]);
	}

	protected override void MatchTenkey()
	{
		AudioController.Play("正解音");
		base.MatchTenkey();
		MyException.InVailCollider(this.tenkeySS);
		MyException.VailCollider(this.bottleCap);
		this.TenkeyInVail();
		MyException.SetActive(this.tenkeySS, false);
	}

	protected override void TenkeyInVail()
	{
		base.TenkeyInVail();
		for (int i = 0; i < this.tenkeyColorBtn.Length; i++) {
			MyException.InVailCollider(this.tenkeyColorBtn[i]);
		}
	}

	protected override void TenkeySerif()
	{
		if (this.isTenkeyMatch) {
			this.serifManager.SetText(this.serifManager.Serif["正解"]);
		} else {
			base.TenkeySerif();
		}
	}

}
