using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音乐音效管理。Background music and sound clips play on AudioSources under one hidden object that
/// survives scene loads; clips are found by Music_List id (RefMusicList: musicId -> musicName, loaded
/// through Resources). Nothing plays while its switch is off: BGM follows isPlayBGM, clips isPlayClip.
/// </summary>
public class MgrMusic
{
    public enum SoundType
    {
        Sound2D = 0,
        Sound3D = 1,
    }

    // 战斗内设置面板(MyGameManager)写的开关
    private const string IsPlayBGMKey = "IsPlayBGMKey";
    private const string IsPlayClipKey = "IsPlayClipKey";
    private const string BattleOpTypeKey = "BattleOpTypeKey";

    private static MgrMusic instance;

    public static MgrMusic Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MgrMusic();
            }
            return instance;
        }
    }

    /// <summary> 背景音乐开关 </summary>
    public bool isPlayBGM = true;

    /// <summary> 音效开关 </summary>
    public bool isPlayClip = true;

    /// <summary> 战斗操作方式：false 固定摇杆，true 移动摇杆 </summary>
    public bool BattleOpType { get; set; }

    private GameObject root;
    private AudioSource bgmSource;
    private readonly Dictionary<long, MusicItem> musicDic = new Dictionary<long, MusicItem>();
    private readonly Dictionary<string, AudioClip> namedClipDic = new Dictionary<string, AudioClip>();
    private readonly Stack<AudioSource> freeSources = new Stack<AudioSource>();
    // 播放中的音效，值为播放时的 id 或名字（SoundStopByID 按它停止）
    private readonly Dictionary<AudioSource, string> playingSources = new Dictionary<AudioSource, string>();

    /// <summary>
    /// 初始化：读取开关，建好音源根节点
    /// </summary>
    public void Init()
    {
        ResetIsOn();
        GetRoot();
    }

    /// <summary>
    /// Music_List 加载完成后调用：按 id 准备音频，然后放大厅背景音乐(0)
    /// </summary>
    public void InitMusic()
    {
        musicDic.Clear();
        foreach (RefMusic refMusic in BaseRefDataSingleton<RefMusicList>.Instance.refList)
        {
            if (musicDic.ContainsKey(refMusic.musicId))
            {
                continue;
            }
            MusicItem item = new MusicItem();
            item.id = refMusic.musicId;
            item.auidoClip = Resources.Load<AudioClip>(refMusic.musicName);
            musicDic.Add(item.id, item);
        }
        BGMPlay(0, 1f);
    }

    /// <summary>
    /// 从设置重新读取开关。The lobby (WndNewSetting: GameData_SystemMusic the sound effects,
    /// GameData_SystemMusicBg the background music, as GameDataParamName and the battle panel's
    /// Tog_Music / Tog_MusicBg have them) and the battle panel (MyGameManager: IsPlayBGMKey,
    /// IsPlayClipKey) each store their own switches; a sound plays only while both of its switches
    /// are on. The BGM pauses while off and goes on again when switched back on.
    /// </summary>
    public void ResetIsOn()
    {
        isPlayBGM = GameDataManager.SystemMusicBg == "1" && PlayerPrefs.GetInt(IsPlayBGMKey, 1) == 1;
        isPlayClip = GameDataManager.SystemMusic == "1" && PlayerPrefs.GetInt(IsPlayClipKey, 1) == 1;
        BattleOpType = PlayerPrefs.GetInt(BattleOpTypeKey, 0) == 1;
        if (!isPlayBGM)
        {
            BGMPause();
        }
        else if (bgmSource != null && bgmSource.clip != null && !bgmSource.isPlaying)
        {
            bgmSource.Play();
        }
        if (!isPlayClip)
        {
            SoundAllPause();
        }
    }

    #region 背景音乐

    public void BGMPlay(long id, float volume)
    {
        if (!isPlayBGM)
        {
            return;
        }
        AudioClip clip = GetClip(id);
        if (clip == null)
        {
            DebugGame.LogWarning("Music_List 没有背景音乐 id=" + id);
            return;
        }
        AudioSource source = GetBgmSource();
        source.volume = volume;
        if (source.clip == clip && source.isPlaying)
        {
            return;
        }
        source.clip = clip;
        source.loop = true;
        source.Play();
    }

    public void BGMPlay(eBattleBgm bgm)
    {
        BGMPlay((long)bgm, 1f);
    }

    public void BGMPause()
    {
        if (bgmSource != null)
        {
            bgmSource.Pause();
        }
    }

    #endregion

    #region 音效

    public void SoundPlay(eUiSfxType type)
    {
        SoundPlayShot((long)type, 1f);
    }

    public void SoundPlayShot(eUiSfxType type)
    {
        SoundPlayShot((long)type, 1f);
    }

    public void SoundPlayShot(long soundId, float volume = 1f)
    {
        if (!isPlayClip)
        {
            return;
        }
        AudioClip clip = GetClip(soundId);
        if (clip == null)
        {
            DebugGame.LogWarning("Music_List 没有音效 id=" + soundId);
            return;
        }
        Play(soundId.ToString(), clip, volume, Vector3.zero, SoundType.Sound2D);
    }

    /// <summary>
    /// 在某位置播放音效。A numeric name is a Music_List id; any other name (or a number the table
    /// doesn't hold) is the clip's own Resources name.
    /// </summary>
    public void PlaySound(Vector3 pos, string soundName, float volumePercent, SoundType type)
    {
        if (!isPlayClip || string.IsNullOrEmpty(soundName))
        {
            return;
        }
        AudioClip clip = null;
        long id;
        if (long.TryParse(soundName, out id))
        {
            clip = GetClip(id);
        }
        if (clip == null)
        {
            if (!namedClipDic.TryGetValue(soundName, out clip))
            {
                clip = Resources.Load<AudioClip>(soundName);
                namedClipDic[soundName] = clip;
            }
        }
        if (clip == null)
        {
            DebugGame.LogWarning("没有音效 " + soundName);
            return;
        }
        Play(soundName, clip, volumePercent, pos, type);
    }

    /// <summary> 暂停所有音效（背景音乐不受影响） </summary>
    public void SoundAllPause()
    {
        foreach (AudioSource source in playingSources.Keys)
        {
            source.Pause();
        }
    }

    /// <summary> 停止以这个 id（技能 id 即音效名）播放的音效 </summary>
    public void SoundStopByID(int id)
    {
        string key = id.ToString();
        List<AudioSource> stopList = new List<AudioSource>();
        foreach (KeyValuePair<AudioSource, string> pair in playingSources)
        {
            if (pair.Value == key)
            {
                stopList.Add(pair.Key);
            }
        }
        foreach (AudioSource source in stopList)
        {
            RecycleSound(source);
        }
    }

    /// <summary> 音效播完，音源回池 </summary>
    public void RecycleSound(AudioSource source)
    {
        if (source == null || !playingSources.ContainsKey(source))
        {
            return;
        }
        playingSources.Remove(source);
        source.Stop();
        source.clip = null;
        source.gameObject.SetActive(false);
        freeSources.Push(source);
    }

    #endregion

    private void Play(string key, AudioClip clip, float volume, Vector3 pos, SoundType type)
    {
        AudioSource source = GetFreeSource();
        source.transform.position = pos;
        source.spatialBlend = type == SoundType.Sound3D ? 1f : 0f;
        source.clip = clip;
        source.volume = volume;
        source.loop = false;
        playingSources.Add(source, key);
        source.Play();
        if (clip.length > 0f)
        {
            source.GetComponent<SoundDuration>().DestroyDelay(clip.length);
        }
        else
        {
            RecycleSound(source);
        }
    }

    private AudioClip GetClip(long id)
    {
        MusicItem item;
        if (musicDic.TryGetValue(id, out item))
        {
            return item.auidoClip;
        }
        return null;
    }

    private GameObject GetRoot()
    {
        if (root == null)
        {
            // A new root (first use, or the old one was destroyed) starts with empty pools.
            freeSources.Clear();
            playingSources.Clear();
            root = new GameObject("MgrMusic");
            root.hideFlags = HideFlags.HideInHierarchy;
            Object.DontDestroyOnLoad(root);
            bgmSource = root.AddComponent<AudioSource>();
        }
        return root;
    }

    private AudioSource GetBgmSource()
    {
        GetRoot();
        return bgmSource;
    }

    private AudioSource GetFreeSource()
    {
        GameObject parent = GetRoot();
        if (freeSources.Count > 0)
        {
            AudioSource free = freeSources.Pop();
            free.gameObject.SetActive(true);
            return free;
        }
        GameObject go = new GameObject("Sound");
        go.transform.SetParent(parent.transform);
        go.AddComponent<SoundDuration>();
        return go.AddComponent<AudioSource>();
    }
}

/// <summary> 音效 id（Music_List 的 musicId） </summary>
public enum SoundID
{
    BGM_4 = 4,
}

/// <summary> 界面音效（Music_List 的 musicId） </summary>
public enum eUiSfxType
{
    Click = 3,
}

/// <summary> 战斗背景音乐（Music_List 的 musicId） </summary>
public enum eBattleBgm
{
    Index_4 = 4,
}
