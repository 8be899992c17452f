/*
 * Shows a web-view icon over the screen area of a named object and can hide, show or destroy it.
 * WebIconDisp measures the object's on-screen width and scales it by "DpiRatio" into the iconsize
 * query value. It then builds one WebViewObject named "webViewObjectIcon", with margins matching
 * the object's bounds. The other methods act on that view.
 */
using UnityEngine;

public class AdWebViewIcon : MonoBehaviour
{
		//パブリック変数
		public bool automaticDisplay;
		
		//privateな変数
		private string UrlIcon;
		private WebViewObject webViewObjectIcon;
		private GameObject Adobject;
	
		
		void Awake(){

		}
		
		void Start (){

		}
				
		//アイコンを表示する
		public void WebIconDisp(string TargetIconBaseName){
					
					Adobject = GameObject.Find(TargetIconBaseName);
					
					// This is the on-screen width of the renderer bounds times "DpiRatio",
					// truncated; bounds spanning x 100..260 with a ratio of 0.5 give 80.
					int iconsize = (int)((Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x,0,0)).x 
					- Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x,0,0)).x) * PlayerPrefs.GetFloat("DpiRatio")
					);
					
					// The method looks up the name it gives its own view, so a call while that
					// view exists only recomputes iconsize and builds nothing.
					if(GameObject.Find("webViewObjectIcon") == null){
						Debug.Log("AdWebViewIcon==DispStart");
					UrlIcon = "http://ads.example/momo/icon.php?os=android&aid=YOUR_APP_ID&device=" + PlayerPrefs.GetString("Device") + "&iconsize=" + iconsize;
					Debug.Log("UrlIcon ==>"+UrlIcon);
							webViewObjectIcon = (new GameObject("webViewObjectIcon")).AddComponent<WebViewObject>();
							webViewObjectIcon.Init((msg) => {
							Debug.Log(string.Format("CallFromJS[{0}]", msg));
							});
							
							webViewObjectIcon.LoadURL(UrlIcon);
							
					        // Same edge-distance rule as the other web views: top and right are
					        // measured from the screen's top and right edges.
					        webViewObjectIcon.SetMargins((int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x,0,0)).x,
					        Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.max.y,0)).y,
					        Screen.width - (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x,0,0)).x,
					        (int)Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.min.y,0)).y
					        );
					        
					        
					   		Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x,0,0)).x);
					        Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.max.y,0)).y));
					        Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (Screen.width - (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x,0,0)).x));
					        Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (int)Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.min.y,0)).y);
					        
					   		//表示フラグがtrueであれば、起動時に表示する
							if(automaticDisplay == true){webViewObjectIcon.SetVisibility(true);}
				    	}
		}
		

		
		//アイコンを非表示にする
		public void VisibilityOff(){
			webViewObjectIcon.SetVisibility(false);
		}
		
		//アイコンを表示する
		public void VisibilityOn(){
			webViewObjectIcon.SetVisibility(true);
		}
		//アイコンを消去する
		public void iconDestory(){
			// Destroying by name lets the next WebIconDisp build a fresh view; until then the
			// field still refers to the destroyed one.
			Destroy(GameObject.Find("webViewObjectIcon"));
		}
}
