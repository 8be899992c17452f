// Stand-in for unity-webview's WebViewObject (a native web view, a renderer): records the URL, the margins
// and the visibility it is given (logging it when shown or hidden), and loads nothing.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public int[] margins = new int[4];
	public bool visibility;

	public void Init(Action<string> callback) { }
	public void LoadURL(string url) { this.url = url; }
	public void LoadURLWithData(string url) { this.url = url; }
	public void SetMargins(int left, int top, int right, int bottom) { margins = new[] { left, top, right, bottom }; }
	public void SetVisibility(bool visibility) { this.visibility = visibility; Debug.Log("WebView " + (visibility ? "shown " : "hidden ") + url); }
}
