/*
 * Drives the clear screen. After the opening white fade, each tap on AdbanceText shows the next of
 * thirteen speech images with a matching balloon, and the fourteenth tap runs FadeInAllClear to
 * reveal the clear texts and buttons. tapCount selects the image, and once isAllClear is set,
 * further taps do nothing.
 */
using System.Collections;
using UnityEngine;

public class Ending : MonoBehaviour {

  [SerializeField] tk2dSprite fadeAnime;

  [SerializeField] tk2dSprite[] socialBtns;
  [SerializeField] tk2dSprite[] clearTexts;
  [SerializeField] tk2dSprite[] bottomButtons;

  [SerializeField] tk2dSprite textImage;
  [SerializeField] tk2dSprite fukidashi;
  [SerializeField] tk2dSprite adbanceBtn;

  int tapCount;

  [SerializeField] string[] sayChara;

  bool isAllClear;

  void Awake() {
    if (!MyException.ActiveSelf(fadeAnime)) { 
      MyException.SetActive(fadeAnime, true);
    }
  }

	// Use this for initialization
	void Start () {
    AudioController.Play("エンディング・リザルト");
    fadeAnime.color = Color.white;
    // The fade goes from opaque white to alpha 0, and clearTexts[1] appears only after it
    // finishes.
    StartCoroutine(MyEffect.AlphaFade(fadeAnime, 1.0f, 0.0f, delegate { 
      MyException.InVailCollider(fadeAnime);
      StartCoroutine(MyEffect.AlphaFade(clearTexts[1], 1.0f, 255.0f,delegate { 
        MyException.Vaild(adbanceBtn);
      }));
      
    }));
	}

  void FadeText(tk2dSprite _sprite) { 
    // adbanceBtn goes to Invaild before the fade and to Vaild in its callback, so the pair
    // brackets each image fade.
    MyException.Invaild(adbanceBtn);
    MyException.InVisible(_sprite);
    StartCoroutine(MyEffect.AlphaFade(_sprite, 1.2f, 255.0f, delegate { 
      MyException.Vaild(adbanceBtn); 
    }));
  }

  public void AdbanceText() { 

    if (isAllClear) {return;}

    AudioController.Play("UIボタン系");

    // At 13 the count is not incremented; instead isAllClear, set in FadeInAllClear, blocks every
    // later tap.
    if (tapCount == 13) {
      MyException.Invaild(adbanceBtn);
      StartCoroutine("FadeInAllClear");
      return;

    } else if (tapCount == 0) {
      StartCoroutine(MyEffect.AlphaFade(clearTexts[1], 0.1f, 0.0f, null));
    } 

    if (tapCount >= 0 && tapCount <= 12) {
      FadeText(textImage);
      fukidashi.color = Color.white;
      // sayChara needs at least 13 entries. Example: tapCount 0 with sayChara[0] "m" selects
      // "ed_com_m_1".
      textImage.SetSprite("ed_com_" + sayChara[tapCount] + "_" + (tapCount + 1).ToString());
      SetFukidashi();
     
    } 

    tapCount++;
  }

  string GetSayCharaName() {
    // "ed_com_" is seven characters long, so index 7 is the first character of the sayChara part,
    // for example "m" from "ed_com_m_1".
    return textImage.GetCurrentSpriteDef().name.Substring(7,1);

  }

  void SetFukidashi() {
    print("moveCheck ===== ");
    if (GetSayCharaName() == string.Empty) {return;}

    // Any character other than m, u or k leaves the balloon sprite unchanged.
    if (GetSayCharaName() == "m") {
      fukidashi.SetSprite("ed_com_base_momo");
    } else if (GetSayCharaName() == "u") {
      fukidashi.SetSprite("ed_com_base_ura");
    } else if (GetSayCharaName() == "k") {
      fukidashi.SetSprite("ed_com_base_kin");
    }
  }

  void FadeOutSerif() {
    StartCoroutine(MyEffect.AlphaFade(fukidashi, 0.3f, 0.0f, null));
    StartCoroutine(MyEffect.AlphaFade(textImage, 0.3f, 0.0f, null));
  }

  IEnumerator FadeInAllClear() {
    // Set first, so taps that arrive during the waits below return at once.
    isAllClear = true;
    FadeOutSerif();
    StartCoroutine(MyEffect.AlphaFade(adbanceBtn, 0.8f, 0.0f, null));

    clearTexts[1].SetSprite("ed_font_2");

    for (int i = 0; i < clearTexts.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(clearTexts[i], 0.8f, 255.0f, null));
    }

    yield return new WaitForSeconds(1.0f);

    for (int i = 0; i < socialBtns.Length; i++) { 
      StartCoroutine(MyEffect.AlphaFade(socialBtns[i], 0.8f, 255.0f, delegate { 
      }));
    }

    yield return new WaitForSeconds(0.4f);

    // The social buttons get their colliders 0.4 s after their fades start, while the bottom
    // buttons get theirs at once.
    for (int i = 0; i < socialBtns.Length; i++) { 
      MyException.VailCollider(socialBtns[i]);
    }

    yield return new WaitForSeconds(1.0f);
    for (int i = 0; i < bottomButtons.Length; i++) {
      StartCoroutine(MyEffect.AlphaFade(bottomButtons[i], 0.8f, 255.0f, delegate { 
      }));
      MyException.VailCollider(bottomButtons[i]);
    }
  }

  IEnumerator EnableReview() {
    yield return new WaitForSeconds(1.5f);
    yield return new WaitForSeconds(4.0f);
  }
}
