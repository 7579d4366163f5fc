/*
 * Schedules timed effects for a story sequence. StoryLineMusicMgr starts each queued music cue
 * once the caller's running time passes the cue's show time, and drops the cue after its duration.
 * StoryLineShakeMgr moves one object up and down in damped bursts during a time window. Both
 * managers expect Update to be called every frame with the same running time value. Both collect
 * finished entries in a side list and remove them only after the loop ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One music cue. ShowTime and DurTm use the same units as the t passed to
/// StoryLineMusicMgr.Update, so a cue with ShowTime 3 and DurTm 5 starts once t exceeds 3 and is
/// removed once t exceeds 8.
/// </summary>
public class StoryLineMusic
{
    public string MusicName
    {
        get { return msMusic; }
        set { msMusic = value; }
    }

    public float DurTm
    {
        get { return mfDurTm; }
        set { mfDurTm = value; }
    }

    public bool Loop
    {
        get { return mbLoop; }
        set { mbLoop = value; }
    }

    /// <summary>
    /// The manager sets this after starting the cue, so the cue starts at most once even though
    /// Update keeps seeing it until its end time.
    /// </summary>
    public bool Played
    {
        get { return mbPlayed; }
        set { mbPlayed = value; }
    }

    /// <summary>
    /// When true, the cue goes to the loading scene's story music call instead of MusicPlayer, and
    /// no GameObject is tracked for it.
    /// </summary>
    public bool StopBgMusic
    {
        get { return mbStopBgMusic; }
        set { mbStopBgMusic = value; }
    }

    public float Volume
    {
        get { return mfVolume; }
        set { mfVolume = value; }
    }

    public float ShowTime
    {
        get { return mfShowTime; }
        set { mfShowTime = value; }
    }

    public StoryLineMusic(string music, float durTm, bool loop, bool bStopBgMusic, float volume, float t)
    {
        MusicName = music;
        DurTm = durTm;
        Loop = loop;
        mbPlayed = false;
        StopBgMusic = bStopBgMusic;
        Volume = volume;
        ShowTime = t;
    }

    private string msMusic;
    private float mfDurTm;
    private bool mbLoop;
    private bool mbPlayed;
    private bool mbStopBgMusic;
    private float mfVolume;
    private float mfShowTime;
};

public class StoryLineMusicMgr
{
    public StoryLineMusicMgr()
    {
        mMusic = new List<StoryLineMusic>();
        mgoNeedDelMusic = new Dictionary<StoryLineMusic, GameObject>();
        mDelMusic = new List<StoryLineMusic>();
    }
    
    /// <summary>
    /// Duplicate references are ignored, so adding the same cue twice still plays it once.
    /// </summary>
    public void AddMusic(StoryLineMusic music)
    {
        if (!mMusic.Contains(music))
        {
            mMusic.Add(music);
        }
    }

    public void RemoveMusic(StoryLineMusic music)
    {
        if (mMusic.Contains(music))
        {
            mMusic.Remove(music);
        }
    }

    /// <summary>
    /// The first object stored for a cue wins; a later call with the same cue keeps the earlier
    /// object.
    /// </summary>
    public void AddNeedDelMusic(StoryLineMusic music, GameObject go)
    {
        if (!mgoNeedDelMusic.ContainsKey(music))
        {
            mgoNeedDelMusic.Add(music, go);
        }
    }

    public void RemoveNeedDelMusic(StoryLineMusic music)
    {
        if (mgoNeedDelMusic.ContainsKey(music))
        {
            MusicPlayer.DestoryMusic((GameObject)mgoNeedDelMusic[music]);
            mgoNeedDelMusic.Remove(music);
        }
    }

    /// <summary>
    /// Destroys every tracked looping music object before clearing, so stopping a sequence early
    /// does not leave loops playing.
    /// </summary>
    public void RemoveAll()
    {
        foreach (KeyValuePair<StoryLineMusic, GameObject> kv in mgoNeedDelMusic)
        {
            MusicPlayer.DestoryMusic(kv.Value);
        }
        mgoNeedDelMusic.Clear();
        mDelMusic.Clear();
        mMusic.Clear();
    }

    public void Update(float t)
    {
        if (mMusic.Count == 0)
        {
            return;
        }

        foreach (StoryLineMusic Musicinfo in mMusic)
        {
            // The comparison is strict, so a cue with ShowTime 0 starts on the first Update whose
            // t is above 0.
            if (t > Musicinfo.ShowTime)
            {
                if (!Musicinfo.Played)
                {
                    if (Musicinfo.StopBgMusic)
                    {
                        UISceneLoading.Instance.StoryLineMusicTime(Musicinfo.MusicName, Musicinfo.Loop, true);
                    }
                    else
                    {
                        GameObject go = MusicPlayer.StartPlayMusic(Musicinfo.MusicName, Musicinfo.Loop, Musicinfo.Volume, true);
                        
                        // Only looping music is tracked for deletion; a one-shot clip is left to
                        // finish on its own.
                        if (Musicinfo.Loop)
                        {
                            mgoNeedDelMusic.Add(Musicinfo, go);
                        }
                    }

                    Musicinfo.Played = true;
                }

                // The end test also runs on the start frame, so a cue with DurTm 0 is queued for
                // removal at once.
                if (t > Musicinfo.DurTm + Musicinfo.ShowTime)
                {
                    mDelMusic.Add(Musicinfo);
                }
            }
        }
        foreach (StoryLineMusic ToDel in mDelMusic)
        {
            // Destroys the cue's looping object if one was tracked, then forgets the cue.
            RemoveNeedDelMusic(ToDel);
            mMusic.Remove(ToDel);
        }
        mDelMusic.Clear();
    }

    private List<StoryLineMusic> mMusic;
    /// <summary>
    /// Maps each looping cue started through MusicPlayer to its music object. Entries leave only
    /// through RemoveNeedDelMusic or RemoveAll, and both destroy the object.
    /// </summary>
    Dictionary<StoryLineMusic, GameObject> mgoNeedDelMusic;
    /// <summary>
    /// Scratch list filled during Update and emptied at its end. Removing from mMusic inside the
    /// foreach over it would invalidate the enumerator.
    /// </summary>
    List<StoryLineMusic> mDelMusic;
};

/// <summary>
/// One shake window. From mStartTm to mStartTm + mdurTm the object bobs through a damped half-wave,
/// rests for mDelay at its original position, and repeats.
/// </summary>
public class StoryLineShake
{
    public StoryLineShake(float startTm, float valve, float durTm, float delay,float speed)
    {
        mStartTm = startTm;
        mValve = valve;
        mdurTm = durTm;
        mDelay = delay;
        mspeed = speed;
    }

    public bool IsNeedToRemove(float t)
    {
        return t > mdurTm + mStartTm;
    }

    public void Update(float STtm, GameObject shakeObj, Vector3 oriPos)
    {
        if (STtm > mStartTm)
        {
            // mCurShakeTm grows from 0 by deltaTime * speed, and the offset is sin(c) *
            // lerp(valve, 0, c). For example, valve 2 and c 0.5 give sin(0.5) times 1, about 0.48
            // up; the offset fades to 0 as c reaches 1.
            if (1.0 > mCurShakeTm)
            {
                mCurShakeTm += Time.deltaTime * mspeed;
                shakeObj.transform.position = oriPos + new Vector3(0, Mathf.Sin(mCurShakeTm), 0) * Mathf.Lerp(mValve, 0, mCurShakeTm);
            }
            else
            {
                // After each burst the object rests at oriPos until mcurDelay reaches mDelay; then
                // both counters reset and the next burst begins.
                mcurDelay += Time.deltaTime;
                
                if (mcurDelay >= mDelay)
                {
                    mcurDelay = 0;
                    mCurShakeTm = 0;
                }

                shakeObj.transform.position = oriPos;
            }
        }

        // Snaps back on every frame past the end time, so the object is left at its original
        // position.
        if (IsNeedToRemove(STtm))
        {
            shakeObj.transform.position = oriPos;
        }
    }

    private float mStartTm;
    private float mValve;
    private float mdurTm;
    private float mDelay;
    private float mCurShakeTm;
    private float mspeed;
    private float mcurDelay;
};

public class StoryLineShakeMgr
{
    public StoryLineShakeMgr()
    {
        mlShake = new List<StoryLineShake>();
        mlDelShake = new List<StoryLineShake>();
    }

    /// <summary>
    /// Records the object's current position as the rest position every shake returns to. A call
    /// made while the object is displaced would store that displaced spot.
    /// </summary>
    public void SetGameObject(GameObject go)
    {
        mShakeObj = go;

        if (mShakeObj)
        {
            mOriPos = mShakeObj.transform.position;
        }
    }

    public void AddShake(float startTm, float valve, float durTm, float delay, float speed)
    {
        StoryLineShake shake = new StoryLineShake(startTm, valve, durTm, delay, speed);
        if (!mlShake.Contains(shake))
        {
            mlShake.Add(shake);
        }
    }

    public void RemoveShake(StoryLineShake sls)
    {
        if (mlShake.Contains(sls))
        {
            mlShake.Remove(sls);
        }
    }

    public void RemoveAll()
    {
        mlShake.RemoveRange(0, mlShake.Count);
    }

    /// <summary>
    /// Does nothing until SetGameObject has supplied an object; Unity's bool test is also false for
    /// destroyed objects.
    /// </summary>
    public void Update(float t)
    {
        if (!mShakeObj)
        {
            return;
        }

        foreach (StoryLineShake shake in mlShake)
        {
            shake.Update(t, mShakeObj, mOriPos);
            if (shake.IsNeedToRemove(t))
            {
                mlDelShake.Add(shake);
            }
        }

        foreach (StoryLineShake shake in mlDelShake)
        {
            if (mlShake.Contains(shake))
            {
                mlShake.Remove(shake);
            }
        }

        mlDelShake.Clear();
    }

    private List<StoryLineShake> mlShake;
    private List<StoryLineShake> mlDelShake;
    private Vector3 mOriPos;
    private GameObject mShakeObj;
};
