/*
 * Runs a stage built around a sieve and three keys. Using furui_ss_1 on the river sand turns the
 * item into furui_ss_2 and shows sand on the sieve. Update then counts left-right accelerometer
 * swings while the sieve zoom is open. After enough swings, FadeSand reveals key 0 and the item
 * becomes furui_ss_3. Each key inserted into a SetKey slot records its number in playerAnswer, and
 * after three insertions the order is checked. A match drops the cookie, whose pickup clears the
 * stage; a mismatch returns all keys and reopens the slots. ShiningEffect pulses the shining
 * sprites for as long as the stage runs.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class Stage29 : GameManager
{
    //篩---------
    [SerializeField]
    private tk2dSprite tenkeySS = null;
    [SerializeField]
    private tk2dSprite zoomFurui = null;

    //川の中にある砂
    [SerializeField]
    private tk2dSprite inReverSand = null;

    [SerializeField]
    private tk2dSprite setFurui = null;

    [SerializeField]
    private tk2dSprite onFuruiSand = null;

    //鍵
    [SerializeField]
    private tk2dSprite[] zoomKey = null;

    [SerializeField]
    private tk2dSprite[] shining = null;

    [SerializeField]
    private tk2dSprite[] setkey = null;

    [SerializeField]
    private tk2dSprite zoomCookie = null;

    private int tapCount;

    [SerializeField]
    private int[] answer;

    private bool isGetFurui;
    private bool isGetSand;

    [SerializeField]
    private float judgeValue;

    private bool isChange;

    /// <summary>
    /// Key number held by each slot. It is reset to 9 after a wrong order, a value the key names
    /// st29_key_1 to st29_key_3 never produce.
    /// </summary>
    private int[] playerAnswer = new int[3];
    private bool[] isGetKey = new bool[3];

    private bool isShowKey;

    /// <summary>
    /// Number of counted swings, compared with 5 in CountUpShake.
    /// </summary>
    private int shakeCount;

    protected override void StartPerStage()
    {
        StartCoroutine("ShiningEffect");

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

    /// <summary>
    /// Loops forever by restarting itself. Each cycle fades in over 0.3 s, waits 0.5 s, fades out
    /// over 0.6 s and waits 0.8 s, so a pulse starts about every 1.3 s.
    /// </summary>
    IEnumerator ShiningEffect()
    {
        for (int i = 0; i < shining.Length; i++)
        {
            StartCoroutine(MyEffect.AlphaFade(shining[i], 0.3f, 255f, () =>
            {
            }));
        }

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < shining.Length; i++)
        {
            StartCoroutine(MyEffect.AlphaFade(shining[i], 0.6f, 0f, null));
        }

        yield return new WaitForSeconds(0.8f);

        StartCoroutine("ShiningEffect");
    }

    protected override void SetStartSerif()
    {
        serifManager.EnableUpSerif(string.Empty, "momo");
        serifManager.SetText(serifManager.Serif["開始Serif" + startSerifCount]);
        serifManager.SetCharacter("momo", 1);
    }

    protected override void TouchAction(Transform _hit)
    {
        if (_hit.name == "ZoomFurui")
        {
            ZoomFurui();
        }
        else if (_hit.name == "ItemFurui")
        {
            GetFurui(_hit);
        }
        else if (_hit.name == "InReverSamd")
        {
            GetSand(_hit);
        }
        else if (_hit.name.Contains("ZoomKey"))
        {
            ZoomKey(_hit);
        }
        else if (_hit.name.Contains("ItemKey"))
        {
            GetKey(_hit);
        }
        else if (_hit.name.Contains("SetKey"))
        {
            SetKey(_hit);
        }

        else if (_hit.name == "ZoomCookie")
        {
            ZoomCookie();
        }
        else if (_hit.name == "ItemCookie")
        {
            GetCookie();
        }
    }

    private void ZoomCookie()
    {
        btnManager.GimmicItemAction("st29_cookie", true);
    }

    private void GetCookie()
    {
        // Item index 4 is the cookie; taking it ends the stage.
        itemManager.ItemGetAction(4, zoomCookie, false, true);

        StageClear();
    }

    private void SetKey(Transform _hit)
    {
        // "SetKey" is six characters long, so "SetKey1" is slot 1.
        int number = int.Parse(_hit.name.Substring(6));

        string currentItemName = itemManager.GetUsingItemName();

        //鍵が使われたとき
        if (itemManager.UseItemCheck(currentItemName, false) && currentItemName.Contains("st29_key_"))
        {
            AudioController.Play("st29_鍵をさす");

            itemManager.UseItemViewDisable(currentItemName);

            MyException.Show(_hit);
            // The slot collider is disabled, so each slot takes one key per round and tapCount
            // can't count a slot twice.
            MyException.InVailCollider(_hit);

            // "st29_key_" is nine characters long, so "st29_key_3" yields key number 3.
            int resultNumber = int.Parse((currentItemName.Substring(9)));
            playerAnswer[number] = resultNumber;


            tapCount++;

            //3つの鍵をさした時
            if (tapCount == 3)
            {
                AnswerCheckForTenkey();
            }
        }
    }

    protected override void AnswerCheckForTenkey()
    {
        // The slots, in index order, must hold exactly the key numbers listed in answer.
        if (playerAnswer.SequenceEqual(answer))
        {
            MatchTenkey();
        }
        else
        {
            StartCoroutine("UnMatcTenkey");
        }

    }

    protected override void MatchTenkey()
    {
        base.MatchTenkey();

        MyException.SetActive(zoomCookie, true);
        MyException.InVailCollider(tenkeySS);

        // Shown as literal text, not looked up in serifManager.Serif.
        serifManager.SetText("正解みたい！\n何か落ちてきたわ。");
    }

    protected override IEnumerator UnMatcTenkey()
    {
        // The insertion count is reset at once, before the 0.3 s wait, so the next round starts
        // counting from zero.
        tapCount = 0;

        StartCoroutine(base.UnMatcTenkey());

        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < playerAnswer.Length; i++)
        {
            playerAnswer[i] = 9;

            // ItemGet(i + 1) re-adds the item indices that GetKey gave the keys, so all three keys
            // return to the inventory.
            itemManager.ItemGet(i + 1, false);

            // Each slot is hidden and made touchable again for another try.
            MyException.Hide(setkey[i]);

            MyException.VailCollider(setkey[i]);
            
        }

    }

    private void ZoomFurui()
    {
        btnManager.GimmicItemAction("furui_ss", true);
    }

    private void GetFurui(Transform _hit)
    {
        if (isGetFurui)
        {
            return;
        }

        MyException.InVailCollider(_hit);

        // Item index 0 is the sieve; its collider and the flag both stop a second pickup.
        itemManager.ItemGetAction(0, zoomFurui, true, true);
        isGetFurui = true;
    }

    private void GetSand(Transform _hit)
    {
        if (itemManager.UseItemCheck("furui_ss_1", false))
        {


            // The sieve item moves through three states: furui_ss_1 when picked up, furui_ss_2
            // with sand, and furui_ss_3 after shaking. GetKey consumes furui_ss_3 for key 0.
            itemManager.ChangeItemState("furui_ss_1", "furui_ss_2");
            btnManager.GimmicItemAction("furui_ss_2", true);

            MyException.SetActive(_hit, false);

            MyException.Show(setFurui);
            MyException.Show(onFuruiSand);
            // Key 0 is shown here but only becomes touchable when FadeSand enables its collider.
            MyException.Show(zoomKey[0]);

            isGetSand = true;

            serifManager.SetText(serifManager.Serif["砂をすくう"]);
        }

    }

    private void ZoomKey(Transform _hit)
    {
        // "ZoomKey" is seven characters long; index n zooms on item st29_key_(n+1).
        int number = int.Parse(_hit.name.Substring(7));
        btnManager.GimmicItemAction("st29_key_" + (number + 1), true);
    }

    private void GetKey(Transform _hit)
    {
        int number = int.Parse(_hit.name.Substring(7));

        if (isGetKey[number])
        {
            return;
        }

        // Taking the first key also removes the sieve from the item view.
        if (number == 0)
        {
            itemManager.UseItemViewDisable("furui_ss_3");
        }

        itemManager.ItemGetAction(number + 1, zoomKey[number], true, true);

        isGetKey[number] = true;

        // Keys 1 and 2 hide shining[0] and shining[1] respectively.
        if (number == 1 || number == 2)
        {
            MyException.Hide(shining[number - 1]);
        }
    }

    protected override void TouchAction2D(Transform _hit)
    {
        if (_hit.name == "BtnClose")
        {
            uiManager.DisableInput();
        }
    }

    //篩を振る
    private void Update()
    {
        //鍵が既に出ているときは飛ばす
        if (isShowKey)
        {
            // The guards run in order: stop once the key has appeared, wait for sand on the sieve,
            // and then require an open gimmick zoom whose name contains "furui_ss".
            return;
        }

        if (!isGetSand)
        {
            return;
        }

        if (!btnManager.gimmicItemUpFlg)
        {
            return;
        }

        if (btnManager.gimmicItemUpName.Contains("furui_ss"))
        {
            GetAccelarate();
        }
    }

    //篩を振る体ジェスチャ
    private void GetAccelarate()
    {
        // Only the device's x-axis acceleration is read.
        float acc_x = Input.acceleration.x;

        print("value_x ============= " + acc_x);

        // The thresholds work with isChange as hysteresis. A swing counts only after crossing the
        // opposite threshold, and because isChange starts false the first counted swing must be
        // positive.
        if (acc_x >= 0 + judgeValue)
        {
            if (isChange)
            {
                return;
            }

            CountUpShake();

            isChange = true;
        }
        else if (acc_x <= 0 - judgeValue)
        {
            if (!isChange)
            {
                return;
            }

            CountUpShake();

            isChange = false;
        }
    }

    private void CountUpShake()
    {
        // Swings 1–5 raise shakeCount from 0 to 5. The sixth swing finds 5 and starts FadeSand,
        // and isShowKey then stops Update from polling.
        if (shakeCount == 5)
        {
            StartCoroutine("FadeSand");
            isShowKey = true;
            return;
        }

        shakeCount++;
    }

    IEnumerator FadeSand()
    {
        // Waits one frame before blocking input and fading the sand.
        yield return null;

        btnManager.EnableDefence();
        StartCoroutine(MyEffect.AlphaFade(onFuruiSand, 0.5f, 0f, () =>
        {
            // Key 0, the sieve state change and the text follow only after the sand fade has
            // completed.
            MyException.VailCollider(zoomKey[0]);
            btnManager.DisableDefece();
            itemManager.ChangeItemState("furui_ss_2", "furui_ss_3");
            serifManager.SetText("鍵が出てきたわ！");
        }));

    }

    //看板
    protected override void BoardSerif()
    {
        serifManager.SetCharacter("momo", 1);
        serifManager.SetText(serifManager.Serif["看板アップ"]);

    }

    protected override void ReverSerif()
    {
        serifManager.SetCharacter("momo", 1);

        // After sand has been scooped the river uses the base text; before that it uses the
        // in-river text.
        if (isGetSand)
        {
            base.ReverSerif();
        }
        else
        {
            serifManager.SetText(serifManager.Serif["川の中アップ"]);
        }
    }

    protected override void St29FuruiSerif()
    {
        serifManager.SetCharacter("momo", 1);
        // Before shaking, the sieve shows the scooped-sand text; after the key appears, the key
        // text; otherwise the base text.
        if (isGetSand && !isShowKey)
        {
            serifManager.SetText(serifManager.Serif["砂をすくう"]);
        }
        else if (isGetSand && isShowKey)
        {
            serifManager.SetText("鍵が出てきたわ！");
        }
        else
        {
            base.St29FuruiSerif();
        }

    }

}
