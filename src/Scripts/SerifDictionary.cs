/*
 * Fills a SerifManager's Serif table with Japanese dialogue strings, keyed by event names, and
 * picks the set from the scene that is loaded. On Start it parses a stage number from the scene
 * name, taken after its first two characters. It then writes the shared lines, and after them the
 * lines for that stage or for the BadEnd or TrueEnd scene. Every write uses the dictionary
 * indexer, so a key that is already present is overwritten rather than rejected. A stage method
 * can therefore replace a shared line that has the same key. serifManager and its Serif dictionary
 * must both be non-null before Start runs, or the first write throws.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Deriving from Singleton&lt;SerifDictionary&gt; gives the class a static Instance, which Awake
/// uses to decide whether this component may stay.
/// </summary>
public class SerifDictionary : Singleton<SerifDictionary>
{

    /// <summary>
    /// Receives every line this class writes. It is never assigned here, so it has to be set from
    /// outside, for example in the inspector, before Start.
    /// </summary>
    public SerifManager serifManager;
    public Dictionary<string, string> _serif;

    /// <summary>
    /// Stays at its default of 0 when the scene name cannot be parsed. 0 matches no stage branch in
    /// SerifSetter, so only the BadEnd and TrueEnd name checks can then apply.
    /// </summary>
    private int nowStage;

    /// <summary>
    /// Runs before Start, so a duplicate is removed before it can write any lines.
    /// </summary>
    void Awake()
    {

        // Any component that is not the registered Instance destroys itself, which leaves one
        // SerifDictionary to fill the table. Destroy(this) removes only this component, not its
        // GameObject.
        if (this != Instance)
        {
            Destroy(this);
            return;
        }
    }

    // Use this for initialization
    void Start()
    {

        //stageの数をsceneのnameから取得
        try
        {
            // Drops the first two characters of the scene name and parses the rest. A scene named
            // "St12" would give "12", and so 12. "BadEnd" gives "dEnd", which throws
            // FormatException. A name shorter than two characters makes Substring throw instead.
            nowStage = int.Parse(Application.loadedLevelName.Substring(2));
        }
        catch (System.Exception e)
        {
            // The exception is only logged and nothing is rethrown. Start carries on, so the
            // shared lines still load and SerifSetter can still match an end scene by its name.
            Debug.Log("ステージ数が取得できなかったよ");
        }



        // CommonSerif has to run first. Stage keys that repeat a shared key, such as 箱正解 in stage
        // 4, then overwrite the shared value instead of being overwritten by it.
        CommonSerif();
        SerifSetter();

    }

    /// <summary>
    /// Checks nowStage against 1 to 30 in order and calls the one matching stage method. The scene
    /// name is compared only when no stage number matched. With 0, a negative number or anything
    /// above 30, and a name that is neither "BadEnd" nor "TrueEnd", nothing beyond the shared lines
    /// is written.
    /// </summary>
    private void SerifSetter()
    {
        if (nowStage == 1)
        {
            St1Serif();
        }
        else if (nowStage == 2)
        {
            St2Serif();
        }
        else if (nowStage == 3)
        {
            St3Serif();
        }
        else if (nowStage == 4)
        {
            St4Serif();
        }
        else if (nowStage == 5)
        {
            St5Serif();
        }
        else if (nowStage == 6)
        {
            St6Serif();
        }
        else if (nowStage == 7)
        {
            St7Serif();
        }
        else if (nowStage == 8)
        {
            St8Serif();
        }
        else if (nowStage == 9)
        {
            St9Serif();
        }
        else if (nowStage == 10)
        {
            St10Serif();
        }
        else if (nowStage == 11)
        {
            St11Serif();
        }
        else if (nowStage == 12)
        {
            St12Serif();
        }
        else if (nowStage == 13)
        {
            St13Serif();
        }
        else if (nowStage == 14)
        {
            St14Serif();
        }
        else if (nowStage == 15)
        {
            St15Serif();
        }
        else if (nowStage == 16)
        {
            St16Serif();
        }
        else if (nowStage == 17)
        {
            St17Serif();
        }
        else if (nowStage == 18)
        {
            St18Serif();
        }
        else if (nowStage == 19)
        {
            St19Serif();
        }
        else if (nowStage == 20)
        {
            St20Serif();
        }
        else if (nowStage == 21)
        {
            St21Serif();
        }
        else if (nowStage == 22)
        {
            St22Serif();
        }
        else if (nowStage == 23)
        {
            St23Serif();
        }
        else if (nowStage == 24)
        {
            St24Serif();
        }
        else if (nowStage == 25)
        {
            St25Serif();
        }
        else if (nowStage == 26)
        {
            St26Serif();
        }
        else if (nowStage == 27)
        {
            St27Serif();
        }
        else if (nowStage == 28)
        {
            St28Serif();
        }
        else if (nowStage == 29)
        {
            St29Serif();
        }
        else if (nowStage == 30)
        {
            St30Serif();
        }
        else if (Application.loadedLevelName == "BadEnd")
        {
            // Reached only when nowStage is outside 1 to 30. For a scene named "BadEnd" that is
            // the usual case, because parsing "dEnd" failed and left nowStage at 0.
            BadEndSerif();
        }
        else if (Application.loadedLevelName == "TrueEnd")
        {
            TrueEndSerif();
        }


    }
    /// <summary>
    /// Written on every scene load, whatever the stage. The phone, icon-tap and random-chatter
    /// lines come in groups of three, with suffixes 0 to 2. Code that builds a key from a prefix
    /// plus an index from 0 to 2 will find an entry for each index.
    /// </summary>
    private void CommonSerif()
    {
        // The three スマホUp variants differ in who is named as the phone's owner. That matches the
        // three characters whose random-chatter groups appear below.
        serifManager.Serif["スマホUp0"] = "私のケータイよ。";
        serifManager.Serif["スマホUp1"] = "ももちゃんのケータイだよ。";
        serifManager.Serif["スマホUp2"] = "桃子のケータイよ。";

        serifManager.Serif["IconTap0"] = "人気の脱出ゲームよ。\n遊んでみる？";
        serifManager.Serif["IconTap1"] = "面白そうなゲームだね！！\n遊んじゃおっかな。";
        serifManager.Serif["IconTap2"] = "面白そうな脱出ゲームね。\n遊んでみようかしら。";

        serifManager.Serif["どうしたら"] = "どうしたらいいかな？";
        serifManager.Serif["テンキー"] = "分かるかしら？";
        // 正解 and 不正解 are plain answer feedback. 箱正解 and 箱不正解 are the box-specific versions, and
        // stages 4 and 13 also rely on them.
        serifManager.Serif["正解"] = "正解みたい！";
        serifManager.Serif["不正解"] = "違うみたい・・。";
        serifManager.Serif["箱正解"] = "正解よ！箱が開いたわ！";
        serifManager.Serif["箱不正解"] = "違うみたい・・・。";


        serifManager.Serif["ももランダム0"] = "鬼は私がこらしめたわ。\n今は大人しくしているみたいね。";
        serifManager.Serif["ももランダム1"] = "無事に帰れるといいんだけど・・・。";
        serifManager.Serif["ももランダム2"] = "鬼ヶ島も結構いい所よね。";

        serifManager.Serif["うらランダム0"] = "わたし釣りが得意なの！";
        serifManager.Serif["うらランダム1"] = "ここってとってもいい場所！\n鬼ヶ島の川って\nこんなに綺麗だったんだねっ。";
        serifManager.Serif["うらランダム2"] = "もっと遊んで帰りたいなー♪";

        serifManager.Serif["きんランダム0"] = "こんな格好で来る所じゃ\nなかったわ・・。";
        serifManager.Serif["きんランダム1"] = "鬼ヶ島も悪くない所ね。";
        serifManager.Serif["きんランダム2"] = "無事に帰れるか心配だわ。";
    }
    /// <summary>
    /// The opening lines use 開始Serif followed by a running index from 0. Stage 1 defines indices 0
    /// to 2, so a reader that steps through the indices in order would find three lines here.
    /// </summary>
    private void St1Serif()
    {
        serifManager.Serif["開始Serif0"] = "鬼を倒したのはいいんだけど・・。\n連れてきた動物たちが鬼を見て\n逃げ出しちゃったの。";
        serifManager.Serif["開始Serif1"] = "このまま置いては帰れないわ。";
        serifManager.Serif["開始Serif2"] = "きっと隠れているだろうから\n食べ物でおびき出すのが１番ね。\nあの子たちの大好物を集めるわよ！";

        serifManager.Serif["りんご"] = "おいしそうなリンゴね！";
    }
    /// <summary>
    /// Reuses 開始Serif0 with new text. Only one stage method runs per Start, so this value is the
    /// one present after a stage 2 load.
    /// </summary>
    private void St2Serif()
    {
        serifManager.Serif["開始Serif0"] = "まだまだおびき出すには\n食べ物が足りないわ。\nもっと探してみましょう！";

        serifManager.Serif["スコップ"] = "スコップだわ。\n何かに使えるかな？";
        serifManager.Serif["かぼちゃ"] = "カボチャを見つけたわ！";
    }
    private void St3Serif()
    {
        serifManager.Serif["開始Serif0"] = "今のところリンゴとかぼちゃを\n見つけたわね。まだ足りないわ！\nもっと探しましょう！";

        serifManager.Serif["マッチ"] = "マッチだね！\n何かに使えるかな？";
        serifManager.Serif["おにぎり"] = "おにぎり見っけ！\nおいしそうー！";
    }
    /// <summary>
    /// Writes 箱正解 and 箱不正解 with the same text as CommonSerif, so the table's values for those keys
    /// stay the same. Stage 4 defines no 開始Serif key.
    /// </summary>
    private void St4Serif()
    {
        serifManager.Serif["箱"] = "箱があったわ。\n何かしら？";
        serifManager.Serif["箱正解"] = "正解よ！箱が開いたわ！";
        serifManager.Serif["箱不正解"] = "違うみたい・・・。";
        serifManager.Serif["ねこ缶"] = "ねこ缶見っけ！やったわね！";

    }
    /// <summary>
    /// Writes no 開始Serif key. Any value the table already holds under that key is left as it was by
    /// this method.
    /// </summary>
    private void St5Serif()
    {
        serifManager.Serif["木箱"] = "木の箱だわ。\n何か中に入っていそうね。";
        serifManager.Serif["ハンマー"] = "ハンマーだわ。\n何か役に立つかもしれないわね！";
        serifManager.Serif["望遠鏡"] = "望遠鏡だわ。\n遠くのものがよく見えそうね。";
        serifManager.Serif["ひまわりの種"] = "ひまわりの種を見つけたわ！\nやったわね！";
    }
    /// <summary>
    /// 開始Serif0 here says one item is left. The item line 「もろこし」 confirms that everything has been
    /// found.
    /// </summary>
    private void St6Serif()
    {
        serifManager.Serif["開始Serif0"] = "あと１つで最後よ！これで私の\n動物たちがもどってくるわ！\n頑張って見つけましょう！";

        serifManager.Serif["st6看板"] = "何か書かれてるよ。\nなんだろう？";
        serifManager.Serif["もろこし"] = "とうもろこし見っけ！\nこれで全部見つけたわ！";
    }
    /// <summary>
    /// A two-character exchange stored as 開始Serif0 to 開始Serif13. The speaker of each line is not
    /// stored in the table; only the text is.
    /// </summary>
    private void St7Serif()
    {
        serifManager.Serif["開始Serif0"] = "私のペットたちが\nやっと戻ってきたわ。\nこれでお家に帰れるー！";
        serifManager.Serif["開始Serif1"] = "ももちゃーん！\nやっほーー！";
        serifManager.Serif["開始Serif2"] = "あれ？浦ちゃんじゃない！\nどうして鬼ヶ島にいるの!?";
        serifManager.Serif["開始Serif3"] = "インスタクラム見てたら\n桃ちゃん鬼ヶ島にいるんだもん！\n私も遊びに来ちゃった！";
        serifManager.Serif["開始Serif4"] = "わたし遊びに来たんじゃ\nないんだけど…。";
        serifManager.Serif["開始Serif5"] = "ねぇねぇ、\nお腹すいちゃったんだけど\nおやつないー？";
        serifManager.Serif["開始Serif6"] = "おやつなんて持ってないわよ。";
        serifManager.Serif["開始Serif7"] = "えー！";
        serifManager.Serif["開始Serif8"] = "ていうか今から帰るところよ。\n私もお腹すいたし\n一緒に帰りましょう。";
        serifManager.Serif["開始Serif9"] = "えー！桃ちゃんと鬼ヶ島で\nお泊まりしたいよー！\nそうだ！";
        serifManager.Serif["開始Serif10"] = "私頑張って食べ物用意するから\n今日は泊まろうよー。\nねぇお願いお願いおねがい！";
        serifManager.Serif["開始Serif11"] = "・・・もう、仕方ないわね。\n１日だけよ。お腹すいちゃったから\n早く用意してね。";
        serifManager.Serif["開始Serif12"] = "わーーい！\nありがと桃ちゃん！";
        serifManager.Serif["開始Serif13"] = "これからは私が頑張って集めるね！";

        // 貝型痕の箱 gets only a question line. Nothing in this method gives it an opened or solved
        // variant.
        serifManager.Serif["貝"] = "貝殻見つけたよ！\n中身ははいってないね。";
        serifManager.Serif["貝型痕の箱"] = "これなんだろう？";
        serifManager.Serif["ホタテ"] = "ホタテだー！\nももちゃーん！ホタテ！";


    }
    /// <summary>
    /// Both the opening line and the three item lines are written for stage 8, so this stage has an
    /// opening, unlike stages 4, 5 and 9.
    /// </summary>
    private void St8Serif()
    {
        serifManager.Serif["開始Serif0"] = "よーし！\nいっぱい食べたいから\nまだまだ食べ物集めるよー！";

        serifManager.Serif["ブロック"] = "ブロックみたいだね？";
        serifManager.Serif["川の中の砂の窪み"] = "砂にくぼみがあるけど\nなんだろう？";
        serifManager.Serif["焼き魚"] = "焼き魚だ！\nおいしそうー！";
    }
    private void St9Serif()
    {
        serifManager.Serif["塩瓶"] = "流れ着いた瓶みたいだね。\n中に何か入ってるよ。";
        serifManager.Serif["ヒントメモ"] = "メモを拾ったよ。\n何かのヒントかな？";
        serifManager.Serif["塩"] = "瓶の中から塩を見つけたよ！\nさっきのお魚にかけて食べたいな！";
    }
    /// <summary>
    /// The knife has two keys, 錆びたナイフ and 研がれたナイフ, for its states before and after it is sharpened
    /// on a rock. The text of 研がれたナイフ describes that change.
    /// </summary>
    private void St10Serif()
    {
        serifManager.Serif["生えてるゼンマイ"] = "わー、よく見るとゼンマイが\n生えてるよー。これって天ぷらとかに\nしたら美味しいやつだよね！";
        serifManager.Serif["錆びたナイフ"] = "ナイフだね。\nサビすぎてて使えなさそう…。";
        serifManager.Serif["研がれたナイフ"] = "岩で研いだら綺麗になったね。\nこれでナイフが使えるよ。";
        serifManager.Serif["摘んだゼンマイ"] = "ゼンマイが採れたよ！\n早く天ぷらにして食べたいな。";
    }
    private void St11Serif()
    {
        serifManager.Serif["きのこ"] = "きのこだね！\nなんだか全部柄がちょっとずつ\n違うかもー。";
        serifManager.Serif["あさり"] = "あっアサリ！\nやったー！";
    }
    private void St12Serif()
    {
        // A conversation stored as 桃会話0 to 桃会話5 rather than under 開始Serif, so it lives under its
        // own prefix alongside the stage's item lines.
        serifManager.Serif["桃会話0"] = "桃ちゃんー。\nあそぼー。";
        serifManager.Serif["桃会話1"] = "浦ちゃん…、お腹減っているんじゃ\nなかったの？";
        serifManager.Serif["桃会話2"] = "あ、そうだった。";
        serifManager.Serif["桃会話3"] = "しょうがないわね…。\nこれを貸してあげる。\n何かの役に立つはずよ。";
        serifManager.Serif["桃会話4"] = "頑張って早く食べ物を\n見つけてきてね";
        serifManager.Serif["桃会話5"] = "うん！\nがんばるね！";

        serifManager.Serif["メモ"] = "畑にメモが埋まってたよ。\nどんな意味かな？";
        // The \" inside the literal is an escaped ASCII double quote and is part of the displayed
        // text. It does not end the string.
        serifManager.Serif["きれたメモ"] = "あ\"っ\n切っちゃった\nまいっかー";
        serifManager.Serif["チーズ"] = "わーい！チーズ見っけ！\nチーズ大好きー！";
        serifManager.Serif["岩ヒント"] = "何か書かれてるね。\nどういう意味だろう？";

        // ハサミ is described as borrowed from 桃子, which matches 桃会話3, where she hands over an item.
        serifManager.Serif["ハサミ"] = "桃ちゃんから借りたハサミだよ";
    }
    /// <summary>
    /// Writes 箱 again with the same text as stage 4. Stage 13 does not write 箱正解 or 箱不正解, so those
    /// keys hold the CommonSerif values.
    /// </summary>
    private void St13Serif()
    {
        serifManager.Serif["メモ受け取り0"] = "これさっき見つけたわよ。";
        serifManager.Serif["メモ受け取り1"] = "わあい！\n桃ちゃんありがとう！";
        serifManager.Serif["箱"] = "箱があったわ。\n何かしら？";

        serifManager.Serif["st13メモ"] = "メモがあったよ。";
        serifManager.Serif["豆腐"] = "お豆腐があったよ！\n桃ちゃんお豆腐好きかな？";
    }
    /// <summary>
    /// Most objects here have paired keys for before and after an action: 村の岩アップ and 崩れた村の岩アップ,
    /// 焼けていない芋 and 焼き芋. 崩れた岩メモなし covers the broken rock once nothing is left in it.
    /// </summary>
    private void St14Serif()
    {
        serifManager.Serif["棍棒"] = "鬼の金棒かな？\n強そー！";
        serifManager.Serif["村の岩アップ"] = "岩にひびが入ってる。\n何か岩が崩せそうな\n道具はないかなー？";
        serifManager.Serif["崩れた村の岩アップ"] = "岩が崩れて中から\n何か出てきたよ！";
        serifManager.Serif["崩れた岩メモなし"] = "特に何もなさそうね";
        serifManager.Serif["st14メモ"] = "岩の中から見つけたメモだよ。\nお魚の絵が書いてあるね。";
        serifManager.Serif["魚"] = "いつもと色の違う魚がいるね！";
        serifManager.Serif["焼けていない芋"] = "お芋を見つけたよ！\n焼き芋にしたいなー！";
        serifManager.Serif["焼き芋"] = "おいしそうな\n焼き芋ができたよ！";
    }
    /// <summary>
    /// 亀 and 亀、気をつけて are the before and after lines for freeing the turtle. The key includes a
    /// full-width comma, so lookups must use exactly that character.
    /// </summary>
    private void St15Serif()
    {
        serifManager.Serif["亀"] = "大変！\nカメの子供にロープが\nぐちゃぐちゃに混ざってるよー。";
        serifManager.Serif["亀、気をつけて"] = "よかったー。\n気をつけていくんだよー";
        serifManager.Serif["瓶"] = "水の入った瓶だよ。";
        serifManager.Serif["わかめ"] = "カメの子供からもらったワカメだよ。\nやったね！";
    }
    /// <summary>
    /// The longest opening in the file, 開始Serif0 to 開始Serif19, followed by a separate three-line
    /// 'サンゴ受け取り' exchange with indices 0 to 2.
    /// </summary>
    private void St16Serif()
    {
        serifManager.Serif["開始Serif0"] = "いたいた！\n桃子と浦子ー！";
        serifManager.Serif["開始Serif1"] = "あれっ？金ちゃん！";

        serifManager.Serif["開始Serif2"] = "わあい！金ちゃん！\nどうしたのー？？";
        serifManager.Serif["開始Serif3"] = "今日私休みだったのに\nあなたたち２人ともいないんだもん。";
        serifManager.Serif["開始Serif4"] = "インスタクラム見たら鬼ヶ島で\n楽しそうにしてるから\n私も来ちゃった。";
        serifManager.Serif["開始Serif5"] = "私は鬼退治に来たんだってばー…。";
        serifManager.Serif["開始Serif6"] = "金ちゃんも来たならもっと\n楽しくなるね★  今日は鬼ヶ島に\nお泊まりするんだよっ！";

        serifManager.Serif["開始Serif7"] = "そうなの？\nそんなことよりあなた達の船、\n小鬼たちに壊されてたわよ。";
        serifManager.Serif["開始Serif8"] = "えっ！帰りどうしよう！\n金ちゃんの船に全員乗るかな…？";
        serifManager.Serif["開始Serif9"] = "うわああああん…！\n私の船ー！";
        serifManager.Serif["開始Serif10"] = "困ったわね…。\nあなたたち２人ならいいんだけど";
        serifManager.Serif["開始Serif11"] = "動物たちもってなると全員は無理ね。\n仕方ないわ。船を作りましょう。";

        serifManager.Serif["開始Serif12"] = "金ちゃん船作れるの・・？";
        serifManager.Serif["開始Serif13"] = "何言ってるの。\n今の時代DIYよ、DIY。";
        serifManager.Serif["開始Serif14"] = "金ちゃんかっこいいー！";
        serifManager.Serif["開始Serif15"] = "浦子DIYの意味知ってるの？";
        serifManager.Serif["開始Serif16"] = "・・・。";
        serifManager.Serif["開始Serif17"] = "ドゥ イット ユアセルフっていうの。\n人任せにせず自分でするって意味よ。";
        serifManager.Serif["開始Serif18"] = "へえー！そうだったんだー！\nやっぱり金ちゃんすごいねっ！";
        serifManager.Serif["開始Serif19"] = "来たばっかりだけど・・\nとりあえず船を作るのに\n使えそうな物を探しましょう。";

        serifManager.Serif["サンゴ受け取り0"] = "それ、何持ってるの？";
        serifManager.Serif["サンゴ受け取り1"] = "わーい金ちゃんだー。\nこれサンゴだよー。";
        serifManager.Serif["サンゴ受け取り2"] = "綺麗だからあげるね！";
        serifManager.Serif["箱"] = "箱があったわ。\n何かしら？";
        serifManager.Serif["サンゴ"] = "浦子からもらったサンゴよ。";
        serifManager.Serif["インク"] = "インクだわ。";
        serifManager.Serif["葉っぱ"] = "葉っぱね。";
        serifManager.Serif["ロープ"] = "ロープを見つけたわ！\n船を作るのに使えそうね。";

    }
    /// <summary>
    /// The 虫眼鏡受け取り exchange (0 to 4) comes before the item lines. The text of 森の茂み虫眼鏡付 assumes the
    /// magnifier from that exchange is in hand.
    /// </summary>
    private void St17Serif()
    {
        serifManager.Serif["虫眼鏡受け取り0"] = "桃子ー。";
        serifManager.Serif["虫眼鏡受け取り1"] = "ん？なあに？";
        serifManager.Serif["虫眼鏡受け取り2"] = "船を組み立てる工具が欲しいのよ。\n何かある？";
        serifManager.Serif["虫眼鏡受け取り3"] = "うーん…\n工具じゃないけど虫眼鏡ならあるよ。";
        serifManager.Serif["虫眼鏡受け取り4"] = "確かに工具ではないわね。\nでも何か役に立つかもしれないから\nかりるわね。";
        serifManager.Serif["虫眼鏡"] = "桃子からかりた虫眼鏡よ。";
        serifManager.Serif["虫"] = "てんとう虫かしら？\nかけない色をしてるわね。";
        serifManager.Serif["工具箱"] = "工具箱を見つけたわ！\nこれで船を作っていけるわね。";
        serifManager.Serif["森の茂みの虫"] = "村の木に付いていた虫が\nこっちに飛んできたみたいね。\n小さくてよく見えないわ。";
        serifManager.Serif["森の茂み虫眼鏡付"] = "虫眼鏡を使ったらよく見えるわ。\n桃子にかりておいて良かった。";
    }
    /// <summary>
    /// 釣竿渡し0 to 釣竿渡し3 is the hand-over scene. 釣竿, 針 and 合成済み釣竿 are the rod before and after
    /// combining, and 長靴 and 板 are two different catch results.
    /// </summary>
    private void St18Serif()
    {
        serifManager.Serif["釣竿渡し0"] = "浦子ー。";
        serifManager.Serif["釣竿渡し1"] = "あ！金ちゃん！\nどしたのー？";
        serifManager.Serif["釣竿渡し2"] = "これ見つけたんだけど、\n私は使わないから、\nあなたにあげるわ。";
        serifManager.Serif["釣竿渡し3"] = "わーーーー！！\n金ちゃんありがとう！\nさっそく何か釣ってみるね。";
        serifManager.Serif["竿箱"] = "何が入ってるのかしら？";
        serifManager.Serif["釣竿"] = "釣竿だわ。私使い方分からないのよね\n浦子にあげましょ。\nあの子釣り好きだし。";
        serifManager.Serif["針"] = "針かしら？";
        serifManager.Serif["合成済み釣竿"] = "これでやっと使えそうね。";
        serifManager.Serif["長靴"] = "長靴だわ…。\n浦子、次こそは頑張りなさいよ。";
        serifManager.Serif["板"] = "板だわ…。\nでもこれ船の材料になりそうね。\n浦子ありがとう！";
    }
    /// <summary>
    /// Writes 箱 with text that differs from stages 4, 13, 16 and 27. After a stage 19 load the key
    /// holds this question instead.
    /// </summary>
    private void St19Serif()
    {
        serifManager.Serif["玉手箱0"] = "浦子、それなあに？";
        serifManager.Serif["玉手箱1"] = "あっ金ちゃん！\nこれ、前に乙姫さまにもらった\n箱なんだー。";
        serifManager.Serif["玉手箱2"] = "開かないから金ちゃんにあげるー。\n開けられたら中身教えてね！";
        serifManager.Serif["玉手箱3"] = "あ、ありがと…。\n（開けたらおばあさんとかに\nなったりしないでしょうね…。）";
        serifManager.Serif["箱"] = "何が入ってるのかしら？";
        serifManager.Serif["布"] = "大きな布だわ。船の帆に使えそうね。\n（おばあさんにならなくて\n良かったわ…。）";

    }
    /// <summary>
    /// Holds three independent sequences: 開始Serif0 to 11, ももSerif0 to 4, and the one-off fishing,
    /// compass and dango lines. Each sequence's indices start again from 0.
    /// </summary>
    private void St20Serif()
    {
        serifManager.Serif["開始Serif0"] = "お腹減ったわね。";
        serifManager.Serif["開始Serif1"] = "私もー。\nあっ、そういえばメイソンヂャー\n持ってきたよ！";
        serifManager.Serif["開始Serif2"] = "・・・お船の中に忘れて\nきちゃったけど・・・。";
        serifManager.Serif["開始Serif3"] = "・・・・。";
        serifManager.Serif["開始Serif4"] = "メイソンヂャーって日本みたいな\n湿気の多い場所では結構早い内に\n腐っちゃうのよ。";
        serifManager.Serif["開始Serif5"] = "オシャレだけど今日みたいな\n泊まりがけの日にはとても不向きね。\nなんで持ってきたのよ。";
        serifManager.Serif["開始Serif6"] = "メイソンヂャーは保存容器だから\nそんなことないもん。";
        serifManager.Serif["開始Serif7"] = "まあまあ、\n船も小鬼に壊されちゃってるし、";
        serifManager.Serif["開始Serif8"] = "浦ちゃんのメイソンヂャーも\nきっともう無くなっちゃってるよ。";
        serifManager.Serif["開始Serif9"] = "しくしく・・・。";
        serifManager.Serif["開始Serif10"] = "もう、泣くことないじゃない。\n浦子の集めてきてくれた食材で\n私は充分よ。";
        serifManager.Serif["開始Serif11"] = "うん、ぐすぐす・・・\n私もう少し釣りとかしてみるね。";

        serifManager.Serif["ももSerif0"] = "桃子ー、やっぱり私お腹へった。";
        serifManager.Serif["ももSerif1"] = "私きびだんごなら持ってるよ。\nなぞなぞ出すからそれに正解したら\nあげるー。";
        serifManager.Serif["ももSerif2"] = "えー、普通にくれればいいのに。";
        serifManager.Serif["ももSerif3"] = "いくよー？";
        serifManager.Serif["ももSerif4"] = "座っているのに空にあるものって\nなーんだ？";

        // 釣れない and 釣れたあと are the two fishing outcomes. Which one is shown is decided outside this
        // class.
        serifManager.Serif["釣れない"] = "何も釣れない…。";
        serifManager.Serif["釣れたあと"] = "金ちゃんー\nなんか釣れたよー！";

        serifManager.Serif["コンパス"] = "何かしら？";
        serifManager.Serif["コンパス合体"] = "コンパスになったわ。\n帰りの船で役に立ちそうね。";

        serifManager.Serif["巾着袋"] = "きびだんごが入っている袋ね";
        serifManager.Serif["きびだんご"] = "もぐもぐ・・・おいしいー。\n何か役に立つかもしれないから\n残りはとっておきましょ。";
    }
    /// <summary>
    /// 高くて取れない is a failure message with no item name in its key, so any out-of-reach object in
    /// this stage can share it.
    /// </summary>
    private void St21Serif()
    {
        serifManager.Serif["高くて取れない"] = "高くて取れないわ…。";
        serifManager.Serif["斧"] = "斧だわ。昔おばあちゃんが持って\n歩いていたわね。今の時代じゃ\nこんな重いものは持たないけれど。";
        serifManager.Serif["木の看板"] = "何かしら？\n看板がかかっているわね。";
        serifManager.Serif["ハンドル"] = "船のハンドルを見つけたわ。";
    }
    /// <summary>
    /// The cart has two keys, 車輪なし荷車 and 車輪あり荷車, for its states without and with the wheel. 重いスクリュー
    /// becomes スクリュー取得 once the cart exists.
    /// </summary>
    private void St22Serif()
    {
        serifManager.Serif["子鬼"] = "小鬼たちが遊んでいるわ。";
        serifManager.Serif["車輪なし荷車"] = "車輪がついていないわね。\nこのままじゃ使い物にならないわ。";
        serifManager.Serif["重いスクリュー"] = "船のスクリューのようだけど…\nすっごく重いわ。\n岸まで運べそうにないわ。";
        serifManager.Serif["取りたい車輪"] = "どうにかしてこの車輪を\n取れないかしら？";
        serifManager.Serif["車輪"] = "車輪を手に入れたわ。\n何か役に立つかしら？";
        serifManager.Serif["車輪あり荷車"] = "台車が完成したわ！\nこれで重いものも運べそうだわ。";
        serifManager.Serif["スクリュー取得"] = "船につけるスクリューを見つけたわ。\nこれで帰りも安心ね。";
    }
    /// <summary>
    /// 金槌 is mapped to text about a nail puller. The key string and the displayed text name
    /// different tools, and lookups use the key as written.
    /// </summary>
    private void St23Serif()
    {
        serifManager.Serif["釘抜き失敗"] = "失敗みたい…。\n抜けないわ。";
        serifManager.Serif["切り株"] = "切り株があるわね。";
        serifManager.Serif["看板"] = "なにかしら？？";
        serifManager.Serif["金槌"] = "釘抜きだわ。\nどこかで使えそうね。";
        serifManager.Serif["釘"] = "釘だわ。\n船を作るのに使えそうね！";
    }
    /// <summary>
    /// 道に棒Set mixes Japanese with an ASCII suffix. Dictionary keys compare ordinally and
    /// case-sensitively by default, so the suffix must match exactly.
    /// </summary>
    private void St24Serif()
    {
        serifManager.Serif["道アップ"] = "なにかしら？\n何だかごちゃごちゃした模様ね。";
        serifManager.Serif["棒アップ"] = "棒を拾ったわ。";
        serifManager.Serif["道に棒Set"] = "模様の見え方が変わったわ。";
        serifManager.Serif["川の中の碇"] = "船に使えそうなイカリがあるわ。\n鍵がかかっているみたい。";
        serifManager.Serif["碇"] = "イカリを手に入れたわ。";

    }

    /// <summary>
    /// The opening 開始Serif0 to 8 comes first. The chestnut and board lines then come in before and
    /// after pairs: イガイガ栗 and イガ無し栗, 刺さった板 with 板抜き失敗 and 抜けた板.
    /// </summary>
    private void St25Serif()
    {
        serifManager.Serif["開始Serif0"] = "今夜の食べ物と帰りの船の材料も\n集まったし、これで一件落着ね。";
        serifManager.Serif["開始Serif1"] = "ももちゃん、\n言ってなかったんだけど…\nお願いがあるの。";
        serifManager.Serif["開始Serif2"] = "私のカメが鬼ヶ島に着いた時に\nいなくなっちゃったから\n一緒に探して欲しいの。";
        serifManager.Serif["開始Serif3"] = "あ、わたしもクマが\n見当たらないのよね。\n私のクマもお願いしてもいいかしら。";
        serifManager.Serif["開始Serif4"] = "ふたりとも？それなら食べ物を\n集めておびき出すのが一番だよ。";
        serifManager.Serif["開始Serif5"] = "私の動物たちもいなくなってたけど\nちゃんと出てきてくれたし\nうまくいくはず！";
        serifManager.Serif["開始Serif6"] = "そっかーその手があったかー。\nさすが桃ちゃん！";
        serifManager.Serif["開始Serif7"] = "いいアイディアね。\n任せてもいいかしら？";
        serifManager.Serif["開始Serif8"] = "うん！いいよー。\nいくつか集めてみるね！";
        serifManager.Serif["イガイガ栗"] = "栗だわ！\nイガイガで触れないわね…。";
        serifManager.Serif["刺さった板"] = "この板なにかしら？";
        serifManager.Serif["板抜き失敗"] = "うーん…。\n抜けないわね。";
        serifManager.Serif["抜けた板"] = "板が抜けたわ。\n何かに使えそうね。";
        serifManager.Serif["イガ無し栗"] = "イガイガが取れたわ！\nおいしそう！";

    }
    /// <summary>
    /// きんSerif0 to 10 is a single scene. Indices 6 and 8 hold sound effects written in full-width
    /// quotation marks, which need no escaping in a C# literal.
    /// </summary>
    private void St26Serif()
    {
        serifManager.Serif["きんSerif0"] = "金ちゃん何もってるの？";
        serifManager.Serif["きんSerif1"] = "斧よ。似合うでしょ？";
        serifManager.Serif["きんSerif2"] = "う、うん。似合うけど。\n何してるの？";
        serifManager.Serif["きんSerif3"] = "夜ご飯作る時に薪が必要かと思って\n薪割りしたてのよ。";
        serifManager.Serif["きんSerif4"] = "なるほど。\n薪割り見せてー。";
        serifManager.Serif["きんSerif5"] = "いいわよ。\n上手くないけど。";
        serifManager.Serif["きんSerif6"] = "”ザク！”";
        serifManager.Serif["きんSerif7"] = "あっ、外しちゃった。";
        serifManager.Serif["きんSerif8"] = "”パコン”";
        serifManager.Serif["きんSerif9"] = "今度は成功ね。\n薪割りなんて久しぶりにしたわ。";
        serifManager.Serif["きんSerif10"] = "金ちゃんすごーい！\n見せてくれてありがとね♪";

        serifManager.Serif["きのこアップ"] = "きのこだわ。";
        serifManager.Serif["岩アップ"] = "岩の上に乗って遊んでるのかしら？";
        serifManager.Serif["切り株アップ"] = "切り株に可愛いドアが付いてるわ。";
        serifManager.Serif["にんじんアップ"] = "うさぎさんがニンジンをくれたわ♪";
    }
    /// <summary>
    /// 川の中アップ is written here and again by stage 29 with different text. Each load keeps only the
    /// text of the stage that ran.
    /// </summary>
    private void St27Serif()
    {
        serifManager.Serif["箱"] = "箱があったわ。\n何かしら？";
        serifManager.Serif["川の中アップ"] = "カメがいるわ。";
        serifManager.Serif["粉アップ"] = "何かしら？";
        serifManager.Serif["畑アップ"] = "何かの芽が出ているわね。";
        serifManager.Serif["柿の木"] = "大きな木になったわ！";
        serifManager.Serif["柿アップ"] = "おいしそうな柿だわ。";
        serifManager.Serif["ジョウロアップ"] = "ジョウロを見つけたわ。";
    }
    /// <summary>
    /// ジョウロアップ repeats stage 27's text exactly. After a stage 28 load, looking up that key gives
    /// the same line as after a stage 27 load.
    /// </summary>
    private void St28Serif()
    {
        serifManager.Serif["ジョウロアップ"] = "ジョウロを見つけたわ。";
        serifManager.Serif["ジョウロ水入り"] = "ジョウロに水を入れたわ。";
        serifManager.Serif["枯れた草アップ"] = "何だかここだけ草が枯れているわ。";
        serifManager.Serif["花が咲いた時"] = "可愛いピンクの花が咲いたわ♪";
        serifManager.Serif["はちみつアップ"] = "おいしそうなハチミツだわ！";
    }
    /// <summary>
    /// The full-width ” marks around ふるい are ordinary characters inside the literal. They are not
    /// string delimiters.
    /// </summary>
    private void St29Serif()
    {
        serifManager.Serif["ふるいアップ"] = "”ふるい”ね。\n何かに使えるかしら？";
        serifManager.Serif["川の中アップ"] = "砂が盛り上がってるわね。";
        serifManager.Serif["砂をすくう"] = "砂をすくったわ。";
        serifManager.Serif["鍵アップ"] = "鍵を見つけたわ。";
        serifManager.Serif["看板アップ"] = "なんの数字かしら…？";
        serifManager.Serif["クッキーアップ"] = "おいしそうなクッキー！";
    }
    /// <summary>
    /// 開始Serif0 says about one more item is needed. It is the last numbered stage that SerifSetter
    /// checks.
    /// </summary>
    private void St30Serif()
    {
        serifManager.Serif["開始Serif0"] = "あと１つくらいあれば\n充分な数になるわね。\n頑張りましょう！";

        serifManager.Serif["桃アップ"] = "大きな桃だわ。";
        serifManager.Serif["トランプアップ"] = "トランプね。\n浦ちゃん１人でトランプ\nしてたのかしら…？";
        serifManager.Serif["桃缶詰アップ"] = "桃の缶詰だわ！おいしそうね。";
    }
    /// <summary>
    /// Called only when the scene name equals "BadEnd" exactly and nowStage matched no stage. The
    /// lines are indexed BadEnd0 to BadEnd6.
    /// </summary>
    private void BadEndSerif()
    {
        serifManager.Serif["BadEnd0"] = "みんな、どこに行ったの…？";
        serifManager.Serif["BadEnd1"] = "なんだか嫌な予感がするわ…。";
        serifManager.Serif["BadEnd2"] = "…！！\n暗闇で何かが光ってる！";
        serifManager.Serif["BadEnd3"] = "鬼の目だわ…！\nこらしめたはずなのに…。";
        serifManager.Serif["BadEnd4"] = "い、いやーーー！！";
        serifManager.Serif["BadEnd5"] = "…………。";
        serifManager.Serif["BadEnd6"] = "こうして桃子は\n鬼ヶ島から帰れなくなりました…。";
    }
    /// <summary>
    /// Called only when the scene name equals "TrueEnd" exactly. Its keys, TrueEnd0 to TrueEnd5, do
    /// not overlap with any key written elsewhere in this class.
    /// </summary>
    private void TrueEndSerif()
    {
        serifManager.Serif["TrueEnd0"] = "みんなのおかげで\n食べ物がたくさん集まったわ！";
        serifManager.Serif["TrueEnd1"] = "桃ちゃん、ごちそうだね！\nいっぱい食べよー！";
        serifManager.Serif["TrueEnd2"] = "動物たちも戻ってきたし\nみんなで一緒に帰れるわね。";
        serifManager.Serif["TrueEnd3"] = "鬼ヶ島も悪くなかったわ。";
        // The 「」 brackets are part of the text. They present a line spoken by everyone together.
        serifManager.Serif["TrueEnd4"] = "「いただきまーす！」";
        serifManager.Serif["TrueEnd5"] = "こうして三人は\n仲良く鬼ヶ島から帰りましたとさ。";
    }
}
