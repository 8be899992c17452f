/*
 * Runs the game's conversation window, which has two modes. EnableSerif and DisableSerif drive the
 * scripted conversation, marked by the 会話 entry in FlagManager. EnableUpSerif and DisableUpSerif
 * drive a plain text popup, marked by isActiveTextWindow. Opening either mode shows the window and
 * disables the normal buttons through BtnManager. Closing it gives back the gimmick buttons by the
 * same priority, or the base buttons. Start caches the other managers, so every other method here
 * assumes Start has already run. SetCharacter and SetNamePlate build sprite names from a character
 * key, and ItemMaxSerif picks that key from the stage number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SerifManager : Singleton<SerifManager>
{
    private BtnManager btnManager;//ボタンマネージャー参照用
    private FlagManager flagManager;//フラグマネージャー参照用
    private ItemManager itemManager;//アイテムマネージャー参照用
    private UIManager uiManager;//UIマネージャー参照用
    public GameObject words;//会話ウィンドウ本体
    public UISprite namePlate;//ウィンドウ内、名前表示部of名前
    public UILabel wordsText;//ウィンドウ内of台詞
    public UISprite character;//キャラクター画像
    public UISprite adbanceMark;//次へ進むポインタ
    /// <summary>
    /// Set by EnableUpSerif and cleared by DisableUpSerif; ShowTextWindow and DisableSerif read it
    /// to tell whether the plain text popup is open.
    /// </summary>
    public bool isActiveTextWindow;//台詞ウィンドウが起動してるか
    private string sceneName;//現在のシーン名
    public Dictionary<string, string> Serif = new Dictionary<string, string>();//台詞用配列(未使用)

    public enum Chara
    {
        momo,//桃太郎
        ura,//浦島
        kin//金太郎
    }

    public enum FaceType
    {
        nomal = 1,//通常絵
        trouble = 2,//困り顔
    }
    void Awake()
    {
        // A second SerifManager destroys only this component, not its GameObject, so calls through
        // Instance always reach the first one found.
        if (this != Instance)
        {
            Destroy(this);
            return;
        }
    }

    // Use this for initialization
    void Start()
    {
        sceneName = MyAction.GetSceneName();
        btnManager = Singleton<BtnManager>.Instance;
        flagManager = Singleton<FlagManager>.Instance;
        itemManager = Singleton<ItemManager>.Instance;
        uiManager = Singleton<UIManager>.Instance;
        // The window starts hidden and is only shown by EnableSerif, EnableUpSerif or
        // ShowTextWindow.
        words.SetActive(false);
        MyException.Hide(adbanceMark);
    }

    /// <summary>
    /// 会話文を切り替える
    /// </summary>
    /// <param name="_text">変更したい台詞</param>
    public void SetText(string _text)
    {
        wordsText.text = _text;
    }

    /// <summary>
    /// 会話コマンドが起動したときに発動
    /// </summary>
    /// <param name="numberPeople">(厳密な引数名は不明)会話形式、(solo	pearが入る)</param>
    /// <param name="namePlate">会話ウィンドウのネームプレート変更</param>
    public void EnableSerif(string _numberPeople = "solo", string _namePlate = "")
    {
        // DisableSerif and ShowTextWindow read this flag, so every EnableSerif call must be paired
        // with a DisableSerif call to clear it.
        flagManager.Flag["会話"] = true;
        itemManager.EnableItemBoxProtect();
        words.SetActive(true);
        if (_numberPeople == "solo")
        {
            // "solo" passes an empty name, so the plate is shown with whatever sprite it already
            // had, and SetNamePlate only writes a log line.
            SetNamePlate("");
        }
        else if (_numberPeople == "pear")
        {
            SetNamePlate(_namePlate);
        }
        else
        {
            Debug.Log("独り言か、会話か正常に設定できてないよ(スペルミス等確認)");
        }

        btnManager.DisableBtns();
    }


    //ネームプレート表示
	public void ShowNamePlate(){
		if(!namePlate.gameObject.activeSelf){
			MyException.SetActive(namePlate,true);
		}
	}

    //ネームプレート非表示
	public void HideNamePlate(){
		if(MyException.ActiveSelf(namePlate)){
			MyException.SetActive(namePlate,false);
		}
	}

    //会話相手キャラクターの画像変更
    public void SetCharacter(string _name = "momo", int _faceType = 1)
    {
        // The sprite name comes from the key and the face number, e.g. ("ura", 1) gives
        // "chara_serifu_ura_1". The same key also sets the plate, giving "UI_name_ura".
        character.spriteName = "chara_serifu_" + _name + "_" + _faceType;
        SetNamePlate(_name);
    }

    //会話ウィンドウの名前場の名前変更
    public void SetNamePlate(string _name = "")
    {
        // The plate is shown even when the name is empty; in that case its sprite stays unchanged.
        ShowNamePlate();
        if (_name == "")
        {
            Debug.Log("名札が設定されていないよ！！！！！！");
        }
        else
        {
            namePlate.spriteName = "UI_name_" + _name;
        }
    }

    public void SetUra()
    {
        SetCharacter("ura", 1);
    }
    public void SetKin()
    {
        SetCharacter("kin", 1);
    }

    /// <summary>
    /// アイテムを持ちすぎている時の会話
    /// </summary>
    public IEnumerator ItemMaxSerif()
    {
        // Only the text is saved and restored after the pause. The character sprite and name plate
        // set below stay changed.
        string preText = wordsText.text;
        btnManager.EnableDefence();
        SetText("これ以上は持てないわ");
        // Stages up to 6 use momo, 7 to 15 use ura and 16 to 24 use kin. Above 24 the current
        // character is left as it is.
        if (btnManager.nowStage <= 6)
        {
            SetCharacter("momo");
        }
        else if (btnManager.nowStage >= 7 && btnManager.nowStage <= 15)
        {
            SetUra();
        }
        else if (btnManager.nowStage >= 16 && btnManager.nowStage <= 24)
        {
            SetKin();
        }
        // Defence stays enabled for the 0.8 second pause, and DisableDefece releases it after the
        // old text is put back.
        yield return new WaitForSeconds(0.8f);
        SetText(preText);
        btnManager.DisableDefece();
    }

    /// <summary>
    /// 台詞を変更するときにつかう
    /// </summary>
    /// <param name="_text">変更したい台詞</param>
    /// <param name="_name">表示するキャラクター名</param>
    public void EnableUpSerif(string _text = "", string _name = "momo")
    {
        // Marks the popup mode, which DisableSerif falls back to through DisableUpSerif when the
        // 会話 flag is not set.
        isActiveTextWindow = true;
        if (!words.activeSelf)
        {
            words.SetActive(true);
        }
        btnManager.DisableBtns();
        MyException.SetActive(btnManager.wordsClose, true);
        MyException.Invaild(uiManager.clearRateBtn);
        MyException.VailCollider(btnManager.wordsCollider);
        // With an empty text the window still opens and the buttons are still locked, but the
        // text, plate and character keep their previous content.
        if (_text==string.Empty)
        {
            return;
        }
        SetText(_text);
        SetNamePlate(_name);
        // SetCharacter sets the plate from the same key again, so the plate always follows _name.
        SetCharacter(_name, 1);
    }

    public void ShowTextWindow()
    {
        // Reopens the window only while a gimmick is shown, a conversation runs or the popup mode
        // is active. Because HideTextWindow leaves these flags alone, a hidden window can be
        // brought back.
        if (btnManager.gimmicUpFlg || btnManager.gimmicItemUpFlg || flagManager.Flag["会話"] || isActiveTextWindow)
        {
            words.SetActive(true);
        }
    }

    public void HideTextWindow()
    {
        if (words.activeSelf)
        {
            words.SetActive(false);
        }
    }

    //タップインジケーターを表示して、終了ボタンタップで次に進む処理が有効になる
    public void EnabledAdbanceBtn()
    {

        // Swaps the close button for the advance button and shows the indicator;
        // DisabledAdbanceBtn reverses the first three steps.
        MyException.SetActive(btnManager.wordsClose, false);
        MyException.SetActive(btnManager.wordsAdbance, true);
        MyException.Show(adbanceMark);
        MyException.Invaild(uiManager.clearRateBtn);
    }

    //タップインジケーターを非表示にして、会話を切り替えるようにする
    public void DisabledAdbanceBtn()
    {
        MyException.SetActive(btnManager.wordsClose, true);
        MyException.SetActive(btnManager.wordsAdbance, false);
        MyException.Hide(adbanceMark);
    }


    /// <summary>
    /// 会話ウィンドウを非表示にする
    /// </summary>
    public void DisableSerif()
    {
        // A running conversation takes precedence. The popup is closed only when no conversation
        // flag is set.
        if (flagManager.Flag["会話"])
        {
            flagManager.Flag["会話"] = false;
            words.SetActive(false);
            MyException.SetActive(btnManager.wordsClose, false);
            itemManager.DisableItemBoxProtect();

            // Buttons come back in priority order: btn[4] for an item gimmick, else btn[2] for a
            // gimmick, else btn[0] and btn[1].
            if (!MyException.ActiveSelf(btnManager.btn[4]) && btnManager.gimmicItemUpFlg)
            {
                MyException.SetActive(btnManager.btn[4], true);
            }
            else if (!MyException.ActiveSelf(btnManager.btn[2]) && btnManager.gimmicUpFlg)
            {
                MyException.SetActive(btnManager.btn[2], true);
            }
            else
            {
                // On stage 1, before the 楓会話終了 flag is set, btn[0] and btn[1] stay hidden.
                if (btnManager.nowStage == 1 && flagManager.Flag["楓会話終了"] == false)//楓　めも
                {
                    return;
                }
                else
                {
                    if (!MyException.ActiveSelf(btnManager.btn[0]))
                    {
                        MyException.SetActive(btnManager.btn[0], true);
                    }
                    if (!MyException.ActiveSelf(btnManager.btn[1]))
                    {
                        MyException.SetActive(btnManager.btn[1], true);
                    }
                }
            }
        }
        else if (isActiveTextWindow)
        {
            DisableUpSerif();
        }
    }

    //会話ウィンドウの(.)終了ボタン処理
    public void DisableUpSerif()
    {
        // Acts only while the window is visible. It clears the popup flag, disables the words
        // collider and gives back the gimmick buttons with the same priority as DisableSerif, but
        // never btn[0] or btn[1].
        if (words.activeSelf) { words.SetActive(false); isActiveTextWindow = false; MyException.InVailCollider(btnManager.wordsCollider); if (!MyException.ActiveSelf(btnManager.btn[4]) && btnManager.gimmicItemUpFlg) { MyException.SetActive(btnManager.btn[4], true); } else if (!MyException.ActiveSelf(btnManager.btn[2]) && btnManager.gimmicUpFlg) { MyException.SetActive(btnManager.btn[2], true); } }

    }
}
