/*
 * Base behaviour for a stage scene of tappable objects, items and puzzles. Awake reads the stage
 * number from the scene name, and Start gathers the manager singletons and runs the StartPerStage
 * hook. Every tap then goes through CommonTouchAction or CommonTouchAction2D, which match on the
 * tapped object's name. They handle the shared interactions (character chatter, grill covers,
 * shaking leaves, a digit-wheel tenkey with an answer check, conversation advance) and then pass
 * the same hit to the virtual TouchAction hooks. nowStage is the shared state that picks the
 * speaker of each description line and the share card: ura for 7–15, kin for 16–24, momo for 6 or
 * below and 25 or above.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Stage classes fill in StartPerStage, TouchAction and TouchAction2D, and may override any virtual
/// line method. The switch tables here call those virtuals, so an override replaces the line for
/// that object on that stage.
/// </summary>
public class GameManager : MonoBehaviour
{
    //各スクリプト
    protected FlagManager flagManager;          //フラグマネージャー
    protected BtnManager btnManager;            //ボタンマネージャー
    protected SerifManager serifManager;        //セリフマネージャー
    protected ItemManager itemManager;          //アイテムマネージャー
    protected UIManager uiManager;              //UIマネージャー
    protected StageManager stageManager;        //ステージマネージャー
    protected PlayerAction playerAction;        //プレイヤーアクション
    /// <summary>
    /// Taken from uiManager rather than from its own singleton. AnnounceTwitter sets its p_path to
    /// pick the screenshot file for the share card.
    /// </summary>
    protected Social social;                    //ついったー用

    //スプライト
    [SerializeField]
    protected GameObject[] grillCover;

    //テンキー
    [SerializeField]
    protected tk2dSprite[] tenkeyUpBtn;	    //テンキーアップボタン
    /// <summary>
    /// TenkeyInVail walks this array using tenkeyUpBtn's indices, so it needs at least as many
    /// entries as tenkeyUpBtn.
    /// </summary>
    [SerializeField]
    protected tk2dSprite[] tenkeyDownBtn;	//テンキーダウンボタン
    [SerializeField]
    protected tk2dSprite tenkeyOkBtn;		//テンキー決定ボタン
    /// <summary>
    /// Holds one digit sprite per wheel. Up/DownTenkeyNumber switch it to tenkey_n_ followed by the
    /// wheel's current digit, so it must be at least as long as tapTenkeyCount.
    /// </summary>
    [SerializeField]
    protected tk2dSprite[] tenkeyNumber;    //テンキー数字跡
    /// <summary>
    /// Index 0 flashes on a wrong answer in UnMatcTenkey and index 1 is shown on a match, so the
    /// array needs two entries.
    /// </summary>
    [SerializeField]
    protected tk2dSprite[] tenkeyLamp;		//テンキーランプ

    
    protected bool startSerifFlag;          //一回セリフが言われたかどうか
    protected bool canSerif; //セリフをだしてもいいかどうか
    protected int startSerifCount;          //音声を流す用の添字
    /// <summary>
    /// Holds the current digit of each wheel, kept in 0–9 by the wraps in Up/DownTenkeyNumber.
    /// AnswerCheckForTenkey compares the whole array against tenkeyAnswer at once.
    /// </summary>
    [SerializeField]
    protected int[] tapTenkeyCount;         //どのテンキーがいくつかを保持する
    /// <summary>
    /// Target digits, set in the Inspector. SequenceEqual needs the same length and the same order
    /// as tapTenkeyCount, so an answer with an extra or missing entry can never match.
    /// </summary>
    [SerializeField]
    protected int[] tenkeyAnswer;           //入力する数字を代入
    /// <summary>
    /// Set to true only by MatchTenkey, and nothing in this class sets it back to false.
    /// </summary>
    protected bool isTenkeyMatch;           //テンキー合ってるかどうか
    /// <summary>
    /// The number of JudgeEnableInput calls that only count up before input is enabled.
    /// </summary>
    [SerializeField]
    private int enableSetCount;              //入力したかどうか、テンキー運びカウント
    /// <summary>
    /// Counts from 0 up to enableSetCount in JudgeEnableInput, then stays at that value.
    /// </summary>
    protected int inputCount;						// 入力したかどうか、テンキー運びカウント


    /// <summary>
    /// Indexed by the digits that follow the BgLeavesShake prefix of the tapped collider's name in
    /// ShakeLeave.
    /// </summary>
    [SerializeField]
    private tk2dSprite[] bgLeavs;       //風で揺れる葉っぱ
    protected bool isOpenGrill;         //4面目だけど共通に使いたいので

    /// <summary>
    /// Invoked when the speech bubble is advanced, when the share popup is closed, and when
    /// EnableTwitterUI shows no popup. Every call site checks for null first, and this class only
    /// reads the field and never assigns it.
    /// </summary>
    protected System.Action ConverSation;   //会話

    /// <summary>
    /// These three fields hold each speaker's last random line index, so the same line is not
    /// picked twice in a row. They start at 0, so index 0 is also skipped on the first tap of each
    /// character.
    /// </summary>
    private  int preMomoSerifNo;            //もものランダムSerifの最後に言われたセリフを保持しておく。
    private int preUraSerifNo;              //うらのランダムSerifの最後に言われたセリフを保持しておく。
    private int preKinSerifNo;              //きんのランダムSerifの最後に言われたセリフを保持しておく。


    //クリア演出用
    protected int nowStage;                    //現在が７～９だから
    /// <summary>
    /// The suffix for the next クリアSerif key; ClearSerif raises it after each line.
    /// </summary>
    protected int clearSerifCount;              //クリア時のセリフ数指定
    protected bool isClearSerif;                //クリア時のセリフが言われたかどうか
    protected bool ClearFlag;                   //  結局クリア時の切り替わり演出に使ってるかどうか

    protected string sceneName;                 //文字列でシーン名保持しておく
    /// <summary>
    /// An Inspector value. 0 keeps the default room; any other value is passed to
    /// OptionalRroomToMove once the delayed SetStartRoom fires.
    /// </summary>
    [SerializeField] private int startRoom;     //開始時のルーム
    /// <summary>
    /// Read only in VillageRockSerif, where it chooses between the broken and intact rock lines;
    /// this class never sets it.
    /// </summary>
    protected bool isBrokenVillageRock;         //村の岩が壊されたかどうか実況中にのみ使用するよ・・。

    /// <summary>
    /// Awake runs before Start, so nowStage is ready for StartPerStage and for the delayed calls
    /// scheduled in Start.
    /// </summary>
    protected void Awake()
    {
        sceneName = MyAction.GetSceneName();
        try
        {
            // Drops the first two characters and parses the rest, so a scene named st12 gives 12.
            // A name shorter than two characters, or one with non-digits after them, throws; the
            // bare catch logs it and nowStage stays 0.
            nowStage = int.Parse(sceneName.Substring(2));
        }
        catch
        {
            Debug.Log("ステージ数を取得できなかったよ。通常のステージ外？");
        }

    }
    //全ステージ共通
    protected void  Start ()
    {
        //シングルトン
        flagManager = Singleton<FlagManager>.Instance;
        btnManager = Singleton<BtnManager>.Instance;
        serifManager = Singleton<SerifManager>.Instance;
        itemManager = Singleton<ItemManager>.Instance;
        uiManager = Singleton<UIManager>.Instance;
        stageManager = Singleton<StageManager>.Instance;
        playerAction = Singleton<PlayerAction>.Instance;
        // uiManager must already be resolved on the line above, because Social is read from it.
        social = uiManager.Social;

		// The per-stage setup hook, called only after every manager field above has been filled.
		// The base version does nothing.
		StartPerStage ();


        // Invoke calls the method by name a tenth of a second later than Start, and the extra 0.01
        // s makes SetStartRoom run before AnnounceTwitter. If either method is renamed without
        // changing its string, the call no longer happens.
        Invoke("SetStartRoom", 0.1f);
        Invoke("AnnounceTwitter", 0.11f);
	}
	protected virtual void StartPerStage(){}
    /// <summary>
    /// Shows the share popup on stages 7, 16 and 26, each with its own speaker, card image and
    /// screenshot file. It then calls InVailUIBtns while the popup is up.
    /// </summary>
    private void AnnounceTwitter()
    {
        // Skips the popup once either PlayerPrefs key, tweet or DoLine, holds the string true. Any
        // other stored value, or no value at all, lets the popup through.
        if (PlayerPrefs.GetString("tweet") == "true" || PlayerPrefs.GetString("DoLine") == "true") { return; }
        // These three stages use the Release font type. Other stages go through EnableTwitterUI
        // and SetTwitterUIImage, which use the nomal type.
        if (nowStage == 26 || nowStage == 7 || nowStage == 16)
        {
            uiManager.twitterUI.SetActive(true);
            if (nowStage == 7)
            {
                uiManager.SetTwitterSerif(UIManager.FontType.Release, "ura");
                uiManager.SetTwitterChara("ura");
                uiManager.TwitterCardImage("ura");
                // p_path names the screenshot file used for this stage's share.
                social.p_path = "SSName1.png";
            }
            else if (nowStage == 16)
            {
                uiManager.SetTwitterSerif(UIManager.FontType.Release, "kin");
                uiManager.SetTwitterChara("kin");
                uiManager.TwitterCardImage("kin");
                social.p_path = "SSName2.png";
            }
            else if (nowStage == 26)
            {
                uiManager.SetTwitterSerif(UIManager.FontType.Release, "momo");
                uiManager.SetTwitterChara("momo");
                uiManager.TwitterCardImage("momo");
                social.p_path = "SSName0.png";
            }
    
            // Reached for any of the three stages, after the speaker-specific setup above.
            btnManager.InVailUIBtns();
        }
    }
    /// <summary>
    /// Either shows the share popup or, when it does not, continues the stage conversation through
    /// ConverSation.
    /// </summary>
    protected void EnableTwitterUI()
    {
        // The same PlayerPrefs gate as AnnounceTwitter. Returning here also skips ConverSation, so
        // the conversation is not continued by this call.
        if (PlayerPrefs.GetString("tweet") == "true" || PlayerPrefs.GetString("DoLine") == "true") { return; }
        // The three stages already announced by AnnounceTwitter return here as well, so this
        // method never calls ConverSation for them.
        if (nowStage == 7 || nowStage == 16 || nowStage == 26)
        {
            return;
        }
        int _random = UnityEngine.Random.Range(0, 5);
        // The popup additionally requires nowStage to be 8 or more and not 20.
        if (_random == 7 && nowStage >= 8 && nowStage != 20)
        {
            uiManager.twitterUI.SetActive(true);
            SetTwitterUIImage();
            btnManager.InVailUIBtns();
        }
        else
        {
            // When the popup is not shown, the conversation delegate runs straight away if one is
            // set.
            if (ConverSation != null)
            {
                ConverSation();
            }
        }
    }
    /// <summary>
    /// Picks the speaker, text and card for the popup from nowStage's band. Together the three
    /// ranges cover every integer, so exactly one branch runs.
    /// </summary>
    private void SetTwitterUIImage()
    {
        if (nowStage >= 7 && nowStage <= 15)
        {
            uiManager.SetTwitterSerif(UIManager.FontType.nomal, "ura");
            uiManager.SetTwitterChara("ura");
            uiManager.TwitterCardImage("ura");
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            uiManager.SetTwitterSerif(UIManager.FontType.nomal, "kin");
            uiManager.SetTwitterChara("kin");
            uiManager.TwitterCardImage("kin");
        }
        else if (nowStage <= 6 || nowStage >= 25)
        {
            uiManager.SetTwitterSerif(UIManager.FontType.nomal, "momo");
            uiManager.SetTwitterChara("momo");
            uiManager.TwitterCardImage("momo");
        }
    }

    private void SetStartRoom()
    {
        //　通常は０
        if (startRoom == 0) return;

        // Moves from the current btnManager.stageState to startRoom; the check above makes room 0
        // a no-op.
        btnManager.OptionalRroomToMove(btnManager.stageState, startRoom);
    }
    //スタート時セリフ
    protected virtual void SetStartSerif()
    {  
        // 開始セリフ演出０ → セリフ０
        serifManager.SetText(serifManager.Serif["開始Serif" + startSerifCount.ToString()]);
        // The counter is advanced after reading, so the first call shows 開始Serif0, the next
        // 開始Serif1, and so on. Nothing in this class resets it.
        startSerifCount += 1;
    }



    /// <summary>
    /// //クリア時演出
    /// </summary>
    protected void StageClear()
    {
        // Locks the scene for the clear sequence. The fade object is switched on only if it is
        // inactive, the speech bubble and any open close-ups are closed, and the rate button is
        // hidden. Buttons are then disabled, defence is enabled and the item box is protected, all
        // before the save at the end.
        if (!uiManager.fadeAnime.ActiveSelf()) { uiManager.fadeAnime.gameObject.SetActive(true); }
        if (serifManager.words.activeSelf)
        {
            serifManager.words.SetActive(false);
        }
        // Each close-up is closed only when its flag says it is up; GimmicClose is passed false.
        if(btnManager.gimmicUpFlg){btnManager.GimmicClose(false);}
        if(btnManager.gimmicItemUpFlg){btnManager.GimmicItemClose();}
        uiManager.clearRateBtn.gameObject.SetActive(false);
        btnManager.InVaildBtns();
        btnManager.DisableBtns();
        btnManager.EnableDefence();
        itemManager.EnableItemBoxProtect();
        // The save is made after every locking step above.
        stageManager.Save();

    }

    //　各キャラクタークリックアクション
    public void CommonTouchAction(Transform _hit)
    {
             // Only one branch of this chain handles a name, and the order matters for the
             // Contains tests: a name containing Character_ is never tested for BgLeavesShake or
             // TenkeyBtn.
             if (_hit.name.Contains("Character_"))
             {
                 SetCharactorsRandomSerif(_hit);
             }
             else if (_hit.name == "OpenGrill")
             {
                 OpenGrill();
             }
             else if (_hit.name == "CloseGrill")
             {
                 CloseGrill();
             }
             else if (_hit.name.Contains("BgLeavesShake"))
             {
                 // Runs as a coroutine so the collider can be switched back on after the shake.
                 StartCoroutine(ShakeLeave(_hit));
             }
             else if (_hit.name.Contains("TenkeyBtn"))
             {
                 // Names containing TenkeyBtn are the up/down wheel buttons. The OK button's name,
                 // TenkeyOkBtn, does not contain TenkeyBtn, so it reaches its own branch below.
                 AudioController.Play("テンキーの音");
                 ChangeTenkeyNumber(_hit);
             }
             else if (_hit.name == "TenkeyOkBtn")
             {
                 AnswerCheckForTenkey();
             }
             else if (_hit.name == "BtnTwitterClose")
             {
                 // While the menu is open, the return leaves the whole method, so GimmicUpSerifs
                 // and TouchAction are skipped for this tap as well.
                 if (btnManager.menu.activeSelf){return;}
                 if (ConverSation != null){ConverSation();}
             }

        // Both calls run for every tap after the chain, including taps already handled above.
        // GimmicUpSerifs ignores names it does not know.
        GimmicUpSerifs(_hit.name);
        TouchAction(_hit);

    }

    /// <summary>
    /// The stage hook for taps; it runs after all of the shared handling.
    /// </summary>
    protected virtual void TouchAction(Transform _hit) { }

    /// <summary>
    /// テンキー変更
    /// </summary>
    /// <param name="_hit"> 変更するタグが入ってる</param>
    protected virtual void ChangeTenkeyNumber(Transform _hit)
    {
        //押したタグの番号をとる（この時点で配列は０が３なので注意）
        if (_hit.name.Contains("Up"))
        {
            // TenkeyBtnUp is 11 characters long, so a name such as TenkeyBtnUp2 gives wheel index
            // 2. int.Parse throws if anything other than digits follows.
            int _no = int.Parse(_hit.name.Substring(11));
            UpTenkeyNumber(_no);
        }
        else if (_hit.name.Contains("Down"))
        {
            // TenkeyBtnDown is 13 characters long, so TenkeyBtnDown0 gives index 0. Up is tested
            // first, and a name containing neither Up nor Down changes nothing.
            int _no = int.Parse(_hit.name.Substring(13));
            DownTenkeyNumber(_no);
        }
    }
    /// <summary>
    /// 値を足す実際の値入れ替え
    /// </summary>
    protected virtual  void UpTenkeyNumber(int _no)
    {
        tapTenkeyCount[_no]++;  //先ずその位置の値を足して
        // From digit 9 the increment gives 10, which wraps to 0 and shows sprite tenkey_n_0. The
        // wrap relies on the value starting in the 0–9 range.
        if (tapTenkeyCount[_no] == 10)  //９を超えると
        {
            tapTenkeyCount[_no] = 0;    //0に戻す
        }
        tenkeyNumber[_no].SetSprite("tenkey_n_" + tapTenkeyCount[_no]);   //セットスプライト。ここの数字は現在の位置を指してるのかな

    }
    /// <summary>
    /// 値を減らす際の値入れ替え
    /// </summary>
    /// <param name="_no">配列の添字</param>
    protected virtual  void DownTenkeyNumber(int _no)
    {
        tapTenkeyCount[_no]--;  //値引いて
        // From 0 the decrement gives -1, which becomes 9 and shows tenkey_n_9.
        if (tapTenkeyCount[_no] == -1)  //−１になると
        {
            tapTenkeyCount[_no] = 9;    //9を代入
        }
        tenkeyNumber[_no].SetSprite("tenkey_n_" + tapTenkeyCount[_no]);   //セットスプライト
    }

    /// <summary>
    ///  テンキー入力後、指定場所と同じかどうか
    /// </summary>
    protected virtual void AnswerCheckForTenkey()
    {
        //　ここのtenkeyAns　はシリアライズで各お題の場所あわせを指定
        if (Enumerable.SequenceEqual(tenkeyAnswer, tapTenkeyCount))
        {
            // SequenceEqual is true only for equal lengths with equal digits at every position.
            // For example, answer {3,1,4} matches taps {3,1,4} but not {4,1,3}.
            MatchTenkey();
        }
        else
        {
            // The coroutine is started by its string name, so a subclass override named
            // UnMatcTenkey is the one that runs. The string must match the method name exactly.
            StartCoroutine("UnMatcTenkey");
        }
    }

    /// <summary>
    /// Plays the correct-answer sound, shows lamp 1 and the 正解 line, and sets isTenkeyMatch. It
    /// leaves the tenkey buttons active; TenkeyInVail is a separate call.
    /// </summary>
    protected virtual void MatchTenkey()
    {
        AudioController.Play("正解音");
        tenkeyLamp[1].Show();
        serifManager.SetText(serifManager.Serif["正解"]);
        isTenkeyMatch = true;
    }
    /// <summary>
    /// Disables the colliders of the OK button and of each up/down button, skipping null slots. The
    /// loop bound comes from tenkeyUpBtn alone.
    /// </summary>
    protected virtual void TenkeyInVail()
    {
        if (tenkeyOkBtn != null)
        {
			tenkeyOkBtn.InVailCollider();
        }
        for (int i = 0; i < tenkeyUpBtn.Length; i++)
        {
            if (tenkeyUpBtn[i] != null)
            {
				tenkeyUpBtn[i].InVailCollider();
            }
            if (tenkeyDownBtn[i] != null)
            {
				tenkeyDownBtn[i].InVailCollider();
            }
        }
    }
    /// <summary>
    /// The current bubble text is captured before it is replaced, so whatever line was showing
    /// before the wrong answer comes back after 0.8 s.
    /// </summary>
    protected virtual IEnumerator UnMatcTenkey()
    {
        AudioController.Play("不正解音");
        string pretext = serifManager.wordsText.text;
        serifManager.SetText(serifManager.Serif["不正解"]);
        // EnableDefence and DisableDefece bracket the 0.8 s lamp flash.
        btnManager.EnableDefence();
        tenkeyLamp[0].Show();
        yield return new WaitForSeconds(0.8f);
        tenkeyLamp[0].Hide();
        btnManager.DisableDefece();
        serifManager.SetText(pretext);
    }

    /// <summary>
    /// With enableSetCount 2, the first two calls raise inputCount to 1 and then 2, and the third
    /// finds them equal and calls EnableInput. Later calls keep calling EnableInput because the
    /// count no longer changes. With 0, the very first call enables input.
    /// </summary>
    protected virtual void JudgeEnableInput()
    {
        if (inputCount == enableSetCount)
        {
            uiManager.EnableInput();
        }
        else
        {
            inputCount += 1;
        }
    }
    /// <summary>
    /// BgLeavesShake is 13 characters long, so BgLeavesShake2 gives index 2, which plays
    /// BgLeaveShake1; every other index plays BgLeaveShake.
    /// </summary>
    IEnumerator ShakeLeave(Transform _hit)
    {
        AudioController.Play("デフォルト_木を揺らす");
        int no = int.Parse(_hit.name.Substring(13));
        // The collider stays off for the 1.2 s shake, so repeated taps on the same leaves are
        // ignored until it is switched back on.
        _hit.InVailCollider();
        if (no == 2){bgLeavs[no].animation.Play("BgLeaveShake1");}
        else {bgLeavs[no].animation.Play("BgLeaveShake");}
        
        yield return new WaitForSeconds(1.2f);
        _hit.VailCollider();
    }

    /// <summary>
    /// grillCover[0] is shown while the grill is closed and grillCover[1] while it is open.
    /// OpenGrill and CloseGrill both set isOpenGrill to match.
    /// </summary>
    protected virtual void OpenGrill()
    {
        isOpenGrill = true;
        grillCover[0].SetActive(false);
        grillCover[1].SetActive(true);
    }
    protected virtual void CloseGrill()
    {
        isOpenGrill = false;
        grillCover[0].SetActive(true);
        grillCover[1].SetActive(false);
    }

    /// <summary>
    /// Maps a close-up object name to its description line by exact match. CommonTouchAction calls
    /// this for every hit, so most names fall through to default and do nothing.
    /// </summary>
    public void GimmicUpSerifs(string _name)
    {
        switch (_name)
        {
            case "Gimmic_UpInduction":
                InductionSerif();
                break;
            case "Gimmic_UpWay":
                WaySerif();
                break;
            case "Gimmic_UpGrill":
                GrillSerif();
                break;
            case "Gimmic_UpKettle":
                RiceCookerSerif();
                break;
            case "Gimmic_UpBoard":
                BoardSerif();
                break;
            case "Gimmic_UpField":
                FieldSerif();
                break;
            case "Gimmic_UpDemon":  //鬼たちすみか
                MountainSerif();
                break;
            case "Gimmic_UpAnimal":  //桃太郎のペット
                MomoPetsSerif();
                break;
            case "Gimmic_UpRock":
                RockSerif();
                break;
            case "Gimmic_UpDriftWood":
                DriftWoodSerif();
                break;
            case "Gimmic_UpStone":
                StepStoneSerif();
                break;
            case "Gimmic_UpFishs":
                FishSerif();
                break;
            case "Gimmic_UpRiver":
                ReverSerif();
                break;
            case "Gimmic_UpBackTree":        //うら１面共通

                BushSerif();
                break;
            case "Gimmic_UpBrokenTree":      //うら１面

                BrokenTreeSerif();
                break;
            case "Gimmic_UpForestRock":      //うら１面

                ForestRockSerif();
                break;
            case "Gimmic_UpGrass":    //うら１面

                GrassSerif();
                break;
            case "Gimmic_UpStamp":           //うら１面

                StampSerif();
                break;
            case "Gimmic_UpTenkey":          //うら２面

                TenkeySerif();
                break;
            case "Gimmic_UpBoxTenkey":       //うら２面

                BoxTenkeySerif();
                break;
            case "Gimmic_UpWoodBox":
                WoodBoxSerif();
                break;
            case "Gimmic_UpHint":                //うら２面

                MoutainUpHintSerif();
                break;
            case "Gimmic_UpBottle":              //うら２面

                SaltBottleSerif();
                break;
            case "Gimmic_UpZenmai":              //うら共通

                ZenmaiSerif();
                break;
            case "Gimmic_UpMash":            //うら

                MashSerif();
                break;
            case "Gimmic_UpVillageRock":     //うら

                VillageRockSerif();
                break;
            case "Gimmic_UpToolBox":                 //きん

                St17ToolBoxSerif();
                break;
            case "Gimmic_UpInsect":          //きん

                St17BushInsectSerif();
                break;
            case "Gimmic_UpItemBox":         //きん

                St18ZoomItemBoxSerif();
                break;
            case "Gimmic_UpTreeBoard":           //きん

                St21TreeBoardSerif();
                break;
            case "Gimmic_UpOni":                 //きん

                St22OniSerif();
                break;
            case "Gimmic_UpWheels":          //きん

                St22WheelSerif();
                break;
            case "Gimmic_UpCuttingStamp":            //きん

                St23StampSerif();
                break;
            case "Gimmic_UpMiniBoard":               //ＳＴ25共通

                St25MiniBoardSerif();
                break;
            case "Gimmic_UpBigMash":         //ＳＴ26共通

                St26MashSerif();
                break;
            case "Gimmic_UpMiniRock":                //ＳＴ26

                St26MiniRockSerif();
                break;
            case "Gimmic_UpPeach":           //ｓｔ30うら

                St30PeachSerif();
                break;
            case "Gimmic_UpTramp":           //st30きん

                St30TrampSerif();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// アイテムアップの説明Serif
    /// </summary>
    /// <param name="_name"></param>
    public void ItemUpSerifs(string _name)
    {
        // Exact item names are matched first. Numbered variants that are not listed go to the
        // Contains tests in default.
        switch (_name)
        {
            case "scoop":
                ScoopSerif();
                break;
            case "match":           //うら
                MatchSerif();
                break;
            case "onigiri":
                OnigiriSerif();
                break;
            case "scope":
                HandScoopSerif();
                break;
            case "hammer":
                HummerSerif();
                break;
            case "seed":
                SeedSerif();
                break;
            // All three shell colours share one line, as do the three symbol items below.
            case "shell_yellow":
            case "shell_white":
            case "shell_pink":
                ShellSerif();
                break;
            case "symbol_den_1":
            case "symbol_gar_1":
            case "symbol_big_1":
                SymbolSerif();
                break;
            case "Itemfish":
                BoilFishSerif();
                break;
            case "st9_memo":
                HintMemoSerif();
                break;
            case "st9_salt":
                SaltSerif();
                break;
            case "st10_knif_1":
                RustyKinfeSerif();
                break;
            case "st10_knif_2":
                GrindKinfeSerif();
                break;
            case "st10_zenmai":
                St10ItemZenmaiSerif();
                break;
            case "st11_asari":
                AsariSerif();
                break;
            case "st12_memo":
                St12MemoSerif();
                break;
            case "st12_scissors":
                St12ScissorSerif();
                break;
            case "st12_cheese":
                CheeseSerif();
                break;
            case "st13_toufu":
                TofuSerif();
                break;
            case "st14_stick":
                StickSerif();
                break;
            case "st14_memo":
                St14MemoSerif();
                break;
            case "st14_potato_1":
                PotetoSerif();
                break;
            case "st14_potato_2":
                BornPotetoerif();
                break;
            case "st15_bottle_1":
                St15BottleSerif();
                break;
            case "st15_wakame":
                St15WakameSerif();
                break;  //ここまでうらステ９～１６
            case "st16_ink":
                //きんステ
                St16InkSerif();
                break;
            case "st16_leaves_ss":
                St16LeaveSerif();
                break;
            case "st16_sango":
                St16SangoSerif();
                break;
            case "st16_rope":
                St16RopeSerif();
                break;
            case "st17_glass":
                St17GlassSerif();
                break;
            case "st18_needle":
                St18ZoomNeedleSerif();
                break;
            case "st18_sao":
                St18ZoomSaoSerif();
                break;
            case "st18_rain_boots":
                St18ZoomRainBootsSerif();
                break;
            case "st18_boad":
                St18ZoomBoardSerif();
                break;
            case "st19_box_ss":
                St19ZoomBoxSerif();
                break;
            case "st19_cloth":
                St19ZoomClothSerif();
                break;
            case "st20_needle":
            case "st20_compass":
                St20CompassSerif();
                break;
            case "st20_purse":
                St20PurseSerif();
                break;
            case "st20_dango":
                St20DangoSerif();
                break;
            case "st21_ono":
                St21AxeSerif();
                break;
            case "st21_handle":
                St21HandleSerif();
                break;
            case "st22_box":
                St22CartSerif();
                break;
            case "st22_screw":
                St22ScrewSerif();
                break;
            case "st23_needle":
                St23ItemNeedleSerif();
                break;
            case "st30_nailpull" /*金槌*/ :
                // This item produces a line only on stage 23; on any other stage it shows nothing.
                if (nowStage == 23)
                {
                    St23ItemHummerSerif();
                }
                break;
            case "st24_stick":
                St24ItemStickSerif();
                break;
            case "st24_anchor_2":
                St24ItemAncherSerif();
                break;
            case "st25_kuri_1":
                St25ItemKuriSerif();
                break;
            case "st25_boad_2":
                St25ItemMiniBoardSerif();
                break;
            case "st26_carrots":
                St26CarrotSerif();
                break;
            case "st27_powder":
                St27PowderSerif();
                break;
            case "st27_kaki":
                St27KakiSerif();
                break;
            case "st28_honey":
                St28HoneySerif();
                break;
            case "furui_ss":
                St29FuruiSerif();
                break;
            case "st29_cookie":
                St29CookieSerif();
                break;
            case "st30_canned":
                St30CannedSerif(); break;

            default:
                // Contains covers numbered variants such as st22_wheel_3 or st29_key_1. The first
                // matching test wins, and an unknown name does nothing.
                if (_name.Contains("st13_memo_"))
                {
                    St13MemoSerif();
                }
                else if (_name.Contains("st22_wheel_"))
                {
                    St22ItemWheelSerif();
                }
                else if (_name.Contains("st28_watering_"))
                {
                    St28WateringSerif();
                }
                else if (_name.Contains("st29_key_"))
                {
                    St29KeySerif();
                }
                break;
        }
    }

    /// <summary>
    /// Handles taps on 2D colliders: the speech bubble and the dialog buttons. Like
    /// CommonTouchAction, it always finishes by calling the stage hook TouchAction2D.
    /// </summary>
    public void CommonTouchAction2D(Transform _2Dhit)
    {

        //吹き出しのクリック押下
        if (_2Dhit.name == "WordsAdbance")
        {
            // Tapping the bubble advances whatever conversation the stage has assigned.
            if (ConverSation != null)
            {
                ConverSation();
            }
        }
        else if (_2Dhit.name == "DontInput")
        {
            // Shows a short "not yet" line for 0.8 s; see DontInputSerif.
            StartCoroutine(DontInputSerif());
        }

        else if (_2Dhit.name == "WordsClose")
        {
           // All three close buttons re-enable clearRateBtn through Vaild.
           uiManager.clearRateBtn.Vaild();
        }
        else if (_2Dhit.name == "BtnClose")
        {
            uiManager.clearRateBtn.Vaild();
        }
        else if (_2Dhit.name == "BtnClose2")
        {
            uiManager.clearRateBtn.Vaild();
        }
        TouchAction2D(_2Dhit);
       }
	protected virtual void TouchAction2D(Transform _hit){}
    #region ギミックアップのセリフ
    /// <summary>
    /// The speaker and key come from nowStage. 6 or below, or 25 and above, is momo with スマホUp0;
    /// 7–15 is ura with スマホUp1; 16–24 is kin with スマホUp2. The bands cover every stage.
    /// </summary>
    void InductionSerif()
    {
        print("testrfsagfdadf;amd;fa;lmf;alkf;alf");
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
            serifManager.SetText(serifManager.Serif["スマホUp0"]);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetCharacter("ura", 1);
            serifManager.SetText(serifManager.Serif["スマホUp1"]);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetCharacter("kin", 1);
            serifManager.SetText(serifManager.Serif["スマホUp2"]);
        }
    }

    /// <summary>
    /// Character_ is 10 characters long, so Character_ura gives ura. Any other suffix plays the
    /// sound but shows no line.
    /// </summary>
    private void SetCharactorsRandomSerif(Transform _hit)
    {
        AudioController.Play("アイテムゲット_アイテムアップ");
        if (_hit.name.Substring(10) == "momo")
        {
            MomoSerif();
        }
        else if (_hit.name.Substring(10) == "ura")
        {
            UraSerif();
        }
        else if (_hit.name.Substring(10) == "kin")
        {
            KinSerif();
        }
    }

    /// <summary>
    /// Range(0,3) gives 0, 1 or 2, and a roll equal to the last index calls the method again until
    /// it differs. For example, with last 1, a roll of 1 re-rolls to 2, which is stored and shows
    /// もも ランダム2.
    /// </summary>
    protected virtual void MomoSerif()
    {
        int _no = UnityEngine.Random.Range(0, 3);
        if (_no == preMomoSerifNo)
        {
            MomoSerif();
            return;
        }
        preMomoSerifNo = _no;
        serifManager.EnableUpSerif(serifManager.Serif["もも" + "ランダム" + _no], "momo");
    }
    /// <summary>
    /// Uses the same re-roll as MomoSerif on its own last index. SetUra runs after EnableUpSerif.
    /// </summary>
    protected virtual void UraSerif()
    {
        int _no = UnityEngine.Random.Range(0, 3);
        if (_no == preUraSerifNo)
        {
            UraSerif();
            return;
        }
        preUraSerifNo = _no;
        serifManager.EnableUpSerif(serifManager.Serif["うら" + "ランダム" + _no], "momo");
        serifManager.SetUra();
    }
    /// <summary>
    /// Uses the same re-roll on preKinSerifNo. SetKin runs after EnableUpSerif.
    /// </summary>
    protected virtual void KinSerif()
    {
        int _no = UnityEngine.Random.Range(0, 3);
        if (_no == preKinSerifNo)
        {
            KinSerif();
            return;
        }
        preKinSerifNo = _no;
        serifManager.EnableUpSerif(serifManager.Serif["きん" + "ランダム" + _no], "momo");
        serifManager.SetKin();
    }

    /// <summary>
    /// Shows クリアSerif0, then クリアSerif1, and so on, one line per call, with kaede passed to
    /// EnableUpSerif.
    /// </summary>
    protected virtual void ClearSerif()
    {
        serifManager.EnableUpSerif(serifManager.Serif["クリアSerif" + clearSerifCount.ToString()], "kaede");
        clearSerifCount++;
    }

    /// <summary>
    /// A lighter wrong-answer reply than UnMatcTenkey, with no sound or lamp. The previous text is
    /// restored before the defence is lifted.
    /// </summary>
    protected virtual IEnumerator SetUnMatchSerif()
    {
        string pretext = serifManager.wordsText.text;
        btnManager.EnableDefence();
        serifManager.SetText("違うみたい・・・");
        yield return new WaitForSeconds(0.8f);
        serifManager.SetText(pretext);
        btnManager.DisableDefece();
    }

    /// <summary>
    /// SetText comes before SetCharacter here, the reverse of InductionSerif; the stage bands are
    /// the same.
    /// </summary>
    protected virtual void GrillSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("何かを焼くところみたいね。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("うわーピザが焼けそうだね。");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("釜戸のようね・・。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    /// <summary>
    /// Each band has its own wording; stages outside 1–24 use the momo branch through the
    /// 25-and-above test.
    /// </summary>
    protected virtual void WaySerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("なにかあるかしら。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("何かないかなー？");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("何かないかしら？");
            serifManager.SetCharacter("kin", 1);
        }
    }

    /// <summary>
    /// Reached from Gimmic_UpKettle.
    /// </summary>
    void RiceCookerSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("お釜のようね。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("これって昔の炊飯器だね！");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("お釜だわ。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    /// <summary>
    /// The kin line contains a \n, so it shows on two lines in the bubble.
    /// </summary>
    protected virtual void FieldSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("畑だわ。何か作られているのかしら？");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("何か育てているのかな・・？");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("鬼たちが何か\n育てていたのかしら？");
            serifManager.SetCharacter("kin", 1);
        }
    }

    protected virtual void BoardSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("何か書かれているかしら？");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("何か書かれているかな？");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("何か書かれているかしら？");
            serifManager.SetCharacter("kin", 1);
        }
    }

    /// <summary>
    /// Reached from Gimmic_UpDemon and not virtual, so stages cannot replace this line.
    /// </summary>
    void MountainSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("鬼たちが住んでいた岩山が\n見えているわ。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("ももちゃんにやっつけられたから\nすっかり元気がなくなってる\nみたいだね♪");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("桃子のせいですっかり\n元気ないわね・・。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    /// <summary>
    /// Speaks only when nowStage is 6 or below, and sets no character. On later stages the tap
    /// shows nothing new.
    /// </summary>
    protected void MoutainUpHintSerif()
    {
        if (nowStage <= 6)
        {
            serifManager.SetText("何のマークかしら？");
        }
    }

    /// <summary>
    /// Has no branch for stages 6 or below, so there the bubble is left as it was. Stage 25 and
    /// above uses momo.
    /// </summary>
    protected virtual void MomoPetsSerif()
    {

        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("ももちゃんのペットだ。\nかわいいー！");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("桃子のペットだわ。");
            serifManager.SetCharacter("kin", 1);
        }
        else if (nowStage >= 25)
        {
            serifManager.SetText("もう勝手にいっちゃだめよ。");
            serifManager.SetCharacter("momo", 1);
        }

    }

    /// <summary>
    /// Reached from Gimmic_UpRock; it is not virtual.
    /// </summary>
    void RockSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("岩があるわ。きれいな水ね。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("岩があるね。お水も綺麗！");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("岩があるわ。水が綺麗ね。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    void DriftWoodSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("木のようね。なんだかボロボロだわ。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("木みたいだね。ボロボロだー。");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("木があるわ。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    /// <summary>
    /// Reached from Gimmic_UpStone.
    /// </summary>
    protected virtual void StepStoneSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("これを使って渡るのね♪");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("ここを渡れば濡れないね♪");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("足場のようね。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    protected virtual void FishSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("魚が泳いでる！");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("魚がいるよっ！");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("魚がいるわ。おいしそうね。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    protected virtual void ReverSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("水が気持ちよさそうね♪♪");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("お水が綺麗だなー。");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("お水が綺麗だわ。");
            serifManager.SetCharacter("kin", 1);
        }
    }
    void BrokenTreeSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("大きな木ね。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("大きい木！");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("大きな木ね。");
            serifManager.SetCharacter("kin", 1);
        }
    }
    /// <summary>
    /// Reached from Gimmic_UpBackTree.
    /// </summary>
    protected virtual void  BushSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("木や草に囲まれている場所みたいね。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("木も草もいっぱいだね。");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("沢山木があるわね。\n以外と緑も沢山あるわ。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    /// <summary>
    /// Reached from Gimmic_UpStamp; Gimmic_UpCuttingStamp goes to St23StampSerif instead.
    /// </summary>
    protected virtual void StampSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("大きな切り株ね。休憩に使えそうね♪");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("わーい。\n椅子みたいな切り株！");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("大きな切り株ね・・。");
            serifManager.SetCharacter("kin", 1);
        }
    }
    void ForestRockSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("岩だわ。何かあるかしら？");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("岩があるよ。");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("岩があるわ。");
            serifManager.SetCharacter("kin", 1);
        }
    }

    protected virtual void GrassSerif()
    {
        if (nowStage <= 6 || nowStage >= 25)
        {
            serifManager.SetText("地面にも沢山草が生えているわね。");
            serifManager.SetCharacter("momo", 1);
        }
        else if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetText("草がいっぱいで\n足がちくちくするよー。");
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetText("草ばっかりで\n歩きにくいところね・・。");
            serifManager.SetCharacter("kin", 1);
        }
    }
    /// <summary>
    /// The 箱 text is set for every stage, but the speaker changes only from stage 7 up, so stages 6
    /// or below keep the current character.
    /// </summary>
    protected virtual void BoxTenkeySerif()
    {
        serifManager.SetText(serifManager.Serif["箱"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetCharacter("ura", 1);
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetCharacter("kin", 1);
        }
        else if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    /// <summary>
    /// Uses the same save-show-restore pattern as UnMatcTenkey, with a fixed line. The ura test is
    /// a separate if, but its range does not overlap the kin and momo tests, so at most one speaker
    /// is set.
    /// </summary>
    protected virtual IEnumerator DontInputSerif()
    {
        btnManager.EnableDefence();
        string preText = serifManager.wordsText.text;
        serifManager.SetText("まだ入力できないみたい。");
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetCharacter("ura", 1);
        }

        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetCharacter("kin", 1);
        }
        else if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }


        yield return new WaitForSeconds(0.8f);
        serifManager.SetText(preText);
        btnManager.DisableDefece();
    }
    /// <summary>
    /// Sets the text only, with no stage or speaker check.
    /// </summary>
    protected virtual void WoodBoxSerif()
    {
        serifManager.SetText(serifManager.Serif["木箱"]);
    }
    /// <summary>
    /// The text comes from the Serif table for every stage, but SetUra is called only on 7–15. The
    /// ura item lines below follow this same shape.
    /// </summary>
    protected virtual void SaltBottleSerif()
    {
        serifManager.SetText(serifManager.Serif["塩瓶"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void MashSerif()
    {
        serifManager.SetText(serifManager.Serif["きのこ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    /// <summary>
    /// isBrokenVillageRock chooses 崩れた村の岩アップ over 村の岩アップ.
    /// </summary>
    protected virtual void VillageRockSerif()
    {   //st10用
        if (isBrokenVillageRock)
        {
            serifManager.SetText(serifManager.Serif["崩れた村の岩アップ"]);
        }
        else
        {
            serifManager.SetText(serifManager.Serif["村の岩アップ"]);
        }
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    void St14FishSerif()
    {
        serifManager.SetText(serifManager.Serif["魚"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    /// <summary>
    /// Not virtual, so stages cannot replace it. The kin lines follow the same shape, with SetKin
    /// on 16–24.
    /// </summary>
    protected void St17BushInsectSerif()
    {
        serifManager.SetText(serifManager.Serif["森の茂み虫眼鏡付"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St21TreeBoardSerif()
    {
        serifManager.SetText(serifManager.Serif["木の看板"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St22GetWheelSerif()
    {
        serifManager.SetText(serifManager.Serif["車輪"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St22OniSerif()
    {
        serifManager.SetText(serifManager.Serif["子鬼"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St22WheelSerif()
    {
        serifManager.SetText(serifManager.Serif["取りたい車輪"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St23StampSerif()
    {
        serifManager.SetText(serifManager.Serif["切り株"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    /// <summary>
    /// From stage 25 the speaker is set to momo through SetCharacter with 1; below 25 only the text
    /// changes.
    /// </summary>
    protected virtual void St25MiniBoardSerif()
    {
        serifManager.SetText(serifManager.Serif["刺さった板"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St26MashSerif()
    {
        serifManager.SetText(serifManager.Serif["きのこアップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St26MiniRockSerif()
    {
        serifManager.SetText(serifManager.Serif["岩アップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St30PeachSerif()
    {
        serifManager.SetText(serifManager.Serif["桃アップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St30TrampSerif()
    {
        serifManager.SetText(serifManager.Serif["トランプアップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    #endregion
    #region アイテムアップのセリフ
    /// <summary>
    /// Literal text with no speaker call.
    /// </summary>
    protected virtual void ScoopSerif()
    {
        serifManager.SetText("スコップだわ。\n何かに使えるかな？");
    }
    protected virtual void PumpkinSerif()
    {
        serifManager.SetText("カボチャを見つけたわ！");
    }

    /// <summary>
    /// No stage check here, and the speaker is not set.
    /// </summary>
    protected virtual void MatchSerif()
    {
        serifManager.SetText(serifManager.Serif["マッチ"]);
    }

    protected virtual void OnigiriSerif()
    {
        serifManager.SetText(serifManager.Serif["おにぎり"]);
    }
    /// <summary>
    /// Unlike the one-band methods, the else gives momo to every stage outside 7–24, including 6 or
    /// below.
    /// </summary>
    protected virtual void TenkeySerif()
    {
        serifManager.SetText(serifManager.Serif["テンキー"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
        else if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetCharacter("kin", 1);
        }
        else
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void HandScoopSerif()
    {
        serifManager.SetText(serifManager.Serif["望遠鏡"]);
    }

    protected virtual void HummerSerif()
    {
        serifManager.SetText(serifManager.Serif["ハンマー"]);
    }

    protected virtual void SeedSerif()
    {
        serifManager.SetText(serifManager.Serif["ひまわりの種"]);
    }
    protected virtual void CornSerif()
    {
        serifManager.SetText(serifManager.Serif["もろこし"]);
    }
    /// <summary>
    /// Shared by all three shell colours in ItemUpSerifs.
    /// </summary>
    protected virtual void ShellSerif()
    {
        serifManager.SetText(serifManager.Serif["貝"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    /// <summary>
    /// Shared by all three symbol items in ItemUpSerifs.
    /// </summary>
    protected virtual void SymbolSerif()
    {
        serifManager.SetText(serifManager.Serif["ブロック"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }

    protected virtual void BoilFishSerif()
    {
        serifManager.SetText(serifManager.Serif["焼き魚"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void HintMemoSerif()
    {
        serifManager.SetText(serifManager.Serif["ヒントメモ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void SaltSerif()
    {
        serifManager.SetText(serifManager.Serif["塩"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }

    protected virtual void RustyKinfeSerif()
    {
        serifManager.SetText(serifManager.Serif["錆びたナイフ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void GrindKinfeSerif()
    {
        serifManager.SetText(serifManager.Serif["研がれたナイフ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void ZenmaiSerif()
    {
        serifManager.SetText(serifManager.Serif["生えてるゼンマイ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    /// <summary>
    /// The picked zenmai item; the growing one is ZenmaiSerif, which reads a different key.
    /// </summary>
    protected virtual void St10ItemZenmaiSerif()
    {
        serifManager.SetText(serifManager.Serif["摘んだゼンマイ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void AsariSerif()
    {
        serifManager.SetText(serifManager.Serif["あさり"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void St12MemoSerif()
    {
        serifManager.SetText(serifManager.Serif["メモ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void St12ScissorSerif()
    {
        serifManager.SetText(serifManager.Serif["ハサミ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void CheeseSerif()
    {
        serifManager.SetText(serifManager.Serif["チーズ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    /// <summary>
    /// Reached for any item name containing st13_memo_.
    /// </summary>
    protected virtual void St13MemoSerif()
    {
        serifManager.SetText(serifManager.Serif["st13メモ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void TofuSerif()
    {
        serifManager.SetText(serifManager.Serif["豆腐"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void StickSerif()
    {
        serifManager.SetText(serifManager.Serif["棍棒"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void St14MemoSerif()
    {
        serifManager.SetText(serifManager.Serif["st14メモ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void PotetoSerif()
    {
        serifManager.SetText(serifManager.Serif["焼けていない芋"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void BornPotetoerif()
    {
        serifManager.SetText(serifManager.Serif["焼き芋"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void St15BottleSerif()
    {
        serifManager.SetText(serifManager.Serif["瓶"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void St15WakameSerif()
    {
        serifManager.SetText(serifManager.Serif["わかめ"]);
        if (nowStage >= 7 && nowStage <= 15)
        {
            serifManager.SetUra();
        }
    }
    protected virtual void St16InkSerif()
    {
        serifManager.SetText(serifManager.Serif["インク"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St16LeaveSerif()
    {
        serifManager.SetText(serifManager.Serif["葉っぱ"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St16SangoSerif()
    {
        serifManager.SetText(serifManager.Serif["サンゴ"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St16RopeSerif()
    {
        serifManager.SetText(serifManager.Serif["ロープ"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St17GlassSerif()
    {
        serifManager.SetText(serifManager.Serif["虫眼鏡"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St17InsectSerif()
    {
        serifManager.SetText(serifManager.Serif["虫"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St17ToolBoxSerif()
    {
        serifManager.SetText(serifManager.Serif["工具箱"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St17ZoomBushSerif()
    {
        serifManager.SetText(serifManager.Serif["森の茂み虫眼鏡付"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St18ZoomSaoSerif()
    {
        serifManager.SetText(serifManager.Serif["釣竿"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St18ZoomItemBoxSerif()
    {
        serifManager.SetText(serifManager.Serif["竿箱"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St18ZoomNeedleSerif()
    {
        serifManager.SetText(serifManager.Serif["針"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    /// <summary>
    /// Uses SetCharacter with kin and 2 rather than SetKin; St19ZoomBoxSerif does the same.
    /// </summary>
    protected virtual void St18ZoomRainBootsSerif()
    {
        serifManager.SetText(serifManager.Serif["長靴"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetCharacter("kin", 2);
        }
    }
    protected virtual void St18ZoomBoardSerif()
    {
        serifManager.SetText(serifManager.Serif["板"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St19ZoomBoxSerif()
    {
        serifManager.SetText(serifManager.Serif["箱"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetCharacter("kin", 2);
        }
    }
    protected virtual void St19ZoomClothSerif()
    {
        serifManager.SetText(serifManager.Serif["布"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    /// <summary>
    /// Both st20_needle and st20_compass lead here.
    /// </summary>
    protected virtual void St20CompassSerif()
    {
        serifManager.SetText(serifManager.Serif["コンパス"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St20PurseSerif()
    {
        serifManager.SetText(serifManager.Serif["巾着袋"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St20DangoSerif()
    {
        serifManager.SetText(serifManager.Serif["きびだんご"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St21AxeSerif()
    {
        serifManager.SetText(serifManager.Serif["斧"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St21HandleSerif()
    {
        serifManager.SetText(serifManager.Serif["ハンドル"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St22CartSerif()
    {
        serifManager.SetText(serifManager.Serif["車輪なし荷車"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St22ScrewSerif()
    {
        serifManager.SetText(serifManager.Serif["重いスクリュー"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    /// <summary>
    /// Reached through the st22_wheel_ Contains test, so every numbered wheel shares the 車輪 line.
    /// </summary>
    protected virtual void St22ItemWheelSerif()
    {
        serifManager.SetText(serifManager.Serif["車輪"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St23ItemNeedleSerif()
    {
        serifManager.SetText(serifManager.Serif["釘"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    /// <summary>
    /// Called only from the st30_nailpull case, and only on stage 23, so the kin check always holds
    /// when it runs.
    /// </summary>
    protected virtual void St23ItemHummerSerif()
    {
        serifManager.SetText(serifManager.Serif["金槌"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St24ItemStickSerif()
    {
        serifManager.SetText(serifManager.Serif["棒アップ"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St24ItemAncherSerif()
    {
        serifManager.SetText(serifManager.Serif["碇"]);
        if (nowStage >= 16 && nowStage <= 24)
        {
            serifManager.SetKin();
        }
    }
    protected virtual void St25ItemMiniBoardSerif()
    {
        serifManager.SetText(serifManager.Serif["抜けた板"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    /// <summary>
    /// Passes momo with 2 as the second argument, where the other momo item lines pass 1.
    /// </summary>
    protected virtual void St25ItemKuriSerif()
    {
        serifManager.SetText(serifManager.Serif["イガイガ栗"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 2);
        }
    }
    protected virtual void St26CarrotSerif()
    {
        serifManager.SetText(serifManager.Serif["にんじんアップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St27PowderSerif()
    {
        serifManager.SetText(serifManager.Serif["粉アップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St27KakiSerif()
    {
        serifManager.SetText(serifManager.Serif["柿アップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    /// <summary>
    /// Reached for any item name containing st28_watering_.
    /// </summary>
    protected virtual void St28WateringSerif()
    {
        serifManager.SetText(serifManager.Serif["ジョウロアップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St28HoneySerif()
    {
        serifManager.SetText(serifManager.Serif["はちみつアップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St29FuruiSerif()
    {
        serifManager.SetText(serifManager.Serif["ふるいアップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    /// <summary>
    /// Reached for any item name containing st29_key_.
    /// </summary>
    protected virtual void St29KeySerif()
    {
        serifManager.SetText(serifManager.Serif["鍵アップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    protected virtual void St29CookieSerif()
    {
        serifManager.SetText(serifManager.Serif["クッキーアップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
    /// <summary>
    /// Reached for st30_canned. The text is set for every stage, and momo only from stage 25.
    /// </summary>
    protected virtual void St30CannedSerif()
    {
        serifManager.SetText(serifManager.Serif["桃缶詰アップ"]);
        if (nowStage >= 25)
        {
            serifManager.SetCharacter("momo", 1);
        }
    }
	#endregion
}
