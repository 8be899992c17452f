/*
 * Plays the true-ending screen. After 0.1 s the first TrueEnd line fades in, and each tap advances
 * through TrueEndSerif, which also moves and resizes the text around the picture fade at steps 4
 * and 5. Step 6 fades the text out and starts a callback chain: the logo fades in and out, the
 * pictures fade out, then the fade sprite, compLogo, the staff, the thanks text and finally the
 * buttons. A cursor blink loop and the BGM start alongside.
 */
using UnityEngine;
using System.Collections;

public class TrueEnd : Singleton<TrueEnd> {

  SerifManager serifManager;
  UIManager uiManager;
  public UISprite fadeSprite;
  public UISprite trueEndLogo;
  public UISprite[] trueEndPicture;
  public UISprite[] trueEndBtns;
  public UISprite overAllTextBtn;
  public UILabel text;
  public UISprite cursor;
  public UISprite compLogo;
  public UISprite thanksText;
  public UISprite staff;

  /// <summary>
  /// Index of the next line. Every TrueEndSerif call increments it, so it reaches 7 after the last
  /// step.
  /// </summary>
  int seriCount;
  UIButton btnColors;

	// Use this for initialization
	void Start () {
    serifManager = Singleton<SerifManager>.Instance;
    uiManager    = Singleton<UIManager>.Instance;
    StartCoroutine("LateStart");
    overAllTextBtn.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    StartCoroutine("FlashCurSor");
    MyException.Hide(cursor);
    AudioController.Play("HappyEndBGM");
	}

  IEnumerator LateStart() { 
    yield return new WaitForSeconds(0.1f);
    TrueEndSerif();
    TextFadeIn();
  }

  public void TrueEndSerif() {

    // Steps 0 to 5 show TrueEnd lines, while step 6 only fades the text out.
    if (seriCount <= 5) {
      StartCoroutine(SetOverAlltext(serifManager.Serif["TrueEnd" + seriCount.ToString()]));
    }

    if (seriCount == 4) { 
      // Steps 4 and 5 pair up: step 4 sets size 30 at (-50, 332) beside the pictures, and step 5
      // restores size 25 at (194, -132).
      text.fontSize = 30;
      KanadeFadeIn();
    } else if (seriCount == 5) {
      ResetFontSize();
    } else if (seriCount == 6) {
      TextFadeOut();
    }
    seriCount++;
  }

  IEnumerator SetOverAlltext(string _text) { 
    overAllTextBtn.collider2D.enabled = false;
    text.text = _text;
    text.GetComponent<TypewriterEffect>().ResetToBeginning();
    yield return new WaitForSeconds(1.0f);
  }

  void ResetFontSize() {
    text.transform.localPosition = new Vector2(194.0f, -132.0f);
    text.fontSize = 25;
  }

  void KanadeFadeIn() {
    text.transform.localPosition = new Vector2(-50.0f, 332.0f);
    for (int i = 0; i < trueEndPicture.Length; i++) {
      StartCoroutine(MyEffect.AlphaFade(trueEndPicture[i], 1.5f, 255.0f, null));
    }
  }

  void TextFadeIn() {
    StartCoroutine(MyEffect.AlphaFade(text, 0.5f, 255.0f, null));
  }

  void TextFadeOut() {
    StartCoroutine(MyEffect.AlphaFade(text, 1.5f, 0.0f, delegate {
      StartCoroutine("TrueEndLogoFadeIn");
    }));
  }

  IEnumerator TrueEndLogoFadeIn() {
    StartCoroutine(MyEffect.AlphaFade(trueEndLogo, 1.0f, 255.0f, delegate {
    }));

    // The 3 s wait starts when the logo fade-in starts, not when it ends.
    yield return new WaitForSeconds(3.0f);
    StartCoroutine(MyEffect.AlphaFade(trueEndLogo, 1.0f, 0.0f, delegate {
      DisableKanade();
    }));
  }

  void DisableKanade() {
    for (int i = 0; i < trueEndPicture.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(trueEndPicture[i], 1.0f, 0.0f, null));
    }
    // Deactivating the tap button's object ends tap advancing.
    overAllTextBtn.gameObject.SetActive(false);

    StartCoroutine(MyEffect.ColorFade(fadeSprite, 1.0f, 0.0f, 0.0f, 0.0f, delegate { 
      ShowCompLogo();
    }));
  }

  void ShowCompLogo() {
    StartCoroutine(MyEffect.AlphaFade(compLogo, 0.5f, 255.0f, delegate { 
      ShowStaff();
    }));
  }

  void ShowStaff() {
    StartCoroutine(MyEffect.AlphaFade(staff, 0.5f, 255.0f, delegate {
      ShowThanksText();
    }));
  }

  void ShowThanksText() {
    StartCoroutine(MyEffect.AlphaFade(thanksText, 1.0f, 255.0f, delegate {
      TrueEndBtnsFadeIn();
    }));
  }

  void TrueEndBtnsFadeIn() {
    for (int i = 0; i < trueEndBtns.Length; i++) {
      // This callback runs once per button, so every collider is enabled as many times as there
      // are buttons.
      StartCoroutine(MyEffect.AlphaFade(trueEndBtns[i], 1.0f, 255.0f, delegate {
        EnableBtnCollider();
      }));

    }
  }

  void EnableBtnCollider() {
    for (int i = 0; i < trueEndBtns.Length; i++) {
      trueEndBtns[i].collider2D.enabled = true; 

    }
  }

  public void EnableOverAllTextBtn() {
    // After step 6 seriCount is 7, so the tap button is not re-enabled once the text has faded
    // out.
    if (seriCount == 0 || seriCount == 7) {
      return;
    } else {
      overAllTextBtn.collider2D.enabled = true;
    }
  }

  IEnumerator FlashCurSor() {
    // The cursor fades in, holds for 0.5 s, fades out and then restarts this coroutine by name in
    // the callback, so the blink keeps repeating.
    StartCoroutine(MyEffect.AlphaFade(cursor, 0.3f, 255.0f, null));
    yield return new WaitForSeconds(0.5f);
    StartCoroutine(MyEffect.AlphaFade(cursor, 0.5f, 0.0f, delegate {
      StartCoroutine("FlashCurSor");
    }));
  }

  public void GoToTitle() {
    StartCoroutine(MyEffect.AlphaFade(fadeSprite, 1.0f, 255.0f, delegate{ 
      Application.LoadLevel("Title");}));
  }

  public void TweetAction() { 
    StartCoroutine(uiManager.Tweet());
  }

  public void LineAction() {
    StartCoroutine(uiManager.Line());
  }

  public void ReportAction() {
    StartCoroutine(uiManager.Report());
  }
  public void ReviewAction() {
    StartCoroutine(uiManager.Review());
  }
}
