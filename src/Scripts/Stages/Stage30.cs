/*
 * Runs a short stage in which a correct tenkey entry changes the peach sprite, disables tenkeySS
 * and activates the can. Taking the can (item index 0) clears the stage.
 */
using UnityEngine;
using System.Collections;

public class Stage30 : GameManager
{

    [SerializeField]
    private GameObject tenkeySS;

    [SerializeField]
    private tk2dSprite peach;
    [SerializeField]
    private tk2dSprite zoomCanned;

    protected override void StartPerStage()
    {
        ConverSation = SetStartSerif;
        StartCoroutine("LateSetSerif");

    }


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
        if (_hit.name == "ZoomCanned")
        {
            ZoomCanned();
        }
        else if (_hit.name == "ItemCanned")
        {
            GetCanned();
        }
    }

    private void ZoomCanned()
    {
        btnManager.GimmicItemAction("st30_canned", true);
    }

    private void GetCanned()
    {
        itemManager.ItemGetAction(0, zoomCanned, false, true);
        StageClear();
    }

    protected override void MatchTenkey()
    {
        base.MatchTenkey();
        // The base method and TenkeyInVail both run before the peach sprite changes and the can
        // appears.
        TenkeyInVail();
        peach.SetSprite("st30_peach2");

        MyException.InVailCollider(tenkeySS);

        MyException.SetActive(zoomCanned, true);
    }

    protected override void TouchAction2D(Transform _hit)
    {
        if (_hit.name == "BtnClose")
        {
            uiManager.DisableInput();
        }
    }

}
