/*
 * Runs one stage's puzzle. TouchAction routes touched objects by name to pickups, zooms and
 * gimmicks, and GetInputText checks typed text against the answer list. A correct answer makes the
 * box top and powder touchable. Touching Seeding applies the powder and the st28_watering_2 item,
 * and each one sets its flag. Once both flags are set, RearUpAnime fades the seedling sprites out
 * and the tree sprites in, then enables zoomKaki, whose pickup ends the stage. The bool fields
 * record progress so each step runs once, and the serif overrides choose text that matches it.
 */
using UnityEngine;
using System.Collections;

public class Stage27 : GameManager
{

    [SerializeField]
    private tk2dSprite boxTop;
    [SerializeField]
    private tk2dSprite zoomPowder;

    [SerializeField]
    private tk2dSprite zoomWatering;

    //柿の木
    [SerializeField]
    private tk2dSprite bgKaki = null;

    [SerializeField]
    private tk2dSprite zoomKaki = null;

    [SerializeField]
    private tk2dSprite kakiSeeding = null;

    [SerializeField]
    private tk2dSprite kakiTree = null;

    [SerializeField]
    private tk2dSprite bgKakiSeeding = null;

    [SerializeField]
    private tk2dSprite bgKakoTree = null;

    //畑を起こす--------
    bool isSetPowder;
    bool isSetWater;
    bool isRearUp;

    private bool isGetWatering;
    private bool isGetPowder;

    private bool isRemoveCover;
    private string playerAnswer;

    [SerializeField]
    private string[] answer;

    private bool isMatchAnswer;

    protected override void StartPerStage()
    {
        StartCoroutine("LateSetSerif");

    }


