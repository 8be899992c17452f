/*
 * Runs a stage that opens with a scripted exchange between two characters, then a word puzzle on a
 * box. Each tap on the advance button calls SetStartSerif again, which shows the next numbered
 * start line and sets the speaker, until the thirteenth count ends the exchange. Three shells are
 * picked up and placed on the box. The word typed into uiManager.playerInput is checked against
 * every entry of answer. A match lets the lid be removed to reach the scallop, and picking up the
 * scallop clears the stage.
 */
using UnityEngine;
using System.Collections;

//isSetFlag チェック用
public class Stage7 : GameManager {
	
	[SerializeField]tk2dSprite bgYellowShell;
	[SerializeField]tk2dSprite zoomYellowShell;
	[SerializeField]tk2dSprite zoomWhiteShell;
	[SerializeField]tk2dSprite zoomPinkShell;
	[SerializeField]tk2dSprite boxTop;
	[SerializeField]tk2dSprite zoomHotate;
	[SerializeField]tk2dSprite bgAppeartUra;
	/// <summary>
	/// Set when the start exchange ends; before that, a tap on BtnImageTweet restarts the exchange.
	/// </summary>
	bool isEndStartSerif;
	/// <summary>
	/// Any one entry is accepted, so several spellings can be listed.
	/// </summary>
	[SerializeField]string[] answer;
	bool isMatchAnswer,isRomoveBoxCover;
	bool isGetPinkShell,isGetWhiteShell,isGetYellowShell;
	bool isSetYellowShell,isSetWhiteShell,isSetPinkShell;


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
		// The line key is built from the counter, e.g. count 3 shows "開始Serif3" with ura as the
		// speaker.
		serifManager.SetText(serifManager.Serif["開始Serif" + startSerifCount]);
		if(startSerifCount == 0){
			serifManager.EnableUpSerif(string.Empty,"momo");
			serifManager.EnabledAdbanceBtn();
		}else if(startSerifCount == 1){
			serifManager.SetCharacter("ura",1);
			StartCoroutine("PlayUraAppearAnime");
		}else if(startSerifCount == 2){
			serifManager.SetCharacter("momo",1);
		}else if(startSerifCount == 3){
			serifManager.SetCharacter("ura",1);
		}else if(startSerifCount == 4){
			serifManager.SetCharacter("momo",2);
		}else if(startSerifCount == 5){
			serifManager.SetCharacter("ura",1);
		}else if(startSerifCount == 6){
			serifManager.SetCharacter("momo",2);
		}else if(startSerifCount == 7){
			serifManager.SetCharacter("ura",2);
		}else if(startSerifCount == 8){
			serifManager.SetCharacter("momo",2);
		}else if(startSerifCount == 9){
			serifManager.SetCharacter("ura",2);
		}else if(startSerifCount == 11){
			serifManager.SetCharacter("momo",2);
		}else if(startSerifCount == 12){
			serifManager.SetCharacter("ura",1);
		}else if(startSerifCount == 13){
			serifManager.DisabledAdbanceBtn();
			ConverSation = null;
			isEndStartSerif = true;
			return;
		}
		++startSerifCount;
	}
	//追加serifメソッド uraを出現させる
	IEnumerator PlayUraAppearAnime(){
		// Buttons are disabled for the 1.2 s of the appearance animation and enabled again
		// afterwards.
		btnManager.EnableDefence();
		btnManager.InVaildBtns();
		bgAppeartUra.gameObject.animation.Play();
		yield return new WaitForSeconds(1.2f);
		btnManager.VaildBtns();
		btnManager.DisableDefece();
	}
	void HideBgAppearUra(){
		if(MyException.ActiveSelf(bgAppeartUra))MyException.SetActive(bgAppeartUra,false);
	}
	protected override void TouchAction(Transform _hit){
		// This check is not part of the else-if chain below, so the name is still tested against
		// the other cases.
		if(_hit.name == "BtnImageTweet" && !isEndStartSerif){
			btnManager.VaildBtns();
			ConverSation = SetStartSerif;
			ConverSation();
		}
		if(_hit.name == "Gimmic_UpBoxTenkey"){
			ZoomBoxTenkey();
		}else if(_hit.name == "ZoomPinkShell"){
			ZoomPinkShell();
		}else if(_hit.name == "ZoomWhiteShell"){
			ZoomWhiteShell();
		}else if(_hit.name == "ZoomYellowShell"){
			ZoomYellowShell();
		}else if(_hit.name == "Itemshell_Yellow"){
			GetYellowShell();
		}else if(_hit.name == "Itemshell_white"){
			GetWhiteShell();
		}else if(_hit.name == "Itemshell_pink"){
			GetPinkShell();
		}else if(_hit.name == "SetYellowShell"){
			SetYellowShell(_hit);
		}else if(_hit.name == "SetWhitekShell"){
			SetWhiteShell(_hit);
		}else if(_hit.name == "SetPinkShell"){
			SetPinkShell(_hit);
		}else if(_hit.name == "BoxTenkeyOkBtn"){
			AnswerChecker();
		}else if(_hit.name == "BoxTop"){
			RemoveBoxTop(_hit);	
		}else if(_hit.name == "ZoomHotate"){
			ZoomHotate();
		}else if(_hit.name == "Itemhotate"){
			GetHotate();
		}
	}
	protected override void TouchAction2D(Transform _hit){
		if(_hit.name == "BtnClose"){
			uiManager.DisableInput();
		}else if(_hit.name == "WordsClose"){
			HideBgAppearUra();
		}
	}
	void ZoomBoxTenkey(){
		// Once the lid is off, the input panel no longer opens.
		if(isRomoveBoxCover)return;
		uiManager.uiInput.SetActive(true);
	}
	void AnswerChecker(){
		var _word = uiManager.playerInput.value;
		// Each entry is tested by exact string match, and the first match stops the loop; if
		// nothing matches, the base wrong-answer routine plays.
		for(int i = 0;i < answer.Length;++i){
			if(_word == answer[i]){
				WordMatch();
				return;
			}
		}
		StartCoroutine(base.UnMatcTenkey());
	}
	void WordMatch(){
		AudioController.Play("正解音");
		isMatchAnswer = true;
		serifManager.SetText(serifManager.Serif["箱正解"]);
		MyException.InVailCollider(tenkeyOkBtn);
		// The text field collider is turned off so the solved word can't be edited or resubmitted.
		uiManager.playerInput.collider2D.enabled = false;
		MyException.VailCollider(boxTop);
		MyException.VailCollider(zoomHotate);
	}
	void RemoveBoxTop(Transform _hit){
		MyException.SetActive(_hit,false);
		uiManager.uiInput.SetActive(false);
		isRomoveBoxCover = true;
	}
	void ZoomHotate(){
		btnManager.GimmicItemAction("hotate",true);
		serifManager.SetText(serifManager.Serif["ホタテ"]);
	}
	void GetHotate(){
		itemManager.ItemGetAction(3,zoomHotate,false,true);
		StageClear();
	}
	void ZoomPinkShell(){
		btnManager.GimmicItemAction("shell_pink",true);
		ShellSerif();
	}
	void ZoomWhiteShell(){
		btnManager.GimmicItemAction("shell_white",true);
		ShellSerif();
	}
	void ZoomYellowShell(){
		btnManager.GimmicItemAction("shell_yellow",true);
		ShellSerif();
	}
	void GetPinkShell(){
		if(isGetPinkShell)return;
		itemManager.ItemGetAction(2, zoomPinkShell,true,true);
		isGetPinkShell = true;
	}
	void GetWhiteShell(){
		if(isGetWhiteShell)return;
		itemManager.ItemGetAction(1, zoomWhiteShell,true,true);
		isGetWhiteShell = true;
	}
	void GetYellowShell(){
		if(isGetYellowShell)return;
		itemManager.ItemGetAction(0, zoomYellowShell,true,true);
		MyException.SetActive(bgYellowShell,false);
		isGetYellowShell = true;
	}
	void SetYellowShell(Transform _hit){
		// Each slot accepts its shell once, and only while that shell is the item in use; the item
		// view is then hidden and JudgeEnableInput is called to re-evaluate.
		if(isSetYellowShell)return;
		if(itemManager.UseItemCheck("shell_yellow",false)){
			MyException.Show(_hit);
			itemManager.UseItemViewDisable("shell_yellow");
			isSetYellowShell = true;
			JudgeEnableInput();
		}
	}
	void SetWhiteShell(Transform _hit){
		if(isSetWhiteShell)return;
		if(itemManager.UseItemCheck("shell_white",false)){
			MyException.Show(_hit);
			itemManager.UseItemViewDisable("shell_white");
			isSetWhiteShell = true;
			JudgeEnableInput();
		}
	}
	void SetPinkShell(Transform _hit){
		if(isSetPinkShell)return;
		if(itemManager.UseItemCheck("shell_pink",false)){
			MyException.Show(_hit);
			itemManager.UseItemViewDisable("shell_pink");
			isSetPinkShell = true;
			JudgeEnableInput();
		}
	}
	//overrride method
	protected override void BoxTenkeySerif(){
		// Before the match, touching the box also opens the text input.
		if(!isMatchAnswer)uiManager.EnableUIInput();
		if(isMatchAnswer) serifManager.SetText(serifManager.Serif["箱正解"]);
		else {serifManager.SetText(serifManager.Serif["貝型痕の箱"]);}
	}
}
