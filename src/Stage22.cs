/*
 * Runs the cart-repair stage by sending each touched object, by its name, to a handler. The four
 * coloured wheels are picked up into the inventory. Each is then placed in a slot using whichever
 * item is in use, and the fourth placement moves touch from the flip box to the cart. Separately,
 * buttons step the picked-up wheel sprites through the angle table, and the buttons lock once
 * every tap count equals answer. Holding the cart and using the dolly item on the screw clears the
 * stage.
 */
using UnityEngine;
using System.Collections;

using System.Linq;

// *** Stage22の実装 *** 

public class Stage22 : GameManager {

	// *** Unityエディタからの入力データ *** 
	[SerializeField]	tk2dSprite	trunBoxCollider;
	[SerializeField]	tk2dSprite	zoomCart;
	[SerializeField]	tk2dSprite	cart;
	[SerializeField]	tk2dSprite	bgScrew;
	[SerializeField]	tk2dSprite	zoomScrew;
	[SerializeField]	GameObject[]	wheels;//0が右回し
	[SerializeField]	tk2dSprite	bgWheel;
	[SerializeField]	tk2dSprite[]	bgMiniWheel;
	[SerializeField]	tk2dSprite[]	setWheel;
	[SerializeField]	GameObject[]	wheelBtn;
	[SerializeField]	tk2dSprite[]	getWheel;

	bool isGetCart;


	[SerializeField]	float[]	angle;
	[SerializeField]	int[]			answer;
	bool isMatch;

	[SerializeField]	string[] colorName;

	bool isAllGetWheel;
	int getWheelCount;


	bool isTrun;


	/// <summary>
	/// Holds one tap counter per wheel button, each cycling 0 to 3 and used as an index into angle.
	/// AnswerChecker compares the whole array with answer.
	/// </summary>
	int[]	tapCount = new int[4];
	bool[]isGetWheel = new	bool[ 4 ];

	int setWheelCount;
	bool isAllSet;


	// *** 開始会話 *** 
	protected override void StartPerStage(){

		StartCoroutine("LateSetSerif");

	}

	// Serifの読み込みは少し待ってもらう
	IEnumerator LateSetSerif() {

		// Waits 0.2 seconds, then runs the ConverSation delegate only if the tweet or DoLine
		// preference is stored as the string true. Otherwise it shows the Twitter UI instead.
		yield return new WaitForSeconds(0.2f);

		if (PlayerPrefs.GetString( "tweet" ) == "true" || PlayerPrefs.GetString( "DoLine" ) == "true") {
			if (ConverSation != null) {
				ConverSation();
			}
		}
		else {
			EnableTwitterUI();
		}


	}

	protected override void SetStartSerif () {

		serifManager.SetText (serifManager.Serif[ "開始Serif" + startSerifCount ]);
		serifManager.EnableUpSerif( string.Empty , "momo" );
		serifManager.SetKin();

	}

	// *** 各ステージのタッチアクション *** 
	protected override void TouchAction(Transform _hit) {

		if(_hit.name.Contains("WheelBtn")){
			// 車輪Btn押下
			OperateWheelBtn(_hit);
		}else if (_hit.name == "ZoomCart") {

			// 壊れた荷車ズーム
			ZoomCart();
			
		} else if (_hit.name == "TrunBox") {
			
			// 荷車押下
			TrunCart();
			
		} else if (_hit.name.Contains("GetWheel")) {

			// 取得済み車輪ズーム
			ZoomWheel(_hit);
		}else if (_hit.name.Contains( "Itemstwheel_" )) {

			// 車輪押下
			GetWheel(_hit);
			
		} else if (_hit.name.Contains("SetWheel")) {
			
			// 車輪押下
			SetWheel(_hit);
			
		} else if (_hit.name == "ItemCart") {

			// 壊れた荷車押下
			GetCart();

		} else if (_hit.name == "ZoomScrew") {

			// ネジズーム
			ZoomScrew();
			
		} else if (_hit.name == "ItemScrew") {

			// ネジ押下
			GetScrew();

		}

	}

	protected override void TouchAction2D(Transform _hit) {

	}

	// *** 壊れた荷車ズーム *** 
	void ZoomCart() {

		btnManager.GimmicItemAction ("st22_box", true);

	}


	// *** ネジズーム *** 
	void ZoomScrew() {
		
		btnManager.GimmicItemAction ("st22_screw", true);

	}

	// *** 壊れた荷車押下 *** 
	void GetCart() {

		if (isGetCart) {
			return;
		}


		itemManager.ItemGetAction (0, zoomCart,true, true);
		isGetCart = true;

	}

	// *** ネジ押下 *** 
	void GetScrew() {
		
		// Both conditions must hold: the cart was already taken and the dolly item is the one in
		// use. Only then is the screw taken and the stage cleared.
		if (isGetCart && itemManager.UseItemCheck("st22_dolly_itembox")) {
			
			itemManager.ItemGetAction (1, zoomScrew, false, true);
			StageClear ();
		}
	}


	void OperateWheelBtn(Transform _hit){
		AudioController.Play("st22_車輪を回す");
		// WheelBtn is eight characters, so a button named WheelBtn2 yields index 2. A non-numeric
		// suffix makes int.Parse throw.
		string keyWord = _hit.name.Substring( 8 );
		int no = int.Parse(keyWord);
		tapCount[no]++;

		// Wraps the counter so that taps go 1, 2, 3 and the fourth tap returns to 0. This means
		// angle needs at least four entries.
		if(tapCount[no] == 4){
			tapCount[no] = 0;
		}
		getWheel[no].transform.localRotation = Quaternion.Euler(0,0,angle[tapCount[no]]);

		AnswerChecker();

	}


