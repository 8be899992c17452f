/*
 * Plays the bad-ending screen: blood sprites flash in and out, then serif lines are shown one tap
 * at a time through BadEndSerif, with the background and eye effects faded at set steps. After the
 * last line, a chain of AlphaFade callbacks fades the text out and brings in the logo, the picture
 * and the buttons, each step starting the next. seriCount is the shared state: BadEndSerif
 * advances it, and EnableOverAllTextBtn reads it to decide whether the tap button may come back.
 */
using System.Collections;
using UnityEngine;

public class BadEnd : Singleton<BadEnd> {

  SerifManager serifManager;

  [SerializeField] UIManager uiManager;
  public UISprite fadeSprite;
  public UISprite[] bg;
  public UISprite[] eyeEffect;
  public UISprite badEndLogo;
  public UISprite picture;
  public UISprite[] badEndBtns;
  public GameObject overAllTextBtn;
  public UISprite[] blood;
  public UILabel text;
  public UISprite hintFrame;

  /// <summary>
  /// Index of the next serif line. It runs from 0 to 8 and stays at 8, because BadEndSerif returns
  /// there before incrementing.
  /// </summary>
  int seriCount;

	// Use this for initialization
	void Start () {
    serifManager = Singleton<SerifManager>.Instance;
    StartCoroutine("BloodEffect");
	}

  /// <summary>
  /// Each blood sprite starts fading 0.05 s after the previous one, with an extra 1 s pause after
  /// the first. All are then faded out together, and 0.8 s later the text fades in and BadEnd0 is
  /// shown.
  /// </summary>
  IEnumerator BloodEffect() {
    print("moveCheck");
    for (int i = 0; i < blood.Length; i++) {
      StartCoroutine(MyEffect.AlphaFade(blood[i], 0.1f, 255.0f, null));
      if (i == 0) {
        yield return new WaitForSeconds(1.0f);
      }
      yield return new WaitForSeconds(0.05f);
    }

    yield return new WaitForSeconds(1.0f);

    for (int i = 0; i < blood.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(blood[i], 0.6f, 0.0f, delegate {
      }));
    }
    yield return new WaitForSeconds(0.8f);

    StartCoroutine(MyEffect.AlphaFade(text, 1.0f, 255.0f, null));
    BadEndSerif();
    AudioController.Play("BadEndBGM");
  }

  public void BadEndSerif() {
    // Only steps 0 to 6 set text. Step 7 just fades the text out and starts the ending chain.
    // Example: seriCount 2 shows BadEnd2 and fades in the eye effects and the background.
    if (seriCount < 7) { 
      StartCoroutine(SetOverAlltext(serifManager.Serif["BadEnd" + seriCount.ToString()]));
    }

    if (seriCount == 2) {
      EyeEffectFadeIn();
      BGFadeIn();
    } else if (seriCount == 6) {
      BGFadeOut();
      EyeEffectFadeOut();
    } else if (seriCount== 7) {
      TextFadeOut();
    } else if (seriCount == 8) {
      return;
    }
    seriCount += 1;
  }

  IEnumerator SetOverAlltext(string _text) {
    // The tap button stays disabled until EnableOverAllTextBtn is called.
    overAllTextBtn.collider2D.enabled = false;
    text.text = _text;
    text.GetComponent<TypewriterEffect>().ResetToBeginning();

    yield return new WaitForSeconds(1.0f);
  }

  void BGFadeIn() {
    for (int i = 0; i < bg.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(bg[i], 1.0f, 255.0f, null));
    }
  }
  void EyeEffectFadeIn() {
    for (int i = 0; i < eyeEffect.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(eyeEffect[i], 0.5f, 255.0f, null));
    }
  }

  void BGFadeOut() {
    for (int i = 0; i < bg.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(bg[i], 1.5f, 0.0f, delegate {
      }));
    }
  }
  void EyeEffectFadeOut() {
    for (int i = 0; i < eyeEffect.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(eyeEffect[i], 0.8f, 0.0f, null));
    }
  }

  void TextFadeOut() {
    StartCoroutine(MyEffect.AlphaFade(text, 1.5f, 0.0f, delegate {
      BadEndLogoFadeIn();
    }));
  }

  void BadEndLogoFadeIn() {
    StartCoroutine(MyEffect.AlphaFade(badEndLogo, 1.0f, 255.0f, delegate {
      PictureFadeIn();
    }));
  }

  void PictureFadeIn() {
    StartCoroutine(MyEffect.AlphaFade(picture, 0.8f, 255.0f, delegate {
      BadEndBtnsFadeIn();
    }));
  }

  void HintFrameFadeIn() {
    StartCoroutine(MyEffect.AlphaFade(hintFrame, 0.8f, 255.0f, delegate {
    }));
  }

  void BadEndBtnsFadeIn() {
    for (int i = 0; i < badEndBtns.Length; i++) {
      // This callback runs once per button, so with two buttons every collider is enabled twice
      // and the hint frame fade starts twice.
      StartCoroutine(MyEffect.AlphaFade(badEndBtns[i], 1.5f, 255.0f, delegate {
        EnableBtnCollider();
        HintFrameFadeIn();
      }));
    }
  }

  void EnableBtnCollider() {
    for (int i = 0; i < badEndBtns.Length; i++) {
      badEndBtns[i].collider2D.enabled = true; 
    }

  }

  public void EnableOverAllTextBtn() {
    // At count 0 no line has been shown yet, and at 8 the sequence is over, so the button stays
    // off in both cases.
    if (seriCount == 0 || seriCount == 8) {
      return;
    } else {
      overAllTextBtn.collider2D.enabled = true;
    }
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
}
