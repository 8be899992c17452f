/*
 * Builds a hint web page for a stage and swaps it with the other ads. HintShow saves the object's
 * position and a top-right world point, then runs HintView, which logs to the server and loads a
 * WebViewObject below the toolbar. SetVisibilityOn hides the banners and icon through AdManager
 * and, depending on "AnswerReview", shows the page or first the hint-ask UI. SetVisibilityOff
 * restores the position and the ads, and Review and OnApplicationPause rebuild the page once a
 * review is stored.
 */
using UnityEngine;
using System.Collections;

public class AdWebViewMenu : MonoBehaviour
{
		[SerializeField]
		private UIManager uiManager;
		[SerializeField]
		private float zPos;
		
		private AdManager AM;
	
	
		private string UrlMenu;
		private WebViewObject webViewObjectMenu;
		
		//ウィンドウを動かす前にオブジェクトの座標を保存しておく
		private Vector3 MyPos;
		private Vector3 BasePos;
		private Vector3 BtnPos;
		private tk2dSprite Btnbg;
		
		public bool hint_review_pop_view_flg = false;//広告ビューが既に表示されているかどうか
		private int stageNumber;
	
		
		void Start (){
		// If "Ad" is not found, the exception is swallowed and AM stays null, which
		// SetVisibilityOn and SetVisibilityOff need set.
		try{
		AM = GameObject.Find("Ad").GetComponent<AdManager>();
		}catch(System.Exception){
		}
				// Replaces any Inspector value with the singleton instance.
				uiManager = Singleton<UIManager>.Instance;
		}


		public void HintShow(int _stNo)
		{
			stageNumber = _stNo;
			MyPos = this.gameObject.transform.position;
			BasePos = Camera.main.ScreenToWorldPoint(new Vector3( transform.position.x,transform.position.y,0));
			// World point of the top-right screen corner; SetVisibilityOn moves this object there
			// at depth zPos.
			BtnPos = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width,Screen.height,0));
			StartCoroutine("HintView",_stNo);
		}

		
		public IEnumerator HintView(int StageNo){
		
                tk2dSprite Toolbarbg = GameObject.Find("Toolbarbg").GetComponent<tk2dSprite>();
                StartCoroutine(logToServer());
        // Marks the answer as viewed only when a review is already stored, which keeps
        // OnApplicationPause from rebuilding later. Both branches build the same URL.
        if(PlayerPrefs.GetString("AnswerReview") == "ReviewOK"){
		        PlayerPrefs.SetString("AnswerView","OK");
		        UrlMenu =  "http://ads.example/momo/hint_android.php?os=1&aid=YOUR_APP_ID&stage=" + StageNo + "&review=" + PlayerPrefs.GetString("AnswerReview"); 
		}else{
		        UrlMenu =  "http://ads.example/momo/hint_android.php?os=1&aid=YOUR_APP_ID&stage=" + StageNo + "&review=" + PlayerPrefs.GetString("AnswerReview") ;
		}

		        webViewObjectMenu = (new GameObject("webViewObjectMenu")).AddComponent<WebViewObject>();
		        webViewObjectMenu.Init((msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
		
		        webViewObjectMenu.LoadURLWithData(UrlMenu);
		        
		        // Leaves a top gap equal to the toolbar sprite's untrimmed height, which is used
		        // directly as pixels.
		        webViewObjectMenu.SetMargins(0,
										(int)Toolbarbg.GetUntrimmedBounds().size.y,
					        			0,
					        			0
				        				);
                yield return 0;
				}
		
		public void SetVisibilityOn(){

				//ボタンを表示したら、広告類を一旦非表示にすると魅せ方がよろしい
				AM.IconHide();
				AM.AdHideBanner();
				AM.AdHideBanner2();
				
                if(PlayerPrefs.GetString("adEnable") == "adon")
                {
                    	AM.AdHideIcon();
						AM.AdHideBanner();
                	
                	// "NoReviw" is matched as spelled. The first call without a review shows
                	// hintAskUI and sets the flag, so the next call shows the page.
                	if(PlayerPrefs.GetString("AnswerReview") == "ReviewOK" || PlayerPrefs.GetString("AnswerReview") == "NoReviw" || hint_review_pop_view_flg == true)
                	{
                			this.transform.position = new Vector3(BtnPos.x,BtnPos.y,zPos);
                			webViewObjectMenu.SetVisibility(true);
                	}else{
                			//レビューがまだの場合は、広告ウィンドウが表示された状態でレビューウィンドウが表示される
                			MyException.SetActive(uiManager.hintAskUI,true);
                			hint_review_pop_view_flg = true;
                	
                	}
                }else{
                			this.transform.position = new Vector3(BtnPos.x,BtnPos.y,zPos);
                			webViewObjectMenu.SetVisibility(true);
                }

		}
		
		public void SetVisibilityOff(){	
                		this.transform.position =MyPos;
		        		webViewObjectMenu.SetVisibility(false);
                		if(PlayerPrefs.GetString("adEnable") == "adon")
                		{
                    	AM.IconShow();
						AM.AdShowBanner();
                		}
		}
		
		
		    /// <summary>
		    /// Posts "myHash" and "os" and waits for the reply without reading it.
		    /// </summary>
		    IEnumerator logToServer() {
				WWWForm form = new WWWForm();
				form.AddField("myHash",PlayerPrefs.GetInt("myHash"));
				form.AddField("os",PlayerPrefs.GetInt("os"));
				
				WWW www = new WWW ("http://ads.example/momo/hint_update.php", form);
				
				yield return www;
		    }
		
		/// <summary>
		/// Clearing the flag and storing "ReviewOK" make later SetVisibilityOn calls show the page
		/// directly.
		/// </summary>
		public void Review(){
		
		        hint_review_pop_view_flg = false;
				PlayerPrefs.SetString("AnswerReview","ReviewOK");
				Application.OpenURL(PlayerPrefs.GetString("reviewurl"));
		}
		
		
		//ホームボタンから戻ったときの処理
		void OnApplicationPause(bool Pause)
		{

			// On resume, a view built before the review was stored (AnswerView not "OK") is
			// replaced. HintView then sets AnswerView to "OK", so this rebuild happens only once.
			if(!Pause){
							//現在表示しているWebViewの削除
							if(webViewObjectMenu != null && PlayerPrefs.GetString("AnswerView") != "OK" && PlayerPrefs.GetString("AnswerReview") == "ReviewOK")
							{
								    //オブジェクトを削除して
									Destroy(webViewObjectMenu.gameObject);
									//再度取得 
									StartCoroutine("HintView",stageNumber);
							}

			}

		}
		
}
