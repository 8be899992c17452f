/*
 * Routes taps from PlayerAction to room moves, gimmick and item close-ups, item use and the menu,
 * and keeps track of which close-up is open. gimmicUpFlg and gimmicItemUpFlg record the open
 * layers, and RestoreBtns uses them after each close to bring back only the buttons of the layer
 * underneath: the item close-up, then the gimmick close-up, then the arrows. Manager references
 * are looked up in Start, so none of the tap methods should run before Start. While a conversation
 * is running, RestoreBtns does nothing, and the buttons come back when WordsClose is tapped.
 */
using UnityEngine;
using System.Collections;

public class BtnManager : Singleton<BtnManager>
{
    private GameManager gameManager;//ゲームマネージャー参照用(アイテムアップの説明)
    private FlagManager flagManager;//フラグマネージャー参照用
    private SerifManager serifManager;//セリフマネージャー参照用
    private ItemManager itemManager;//アイテムマネージャー参照用
    private UIManager uiManager;//UIマネージャー参照用
    private AdManager AM;//広告マネージャー参照用

    public GameObject[] btn;//0:左矢印 1:右矢印 2:ギミックアップの閉じる 3:メニューボタン 4:アイテムアップの閉じる
    public GameObject menu;//メニュー画面
    public GameObject wordsClose;//会話ウィンドウの終了ボタン
    public GameObject wordsAdbance;//会話ウィンドウの次へボタン
    public GameObject wordsCollider;//会話ウィンドウの当たり判定
    [SerializeField]
    private GameObject[] uiBtn;//UIボタン(メニュー、ヒント)
    [SerializeField]
    private GameObject defence;//画面全体を覆うタップ防止の壁

    public GameObject[] stageState;//ステージの各部屋
    /// <summary>
    /// Index into stageState, kept up to date by OptionalRroomToMove.
    /// </summary>
    public int stateNo;//表示中の部屋番号
    /// <summary>
    /// Stays 0 when the scene name cannot be parsed in Awake.
    /// </summary>
    public int nowStage;//現在のステージ数(ステージ外は0)

    [SerializeField]
    private GameObject[] gimmicView;//ギミックアップ画面(名前で探す)
    [SerializeField]
    private GameObject[] itemView;//専用のアイテムアップ画面(名前で探す)
    [SerializeField]
    private GameObject itemUp;//共通のアイテムアップ画面
    [SerializeField]
    private tk2dSprite itemUpSprite;//共通のアイテムアップ画面の画像
    private GameObject gimmicUpObj;//表示中のギミックアップ画面
    private GameObject itemUpObj;//表示中のアイテムアップ画面

    public bool gimmicUpFlg;//ギミックアップ中か
    public bool gimmicItemUpFlg;//アイテムアップ中か
    /// <summary>
    /// Passed to the item manager when the item close-up is closed with BtnClose2.
    /// </summary>
    public string gimmicItemUpName;//アップ中のアイテム名
    public bool isDefence;//タップ防止の壁が出ているか

