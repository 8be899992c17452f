/*
 * Shows a web page in a native web view laid over the screen area of the webbase sprite.
 * escape_wall_on starts the escape_wall_disp coroutine, which builds a WebViewObject, loads
 * UrlMenu, shows it and sets its margins from the sprite's screen rectangle. VisibilityOff hides
 * the newest view and needs that coroutine to have run first.
 */
using UnityEngine;
using System.Collections;

public class AdEscapeWall : MonoBehaviour
{		
		//このゲームの脱出ゲームのURLクエリを指定
		public string UrlMenu;
		private WebViewObject webViewObjectMenu;
		public Vector3 BasePos;
		public Vector3 BtnPos;
		private BoxCollider boxCollider;
		
		//styleを適用するwebviewの親オブジェクトを指定
		public tk2dSprite webbase;
		
		
		void Awake(){
		}
		
		void Start (){
		}
		
		
		public void escape_wall_on(){
			StartCoroutine("escape_wall_disp");
		}
		
		
		IEnumerator escape_wall_disp(){
				Debug.Log("Escape_Wall_Start!!!!!");
				// Resumes no earlier than the next frame before the view is built.
				yield return new WaitForSeconds(0.001f);				
				UrlMenu =  "http://ads.example/ap_bana/escape_wall_and.php?os=1&aid=YOUR_APP_ID"; 
				Debug.Log("http://ads.example/ap_bana/escape_wall_and.php?os=1&aid=YOUR_APP_ID");
		        // Each run creates another GameObject, and the field keeps only the newest.
		        webViewObjectMenu =  (new GameObject("webViewObjectMenu")).AddComponent<WebViewObject>();
		        webViewObjectMenu.Init((msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
				webViewObjectMenu.LoadURLWithData(UrlMenu);
				
				webViewObjectMenu.SetVisibility(true);
				
				// Margins are distances from each screen edge in left, top, right, bottom order;
				// top subtracts the sprite's top edge from Screen.height because screen y grows
				// upward. A sprite spanning screen y 200..600 on a 1280-high screen gives top 680
				// and bottom 200.
				webViewObjectMenu.SetMargins(
																(int)Camera.main.WorldToScreenPoint(new Vector3(webbase.renderer.bounds.min.x,0,0)).x,
												Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0,webbase.renderer.bounds.max.y,0)).y,
Screen.width  - (int)Camera.main.WorldToScreenPoint(new Vector3(webbase.renderer.bounds.max.x,0,0)).x,
												(int)Camera.main.WorldToScreenPoint(new Vector3(0,webbase.renderer.bounds.min.y,0)).y
				);
		}
		
		
		public void VisibilityOff(){
			webViewObjectMenu.SetVisibility(false);
		}
}
