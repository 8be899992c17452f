/*
 * Runs a stage where three symbol pieces are picked up and fitted into hollows, and a typed word
 * opens a cover to reach the fish that clears the stage. Each fit is counted once, and the third
 * sets isAllSet, which changes the river line. The typed word is compared with the single answer
 * string by exact equality. A match disables the tenkey and the input field and makes the cover
 * collider touchable.
 */
using UnityEngine;
using System.Collections;

public class Stage8 : GameManager {
	[SerializeField]tk2dSprite zoomBIG;
	[SerializeField]tk2dSprite zoomGAR;
	[SerializeField]tk2dSprite zoomDEN;
	[SerializeField]tk2dSprite bgDEN;
	[SerializeField]tk2dSprite zoomFish;
	[SerializeField]GameObject openCoverCollider;
	[SerializeField]tk2dSprite tenkeySS;
	bool isGetBIG,isGetGAR,isGetDEN;
	bool isSetBIG,isSetGAR,isSetDEN;
	/// <summary>
	/// Counts the distinct symbols fitted, from 0 to 3.
	/// </summary>
	int setCount;
	bool isAllSet;

	[SerializeField]string answer;
	
	protected override void StartPerStage(){
		ConverSation = SetStartSerif;
		StartCoroutine("LateSetSerif");
	}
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
		// The opening line is passed straight to EnableUpSerif with ura as the speaker, rather
		// than being set afterwards with SetText.
		serifManager.EnableUpSerif(serifManager.Serif["開始Serif0"],"ura");
	}
	protected override void TouchAction(Transform _hit){
		if(_hit.name == "Gimmic_UpRiver"){
			ReverSerif();
		}else if(_hit.name == "ZoomBIG"){
			ZoomBIG();
		}else if(_hit.name == "ZoomDEN"){
			ZoomDEN();
		}else if(_hit.name == "ZoomGAR"){
			ZoomGAR();
		}else if(_hit.name == "symbol_big_1"){
			GetBIG();
		}else if(_hit.name == "symbol_den_1"){
			GetDEN();
		}else if(_hit.name == "symbol_gar_1"){
			GetGAR();
		}else if(_hit.name == "SetBIG"){
			SetBIG(_hit);
		}else if(_hit.name == "SetGAR"){
			SetGAR(_hit);
		}else if(_hit.name == "SetDEN"){
			SetDEN(_hit);
		}else if(_hit.name == "ZoomFish"){
			ZoomFish();
		}else if(_hit.name == "ItemFish"){
			GetBoilFish();
		}
	}
	protected override void TouchAction2D(Transform _hit){
		if(_hit.name == "BtnClose"){
			uiManager.DisableInput();
		}
	}
	void ZoomBIG(){
		btnManager.GimmicItemAction("symbol_big_1",true);
	}
	void ZoomGAR(){
		btnManager.GimmicItemAction("symbol_gar_1",true);
	}
	void ZoomDEN(){
		btnManager.GimmicItemAction("symbol_den_1",true);
	}
	void GetBIG(){
		if(isGetBIG)return;
		// Indices are 0 for BIG, 2 for GAR, 1 for DEN and 3 for the fish.
		itemManager.ItemGetAction(0, zoomBIG,true,true);
		isGetBIG = true;
	}
	void GetGAR(){
		if(isGetGAR)return;
		itemManager.ItemGetAction(2, zoomGAR,true,true);
		isGetGAR = true;
	}
	void GetDEN(){
		if(isGetDEN)return;
		itemManager.ItemGetAction(1,zoomDEN,true,true);
		MyException.SetActive(bgDEN,false);
		isGetDEN = true;
	}
	void SetBIG(Transform _hit){
		// A guard per symbol keeps repeated taps from raising setCount, and only the symbol in use
		// is accepted.
		if(isSetBIG)return;
		if(itemManager.UseItemCheck("symbol_big_1",false)){
			itemManager.UseItemViewDisable("symbol_big_1");
			MyException.Show(_hit);
			isSetBIG = true;
			JudgeEnableInput();
			SetCounter();
		}
	}

	void SetGAR(Transform _hit){
		if(isSetGAR)return;
		if(itemManager.UseItemCheck("symbol_gar_1",false)){
			itemManager.UseItemViewDisable("symbol_gar_1");
			MyException.Show(_hit);
			isSetGAR = true;
			JudgeEnableInput();
			SetCounter();
		}
	}
	void SetDEN(Transform _hit){
		if(isSetDEN)return;
		if(itemManager.UseItemCheck("symbol_den_1",false)){
			itemManager.UseItemViewDisable("symbol_den_1");
			MyException.Show(_hit);
			isSetDEN = true;
			JudgeEnableInput();
			SetCounter();
		}
	}
	void SetCounter(){
		// After the third fit the message is shown once, and later calls do nothing.
		if(isAllSet)return;
		++setCount;
		if(setCount == 3){
			serifManager.SetText("きれいにはまったね！");
			isAllSet = true;
		}
	}
	protected override void AnswerCheckForTenkey(){
		// Case and whitespace count, because the whole input must equal answer.
		if(uiManager.playerInput.value == answer){
			WordMatch();
		}else{
			StartCoroutine(base.UnMatcTenkey());
		}
	}
	void WordMatch(){
		AudioController.Play("正解音");
		MatchTenkey();
		TenkeyInVail();
		uiManager.playerInput.collider2D.enabled = false;
		MyException.InVailCollider(tenkeySS);
		MyException.VailCollider(openCoverCollider);
	}
	void ZoomFish(){
		btnManager.GimmicItemAction("Itemfish",true);
	}
	void GetBoilFish(){
		itemManager.ItemGetAction(3,zoomFish,false,true);
		StageClear();
	}
	protected override void ReverSerif() {
		serifManager.SetCharacter("ura",1);
		// This is the same text shown when the third symbol fits, so the river keeps reporting the
		// finished state.
		if(isAllSet) {
			serifManager.SetText("きれいにはまったね！");
		}else{
			serifManager.SetText("砂にくぼみがあるけど\nなんだろう？");
		}
	}
	protected override void TenkeySerif(){
		// Before the match, touching the tenkey also opens the text input.
		if(!isTenkeyMatch)uiManager.EnableUIInput();
		if(isTenkeyMatch)serifManager.SetText(serifManager.Serif["正解"]);
		else base.TenkeySerif();
	}
}
