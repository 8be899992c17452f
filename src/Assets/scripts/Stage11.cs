/*
 * Stage eleven: the player taps three sink blocks, and each tap reveals that block's sprite. After
 * the third tap, the tapped numbers are compared with answer. A match reveals the asari sprites
 * and switches StepStoneSerif to AsariSerif; a mismatch hides every block and starts the round
 * over.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Stage11 : GameManager {

  [SerializeField] tk2dSprite[] sinkBlock;
  [SerializeField] tk2dSprite bgAsari;
  [SerializeField] tk2dSprite zoomAsari;
  int tapCount;

  [SerializeField] int[] answer;
  /// <summary>
  /// Holds the block numbers in tap order, and tapCount is the next slot to fill.
  /// </summary>
  int[] tapNo = new int[3];
  bool isMatch;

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

  protected override void TouchAction (Transform _hit) {

    if (_hit.name.Contains("SinkBlock")) { 
      OperateReverBlock(_hit);
    } else if (_hit.name == "ZoomAsari") { 
      ZoomAsari();
    } else if (_hit.name == "ItemAsari") { 
      GetAsari();
    }
  }

  void OperateReverBlock(Transform _hit) {
    // "SinkBlock" is nine characters long, so "SinkBlock2" yields 2, which is also its index in
    // sinkBlock.
    int number = int.Parse(_hit.name.Substring(9));

    tapNo[tapCount] = number;
    tapCount += 1;

    // The tapped block's collider is turned off, so it can't be picked twice in one round.
    MyException.InVailCollider(_hit);
    btnManager.EnableDefence();
    StartCoroutine(MyEffect.AlphaFade(sinkBlock[number], 0.3f, 255.0f, delegate {
      // The comparison waits until the third block's fade finishes.
      if (tapCount == 3) { 
        AnswerTapBlockCheck();
      }
      btnManager.DisableDefece();
    }));
  }

  void AnswerTapBlockCheck() {
    // SequenceEqual is order-sensitive and needs equal lengths, so answer must hold exactly three
    // numbers. Example: answer {2,0,1} matches only the taps 2, 0, 1 in that order.
    if (answer.SequenceEqual(tapNo)) { 
      StartCoroutine("Match");
    } else { 
      UnMatch();
    }
  }

  IEnumerator Match() {
    AudioController.Play("正解音");
    btnManager.EnableDefence();
    isMatch = true;
    serifManager.SetText(serifManager.Serif["正解"]);
    for (int i = 0; i < sinkBlock.Length; i++) {
      
      MyException.InVailCollider(sinkBlock[i]);
      StartCoroutine(MyEffect.AlphaFade(sinkBlock[i], 0.3f, 0.0f, delegate {
      }));
    }

    yield return new WaitForSeconds(0.8f);

    StartCoroutine(MyEffect.AlphaFade(bgAsari, 0.3f, 255.0f, null));
    StartCoroutine(MyEffect.AlphaFade(zoomAsari, 0.3f, 255.0f, delegate { 
      MyException.VailCollider(zoomAsari);
      serifManager.SetText(serifManager.Serif["あさり"]);
      btnManager.DisableDefece();
    }));
  }

  void UnMatch() {
    AudioController.Play("不正解音");

    StartCoroutine(SetUnMatchSerif());

    for (int i = 0; i < sinkBlock.Length; i++) {
      StartCoroutine(MyEffect.AlphaFade(sinkBlock[i], 0.2f, 0.0f, null));
      MyException.VailCollider(sinkBlock[i]);
      // tapNo and tapCount are reset, so the next round fills from slot 0 again.
      tapNo[i] = 9;
      tapCount = 0;
    }
  }

  void ZoomAsari() {
    btnManager.GimmicItemAction("st11_asari", true);
  }

  void GetAsari() {
    itemManager.ItemGetAction(0, zoomAsari, false, true);
    MyException.SetActive(bgAsari, false);
    StageClear();
  }

  protected override void StepStoneSerif() {

    // isMatch is set in Match and never cleared.
    if (isMatch) { 
      AsariSerif();
    } else { 
      base.StepStoneSerif();
    }
  }
}