    void Awake()
    {
        try
        {
            // Drops the first two characters of the scene name, so st13 gives 13; any parse error
            // is caught and leaves nowStage at 0.
            nowStage = int.Parse(MyAction.GetSceneName().Substring(2));
        }
        catch
        {
            Debug.Log("ステージ数を取得できなかったよ。通常のステージ外？");
        }
    }

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        flagManager = Singleton<FlagManager>.Instance;
        serifManager = Singleton<SerifManager>.Instance;
        itemManager = Singleton<ItemManager>.Instance;
        uiManager = Singleton<UIManager>.Instance;
        AM = GameObject.Find("Ad").GetComponent<AdManager>();
    }

    /// <summary>
    /// 3Dのタップ(PlayerActionから)
    /// </summary>
    /// <param name="_hit">タップされたもの</param>
    public void TouchAction(Transform _hit)
    {
        if (_hit.name == "LeftArrow")
        {
            RoomToMove(-1);
        }
        else if (_hit.name == "RightArrow")
        {
            RoomToMove(1);
        }
        else if (_hit.name.StartsWith("Gimmic_"))
        {
            // Gimmic_ is seven characters, so Gimmic_UpTenkey opens the view named UpTenkey, the
            // same name the stage builders give View.
            GimmicAction(_hit.name.Substring(7), true);
        }
        else if (_hit.name == "UseItem1" || _hit.name == "UseItem2" || _hit.name == "UseItem3")
        {
            // UseItem is seven characters, so UseItem2 uses slot 2.
            itemManager.UseItem(int.Parse(_hit.name.Substring(7)));
        }
        else if (_hit.name == "BtnMenu")
        {
            AudioController.Play("UIボタン系");
            menu.SetActive(true);
            // The big banner is shown with the menu and hidden again by BtnMenuClose.
            AM.AdShowBigBanner();
        }
        else if (_hit.name == "BtnMenuClose")
        {
            AudioController.Play("UIボタン系");
            menu.SetActive(false);
            AM.AdHideBigBanner();
        }
    }

    /// <summary>
    /// 2Dのタップ(PlayerActionから)
    /// </summary>
    /// <param name="_hit">タップされたもの</param>
    public void TouchAction2D(Transform _hit)
    {
        if (_hit.name == "BtnClose")
        {
            // The gimmick close-up's speech is turned off before the view closes.
            serifManager.DisableUpSerif();
            GimmicClose(true);
        }
        else if (_hit.name == "BtnClose2")
        {
            AudioController.Play("UIボタン系");
            // The item manager gets the name before GimmicItemClose clears the close-up.
            itemManager.BtnClose2Push(gimmicItemUpName);
            GimmicItemClose();
        }
        else if (_hit.name == "WordsClose")
        {
            serifManager.DisableSerif();
            // Buttons held back during the conversation are brought back here, after the speech
            // window is closed.
            RestoreBtns();
        }
    }

    //左右の矢印で隣の部屋へ(端からは反対の端へ)
    private void RoomToMove(int _direction)
    {
        AudioController.Play("moveBtn");
        // Adding Length keeps the sum from going negative before %, so with 4 rooms, moving left
        // from 0 gives (0 - 1 + 4) % 4 = 3 and moving right from 3 gives 0.
        OptionalRroomToMove(stageState, (stateNo + _direction + stageState.Length) % stageState.Length);
    }

    /// <summary>
    /// 指定した部屋を表示する
    /// </summary>
    /// <param name="_stageState">部屋</param>
    /// <param name="_no">表示する部屋番号</param>
    public void OptionalRroomToMove(GameObject[] _stageState, int _no)
    {
        for (int i = 0; i < _stageState.Length; i++)
        {
            // Exactly one room stays active; a number outside the array leaves all rooms inactive,
            // but stateNo is set either way.
            _stageState[i].SetActive(i == _no);
        }
        stateNo = _no;
        uiManager.SetLocationName();
    }

    /// <summary>
    /// ギミックアップ画面を開く
    /// </summary>
    /// <param name="_name">アップ画面の名前</param>
    /// <param name="_serif">説明の台詞ウィンドウを出すか</param>
    public void GimmicAction(string _name, bool _serif)
    {
        // Only one gimmick view is open at a time; the previous one is hidden before it is
        // swapped.
        if (gimmicUpFlg)
        {
            gimmicUpObj.SetActive(false);
        }
        gimmicUpObj = FindView(gimmicView, _name);
        gimmicUpObj.SetActive(true);
        gimmicUpFlg = true;
        if (_serif)
        {
            serifManager.EnableUpSerif();
        }
        // The arrows are hidden and the gimmick close button is shown.
        MyException.SetActive(btn[0], false);
        MyException.SetActive(btn[1], false);
        MyException.SetActive(btn[2], true);
    }

    /// <summary>
    /// ギミックアップ画面を閉じる
    /// </summary>
    /// <param name="_sound">閉じる音を鳴らすか</param>
    public void GimmicClose(bool _sound)
    {
        if (_sound)
        {
            AudioController.Play("UIボタン系");
        }
        gimmicUpObj.SetActive(false);
        gimmicUpFlg = false;
        MyException.SetActive(btn[2], false);
        RestoreBtns();
    }

    /// <summary>
    /// アイテムアップ画面を開く(専用の画面がなければ共通の画面に画像を出す)
    /// </summary>
    /// <param name="_name">アイテム名(スプライト名)</param>
    /// <param name="_serif">説明の台詞を出すか</param>
    public void GimmicItemAction(string _name, bool _serif)
    {
        if (gimmicItemUpFlg)
        {
            itemUpObj.SetActive(false);
        }
        // A view whose name matches the item is used first; otherwise the shared close-up shows
        // the item's sprite.
        itemUpObj = FindView(itemView, _name);
        if (itemUpObj == null)
        {
            itemUpObj = itemUp;
            itemUpSprite.SetSprite(_name);
        }
        itemUpObj.SetActive(true);
        gimmicItemUpFlg = true;
        gimmicItemUpName = _name;
        if (_serif)
        {
            // The item's text is prepared before the speech window is shown.
            gameManager.ItemUpSerifs(_name);
            serifManager.EnableUpSerif();
        }
        MyException.SetActive(btn[0], false);
        MyException.SetActive(btn[1], false);
        // The gimmick close button is hidden too, so only the item close button is reachable while
        // the item close-up covers a gimmick.
        MyException.SetActive(btn[2], false);
        MyException.SetActive(btn[4], true);
    }

    /// <summary>
    /// アイテムアップ画面を説明の台詞ごと閉じる(アイテム取得時は開いてなくても呼ばれる)
    /// </summary>
    public void GimmicItemClose()
    {
        // Returns early because this is also called when an item is taken without its close-up
        // being open.
        if (!gimmicItemUpFlg)
        {
            return;
        }
        itemUpObj.SetActive(false);
        gimmicItemUpFlg = false;
        MyException.SetActive(btn[4], false);
        serifManager.DisableUpSerif();
        // If a gimmick close-up is still open underneath, RestoreBtns brings back its close button
        // rather than the arrows.
        RestoreBtns();
    }

    //名前からアップ画面を探す
    private GameObject FindView(GameObject[] _views, string _name)
    {
        for (int i = 0; i < _views.Length; i++)
        {
            if (_views[i].name == _name)
            {
                return _views[i];
            }
        }
        return null;
    }

    //アップ画面が閉じたらその下の閉じるボタンか矢印を戻す(台詞中は台詞を閉じた時に戻す)
    private void RestoreBtns()
    {
        // Returns while the conversation flag is set or the speech window is showing, so no button
        // comes back during a conversation.
        if (flagManager.Flag["会話"] || serifManager.words.activeSelf)
        {
            return;
        }
        if (gimmicItemUpFlg)
        {
            MyException.SetActive(btn[4], true);
        }
        else if (gimmicUpFlg)
        {
            MyException.SetActive(btn[2], true);
        }
        else
        {
            MyException.SetActive(btn[0], true);
            MyException.SetActive(btn[1], true);
        }
    }

    //会話中は移動、閉じるボタンを消す
    public void DisableBtns()
    {
        // The menu button, btn[3], is left as it is.
        MyException.SetActive(btn[0], false);
        MyException.SetActive(btn[1], false);
        MyException.SetActive(btn[2], false);
        MyException.SetActive(btn[4], false);
    }

    //ボタンを押せるように
    public void VaildBtns()
    {
        // Unlike DisableBtns, this loops over every entry of btn, the menu button included.
        for (int i = 0; i < btn.Length; i++)
        {
            MyException.Vaild(btn[i]);
        }
    }

    //ボタンを押せないように
    public void InVaildBtns()
    {
        for (int i = 0; i < btn.Length; i++)
        {
            MyException.Invaild(btn[i]);
        }
    }

    //UIボタン(メニュー、ヒント、アイテムボックス)を押せるように
    public void VailUIBtns()
    {
        for (int i = 0; i < uiBtn.Length; i++)
        {
            MyException.Vaild(uiBtn[i]);
        }
        // The item box is handled by the item manager, not by uiBtn.
        itemManager.DisableItemBoxProtect();
    }

    //UIボタン(メニュー、ヒント、アイテムボックス)を押せないように
    public void InVailUIBtns()
    {
        for (int i = 0; i < uiBtn.Length; i++)
        {
            MyException.Invaild(uiBtn[i]);
        }
        itemManager.EnableItemBoxProtect();
    }

    //タップ防止の壁を出す
    public void EnableDefence()
    {
        defence.SetActive(true);
        // isDefence mirrors the wall's active state; it is set only here and in DisableDefece.
        isDefence = true;
    }

    //タップ防止の壁を消す
    public void DisableDefece()
    {
        defence.SetActive(false);
        isDefence = false;
    }
}
