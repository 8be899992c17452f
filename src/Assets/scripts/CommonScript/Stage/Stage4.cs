/*
 * Runs the box puzzle stage. Each BoxButton tap cycles that button's counter from 0 to 3 and
 * stretches its gauge sprite, and the OK button compares all four counters with answer. A match
 * makes the lid and the zoomed cat food touchable, and picking up the cat food clears the stage.
 * isOpenBox records the match so that the box line afterwards shows the solved text.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
//Box砂Script
//isOpenBoxフラグで、一度開いたか不正解を判定
public class Stage4 : GameManager {
	[SerializeField]tk2dSprite[] boxGage;
	[SerializeField]GameObject[] boxTenkeyBnt;
	[SerializeField]tk2dSprite boxTenkeyOkBtn;
	[SerializeField]tk2dSprite boxTop;
	[SerializeField]tk2dSprite zoomCatFood;
	[SerializeField]float[] scaleData;
	[SerializeField]int[] answer;
	bool isOpenBox;

	/// <summary>
	/// One counter per button, always held in 0..3; its value indexes scaleData and is compared
	/// with answer position by position.
	/// </summary>
	int[] tapCount = new int[4];


	protected override void StartPerStage(){StartCoroutine("LateSetSerif");}
	//追加処理
	IEnumerator LateSetSerif(){
		yield return new WaitForSeconds(0.2f);
		// If either stored flag is "true", ConverSation runs after the 0.2 s wait; otherwise
		// EnableTwitterUI is called instead.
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
		if(_hit.name.Contains("BoxButton")){
				OperateBoxTenkey(_hit);
		}else if(_hit.name == "BoxTenkeyOkBtn"){
			BoxAnswerChecker();
		}else if(_hit.name == "BoxTop"){
			RemoveBoxTop(_hit);
		}else if(_hit.name == "ZoomCatFood"){
			ZoomCatFood();
		}else if(_hit.name == "Itemcat_food"){
			GetCatFood();
		}
	}

	void OperateBoxTenkey(Transform _hit){
		AudioController.Play("テンキーの音");
		// The digit after the nine-character prefix "BoxButton" picks the counter, so "BoxButton2"
		// gives index 2.
		int _num = int.Parse(_hit.name.Substring(9));
		++tapCount[_num];
		// The fourth tap wraps to zero, so counts run 1, 2, 3, 0, and scaleData needs at least
		// four entries.
		if(4 == tapCount[_num]){
			tapCount[_num] = 0;
		}
		boxGage[_num].scale = new Vector3(2,scaleData[tapCount[_num]],1);
	}
	void BoxAnswerChecker(){
		// SequenceEqual needs answer to hold exactly four values in button order.
		if(tapCount.SequenceEqual(answer)){
			MatchBoxTenkey();
		}else{
			StartCoroutine("UnMatchBoxTenkey");
		}
	}
	void MatchBoxTenkey(){
		AudioController.Play("正解音");
		serifManager.SetText(serifManager.Serif["箱正解"]);
		MyException.VailCollider(boxTop);
		MyException.VailCollider(zoomCatFood);
		MyException.InVailCollider(boxTenkeyOkBtn);
		for(int i = 0;i < boxTenkeyBnt.Length;++i){
			MyException.InVailCollider(boxTenkeyBnt[i]);
		}
		isOpenBox = true;
	}
	IEnumerator UnMatchBoxTenkey(){
		AudioController.Play("不正解音");
		// The current line is saved so it can be put back after the 0.8 s wrong-answer text.
		var pretext = serifManager.wordsText.text;
		serifManager.SetText(serifManager.Serif["箱不正解"]);
		btnManager.EnableDefence();
		yield return new WaitForSeconds(0.8f);
		btnManager.DisableDefece();
		serifManager.SetText(pretext);
	}
	void RemoveBoxTop(Transform _hit){MyException.SetActive(_hit,false);}
	void ZoomCatFood(){
		btnManager.GimmicItemAction("cat_food",true);
		serifManager.SetText(serifManager.Serif["ねこ缶"]);
	}
	void GetCatFood(){
		itemManager.ItemGetAction(0,zoomCatFood,false,true);
		StageClear();
	}
	//override method
	protected override void BoxTenkeySerif(){
		if(isOpenBox){
			serifManager.SetText(serifManager.Serif["箱正解"]);
		}else{
			base.BoxTenkeySerif();
		}
	}
}
