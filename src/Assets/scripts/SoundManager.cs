/*
 * Plays background music and sound effects by clip name. BGM and SE pair an inspector clip with a
 * 0 to 1 volume. SoundManager keeps one instance across scene loads. Awake gives it one looping
 * BGM source and se_source_num SE sources. Update runs every frame and applies the mute flags, or
 * copies each list volume onto the sources holding that clip, so volume changes take effect on the
 * next frame. The Play, Stop and query methods find clips by name, and PlaySE reuses a source that
 * already holds the clip before taking an idle one.
 */
using UnityEngine;

/// <summary>
/// BGM用クラス
/// </summary>
[System.Serializable]
public class BGM
{
    [SerializeField]
    private AudioClip clip;           //BGM用クリップ格納
    /// <summary>
    /// Update copies this value onto the BGM source each frame while that clip is playing and
    /// bgm_mute is off.
    /// </summary>
    [MyRangeAttribute(0.0f,1.0f)]
    public float volume =1.0f;        //ボリューム



    //プロパティ
    public AudioClip Clip
    {
        get{ return (clip != null) ? clip : null; }
    }
}
/// <summary>
/// SE用クラス
/// </summary>
[System.Serializable]
public class SE
{
    [SerializeField]
    private AudioClip clip;         //SE用クリップ格納
    [MyRangeAttribute(0.0f, 1.0f)]
    public float volume = 1.0f;       //ボリューム


    //プロパティ
    public AudioClip Clip
    {
        get{ return (clip != null) ? clip : null; }
    }
}





public class SoundManager : Singleton<SoundManager>
{
    //サウンド再生リスト追加部分////////////////////////////
    //以下のリストに audio clip ファイルを突っ込んでいく
	public bool bgm_mute;
	/// <summary>
	/// Both mute flags are checked every frame, and clearing one restores the list volumes on the
	/// next Update.
	/// </summary>
	public bool se_mute;
    [SerializeField]
    private BGM[]        bgm_list;       //再生したいBGM格納用配列
    [SerializeField]
    private SE[]         se_list;        //再生したいSE格納用配列


    //Source追加部分///////////////////////////////////////
    //再生用コンポーネント格納用変数
    private AudioSource  bgm_source;     //BGM用音源
    private AudioSource[]se_source;      //SE用音源
    /// <summary>
    /// Read only in Awake to size the source array; changing it later has no effect.
    /// </summary>
    public int se_source_num = 5;       //SEの同時再生数

    void Awake ()
    {
        // Unlike SerifManager, a duplicate here destroys its whole GameObject, so the copy brought
        // in by a newly loaded scene is removed.
        if (this != Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);

        //component新規追加
        bgm_source = this.gameObject.AddComponent<AudioSource>();
        bgm_source.loop = true;          //ループオン

        // Every SE source lives on this object, and the array length caps how many effects can
        // play at once.
        se_source = new AudioSource[se_source_num];
        for (int i = 0; i < se_source.Length; i++)
        {
            se_source[i] = this.gameObject.AddComponent<AudioSource>();
        }
    }


    //音量の変動を監視(Optionでボリュームが変更されたとき変える)
    void Update()
    {
		if(bgm_mute){
			bgm_source.volume = 0f;
		}else{
		    // Matching is by clip reference, and the first list entry holding the current clip
		    // sets the volume.
		    foreach(var item in bgm_list)
		    {
		        if(bgm_source.clip==item.Clip)
		        {
		            bgm_source.volume = item.volume;
		            break;
		        }
		    }
		}
		// Muting zeros every SE source. Unmuting restores only sources whose clip appears in
		// se_list.
		if (se_mute)
		{
            foreach (var item in se_source)
            {
                item.volume = 0f;
            }
		}
		else
		{
			//sourceのvolume設定
			foreach(var item in se_list)
			{
                foreach (var source_item in se_source)
                {
					if (source_item.clip==item.Clip)
					{
                        source_item.volume = item.volume;
					}
                }
            }
		}
    }

    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="名前"></param>
    public void PlayBGM(string arg_name, bool arg_loop = true)    //引数：再生したいBGM名
    {
        // The same BGM name already playing is not restarted, so calling again on scene load keeps
        // the music going.
        if(this.bgm_source.clip!=null  && bgm_source.clip.name == arg_name && bgm_source.isPlaying)
        {
            return;
        }
        //リストの先頭から順に照合
        foreach (var item in bgm_list)
        {
            // Every bgm_list entry needs a clip, because a null Clip throws here before a match is
            // found.
            if (item.Clip.name == arg_name)
            {
                this.bgm_source.Stop();
                // arg_loop replaces the looping set in Awake, so a single PlayBGM(name, false)
                // also affects later plays until one passes true again.
                this.bgm_source.loop = arg_loop;
                this.bgm_source.clip = item.Clip;
                this.bgm_source.Play();
                return;
            }
        }
        Debug.LogWarning("BGMName \"" + arg_name + "\" Not Found");       //該当なしの場合
    }


    //BGM一時停止
    public void PauseBGM()
    {
        this.bgm_source.Pause();
    }

    //BGM停止
    public void StopBGM()
    {
        this.bgm_source.Stop();
    }


    /// <summary>
    /// SE再生
    /// </summary>
    /// <param name="名前"></param>
    public void PlaySE(string arg_name)           //引数：再生したいSE名
    {
        //リストの先頭から順に照合
        foreach (var source_item in se_source)
        {
            // A source that already holds this clip is restarted from the beginning, even if it is
            // still playing, instead of taking another source.
            if (source_item.clip != null && source_item.clip.name == arg_name)
            {
                source_item.Play();
                return;
            }
        }
        // Otherwise the first idle source takes the clip. When all sources are busy, the loop ends
        // without playing.
        foreach (var source_item in se_source)
        {
            if (!source_item.isPlaying)                         //再生していない時にのみ
            {
                //リストの先頭から順に照合
                foreach (var item in se_list)
                {
                    if (item.Clip.name == arg_name)
                    {
                        source_item.clip = item.Clip;
                        source_item.Play();
                        return;
                    }
                }
            }
        }        
        // Logged both for an unknown name and when every source is busy, e.g. five sources all
        // playing other clips.
        Debug.LogWarning("SEName \"" + arg_name + "\" Not Found");          //該当なしの場合
    }

    /// <summary>
    /// SE再生中か確認
    /// </summary>
    /// <param name="SE名"></param>
    /// <returns></returns>
    public bool IsPlaySE(string arg_name)
    {
        foreach (var source_item in se_source)
        {
            if (source_item.clip!=null && source_item.clip.name == arg_name)
            {
                // Returns the state of the first source holding the clip; a name never assigned
                // gives false.
                return source_item.isPlaying;
            }
        }

        return false;
    }

    /// <summary>
    /// SEを停止する
    /// </summary>
    /// <param name="SE名"></param>
    public void StopSE(string arg_name)
    {
        foreach (var source_item in se_source)
        {
            if (source_item.clip != null && source_item.clip.name == arg_name)
            {
                // Stops every source holding the named clip; the clips stay assigned, so PlaySE
                // can reuse those sources later.
                source_item.Stop();
            }
        }
    }

    /// <summary>
    /// 全SE停止
    /// </summary>
    public void StopAllSE()
    {
        foreach (var source_item in se_source)
        {
            source_item.Stop();
        }
    }
}
