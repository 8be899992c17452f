/*
 * Shares game text or images to social services. OnSNS branches on the inspector's type. For
 * Twitter and LINE, IGetText posts a "com" number to the share server, and SuccessFull puts the
 * returned text into that service's intent URL and opens it. For All and ShareInTexture, an
 * IShareText overload fetches the same kind of text and passes it, together with an image path, to
 * SocialConnector.Share. Init, run from Start, sets shereURL, which every request uses, so share
 * calls depend on Start having run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// SNSへのシェア処理。直接つかわず、ソーシャルをつけている会話吹き出し等から呼ぶ
/// </summary>
public class Social : MonoBehaviour
{

    #region 変数
    /// <summary>
    /// Texture has no case in OnSNS; the texture path is reached only through ShareInTexture.
    /// </summary>
    public enum SNSType { Twitter, LINE, FaceBook, All,Texture }
    public SNSType type;

    /// <summary>
    /// {0} receives the URL-escaped server text. FaceBook is empty, so FaceBook() opens nothing.
    /// </summary>
    public struct URL {
        public const string Twitter = "https://twitter.com/intent/tweet?&text={0}";
        public const string LINE = "http://line.me/R/msg/text/?{0}";
        public const string FaceBook = "";
    }
    private string shereURL;
    #endregion
    UIManager uiManager;

    //inspecter
    public string p_path//スクリーンショットパス
    {
        get { return path; }
        set { path = value; }
    }
    [SerializeField]
    private string path;
    /// <summary>
    /// Sent as the "com" field by ShareInTexture; the server's reply, and so the posted text,
    /// depend on it.
    /// </summary>
    public int p_com//ツイートの番号
    {
        get { return com; }
        set { com = value; }
    }
    [SerializeField]
    private int com;


    void Start()
    {
        Init();
        uiManager = Singleton<UIManager>.Instance;
    }

    /// <summary>
    /// 各種の変数を初期化
    /// </summary>
    private void Init()
    {
        shereURL = "http://game-server.example/momo/twitter/str_a.php";
    }

    /// <summary>
    /// ツイートの文をサーバーから取得する
    /// </summary>
    /// <param name="downloadurl">外部のファイルパス</param>
    private IEnumerator IGetText(string downloadurl, int field)
    {
        // The "com" field picks which text the server sends back. On a failed request the error is
        // logged and no URL is opened.
        WWWForm form = new WWWForm();
        Debug.Log("field------>" + field);
        form.AddField("com", field);
        string texturl = MyStringBuild.StringBuild(downloadurl, "?os=os=android"); ;
        using (WWW www = new WWW(texturl,form))
        {
            yield return www;
            try
            {
                if (www.isDone && string.IsNullOrEmpty(www.error))
                {
                // SuccessFull reads the current type to choose the URL template, so type must be
                // set before this coroutine finishes.
                SuccessFull(www.text);
                }
                else
                {
                    Debug.Log(www.error);
                    yield break;
                }

            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
                yield break;
            }
        }
    }

    /// <summary>
    /// ユーザーが見れるようにツイートする
    /// </summary>
    public void OnSNS()
    {
        // Texture, and any other value, falls to default and does nothing.
        switch (type)
        {
            case SNSType.Twitter: Twitter(); break;
            case SNSType.LINE: LINE(); break;
            case SNSType.FaceBook: FaceBook(); break;
            case SNSType.All: Share(); break;
            default: break;
        }        
    }

    /// <summary>
    /// Twitterの反応 UIManagerに使う
    /// </summary>
    private void Twitter()
    {
        StartCoroutine(IGetText(shereURL, 0));
    }
    /// <summary>
    /// Twitterの反応、ツイート用引数、デフォルトでホームに、1を指定すれば桃抜け
    /// </summary>
    /// <param name="field">数値入力</param>
    public void Twitter(int field)
    {
        // The public overloads set type first, so SuccessFull builds the Twitter URL even if the
        // inspector chose something else.
        type = SNSType.Twitter;
        StartCoroutine(IGetText(shereURL, field));
    }
    /// <summary>
    /// LINEの反応 UIManagerに使う
    /// </summary>
    private void LINE()
    {
        StartCoroutine(IGetText(shereURL, 0));
    }
    /// <summary>
    /// LINEの反応、ツイートと同じく引数で何かが変わる
    /// </summary>
    /// <param name="field"></param>
    public void LINE(int field)
    {
        type = SNSType.LINE;
        StartCoroutine(IGetText(shereURL, field));
    }
    /// <summary>
    /// FaceBookの反応、テキストデータありきのソーシャルだから実装後に実装する(もしくはFaceBookSDKを使って実装するか)
    /// </summary>
    private void FaceBook()
    {
        if (!string.IsNullOrEmpty(URL.FaceBook))
            Application.OpenURL(URL.FaceBook);
    }

    /// <summary>
    /// シェアへjumpする
    /// </summary>
    /// <param name="download_text">文章</param>
    private void SuccessFull(string download_text)
    {
        // For any type other than Twitter or LINE, url stays empty when it reaches OpenURL.
        string url = string.Empty;

        if (type == SNSType.Twitter)
        {
            url = string.Format(URL.Twitter, WWW.EscapeURL(download_text));
        }
        else if (type == SNSType.LINE)
        {
            url = string.Format(URL.LINE, WWW.EscapeURL(download_text));
        }

        Application.OpenURL(url);
    }

    /// <summary>
    /// 画像をTwitter、LINEに投稿する
    /// </summary>
    private void Share()
    {
        StartCoroutine(IShareText());//桃抜けインジゲーター非表示処理について遅延をなくす為唯一インターフェースをここにコーディングした
    }

    /// <summary>
    /// 真っ黒画面でシェアすると期待値が減るので何かを詰める
    /// </summary>
    public void ShareInTexture()
    {
        // The image path is resolved under the persistent data folder, e.g. path "shot.png"
        // becomes persistentDataPath + "/shot.png".
        string filepath = MyStringBuild.StringBuild(Application.persistentDataPath, "/", this.path);
        StartCoroutine(IShareText(filepath,com));
        // The review preference is saved right away, before the request finishes and whether the
        // share succeeds or not.
        PlayerPrefs.SetString("AnswerReview","ReviewOK");
    }


    /// <summary>
    /// ツイートやLINE等ソーシャル処理の間部分
    /// 主にDBアクセス、画像パス取得等の処理
    /// </summary>
    private IEnumerator IShareText()
    {
        WWWForm form = new WWWForm();
        // This overload always asks for text 0 and shares the image at ScreenShot.FilePath.
        form.AddField("com"  , 0);
        string texturl = MyStringBuild.StringBuild(shereURL, "?os=os=android");
        using (WWW www = new WWW(texturl,form))
        {
            yield return www;
            try
            {
                if (www.isDone && string.IsNullOrEmpty(www.error))
                {
                Debug.Log("www.text----------->" +  www.text);
                // An empty server reply is replaced with the fixed fallback text, so Share always
                // gets a non-empty message.
                SocialConnector.Share(string.IsNullOrEmpty(www.text) ? "拡散！" : www.text, string.Empty, ScreenShot.FilePath);
                }
                else
                {
                    Debug.Log(www.error);
                    yield break;
                }

            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                yield break;
            }
        }
    }

    /// <summary>
    /// 画像シェアの間の処理2個目
    /// </summary>
    /// <param name="filepath">画像パス</param>
    /// <param name="field">デフォルトでは0で、投稿文が変わる</param>
    private IEnumerator IShareText(string filepath, int field=0)
    {
        WWWForm form = new WWWForm();
        form.AddField("com", field);
        string texturl = MyStringBuild.StringBuild(shereURL, "?os=os=android");
        using (WWW www = new WWW(texturl, form))
        {
            yield return www;
            try
            {
                if (www.isDone && string.IsNullOrEmpty(www.error))
                {
                    Debug.Log("www.text----------->" + www.text);
                    // The Twitter UI is closed only after a successful reply; on failure it stays
                    // open.
                    uiManager.DisableTwitterUI();
                    //クリア画面で、ヒントを貰うで、クイズをガイドさんに送る場合、今のままでうまくいかないので、一旦対処。
                    if(MyAction.GetSceneName().Substring(0,2) == "st" && MyException.ActiveSelf(uiManager.hintAskUI))
                    {
                        uiManager.HideHintAskUI();
                    }
                    SocialConnector.Share(string.IsNullOrEmpty(www.text) ? "拡散！" : www.text, string.Empty, filepath);
                }
                else
                {
                    Debug.Log(www.error);
                    yield break;
                }

            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                yield break;
            }
        }
    }
}
