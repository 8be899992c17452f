/*
 * Runs a stage with three pickups: the scoop reveals a hint, the hammer breaks the wooden box in
 * four hits, and the seed that fades in from the broken box is taken to clear the stage. The
 * inherited tenkey is overridden so each digit wraps through 0 to 9, and a match makes the grill
 * door collider touchable. The isGet flags keep each pickup from being given twice, and
 * isBrokenBox switches the box line to the seed line.
 */
using UnityEngine;
using System.Collections;

public class Stage5 : GameManager {
	[SerializeField]GameObject grillDoor;
	[SerializeField]tk2dSprite zoomScoop;
	[SerializeField]tk2dSprite hintnMark;
	[SerializeField]tk2dSprite zoomHummer;
	[SerializeField]tk2dSprite boxCrack;
	[SerializeField]tk2dSprite seed;
	[SerializeField]tk2dSprite tenkeySS;
	/// <summary>
	/// Counts the hits already landed on the box and selects the next crack sprite.
	/// </summary>
	int beetCount;
	bool isBrokenBox;
	bool isGetScoop,isGetHummer,isGetSeed;

	protected override void StartPerStage(){StartCoroutine("LateSetSerif");}
	//追加処理
	IEnumerator LateSetSerif(){
		yield return new WaitForSeconds(0.2f);
		if(PlayerPrefs.GetString("tweet") == "true" || PlayerPrefs.GetString("DoLine") == "true"){
			if(ConverSation != null)ConverSation();
		}else{
			EnableTwitterUI();
		}
	}
	protected override void SetStartSerif(){
		serifManager.EnableUpSerif(string.Empty,"momo");
		serifManager.SetText(serifManager.Serif["開始Serif0"]);
	}
	protected override void TouchAction(Transform _hit){
		if(_hit.name == "ZoomScoop"){
			ZoomScoop();
		}else if(_hit.name == "ZoomHummer"){
			ZoomHummer();
		}else if(_hit.name == "ZoomSeed"){
			ZoomSeed();
		}else if(_hit.name == "HintMark"){
			ZoomHint();
		}else if(_hit.name == "Gimmic_UpWoodBox"){
			WoodBoxSerif();
		}else if(_hit.name == "Itemscope"){
			GetScoop();
		}else if(_hit.name == "Itemhammer"){
			GetHummer();
		}else if(_hit.name == "Itemseed"){
			GetSeed();
		}else if(_hit.name == "WoodBox"){
			StartCoroutine(BeedWoodBox(_hit));
		}
	}
	void ZoomHint(){
		// The hint opens only while the scope item is in use; otherwise the touch does nothing.
		if(itemManager.UseItemCheck("scope",false)){
			btnManager.GimmicAction("UpHint",true);
			MoutainUpHintSerif();
		}
	}
	protected override void UpTenkeyNumber(int _no){
		++tapTenkeyCount[_no];
		// Digits wrap from 9 to 0 going up and from 0 to 9 going down, and the sprite name
		// follows, e.g. 9 then up gives "Kana_n_0".
		if(tapTenkeyCount[_no] == 10)tapTenkeyCount[_no] = 0;
		tenkeyNumber[_no].SetSprite("Kana_n_" + (tapTenkeyCount[_no].ToString()));
	}
	protected override void DownTenkeyNumber(int _no){
		--tapTenkeyCount[_no];
		if(tapTenkeyCount[_no] == -1)tapTenkeyCount[_no] = 9;
		tenkeyNumber[_no].SetSprite("Kana_n_" + (tapTenkeyCount[_no].ToString()));
	}
	protected override void MatchTenkey(){
		base.MatchTenkey();
		TenkeyInVail();
		MyException.InVailCollider(tenkeySS);
		MyException.VailCollider(grillDoor);
	}

	IEnumerator BeedWoodBox(Transform _hit){
		if(itemManager.UseItemCheck("hammer",false)){
			AudioController.Play("st5_ハンマーで叩く");
			// The crack sprite is shown on the first hit; later hits only change its frame.
			if(!boxCrack.renderer.enabled){
				MyException.Show(boxCrack);
			}
			// beetCount 0 gives "crack_1", rising to "crack_4" on the fourth hit, when beetCount
			// is 3 and the seed appears.
			boxCrack.SetSprite("crack_" + (beetCount + 1));
			_hit.animation.Play();
			// The collider stays off for the 0.3 s wait while the hit animation plays, so taps
			// during that time don't count as further hits.
			MyException.InVailCollider(_hit);
			yield return new WaitForSeconds(0.3f);
			MyException.VailCollider(_hit);
			if(beetCount == 3){
				EnabledSeed();
				itemManager.UseItemViewDisable("hammer");
				isBrokenBox = true;
				yield break;
			}
			beetCount++;
		}
	}
	void EnabledSeed(){
		btnManager.EnableDefence();
		// The seed fades to alpha 255 over 0.5 s between EnableDefence and DisableDefece; its
		// collider goes on only when the fade ends, so it can't be picked up earlier.
		StartCoroutine(MyEffect.AlphaFade(seed,0.5f,255,()=>{
			serifManager.SetText(serifManager.Serif["ひまわりの種"]);
			MyException.VailCollider(seed);
			btnManager.DisableDefece();
		}));
	}

	void ZoomScoop(){
		btnManager.GimmicItemAction("scope",true);
		HandScoopSerif();
	}
	void GetScoop(){
		if(isGetScoop)return;
		// Indices 0, 1 and 2 are passed for scoop, hammer and seed respectively.
		itemManager.ItemGetAction(0,zoomScoop,true,true);
		isGetScoop = true;
	}

	void ZoomHummer(){
		btnManager.GimmicItemAction("hammer",true);
		HummerSerif();
	}
	void GetHummer(){
		if(isGetHummer)return;
		itemManager.ItemGetAction(1,zoomHummer,true,true);
		isGetHummer = true;
	}

	void ZoomSeed(){
		btnManager.GimmicItemAction("seed",true);
		SeedSerif();
	}
	void GetSeed(){
		if(isGetSeed)return;
		itemManager.ItemGetAction(2,seed,false,true);
		isGetSeed = true;
		StageClear();
	}
	//override method
	protected override void WoodBoxSerif(){
		if(!isBrokenBox){
			base.WoodBoxSerif();
		}else{
			SeedSerif();
		}
	}
	protected override void TenkeySerif(){
		if(isTenkeyMatch)serifManager.SetText(serifManager.Serif["正解"]);
		else base.TenkeySerif();
	}
}
