/*
 * Tracks stage progress for a stage scene and reports it to the game server. Start skips the
 * listed menu, result and ending scenes. Otherwise it reads the stage number from the scene name,
 * hides JointObj and, the first time a stage is played, marks it in PlayerPrefs and posts it as a
 * challenge stage. Save records the clear locally, posts it, and then opens JointObj after a
 * banner ad. On stage 30 it fades to white and loads the ED scene instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageManager : Singleton<StageManager>
{

    private AdManager AM;
    private UIManager uiManager;
    private int NowStage;//現在のステージ数
    /// <summary>
    /// logToServer adds the clearstage field only while this is empty.
    /// </summary>
    private string AllClear = "";//全クリア判定用
    private GameObject Rectangle;
    public GameObject JointObj;

    // Use this for initialization
    void Start()
    {
        // Every scene using this manager needs an object named "Ad" with an AdManager.
        AM = GameObject.Find("Ad").GetComponent<AdManager>();
        if (GameObject.Find("Rectangle"))
        {
            GameObject.Find("Rectangle").SetActive(false);
        }
        // Only the scenes named here skip stage setup; any other scene name must end in a number
        // after its first two characters.
        switch (Application.loadedLevelName)
        {
            case "TrueEnd": break;
            case "StageSelect": break;
            case "Ending1": break;
            case "Ending2": break;
            case "Op": break;
            case "Result1": break;
            case "Result2": break;
            default:
                // E.g. a scene named "st12" gives stage 12; a suffix that is not a number makes
                // int.Parse throw.
                NowStage = int.Parse(MyAction.GetSceneName().Substring(2));
                uiManager = Singleton<UIManager>.Instance;
                // The key is saved before the request is sent, so each stage is posted once,
                // whether the post succeeds or not.
                if (PlayerPrefs.GetString("CharengeStage" + NowStage.ToString(), "") == "")//チャレンジをクリア
                {
                    PlayerPrefs.SetString("CharengeStage" + NowStage.ToString(), "End");
                    StartCoroutine(logToCharengeServer());
                }
                AM = GameObject.Find("Ad").GetComponent<AdManager>();
                if (JointObj.activeSelf)
                {
                    JointObj.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// ゲームクリアデータをローカル&サーバーに保存する
    /// </summary>
    public void Save()
    {
        AudioController.Play("正解音");
        if (PlayerPrefs.GetString("ClearStage" + NowStage.ToString(), "") == "")
        {
            PlayerPrefs.SetString("ClearStage" + NowStage.ToString(), "Clear");
        }
        // A clear is posted on every Save, even when ClearStage was already stored.
        StartCoroutine("logToServer");
        if (NowStage != 30)
        {

            StartCoroutine("EnableJoint");
        }
        else
        {
            Singleton<BtnManager>.Instance.EnableDefence();
            // The fade sprite is made white and invisible first, so AlphaFade fades it in over the
            // scene before loading ED.
            uiManager.fadeAnime.color = Color.white;
            MyException.InVisible(uiManager.fadeAnime);
            StartCoroutine(MyEffect.AlphaFade(uiManager.fadeAnime, 3, 255, () => { Application.LoadLevel("ED"); }));
        }
    }

    /// <summary>
    /// 広告を表示してから結合画面へ移行する
    /// </summary>
    private IEnumerator EnableJoint()
    {
        // Waits one frame before releasing defence and showing the ad and JointObj.
        yield return null;
        Singleton<BtnManager>.Instance.DisableDefece();
        AM.AdShowBigBanner();
        JointObj.SetActive(true);
    }

    /// <summary>
    /// ゲームクリアデータをサーバーにチャレンジ画面用に保存する
    /// </summary>
    private IEnumerator logToCharengeServer()
    {
        WWWForm form = new WWWForm();//フォーム生成
        form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
        form.AddField("os", PlayerPrefs.GetInt("os"));
        form.AddField("charengestage", NowStage);
        // The server response is not read, and a failed post does not change the PlayerPrefs key
        // set in Start.
        WWW www = new WWW("http://game-server.example/momo/charenge_update.php", form);

        yield return www;
    }
    /// <summary>
    ///ゲームクリアデータをサーバーに保存する
    /// </summary>
    private IEnumerator logToServer()
    {
        WWWForm form = new WWWForm();//フォーム生成
        form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
        form.AddField("os", PlayerPrefs.GetInt("os"));
        if (AllClear == "")//全クリアじゃなかったら
        {
            form.AddField("clearstage", NowStage);
        }
        WWW www = new WWW("http://game-server.example/momo/clear_update.php", form);

        yield return www;
    }
}
