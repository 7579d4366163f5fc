/*
 * Plays sounds and music on separate GameObjects, each carrying an AudioSource and a MusicPlayer,
 * and tracks them all in the static m_MusicDic with a MusicConfig for each. StartPlayMusic checks
 * several global switches and the player's sound and music settings, registers a new player, and
 * starts an asynchronous audio asset load through PlayMusic. LoadComplete then plays the clip, and
 * a clip that does not loop is polled once a second until it stops, then torn down by Destory.
 * TogglePlayAudioClip plays an AudioClip that is already loaded, and SetMusicPlay or
 * SetOneMusicPlay change volumes later from the stored configs. GetGameMusicName maps each
 * MuscicType to an asset name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-player settings kept in m_MusicDic: whether it is a sound effect or music, whether its
/// setting allowed playback when it started, its base volume, and its asset name.
/// </summary>
public class MusicConfig
{
    public bool IsSound = false;
    public bool bPlay = true;
    public float fvolume = 1;
    public String strMusicName = "";
}
public class MusicPlayer : MonoBehaviour
{
    public AudioSource m_AudioSource;
    public bool bLoop;
    public bool bPause;
    private bool m_bLoop;
    /// <summary>
    /// Shared across all players; an entry is removed only through DelOneMusicFromMusicDic, which
    /// Destory calls.
    /// </summary>
    public static Dictionary<GameObject, MusicConfig> m_MusicDic = new Dictionary<GameObject, MusicConfig>();
    private static float m_fLastPlaySndTm = 0.0f;
    public enum MuscicType
    {
        MT_NULL = 0,
        MT_DISCONNET,
        MT_LOGINVIEW,
        MT_RECONNECT,
        MT_MAINROLE_LEVELUP,
        MT_DARKHUNTING,
        MT_GETNORMALTASK,
        MT_SUMSTAR,
        MT_CLEARANCE,
        MT_NEWCLOTH,
        MT_ENTERCITY_LEVEL1,
        MT_ELITEACHIEVEMENT,
        MT_NODESTINATION,
        MT_DISABLEBTN,
        MT_BLOODFEAST,
        MT_FOOT5,
        MT_ENTERBAR

    }
    /// <summary>
    /// Before creating a new player, the first registered player with the same clip name is
    /// stopped. It stays in m_MusicDic, so its config still counts for the volume helpers.
    /// </summary>
    public static GameObject TogglePlayAudioClip(AudioClip ac, bool loop = false, float fvolume = 1.0f)
    {
        if (ac == null)
        {
            return null;
        }

        //查找是否已经播放
        foreach (KeyValuePair<GameObject, MusicConfig> Music in m_MusicDic)
        {
            if (Music.Value.strMusicName == ac.name)
            {
                Music.Key.GetComponent<MusicPlayer>().StopMusic();
                break;
            }
        }

        GameObject go = new GameObject("ACPlayer");
        AudioSource audio = go.AddComponent<AudioSource>();
        audio.playOnAwake = true;
        audio.loop = false;
        audio.volume = 1.0f;
        go.AddComponent<MusicPlayer>().m_AudioSource = audio;
        MusicConfig newMusicConfig = new MusicConfig();

        newMusicConfig.IsSound = false;
        newMusicConfig.fvolume = fvolume;
        newMusicConfig.strMusicName = ac.name;
        // The player is registered as music, so the music setting decides both bPlay and the
        // starting volume, which is 0 when music is off.
        newMusicConfig.bPlay = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic;
        m_MusicDic.Add(go, newMusicConfig);
        float tmpVolume = fvolume;
        if (!newMusicConfig.IsSound)
        {
            tmpVolume = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic ? fvolume : 0;
        }
        go.GetComponent<MusicPlayer>().PlayAudioClip(ac, loop, tmpVolume);
        // Players survive scene loads and must be torn down through Destory or DestoryMusic.
        DontDestroyOnLoad(go);

        return go;
    }
    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="musicName"> 声音文件名称</param>
    /// <param name="loop"> 是否循环</param>
    /// <param name="fvolume"> 音量</param>
    /// <param name="bIsSound"> 是否是音效</param>
    /// <returns></returns>
    public static GameObject StartPlayMusic(string musicName, bool loop = false, float fvolume = 1.0f, bool bIsSound = true)
    {
        // Each early return yields null with nothing registered, so callers must allow a null
        // result.
        if (!CGMCmd.s_SoundON)
        {
            return null;
        }

        if (string.IsNullOrEmpty(musicName))
        {
            return null;
        }

        musicName = StaticMethod.AdjustSoundResName(musicName);

        if (!MisaVia.LittlePackage.prePlayAudio(musicName))
        {
            return null;
        }

        if (bIsSound && (!UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound))
        {
            //声音设置关闭声音
            return null;
        }

        if (!bIsSound && (!UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic))
        {
            //声音设置关闭音乐
            return null;
        }

        m_fLastPlaySndTm = Time.realtimeSinceStartup;

        GameObject go = new GameObject("musicPlayer");
        AudioSource audio = go.AddComponent<AudioSource>();
        audio.playOnAwake = true;
        audio.loop = false;
        audio.volume = 1.0f;
        MusicPlayer m = go.AddComponent<MusicPlayer>();

        m.m_AudioSource = audio;
        MusicConfig newMusicConfig = new MusicConfig();

        newMusicConfig.IsSound = bIsSound;
        // This runs before the new entry is added, so only earlier players with this name count. A
        // repeated name starts at 80% of the requested volume, for example 1.0 becomes 0.8.
        if (MusicIsPlayingByName(musicName))
        {
            fvolume *= 0.8f;
        }
        newMusicConfig.fvolume = fvolume;
        newMusicConfig.strMusicName = musicName;
        // The relevant setting is copied into bPlay, which SetOneMusicPlay later checks along with
        // its own flag.
        newMusicConfig.bPlay = bIsSound ? UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound : UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic;

        m_MusicDic.Add(go, newMusicConfig);

        float tmpVolume = fvolume;
        if (bIsSound)
        {
            tmpVolume = UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound ? fvolume : 0;
        }
        else
        {
            tmpVolume = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic ? fvolume : 0;
        }

        // Playback is asynchronous: nothing is heard until LoadComplete runs.
        m.PlayMusic(musicName, loop, tmpVolume);
        DontDestroyOnLoad(go);

        return go;
    }


    /// <summary>
    /// Matches names in the registry only; it does not check whether an AudioSource is actually
    /// playing.
    /// </summary>
    private static bool MusicIsPlayingByName(string musicName)
    {
        bool isPlaying = false;
        foreach (KeyValuePair<GameObject, MusicConfig> Music in m_MusicDic)
        {
            if (Music.Value.strMusicName == musicName)
            {
                isPlaying = true;
                break;
            }
        }

        return isPlaying;
    }


    public static void SetOneMusicPlay(GameObject musicObj, bool bPlay)
    {
        foreach (GameObject music in m_MusicDic.Keys)
        {
            if (music == musicObj)
            {
                // The volume is the stored volume only when both the caller's bPlay and the
                // config's bPlay are true, and 0 otherwise.
                music.audio.volume = bPlay ? m_MusicDic[music].bPlay ? m_MusicDic[music].fvolume : 0 : 0;
                break;
            }
        }
    }

    /// <summary>
    /// m_fVolume, m_musicName and m_bLoop hold PlayMusic's arguments until LoadComplete runs;
    /// m_musicName is also the key used to unload the asset.
    /// </summary>
    float m_fVolume = 1.0f;
    string m_musicName = "";
    public void PlayAudioClip(AudioClip ac, bool loop = false, float fvolume = 1.0f)
    {
        m_AudioSource.clip = ac;
        bLoop = loop;
        m_AudioSource.loop = bLoop;
        m_AudioSource.volume = fvolume;
        m_AudioSource.Play();
    }

    public void PlayMusic(string musicName, bool loop = false, float fvolume = 1.0f)
    {
        m_bLoop = loop;
        m_fVolume = fvolume;
        m_musicName = musicName;
        Game.ResourceManager.Instance.LoadAudioAsset(musicName, LoadComplete, LoadFail);
    }

    /// <summary>
    /// The loaded object must be a GameObject with an AudioSource, whose clip is copied onto this
    /// player's own source. If the load did not give a GameObject, or this player was already torn
    /// down (m_AudioSource is null), the asset is unloaded and nothing plays.
    /// </summary>
    public void LoadComplete(UnityEngine.Object obj)
    {
        GameObject loadObj = obj as GameObject;
        if (loadObj == null || m_AudioSource == null)
        {
            Game.ResourceManager.Instance.UnLoadGeneralArtRes(m_musicName);
            return;
        }

        AudioSource audioSource = loadObj.GetComponent<AudioSource>();
        m_AudioSource.clip = audioSource.clip;
        bLoop = m_bLoop;
        m_AudioSource.loop = bLoop;
        m_AudioSource.volume = m_fVolume;
        m_AudioSource.Play();

        if (!bLoop)
        {
            // Looping clips never start the watcher, so they stay alive until they are destroyed
            // explicitly.
            StartCoroutine(DestroyGo());
        }
    }

    public void LoadFail(object go)
    {
        Destory();
    }


    public static void SetMusicPlay(bool bIsSound, bool bPlay)
    {
        foreach (GameObject music in m_MusicDic.Keys)
        {
            if (music == null)
            {
                continue;
            }

            // A player is affected only if its IsSound flag matches, so the sound-effect and music
            // settings toggle their own groups. Turning a group on restores each player's stored
            // fvolume.
            if (m_MusicDic[music].IsSound == bIsSound)
            {
                music.audio.volume = bPlay ? m_MusicDic[music].fvolume : 0;
            }
        }
    }

    public void DelOneMusicFromMusicDic(GameObject musicObj)
    {
        foreach (GameObject go in m_MusicDic.Keys)
        {
            if (musicObj == go)
            {
                // Breaking right after Remove is required, since continuing to enumerate a
                // modified Dictionary throws.
                m_MusicDic.Remove(go);
                break;
            }
        }
    }

    public static void DestoryMusic(GameObject musicObj)
    {
        // Unity's bool conversion also treats a destroyed GameObject as missing here.
        if (!musicObj)
        {
            return;
        }

        MusicPlayer music = musicObj.GetComponent<MusicPlayer>();
        music.Destory();
        GameObject.Destroy(musicObj);
        musicObj = null;
    }


    public void StopMusic()
    {
        if (m_AudioSource != null)
        {
            m_AudioSource.Stop();
        }
    }

    public void Pause()
    {
        m_AudioSource.Pause();
    }

    public void PlayContinue()
    {
        m_AudioSource.Play();
    }


    /// <summary>
    /// Checks once a second. Setting bPause keeps a stopped clip alive, and the loop ends without
    /// teardown if bLoop becomes true.
    /// </summary>
    IEnumerator DestroyGo()
    {
        while (!bLoop)
        {
            yield return new WaitForSeconds(1);
            if (!m_AudioSource.isPlaying && !bPause)
            {
                Destory();
                break;
            }

        }
    }

    /// <summary>
    /// Teardown order: stop, unregister, deactivate and clear the clip, then unload the asset. The
    /// asset is unloaded only while the battle type is PVE, where it is reclaimed by reference
    /// count. Nulling m_AudioSource makes a later LoadComplete unload the asset instead of playing
    /// it.
    /// </summary>
    public void Destory()
    {
        StopMusic();
        this.DelOneMusicFromMusicDic(this.gameObject);
        this.gameObject.SetActive(false);
        if (m_AudioSource != null)
        {
            m_AudioSource.clip = null;
        }

        if (SystemGlobal.s_BattleType == BattleType.BaType_PVE)//副本根据资源引用计数来回收
        {            
            Game.ResourceManager.Instance.UnLoadGeneralArtRes(m_musicName);
        }

        this.gameObject.transform.parent = null;
        GameObject.Destroy(this.gameObject);
        bLoop = false;
        m_AudioSource = null;
    }


    public static GameObject PlayGameMusic(MuscicType type)
    {
        string musicName = GetGameMusicName(type);

        if (!string.IsNullOrEmpty(musicName))
        {
            return MusicPlayer.StartPlayMusic(musicName);
        }

        return null;
    }

    /// <summary>
    /// Each name is appended to an empty string, so an unmapped type such as MT_NULL returns empty
    /// and PlayGameMusic returns null.
    /// </summary>
    public static string GetGameMusicName(MuscicType type)
    {
        string musicName = string.Empty;

        switch (type)
        {
            case MuscicType.MT_BLOODFEAST:
                musicName += "yd_xueyan";
                break;
            case MuscicType.MT_DARKHUNTING:
                musicName += "yd_liesha";
                break;
            case MuscicType.MT_DISABLEBTN:            
                if (InitServerConfig.bIosReview == false)
                {
                    // Random.Range with int bounds excludes the upper one, so this gives 0 or 1
                    // and picks one of two assets at even odds. When bIosReview is true no name is
                    // set.
                    int randomNum = UnityEngine.Random.Range(0, 2);
                    if (randomNum == 1)
                    {
                        musicName = "yd_monali1";
                    }
                    else
                    {
                        musicName = "yd_monali2";
                    }
                }
                break;
            case MuscicType.MT_DISCONNET:
                musicName += "yd_duanwang";
                break;
            case MuscicType.MT_ELITEACHIEVEMENT:
                musicName += "yd_chengjiuguanka";
                break;
            case MuscicType.MT_ENTERCITY_LEVEL1:
                musicName += "yd_welcome";
                break;
            case MuscicType.MT_FOOT5:
                musicName += "yd_xingdongli";
                break;
            case MuscicType.MT_GETNORMALTASK:
                musicName += "yd_daytask";
                break;
            case MuscicType.MT_LOGINVIEW:
                musicName += "yd_likai";
                break;
            case MuscicType.MT_MAINROLE_LEVELUP:
                musicName += "yd_levelup";
                break;
            case MuscicType.MT_NEWCLOTH:
                musicName += "yd_shizhuang";
                break;
            case MuscicType.MT_NODESTINATION:
                if (InitServerConfig.bIosReview == false)
                {
                    int randomNum = UnityEngine.Random.Range(0, 2);
                    if (1 == randomNum)
                    {
                        musicName = "yd_monali1";
                    }
                    else
                    {
                        musicName = "yd_monali2";
                    }
                }
                break;
            case MuscicType.MT_CLEARANCE:
                musicName += "yd_juqingrenwu";
                break;
            case MuscicType.MT_RECONNECT:
                musicName += "yd_netline";
                break;
            case MuscicType.MT_SUMSTAR:
                musicName += "yd_zanxing";
                break;
            case MuscicType.MT_ENTERBAR:
                musicName += "yd_intojiubar";
                break;
        }

        return musicName;
    }

}
