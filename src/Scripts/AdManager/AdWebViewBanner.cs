/*
 * Places a native web-view banner over, or relative to, a named tk2dSprite. WebViewBannerDisp
 * finds the sprite and derives left and top from its untrimmed size scaled by the stored
 * "WebDpiRatio". It then loads the footer page into a new WebViewObject and sets margins chosen by
 * bannersize and displayposition. The margin fields carry over between calls, and VisibilityOn and
 * VisibilityOff act on the view from the last call that found its target.
 */
using UnityEngine;

public class AdWebViewBanner : MonoBehaviour
{
		//パブリック変数
		[SerializeField]
		private BannerSize bannersize;
		[SerializeField]
		private DisplayPosition displayposition;
		public bool automaticDisplay;
		
		//privateな変数
		private string UrlAdWebViewBanner;
		private WebViewObject webViewObjectBanner;
		
		//バナーサイズを変更する機能
		private int BannerSize_Y;
		private int BannerSize_x;
		
		//webviewをページの中央に設置する際の補正値
		private int left;
		private int top ;
		private int right;
		private int bottom;
		
		//バナーを挿入する座標の情報を格納する変数
		private GameObject AdWebViewBannerBase;
	
		
		void Awake(){
		}
		
		void Start (){
		}
		
		
		//バナー本体を挿入するオブジェクトの名前を動的に指定することで、様々なサイズの広告が取得できるようにしました
		public void WebViewBannerDisp(string TargetBannerBaseName){
			
				float DpiRatio = PlayerPrefs.GetFloat("DpiRatio");
				float WebDpiRatio = PlayerPrefs.GetFloat("WebDpiRatio");
				string device = PlayerPrefs.GetString("Device");
				
				// When no object has this name, the method returns before any web view is made.
				if(GameObject.Find(TargetBannerBaseName) != null){
					AdWebViewBannerBase = GameObject.Find(TargetBannerBaseName);
				}else{
					Debug.Log("AdWebViewBanner"+TargetBannerBaseName + " == NotFound");
					return;
				}
								
				
				// This centres the banner horizontally and puts it flush with the bottom. On a
				// 720x1280 screen with a 320x50 sprite and WebDpiRatio 2, left = (720 - 640) * 0.5
				// = 40 and top = 1280 - 100 = 1180. A missing "WebDpiRatio" reads as 0, giving
				// left as half the screen width and top as the full height.
				top = (int)((Screen.height - AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * WebDpiRatio));
				left = (int)((Screen.width - AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * WebDpiRatio) * 0.5f);
				
				
				UrlAdWebViewBanner = "http://ads.example/momo/footer.php?aid=YOUR_APP_ID&os=android&device="+device;

		        webViewObjectBanner = (new GameObject("webViewObjectBanner")).AddComponent<WebViewObject>();
		        webViewObjectBanner.Init((msg) => {
				});
		
		        webViewObjectBanner.LoadURLWithData(UrlAdWebViewBanner);
				
				//バナーを挿入するオブジェクトから位置を逆算してWebViewの設置位置を定めています。これでサイズが変更後のオブジェクトに対してもWebViewは追従できます。
				switch(bannersize){
					//SIZE_320x50の場合
					case BannerSize.SIZE_320x50:
		
							switch(displayposition){
								//バナーを中央前に表示
								case DisplayPosition.Top_Center:
											// Moves the gap to the bottom: with the values above,
											// top 0, bottom 1180 and left and right 40 leave a
											// 100-pixel strip at the top.
											bottom = top;
											top = 0;
											right = left;
											webViewObjectBanner.SetMargins(left,top,right,bottom);
									break;
								
								//バナーを中央後部に表示
								case DisplayPosition.Bottom_Center:
							
											// bottom is not assigned here, so it keeps what an
											// earlier call left, which is 0 on a new component;
											// top stays bottom-aligned.
											right = left;
											webViewObjectBanner.SetMargins(left,top,right,bottom);
									break;
									
								//バナーのサイズを自動取得して、指定の場所にオブジェクトを追従させます
								case DisplayPosition.Custom:
							
											// Left and top follow the sprite's on-screen edges,
											// while the width and height left between the margins
											// are half its untrimmed size times WebDpiRatio.
											left = (int)Camera.main.WorldToScreenPoint(new Vector3(AdWebViewBannerBase.renderer.bounds.min.x,0,0)).x;
											top = (int)(Screen.height - Camera.main.WorldToScreenPoint(new Vector3(0,AdWebViewBannerBase.renderer.bounds.max.y,0)).y);
											right = Screen.width - (left + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x*0.5 * WebDpiRatio));
											bottom = Screen.height - (top + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*0.5 * WebDpiRatio));						
											webViewObjectBanner.SetMargins(left,top,right,bottom);
									break;
								}
							break;
					
					//SIZE_300x250の場合
					case BannerSize.SIZE_300x250:
							// Top_Center and Bottom_Center repeat the 320x50 steps; only Custom
							// differs.
							switch(displayposition){
								//バナーを中央前に表示
								case DisplayPosition.Top_Center:
											bottom = top;
											top = 0;
											right = left;
											webViewObjectBanner.SetMargins(left,top,right,bottom);
									break;
								
								//バナーを中央後部に表示
								case DisplayPosition.Bottom_Center:
							
											right = left;
											webViewObjectBanner.SetMargins(left,top,right,bottom);
									break;
									
								//バナーのサイズを自動取得して、指定の場所にオブジェクトを追従させます
								case DisplayPosition.Custom:
							
											// Left comes from screen width scaled by "DpiRatio"
											// minus 300, not from the sprite: 720 * 0.5 - 300 =
											// 60.
											left = (int)(Screen.width * DpiRatio - 300);
											top = (int)(Screen.height - Camera.main.WorldToScreenPoint(new Vector3(0,AdWebViewBannerBase.renderer.bounds.max.y,0)).y);
											right = Screen.width - (left + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x*0.5 * WebDpiRatio));
											bottom = Screen.height - (top + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*0.5 * WebDpiRatio));						
											webViewObjectBanner.SetMargins(left,top,right,bottom);
									break;
								}
							break;
					
				}
				
				//表示フラグがちぇkされていれば、起動時に表示する
				if(automaticDisplay == true){
					webViewObjectBanner.SetVisibility(true);
				}
				
				

		}
		
		/// <summary>
		/// Both visibility methods need an earlier WebViewBannerDisp that found its target.
		/// </summary>
		public void VisibilityOn(){
			webViewObjectBanner.SetVisibility(true);
		}
		
		public void VisibilityOff(){
			webViewObjectBanner.SetVisibility(false);
		}
		
		private enum BannerSize
		{
			SIZE_320x50,
			SIZE_300x250
		}
		
		private enum DisplayPosition
		{
			Top_Center,
			Bottom_Center,
			Custom
		}
}