    /// <summary>
    /// Waits 0.2 s. If either PlayerPrefs key "tweet" or "DoLine" holds the string "true", it runs
    /// the ConverSation delegate when one is assigned; otherwise it shows the Twitter UI.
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
        // startSerifCount is appended to the key, so a count of 0 looks up "開始Serif0".
        serifManager.SetText(serifManager.Serif["開始Serif" + startSerifCount]);
        serifManager.SetCharacter("momo", 1);
    }

    /// <summary>
    /// Names are compared exactly, so a touched object whose name matches none of these is ignored.
    /// </summary>
    protected override void TouchAction(Transform _hit)
    {
        if (_hit.name == "ZoomWatering")
        {
            ZoomWatering();
        }
        else if (_hit.name == "ItemWatering")
        {
            GetWatering();
        }
        else if (_hit.name == "ZoomPowder")
        {
            ZoomPowder();
        }
        else if (_hit.name == "ItemPowder")
        {
            GetPowder();
        }
        else if (_hit.name == "ZoomKaki")
        {
            ZoomKaki();
        }
        else if (_hit.name == "BoxTop")
        {
            RemoveBoxTop(_hit);

        }
        else if (_hit.name == "Seeding")
        {
            RearSeed();
        }
        else if (_hit.name == "ItemKaki")
        {

            GetKaki();
        }

    }

    protected override void TouchAction2D(Transform _hit)
    {
        if (_hit.name == "BtnClose")
        {
            uiManager.DisableInput();
        }
       
    }

    /// <summary>
    /// One Seeding touch tries both items in turn; each setter acts only if
    /// itemManager.UseItemCheck accepts its item.
    /// </summary>
    private void RearSeed()
    {
        if (isRearUp)
        {
            return;
        }

        SetPowder();
        SetWater();

    }

    private void SetPowder()
    {
        if (isSetPowder)
        {
            return;
        }

        if (itemManager.UseItemCheck("st27_powder", false))
        {
            AudioController.Play("st27_柿の木に粉をかける");
            itemManager.UseItemViewDisable("st27_powder");
            isSetPowder = true;

            // RearUpAnime is started after each item is applied, but it exits at its first line
            // unless both flags are set, so only the second application, whichever item that is,
            // plays the growth.
            StartCoroutine("RearUpAnime");
        }
    }
    private void SetWater()
    {
        if (isSetWater)
        {
            return;
        }


        if (itemManager.UseItemCheck("st28_watering_2", false))
        {
            itemManager.UseItemViewDisable("st28_watering_2");
            isSetWater = true;
            StartCoroutine("RearUpAnime");
        }
    }


    IEnumerator RearUpAnime()
    {
        // This check runs synchronously inside StartCoroutine, before the caller continues.
        if (!isSetPowder || !isSetWater) yield break;

        // isRearUp is set before the fades begin so that further Seeding touches return at once
        // during the animation.
        isRearUp = true;
        // Input stays blocked from here until the zoomKaki fade callback calls DisableDefece,
        // about 1.3 s later.
        btnManager.EnableDefence();

        StartCoroutine(MyEffect.AlphaFade(bgKakiSeeding, 0.8f, 0f, null));
        StartCoroutine(MyEffect.AlphaFade(kakiSeeding, 0.8f, 0f, null));

        StartCoroutine(MyEffect.AlphaFade(bgKakoTree, 0.8f, 255f, null));
        StartCoroutine(MyEffect.AlphaFade(kakiTree, 0.8f, 255f, null));

        // The kaki sprites start 0.5 s after the tree fades begin, so the two 0.8 s fades overlap.
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MyEffect.AlphaFade(bgKaki, 0.8f, 255f, null));
        StartCoroutine(MyEffect.AlphaFade(zoomKaki, 0.8f, 255f, () =>
        {
            // zoomKaki only becomes touchable once its fade-in has finished.
            MyException.VailCollider(zoomKaki);
            serifManager.SetText(serifManager.Serif["柿の木"]);
            btnManager.DisableDefece();
        }));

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

        // Item index 0 is the watering can; the flag stops a second touch from adding it again.
        itemManager.ItemGetAction(0, zoomWatering, true, true);
        isGetWatering = true;

    }

    private void ZoomPowder()
    {
        btnManager.GimmicItemAction("st27_powder", true);
    }

    private void GetPowder()
    {
        if (isGetPowder)
        {
            return;
        }

        // Item index 1 is the powder, guarded the same way as the watering can.
        itemManager.ItemGetAction(1, zoomPowder, true, true);
        isGetPowder = true;
    }

    private void ZoomKaki()
    {
        btnManager.GimmicItemAction("st27_kaki", true);
    }

    private void GetKaki()
    {
        // Item index 2 with no guard flag; it hides the background kaki and ends the stage.
        itemManager.ItemGetAction(2, zoomKaki, false, true);

        MyException.SetActive(bgKaki, false);

        StageClear();
    }

    private void RemoveBoxTop(Transform _hit)
    {
        // isRemoveCover stops BoxTenkeySerif from reopening the text input afterwards.
        MyException.SetActive(_hit, false);
        uiManager.DisableInput();

        isRemoveCover = true;
    }

    //入力された値を取得する
    public void GetInputText()
    {
        playerAnswer = uiManager.playerInput.value;

        AnswerChecker();
    }

    private void AnswerChecker()
    {
        // Exact, case-sensitive comparison against each entry, with the first match winning. An
        // empty answer array always leads to UnMatcTenkey.
        for (int i = 0; i < answer.Length; i++)
        {
            if (playerAnswer == answer[i])
            {
                WordMatch();
                return;
            }
        }
        StartCoroutine(UnMatcTenkey());
    }

    //メモの文字が合っていたとき
    private void WordMatch()
    {
        AudioController.Play("正解音");
        isMatchAnswer = true;

        serifManager.SetText(serifManager.Serif["箱正解"]);

        // The OK button and the input field are disabled so the same answer can't be submitted
        // twice.
        MyException.InVailCollider(tenkeyOkBtn);
        uiManager.playerInput.collider2D.enabled = false;

        // The box top and the powder only become touchable after a correct answer.
        MyException.VailCollider(boxTop);
        MyException.VailCollider(zoomPowder);

    }

    protected override void BoxTenkeySerif()
    {
        // Until the cover is removed, every box serif reopens the input and reruns
        // JudgeEnableInput.
        if (!isRemoveCover)
        {
            uiManager.EnableUIInput();
            JudgeEnableInput();
        }

        if (isMatchAnswer)
        {
            serifManager.SetText(serifManager.Serif["箱正解"]);
        }
        else
        {
            serifManager.SetText(serifManager.Serif["箱"]);
        }
        serifManager.SetCharacter("momo", 1);
    }

    protected override void FieldSerif()
    {
        serifManager.SetCharacter("momo", 1);
        // The field text follows growth state: tree text after RearUpAnime has started, field text
        // before.
        if (isRearUp)
        {
            serifManager.SetText(serifManager.Serif["柿の木"]);
        }
        else
        {
            serifManager.SetText(serifManager.Serif["畑アップ"]);
        }

    }

    protected override void ReverSerif()
    {
        serifManager.SetCharacter("momo", 1);
        serifManager.SetText(serifManager.Serif["川の中アップ"]);
    }



}
