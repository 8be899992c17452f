/*
 * Runs a stage where each of four rotating buttons steps through four angles. The check compares
 * the four step counts with answer. A match disables the buttons and the tenkey and makes the
 * kettle cover and the zoomed corn touchable, and taking the corn clears the stage.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Stage6 : GameManager {
	[SerializeField]tk2dSprite kettleCover;
	[SerializeField]tk2dSprite zoomCorn;
	[SerializeField]tk2dSprite tenkeySS;
	[SerializeField]tk2dSprite[] rotateBtn;
	[SerializeField]float[] angle;
	[SerializeField]int[] answer;
	int[] tapCount = new int[4];
	

	protected override void StartPerStage(){
		// Set before the delayed coroutine so that LateSetSerif has a delegate to call when either
		// flag is "true".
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
		serifManager.EnableUpSerif(string.Empty,"momo");
		serifManager.SetText(serifManager.Serif["開始Serif0"]);
	}
	protected override void TouchAction(Transform _hit){
		if(_hit.name.Contains("RotatsBtn")){
				OperateRotateTenkey(_hit);
		}else if(_hit.name == "ZoomCorn"){
			ZoomCorn();
		}else if(_hit.name == "KettleCover"){
			RemoveKettleCover(_hit);
		}else if(_hit.name == "Itemcorn"){
			GetCorn();
		}
	}
	void OperateRotateTenkey(Transform _hit){
		AudioController.Play("テンキーの音");
		// "RotatsBtn" is nine characters long, so "RotatsBtn3" selects index 3.
		int _num = int.Parse(_hit.name.Substring(9));
		++tapCount[_num];
		if(4 == tapCount[_num]){
			tapCount[_num] = 0;
		}
		// tapCount runs 1, 2, 3, 0, so angle needs four entries; e.g. a count of 2 sets the Z
		// rotation to angle[2].
		rotateBtn[_num].transform.localRotation = Quaternion.Euler(0,0,angle[tapCount[_num]]);
	}
	
	protected override void AnswerCheckForTenkey(){
		print("moveCheck ===== ");
		// The comparison goes position by position, so answer must hold four values in button
		// order.
		if(tapCount.SequenceEqual(answer)){
			MatchTenkey();
		}else{
			StartCoroutine(base.UnMatcTenkey());
		}
	}
	protected override void MatchTenkey(){
		base.MatchTenkey();
		for(int i = 0;i < rotateBtn.Length;++i){
			MyException.InVailCollider(rotateBtn[i]);
		}
		TenkeyInVail();
		MyException.InVailCollider(tenkeySS);
		MyException.VailCollider(kettleCover);
		MyException.VailCollider(zoomCorn);
	}
	void RemoveKettleCover(Transform _hit){
		MyException.SetActive(_hit,false);
	}
	void ZoomCorn(){
		btnManager.GimmicItemAction("corn",true);
		CornSerif();
	}
	void GetCorn(){
		itemManager.ItemGetAction(0,zoomCorn,false,true);
		StageClear();
	}
	//overrride method

	protected override void BoardSerif(){
		serifManager.SetText(serifManager.Serif["st6看板"]);
	}

	protected override void TenkeySerif(){
		if(isTenkeyMatch)serifManager.SetText(serifManager.Serif["正解"]);
		else base.TenkeySerif();
	}
}
