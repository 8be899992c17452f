/*
 * Runs a stage in which the match item, used on OnFire, fades in the fire and then the hint
 * number. A correct tenkey entry makes the cook cover and the onigiri touchable, and taking the
 * onigiri clears the stage. StartPerStage assigns SetStartSerif to ConverSation, so the delayed
 * start check shows the opening text when either "tweet" or "DoLine" is "true".
 */
using UnityEngine;
using System.Collections;

public class Stage3 : GameManager
{
    [SerializeField]
    private tk2dSprite bgMatch = null;
    [SerializeField]
    private tk2dSprite zoomMatch = null;
    [SerializeField]
    private tk2dSprite fire = null;
    [SerializeField]
    private tk2dSprite hintNumber = null;

    [SerializeField]
    private tk2dSprite tenkeySS = null;
    [SerializeField]
    private tk2dSprite cookCover = null;

    [SerializeField]
    private tk2dSprite onigiri = null;

    private bool isGetMatch;
    private bool isGetOnigiri;

    protected override void StartPerStage()
    {
        // ConverSation must be assigned before LateSetSerif runs, or the start text is skipped.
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
        // Always uses the key "開始Serif0", whatever startSerifCount holds.
        serifManager.SetText(serifManager.Serif["開始Serif0"]);
    }

    protected override void TouchAction(Transform _hit)
    {

        if (_hit.name == "OnFire")
        {
            OnFire();

        }
        else if (_hit.name == "ZoomMatch")
        {
            ZoomMatch();
        }
        else if (_hit.name == "ZoomOnigiri")
        {
            ZoomOnigiri();
        }
        else if (_hit.name == "Itemmatch")
        {
            GetMatch();
        }
        else if (_hit.name == "KettleCover")
        {
            RemoveConver(_hit);
        }
        else if (_hit.name == "Itemonigiri")
        {
            GetOnigiri();
        }


    }

    private void OnFire()
    {
        // Only reacts while the match is the item in use, and consumes it from the item view.
        if (itemManager.UseItemCheck("match", false))
        {
            AudioController.Play("st3_マッチで火をつける");

            // The second sound plays 0.4 s later through Invoke by method name.
            Invoke("OnFireSound", 0.4f);
            // Input stays blocked until the 1.2 s fire fade completes; the hint then fades in over
            // another 1.2 s.
            btnManager.EnableDefence();
            itemManager.UseItemViewDisable("match");

            StartCoroutine(MyEffect.AlphaFade(fire, 1.2f, 255f, () =>
            {
                btnManager.DisableDefece();
                FadeInHint();
            }));
        }
    }

    private void OnFireSound()
    {
        AudioController.Play("st3_火をつける");
    }

    private void FadeInHint()
    {
        StartCoroutine(MyEffect.AlphaFade(hintNumber, 1.2f, 255f, null));
    }

    private void ZoomMatch()
    {
        btnManager.GimmicItemAction("match", true);
        MatchSerif();
    }

    private void GetMatch()
    {
        if (isGetMatch)
        {
            return;
        }

        // Item index 0 is the match; the background match sprite is hidden and the flag stops
        // repeat pickups.
        itemManager.ItemGetAction(0, zoomMatch, true, true);

        MyException.SetActive(bgMatch, false);

        isGetMatch = true;
    }

    protected override void TenkeyInVail()
    {
        base.TenkeyInVail();
        // Also disables the stage's tenkey sprite collider, not only what the base disables.
        MyException.InVailCollider(tenkeySS);
    }

    protected override void MatchTenkey()
    {
        base.MatchTenkey();

        // Calls the override above, so tenkeySS is disabled as well.
        TenkeyInVail();

        // The cover and the onigiri only become touchable after the correct code.
        MyException.VailCollider(cookCover);
        MyException.VailCollider(onigiri);
    }

    private void RemoveConver(Transform _hit)
    {
        // The cover is deactivated permanently and sets no flag.
        MyException.SetActive(_hit, false);
    }

    private void ZoomOnigiri()
    {
        btnManager.GimmicItemAction("onigiri", true);
        OnigiriSerif();
    }

    private void GetOnigiri()
    {
        if (isGetOnigiri)
        {
            return;
        }

        // Item index 1; StageClear is called before the flag is set, and the flag blocks later
        // touches.
        itemManager.ItemGetAction(1, onigiri, false, true);
        StageClear();

        isGetOnigiri = true;

    }

}
