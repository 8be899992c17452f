/*
 * Runs a stage in which an empty watering can (st28_watering_1) is filled at the River, swapping
 * it for st28_watering_2. That can then waters GreenGrass, and RaiseGrass fades in grass, flowers
 * and the been sprite. In parallel, the three ClockBtn objects each turn one needle in 30° steps,
 * and AnswerCheckForTenkey compares the step counts to the answer. A match enables
 * grillDoorCollider and disables the clock controls. Taking the honey item ends the stage, and the
 * flags isGetWater and isTakeWater let the serif overrides and anime replays follow progress.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class Stage28 : GameManager
{
    [SerializeField]
    private tk2dSprite tenkeySS = null;
    //時計-----
    [SerializeField]
    private tk2dSprite[] clockBtn = null;
    [SerializeField]
    private tk2dSprite[] clockNeedle = null;
    [SerializeField]
    private GameObject grillDoorCollider = null;

    //水の入った汲み水---
    [SerializeField]
    private tk2dSprite zoomWatering = null;
    [SerializeField]
    private tk2dSprite itemWatering = null;

    //花を咲かせる
    [SerializeField]
    private tk2dSprite bgBrownGrass = null;
    [SerializeField]
    private tk2dSprite grass = null;
    [SerializeField]
    private tk2dSprite bgFlower = null;
    [SerializeField]
    private tk2dSprite flower = null;
    [SerializeField]
    private GameObject beenAnime = null;

    [SerializeField]
    private tk2dSprite been = null;
    [SerializeField]
    private tk2dSprite zoomHoney = null;

    private bool isGetWatering;


    private bool isGetWater;
    private bool isTakeWater;

    [SerializeField]
    private int[] answer;
    /// <summary>
    /// Tap count per needle, indexed by the digit after "ClockBtn" and matching clockNeedle. It has
    /// three entries, so only suffixes 0–2 are valid.
    /// </summary>
    private int[] tapCount = new int[3];

    protected override void StartPerStage()
    {
        StartCoroutine("LateSetSerif");
    }

    /// <summary>
    /// After 0.2 s, runs ConverSation if the "tweet" or "DoLine" preference is "true", otherwise
    /// shows the Twitter UI.
    /// </summary>
    IEnumerator LateSetSerif()
    {
        yield return new WaitForSeconds(0.2f);

        if (PlayerPrefs.GetString("tweet") == "true" || PlayerPrefs.GetString("DoLine") == "true")
        {
            if (ConverSation != null)
            {
                ConverSation();
            }

        }
        else
        {
            EnableTwitterUI();
        }
    }

    protected override void SetStartSerif()
    {
        serifManager.EnableUpSerif(string.Empty, "momo");
        serifManager.SetText(serifManager.Serif["開始Serif" + startSerifCount]);
        serifManager.SetCharacter("momo", 1);
    }

    protected override void TouchAction(Transform _hit)
    {
        if (_hit.name == "zoomWatering")
        {
            ZoomWatering();
        }
        else if (_hit.name == "ItemWatering")
        {
            GetWatering();
        }
        else if (_hit.name == "ZoomHoney")
        {
            ZoomHoney();
        }
        else if (_hit.name == "ItemHoney")
        {
            GetHoney();
        }
        else if (_hit.name == "River")
        {
            GetWater(_hit);
        }
        else if (_hit.name == "GreenGrass")
        {
            TakeWater(_hit);
        }
        else if (_hit.name.Contains("ClockBtn"))
        {
            OperateClockNeedle(_hit);
        }
        else if (_hit.name.Contains("UseItem"))
        {
            PlayBeenAnime();
        }

    }

    private void PlayBeenAnime()
    {
        // The anime replays only when all four hold: the filled can is held, the grass has been
        // watered, the gimmick zoom is up, and beenAnime is active.
        if (itemManager.CheckHaveItem("st28_watering_2") && isTakeWater
            && btnManager.gimmicUpFlg && beenAnime.activeSelf)
        {
            beenAnime.animation.Play();
        }
    }

    private void ZoomWatering()
    {
        btnManager.GimmicItemAction("st28_watering_2", true);
    }

    private void GetWatering()
    {
        if (isGetWatering)
        {
            return;
        }

        // Item index 0; the flag stops repeat pickups.
        itemManager.ItemGetAction(0, zoomWatering, true, true);
        isGetWatering = true;
    }

    private void ZoomHoney()
    {
        btnManager.GimmicItemAction("st28_honey", true);

    }

    private void GetHoney()
    {
        // Item index 2 is the honey; taking it clears the stage without a guard flag.
        itemManager.ItemGetAction(2, zoomHoney, false, true);
        StageClear();
    }

    //川で水を汲む
    private void GetWater(Transform _hit)
    {
        if (isGetWater)
        {
            return;
        }

        // Only reacts while the empty can st28_watering_1 is the item in use.
        if (itemManager.UseItemCheck("st28_watering_1", false))
        {
            // The river collider is disabled alongside the isGetWater flag, so water can be drawn
            // once.
            MyException.InVailCollider(_hit);

            itemManager.UseItemViewDisable("st28_watering_1");
            // Adds item index 1, the filled can, then zooms on it and swaps the scene sprite to
            // match.
            itemManager.ItemGet(1, false);
            btnManager.GimmicItemAction("st28_watering_2", true);

            itemWatering.SetSprite("st28_watering_2");

            serifManager.SetText(serifManager.Serif["ジョウロ水入り"]);

            isGetWater = true;
        }
    }

    //草原に水をあげる
    private void TakeWater(Transform _hit)
    {
        if (isTakeWater)
        {
            return;
        }

        if (itemManager.UseItemCheck("st28_watering_2", false))
        {
            AudioController.Play("st28_ジョウロで水をあげる");

            MyException.InVailCollider(_hit);
            // Started by name, so it can only be stopped by name as well.
            StartCoroutine("RaiseGrass");

            isTakeWater = true;
        }
    }

    IEnumerator RaiseGrass()
    {
        // Input and buttons are blocked for the whole sequence, about 1.6 s, and restored at its
        // end.
        btnManager.EnableDefence();
        btnManager.InVaildBtns();
        StartCoroutine(MyEffect.AlphaFade(bgBrownGrass, 0.5f, 0f, null));
        StartCoroutine(MyEffect.AlphaFade(grass, 0.5f, 255f, null));

        // This 0.8 s wait is longer than the 0.5 s fades, so the flowers appear only after the
        // grass has finished.
        yield return new WaitForSeconds(0.8f);

        StartCoroutine(MyEffect.AlphaFade(bgFlower, 0.5f, 255f, null));
        StartCoroutine(MyEffect.AlphaFade(flower, 0.5f, 255f, null));

        yield return new WaitForSeconds(0.8f);

        beenAnime.animation.Play();
        StartCoroutine(MyEffect.AlphaFade(been, 0.2f, 255f, null));

        serifManager.SetText(serifManager.Serif["花が咲いた時"]);

        btnManager.VaildBtns();
        btnManager.DisableDefece();

    }

    private void OperateClockNeedle(Transform _hit)
    {
        AudioController.Play("テンキーの音");

        // Substring(8) skips the eight characters of "ClockBtn", so "ClockBtn2" gives needle 2. A
        // non-numeric suffix makes int.Parse throw.
        int needleNo = int.Parse((_hit.name.Substring(8)));

        tapCount[needleNo]++;

        // Wraps the count from 12 back to 0, so each needle only holds values 0–11.
        if (tapCount[needleNo] == 12)
        {
            tapCount[needleNo] = 0;
        }

        // Each tap turns the needle −30° (clockwise). For example, 3 taps give −90°, a quarter
        // turn, and 12 positions make a full circle.
        clockNeedle[needleNo].transform.localRotation = Quaternion.Euler(0, 0, (-30 * tapCount[needleNo]));
    }

    protected override void AnswerCheckForTenkey()
    {
        // SequenceEqual checks length and order, so answer must list three counts in needle order,
        // each within 0–11.
        if (answer.SequenceEqual(tapCount))
        {
            MatchTenkey();
        }
        else
        {
            StartCoroutine(UnMatcTenkey());
        }
    }

    protected override void MatchTenkey()
    {
        base.MatchTenkey();

        // A correct setting makes the grill door touchable and disables the tenkey, every clock
        // button and the OK button.
        MyException.VailCollider(grillDoorCollider);
        MyException.InVailCollider(tenkeySS);

        for (int i = 0; i < clockBtn.Length; i++)
        {
            MyException.InVailCollider(clockBtn[i]);
        }

        MyException.InVailCollider(tenkeyOkBtn);
    }



    protected override void GrassSerif()
    {
        serifManager.SetCharacter("momo", 1);
        // The grass text switches to the flower text once TakeWater has succeeded.
        if (isTakeWater)
        {
            serifManager.SetText(serifManager.Serif["花が咲いた時"]);
        }
        else
        {
            serifManager.SetText(serifManager.Serif["枯れた草アップ"]);
        }
    }

    protected override void St28WateringSerif()
    {
        serifManager.SetCharacter("momo", 1);
        // Once the can is filled, its text describes the filled can; otherwise the base text is
        // used.
        if (isGetWater)
        {
            serifManager.SetText(serifManager.Serif["ジョウロ水入り"]);
        }
        else
        {
            base.St28WateringSerif();
        }
    }

    protected override void TouchAction2D(Transform _hit)
    {
        if (_hit.name == "BtnClose")
        {
            uiManager.DisableInput();
        }

        // BtnClose2 replays the anime only after the grass has been watered.
        if (_hit.name == "BtnClose2"&&isTakeWater)
        {

            beenAnime.animation.Play();

        }
    }

}