	void AnswerChecker(){
		// SequenceEqual needs the same length and order, so answer must hold exactly four values
		// in button order.
		if (answer.SequenceEqual(tapCount)) {
			Match();
		}

	}


	void Match(){

		AudioController.Play("正解音");
		// Indexes getWheel with the wheelBtn loop counter, so getWheel must be at least as long as
		// wheelBtn.
		for(int i = 0; i < wheelBtn.Length; i++){


			MyException.InVailCollider(wheelBtn[i]);
			MyException.VailCollider(getWheel[i]);
			serifManager.SetText (serifManager.Serif[ "正解"]);
			this.isMatch = true;
		}

	}

	void ZoomWheel(Transform _hit){
		// GetWheel is eight characters, so GetWheel1 gives index 1, which picks the colour name
		// for the zoom sprite.
		string keyWord = _hit.name.Substring( 8 );
		int no = int.Parse(keyWord);
		btnManager.GimmicItemAction ("st22_wheel_" + colorName[no], true);
	}

	// *** 車輪押下 *** 
	void GetWheel(Transform _hit) {

		// Itemstwheel_ is twelve characters, so Itemstwheel_red yields red. A branch runs only
		// while that colour is untaken. Its flag, counter and mini wheel change only when item
		// storage is not full, but ItemGetAction is called either way.
		string keyWord = _hit.name.Substring( 12 );
		if(keyWord == "green" && !isGetWheel[0]){

			if(!itemManager.isMaxItemStrage()){
				getWheelCount++;
				isGetWheel[0] = true;
				MyException.SetActive(bgMiniWheel[0],false);
			}

			itemManager.ItemGetAction (2, getWheel[0],true, true);

		}else if(keyWord == "blue" && !isGetWheel[1]){

			if(!itemManager.isMaxItemStrage()){
				isGetWheel[1] = true;
				MyException.SetActive(bgMiniWheel[1],false);
				getWheelCount++;

			}

			itemManager.ItemGetAction (3, getWheel[1],true, true);
		}else if(keyWord == "red" && !isGetWheel[2]){
			if(!itemManager.isMaxItemStrage()){
				getWheelCount++;
				isGetWheel[2] = true;
				MyException.SetActive(bgMiniWheel[2],false);
			}
			itemManager.ItemGetAction (4, getWheel[2],true, true);

		}else if(keyWord == "yellow" && !isGetWheel[3]){
			if(!itemManager.isMaxItemStrage()){
				isGetWheel[3] = true;
				MyException.SetActive(bgMiniWheel[3],false);
				getWheelCount++;
			}

			itemManager.ItemGetAction (5, getWheel[3],true, true);

		}
		if(getWheelCount == 4){
			MyException.SetActive(bgWheel, false);
			isAllGetWheel = true;
		}


	}

	/// <summary>
	/// Each tap toggles isTrun. This swaps which of the two wheel objects is active and mirrors the
	/// cart with an x scale of -1.
	/// </summary>
	void TrunCart(){

		if (isTrun) {
			isTrun = false;
			wheels[0].SetActive(true);
			wheels[1].SetActive(false);
			cart.transform.localScale = new Vector3(1,1,1);
		} else {
		
			isTrun = true;
			wheels[0].SetActive(false);
			wheels[1].SetActive(true);
			cart.transform.localScale = new Vector3(-1,1,1);

		}
		


	}


	void SetWheel(Transform _hit){
		
		if(isAllSet){
			return;
		}

		string itemName = itemManager.GetUsingItemName();

		print("usingItemName ====== " + itemName);


		if(itemName == string.Empty){
			return;
		}

		if(itemManager.UseItemCheck(itemName)){
			itemManager.UseItemViewDisable(itemName);

				// SetWheel is eight characters, so SetWheel3 gives slot 3. The slot's collider is
				// turned off so each slot fills once. The in-use item's name becomes the sprite
				// name, so it must exist in the slot sprite's collection.
				int no = int.Parse( _hit.name.Substring( 8 ) );
				MyException.InVailCollider( _hit );
				MyException.Show( setWheel[no] );
				setWheel[no].SetSprite( itemName );
				setWheelCount++;
				
				if(setWheelCount == 4){
					EnableCartCollider();	
					serifManager.SetText(serifManager.Serif[ "車輪あり荷車"]);
					isAllSet = true;
				}


		}

	}
	/// <summary>
	/// Turns off the trunBoxCollider collider and turns on the cart's, so touches reach the cart
	/// from then on.
	/// </summary>
	void EnableCartCollider(){

		MyException.InVailCollider (trunBoxCollider);
		MyException.VailCollider( cart );
	
	}


	// スクリュー会話
	protected override void St22ScrewSerif() {
		if (isGetCart) {
			serifManager.SetText(serifManager.Serif[ "スクリュー取得"]);

		} else {
			base.St22ScrewSerif ();
		}
	}

	// 車輪会話
	protected override void St22WheelSerif() {
		if (isMatch) {
			serifManager.SetText(serifManager.Serif[ "正解"]);

		} else {
			base.St22WheelSerif ();
		}

	}

	// 荷車会話
	protected override void St22CartSerif() {
		if (isAllSet) {
			serifManager.SetText(serifManager.Serif[ "車輪あり荷車"]);

		} else {
			base.St22CartSerif ();
		}
	}


}
