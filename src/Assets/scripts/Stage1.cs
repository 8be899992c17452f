/*
 * Stage one: shaking the leaves three times drops the apple, and taking the apple clears the
 * stage. The opening lines run only if PlayerPrefs records a tweet or a LINE share; otherwise the
 * Twitter UI is shown.
 */
using System.Collections;
using UnityEngine;

public class Stage1 : GameManager {

  [SerializeField] GameObject apple;
  int shakeCount;
  bool isFallApple;

  protected override void StartPerStage() {
    // SetStartSerif clears ConverSation itself after its third line, which ends the opening.
    ConverSation = SetStartSerif;
    StartCoroutine("LateSetSerif");

  }

  IEnumerator LateSetSerif() {
    yield return new WaitForSeconds(0.2f);
    print("moveTest ============ " + 0);
    // Checked 0.2 s after start. For either key, only the exact string "true" counts.
    if (PlayerPrefs.GetString("tweet") == "true" || PlayerPrefs.GetString("DoLine") == "true") { 
      if (ConverSation != null) {
        ConverSation();
      }
      print("moveTest ============ " + 1);
    } else { 
      print("moveTest ============ " + 2);
      EnableTwitterUI();
    
    }
  }

  protected override void TouchAction(Transform _hit) {

    if (_hit.name == "ZoomApple") {
      ZoomApple();
    } else if (_hit.name == "BgLeavesShake1") {
      ShakeLeaveCounter();
    } else if (_hit.name == "ItemApple") {
      GetApple();
    }
  }

  protected override void TouchAction2D(Transform _hit) {}

  protected override void SetStartSerif() {
    print("tewf;sofk;skdf;ods ========= "+1);
    serifManager.SetText(serifManager.Serif["開始Serif" + startSerifCount.ToString()]);
    if (startSerifCount == 0) {
      serifManager.EnableUpSerif(string.Empty, "momo");
      serifManager.SetCharacter("momo", 2);
      serifManager.EnabledAdbanceBtn();
    } else if (startSerifCount == 2) {
      serifManager.DisabledAdbanceBtn();
      serifManager.SetCharacter("momo", 1);
      ConverSation = null;
    }
    startSerifCount++;
  }

  void ShakeLeaveCounter() {
    if (isFallApple) {return;}
    // The first two taps raise shakeCount to 2, and the third tap starts FallApple. After that,
    // isFallApple ignores every tap.
    if (shakeCount == 2) {
      StartCoroutine("FallApple");
    } else {
      shakeCount += 1;
    }
  }

  IEnumerator FallApple() {
    apple.animation.Play("st1FallApple");
    isFallApple = true;
    // The apple's VailCollider is delayed by 1 s, which gives the fall animation time to play.
    yield return new WaitForSeconds(1.0f);
    MyException.VailCollider(apple);
  }

  void ZoomApple() {
    btnManager.GimmicItemAction("apple", true);
    serifManager.SetText(serifManager.Serif["りんご"]);
  }

  void GetApple() {
    itemManager.ItemGet(0, false);
    apple.SetActive(false);
    StageClear();
  }

}
