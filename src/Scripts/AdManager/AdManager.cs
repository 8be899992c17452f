/*
 * Reads the ad switch from PlayerPrefs once in Awake and, when it is on, places the footer banner,
 * the rectangle banner and the icon at their anchor objects. Each later show or hide call forwards
 * to the matching component only while the switch is on. SceanMove calls the interstitial without
 * checking the switch.
 */
using UnityEngine;

/// <summary>
/// 広告の窓口。UIからの呼び出しを各広告コンポーネント（フッターバナー、レクタングル、アイコン、インタースティシャル）に渡す
/// adEnable が adon のときだけ広告を出す
/// </summary>
public class AdManager : MonoBehaviour
{
	[SerializeField]
	private AdWebViewBanner footerBanner;		//フッターバナー
	[SerializeField]
	private AdWebViewBanner bigBanner;			//レクタングル（ビッグバナー）
	[SerializeField]
	private AdWebViewIcon icon;					//アイコン広告
	[SerializeField]
	private ImobileInterstitial interstitial;	//シーン移動時の全画面広告

	private GameObject rectangle;				//ビッグバナーを表示する場所
	private bool isAdOn;

	void Awake()
	{
		// A missing key or any stored value other than "adon" turns ads off for this component's
		// whole lifetime, because the value is never read again.
		isAdOn = PlayerPrefs.GetString("adEnable") == "adon";
		rectangle = GameObject.Find("Rectangle");
		if (!isAdOn) { return; }
		footerBanner.WebViewBannerDisp("FooterBannerBase");
		bigBanner.WebViewBannerDisp("Rectangle");
		icon.WebIconDisp("IconBase");
	}

	//フッターバナー
	public void AdShowBanner()
	{
		if (isAdOn) { footerBanner.VisibilityOn(); }
	}
	public void AdHideBanner()
	{
		if (isAdOn) { footerBanner.VisibilityOff(); }
	}
	//ヒント表示中はビッグバナーも隠す
	public void AdHideBanner2()
	{
		// Hides only the big banner; the footer banner is left as it is.
		BigBannerHide();
	}

	//ビッグバナー
	public void AdShowBigBanner()
	{
		if (!isAdOn) { return; }
		// Going through MyException means a missing Rectangle object is simply skipped.
		MyException.SetActive(rectangle, true);
		bigBanner.VisibilityOn();
	}
	public void AdHideBigBanner()
	{
		if (!isAdOn) { return; }
		MyException.SetActive(rectangle, false);
		bigBanner.VisibilityOff();
	}
	public void BigBannerHide()
	{
		if (isAdOn) { bigBanner.VisibilityOff(); }
	}

	//アイコン
	public void IconShow()
	{
		if (isAdOn) { icon.VisibilityOn(); }
	}
	public void IconHide()
	{
		if (isAdOn) { icon.VisibilityOff(); }
	}
	public void AdHideIcon()
	{
		IconHide();
	}

	//シーン移動
	public void SceanMove()
	{
		interstitial.Disp();
	}
}
