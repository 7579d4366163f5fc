/*
 * Keeps per-frame countdown timers, deadline timers and repeating timers for a singleton
 * MonoBehaviour that survives scene loads. Callers register timers through either SetTimeBase
 * overload, keyed by an observer GameObject and an arg. Each frame, Update walks a snapshot of the
 * timer list, reports the remaining time through the tick callback, and fires the finish callback
 * once before dropping the entry. Repeating timers sit in a separate list, and each is driven by
 * its own coroutine until that list no longer holds it. Deadlines are measured against server time
 * from CTools, read as seconds since 1970-01-01 and turned into local time.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;

/// <summary>
/// One timer record: a positive needTime makes it a frame countdown in seconds, while a needTime of
/// 0 makes Update compare finishtime against server time instead.
/// </summary>
public class TimeBase
{
    public GameObject observer;
    public TimecallBack timeCallBack;
    public TimeOverCallBack timeOverCallBack;
    public System.Object arg;
    public float needTime = 0;
    public int TimeType = 0;
    public DateTime finishtime;
    public GameTimeMgr.TimeCircle timecircle = GameTimeMgr.TimeCircle.TC_Normal;
}

public class GameTimeMgr : MonoBehaviour
{
    public enum TimeCircle
    {
        TC_Normal = 0,
        TC_Repeat = 1,
    }

    private static GameTimeMgr inst;
    public static GameTimeMgr Instance
    {
        get { return inst; }
    }

    private DateTime dt_smc = new DateTime(1970, 1, 1);
    private List<TimeBase> m_AllTimeList = new List<TimeBase>();
    private List<TimeBase> m_needRemoveTimers = new List<TimeBase>();
    private List<TimeBase> m_curRunTimers = new List<TimeBase>();
    private List<TimeBase> m_RepeatTimers = new List<TimeBase>();

    /// <summary>
    /// Sets the shared instance; any later GameTimeMgr that wakes replaces it.
    /// </summary>
    void Awake()
    {
        inst = this;
    }
    
	void Start () 
    {
        // Kept across scene loads so registered timers keep running.
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        // Repeating timers live only in m_RepeatTimers and are driven by their own coroutines, not
        // by this loop.
        if (m_AllTimeList.Count == 0)
            return;

        DateTime curTime = dt_smc;
        uint servTime = CTools.Instance().GetSeverTime();
        curTime = curTime.AddSeconds(servTime).ToLocalTime();
        // Iterating a copy lets callbacks add or clear timers during the loop without breaking the
        // enumeration of m_AllTimeList.
        m_curRunTimers.Clear();
        foreach (TimeBase cs in m_AllTimeList)
        {
            m_curRunTimers.Add(cs);
        }

        m_needRemoveTimers.Clear();

        foreach (TimeBase t in m_curRunTimers)
        {
            if (t.needTime > 0)
            {
                // Countdown branch: the tick callback gets object[]{remaining seconds, arg}; for
                // example, 2.0 left with a 0.016 frame leaves 1.984. Once the value drops below
                // zero, the finish callback runs and the entry is queued for removal after the
                // loop.
                t.needTime -= Time.deltaTime;
                
                t.timeCallBack(new object[]{t.needTime,t.arg});

                if (t.needTime < 0)
                {
                    t.timeOverCallBack(t.arg);
                    m_needRemoveTimers.Add(t);
                }
            }
            else
            {
                // Deadline branch: the tick callback gets object[]{TimeSpan, arg}. For example,
                // finishtime 10:00:30 and server time 10:00:00 give a 30 second span; once the
                // span reaches zero or goes negative, the finish callback runs instead.
                TimeSpan sp = t.finishtime.Subtract(curTime);
                int nHour = (int)sp.TotalHours;
                int nMinute = sp.Minutes;
                int nSecond = sp.Seconds;
                int nday = sp.Days;
                if (nday <= 0 && nHour <= 0 && nMinute <= 0 && nSecond <= 0)
                {
                    t.timeOverCallBack(t.arg);
                    m_needRemoveTimers.Add(t);//时间等于0的要了任务
                }
                else
                {
                    t.timeCallBack(new object[] { sp, t.arg });
                }
            }
        }

        // Removal waits until after the walk, and the Contains check skips entries that a callback
        // already cleared.
        foreach (TimeBase cs in m_needRemoveTimers)
        {
            if (m_AllTimeList.Contains(cs))
            {
                m_AllTimeList.Remove(cs);
            }
        }
    }
    /// <summary>
    /// 根据自己的需要添加一个定时器, 可能是定时器到时间才回调, 也可能是间隔时间回调, 需要你自己去在回调的时候进行判断
    /// </summary>
    /// <param name="obj">观察者, 这样才可以通过观察这个实例去找到时间</param>
    /// <param name="tcallback">每帧回调委托, 参数为剩余时间和arg</param>
    /// <param name="tocallback">时间到期回调委托</param>
    /// <param name="arg">附带参数, 回调的时候原样传给tcallback和tocallback</param>
    /// <param name="time">TC_Normal时为倒计时秒数, TC_Repeat时为tocallback的重复间隔</param>
    /// <param name="tc">时间节点, 是TC_NORMAL 那么定时器tocallback参数的委托就是在 需要的时间之后进行回调,
    ///                   是TC_Repeat 那么定时器tocallback参数的委托就是在 循环的进行回调 用于实现倒计时任务</param>
    public void SetTimeBase(GameObject obj, TimecallBack tcallback, TimeOverCallBack tocallback, System.Object arg, float time, 
                                            TimeCircle tc = TimeCircle.TC_Normal  )
    {
        // Both callbacks are required; a call missing either is ignored.
        if (tcallback == null || tocallback == null)
            return;
        // A matching timer gets the new countdown and no second countdown entry is added.
        foreach (TimeBase t in m_AllTimeList)
        {
            if (t.observer == obj && t.arg == arg)
            {
                t.needTime = time;
                if (tc == TimeCircle.TC_Normal)
                    return;
            }
        }

        TimeBase info = new TimeBase();
        info.observer = obj;
        info.timeCallBack = tcallback;
        info.timeOverCallBack = tocallback;
        info.arg = arg;
        info.needTime = time;
        // For TC_Repeat, time is the interval handed to RepeatRoutine, and the coroutine uses that
        // value rather than needTime.
        if (tc == TimeCircle.TC_Repeat)
        {
            // Each repeat timer runs its own loop at its own interval; the first call happens right
            // away. A timer with the same observer and arg already running is not started again.
            foreach (TimeBase t in m_RepeatTimers)
            {
                if (t.observer == obj && t.arg == arg)
                    return;
            }
            info.timecircle = TimeCircle.TC_Repeat;
            m_RepeatTimers.Add(info);
            StartCoroutine(RepeatRoutine(info, time));
        }
        else
            m_AllTimeList.Add(info);
    }

    public void SetTimeBase(GameObject obj, TimecallBack tcallback, TimeOverCallBack tocallback, System.Object arg, DateTime time)
    {
        // Same guard as the countdown overload.
        if (tcallback == null || tocallback == null)
            return;
        // A timer already registered for this observer and arg keeps its callbacks and only gets
        // the new deadline.
        foreach (TimeBase t in m_AllTimeList)
        {
            if (t.observer == obj && t.arg == arg)
            {
                t.finishtime = time;
                return;//时间将会被覆盖掉 不同时刷新一下时间;
            }
        }

        TimeBase info = new TimeBase();
        info.observer = obj;
        info.timeCallBack = tcallback;
        info.timeOverCallBack = tocallback;
        info.arg = arg;
        info.finishtime = time;
        // A needTime of 0 routes this entry to the deadline branch of Update.
        info.needTime = 0;
        m_AllTimeList.Add(info);
    }

    public void ClearTime(GameObject obj, System.Object arg)
    {
        // Matches are collected first, because removing from m_AllTimeList while enumerating it
        // would throw. Only countdown and deadline timers are affected; repeating ones stay.
        List<TimeBase> clearInfo = new List<TimeBase>();
        foreach (TimeBase t in m_AllTimeList)
        {
            if (t.observer == obj && t.arg == arg)
            {
                clearInfo.Add(t);
            }
        }

        foreach (TimeBase t in clearInfo)
        {
            m_AllTimeList.Remove(t);
        }
    }

    public void ClearAll()
    {
        // Repeating timers are left untouched.
        m_AllTimeList.Clear();
    }

    public DateTime FormatTime(uint time)
    {
        // Uses the same seconds-since-1970 to local-time conversion that Update applies to server
        // time.
        return dt_smc.AddSeconds(time).ToLocalTime();
    }

    void RepeatTime()
    {
        foreach (TimeBase t in m_RepeatTimers)
        {
            if (t.timecircle == TimeCircle.TC_Repeat)
                t.timeOverCallBack(t.arg);
        }
    }

    private IEnumerator RepeatRoutine(TimeBase info, float interval)
    {
        // The loop checks membership before each call, so removing the record ends it after its
        // current wait.
        while (m_RepeatTimers.Contains(info))
        {
            info.timeOverCallBack(info.arg);
            yield return new WaitForSeconds(interval);
        }
    }

    public void ClearRepeatTime()
    {
        CancelInvoke("RepeatTime");
        // Emptying the list stops every RepeatRoutine at its next check.
        m_RepeatTimers.Clear();
    }
}
