/*
 * Stage ten: the player takes the st10_knif_1 item and swipes over KinfeGrind while using it,
 * which swaps it for st10_knif_2. That item opens the st10_zenmai gimmick, and picking up the
 * zenmai clears the stage. Swipe tracking runs in Update on raw touches, separate from
 * TouchAction, which handles taps by object name.
 */
using UnityEngine;
using System.Collections;

public class Stage10 : GameManager {
  [SerializeField] tk2dSprite zoomKinfe;
  [SerializeField] tk2dSprite zoomZenmai;

  Touch playerTouch;
  Vector2 sartPos;
  Vector2 direction;
  Vector2 endPos;
  [SerializeField] float judgeRange;

  bool judgeSwipe;
  int swipeCount;
  bool isGrindKinfe;
  bool isGetKife;
  bool isCutZenmai;

  void Update() {
    // Once the knife is ground, swipe tracking stops for the rest of the stage.
    if (isGrindKinfe) {return;}
    if (Input.touchCount > 0) { 
      GetObjectName();
    }
  }

  void GetObjectName() {
    // The ray uses Input.mousePosition, not the touch position, to find the object under the
    // finger.
    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    RaycastHit hitInfo;

    if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity)) {
      ObjectNamePerInstruct(hitInfo.transform);
    }
  }

  void ObjectNamePerInstruct(Transform _hit) {
    if (_hit.name == "KinfeGrind" && itemManager.UseItemCheck("st10_knif_1", false)) {
      GetSwipeInformation();
    }
  }

  void GetSwipeInformation() {
    playerTouch = Input.GetTouch(0);
    switch (playerTouch.phase) { 
      case TouchPhase.Began:
        sartPos = playerTouch.position;
        break;
      case TouchPhase.Moved:
        // direction is measured from the Began position, so a single drag left and then back right
        // past judgeRange counts as two strokes.
        direction = playerTouch.position - sartPos;
        break;
      case TouchPhase.Ended:
        // endPos is recorded, but JudgeSwipe only reads direction.
        endPos    = playerTouch.position;
        break;
    }
    print("  sartPos  =========== " + sartPos);
    print("  direction  =========== " + direction);
    print("  endPos  =========== " + endPos);

    JudgeSwipe();
  }

  void JudgeSwipe() {
    // Strokes must alternate, and the first must go left because judgeSwipe starts false. Example
    // with judgeRange 50: an x offset of -60 counts stroke 1, then +60 counts stroke 2. After five
    // strokes, the next touch frame over the stone grinds the knife.
    if (swipeCount == 5) { 
      GetGrindedKinfe();
    } else if (direction.x >= judgeRange && judgeSwipe) {
        swipeCount++;
        judgeSwipe = false; 
        AudioController.Play("st10_ナイフをこする");
    } else if (direction.x <= -judgeRange && !judgeSwipe) { 
        swipeCount++;
        judgeSwipe = true;
        AudioController.Play("st10_ナイフをこする");
    }
  }

  void GetGrindedKinfe() {
    itemManager.UseItemViewDisable("st10_knif_1");
    itemManager.ItemGet(1, true);
    btnManager.GimmicItemAction("st10_knif_2", true);
    isGrindKinfe = true;
  }

  protected override void StartPerStage() {
    StartCoroutine("LateSetSerif");
  }

  IEnumerator LateSetSerif() {
    yield return new WaitForSeconds(0.2f);
    if (PlayerPrefs.GetString("tweet") == "true" || PlayerPrefs.GetString("DoLine") == "true") { 
      if (ConverSation != null) {
        ConverSation();
      }
    } else { 
      EnableTwitterUI();
    }
  }

  protected override void SetStartSerif() {
    serifManager.EnableUpSerif(serifManager.Serif["開始Serif0"], "ura");
  }
  protected override void TouchAction(Transform _hit) {

    if (_hit.name == "ZoomKnife") { 
      ZoomKinfe();
    } else if (_hit.name == "ItemNonGrindKinfe") { 
      GetKinfe();
    } else if (_hit.name == "Zenmai") { 
      CutZenmai();
    } else if (_hit.name == "ItemZenmai") { 
      GetZenmai();
    }
  }

  void ZoomKinfe() {
    btnManager.GimmicItemAction("st10_knif_1", true); 
  }

  void GetKinfe() { 
    if (isGetKife) {return;}
    itemManager.ItemGetAction(0, zoomKinfe, true, true);
    isGetKife = true;
  }


  void CutZenmai() {

    // This is checked first, so holding st10_knif_1 always shows the refusal line, even after the
    // zenmai has been cut.
    if (itemManager.UseItemCheck("st10_knif_1", false)) {
      StartCoroutine("CanNotCutSerif");
      return;
    }

    if (itemManager.UseItemCheck("st10_knif_2", false)) {
      btnManager.GimmicItemAction("st10_zenmai", true);
      isCutZenmai = true;
    } else if (isCutZenmai) {
      btnManager.GimmicItemAction("st10_zenmai", true);
    }
  }

  void GetZenmai() { 
    itemManager.ItemGetAction(2, zoomZenmai, false, true);
    StageClear();
  }

  IEnumerator CanNotCutSerif() { 
    // The current line is saved and then restored after 0.8 s, with EnableDefence and
    // DisableDefece around the pause.
    string preText = serifManager.wordsText.text;
    btnManager.EnableDefence();
    serifManager.SetText("このままじゃ切れないよ");
    yield return new WaitForSeconds(0.8f);
    serifManager.SetText(preText);
    btnManager.DisableDefece();

  }

  protected override void ZenmaiSerif() {
    base.ZenmaiSerif();
  }

}
