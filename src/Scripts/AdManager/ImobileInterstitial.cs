/*
 * Registers this GameObject with IMobileSdkAdsUnityPlugin in Awake, using the ids set in the
 * Inspector. Disp shows the interstitial spot when ads are enabled. The imobileSdkAds handlers
 * only log the value they receive.
 */
using UnityEngine;

public class ImobileInterstitial : MonoBehaviour
{
		private string gameobjectName;
		public string publisherId;
		public string mediaid;
		public string spotid;
		private bool ShowFlg;

	
		void Awake(){	
				// observerの登録
				gameobjectName = this.gameObject.name;
				
				// These calls read the id fields once, in Awake, so later changes to them are not
				// sent by this class.
				IMobileSdkAdsUnityPlugin.addObserver(gameobjectName);
				IMobileSdkAdsUnityPlugin.register(publisherId, mediaid,spotid);
				IMobileSdkAdsUnityPlugin.start(spotid);

		}
		
		void Start (){
		}
		
		public void Disp(){
		// Only the exact value "adon" shows the ad; any other value, or a missing key, skips it.
		if(PlayerPrefs.GetString("adEnable") == "adon"){
            Debug.Log("IMobileSdkAdsUnityPlugin.show==ID=="+spotid);
            IMobileSdkAdsUnityPlugin.show(spotid);
            Debug.Log("IMobileSdkAdsUnityPlugin.show!!!");
		}
		}
		
		void imobileSdkAdsDidReadyWithValue(string value) {

		Debug.Log("imobileSdkAdsSpotDidReady:" + value);

	}
		     
	void imobileSdkAdsSpotDidFailWithValue(string value) {

		Debug.Log("imobileSdkAdsSpotDidFail:" + value);
     
	}
	
	void imobileSdkAdsSpotIsNotReady(string value) {

		Debug.Log("imobileSdkAdsSpotIsNotReady:" + value);

	}
	
	void imobileSdkAdsSpotDidClick(string value) {

		Debug.Log("imobileSdkAdsSpotDidClick:" + value);

	}
	
	void imobileSdkAdsSpotDidClose(string value) {

		Debug.Log("dev_imobileSdkAdsSpotDidClose:" + value);
	}
}
