/*
 * Runs countdown timers for game objects from one persistent MonoBehaviour singleton. SetTimeBase
 * registers a timer keyed by observer and arg. A positive duration counts down by frame delta
 * time. A zero duration instead compares a finish DateTime with server time, built from Unix
 * seconds. Each Update snapshots the active list, sends tick callbacks, fires the over callback
 * when time runs out and removes finished timers after the loop. Repeat timers sit in a separate
 * list and are driven by a coroutine until ClearRepeatTime empties that list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// One registered timer: a needTime above zero selects the frame countdown in Update, otherwise
/// finishtime is compared with server time.
/// </summary>
public class TimeBase
{
    public GameObject observer;                //观察者对象，
    public TimecallBack timeCallBack;          //倒计时中调用的方法
    public TimeOverCallBack timeOverCallBack;  //时间到的时候调用的方法
    public object arg;                         //参数
    public float needTime;                    //倒计时需要的时间
    public int TimeType;
    public System.DateTime finishtime;         //cd结束的时间点
    public GameTimeMgr.TimeCircle timecircle;
}
public class GameTimeMgr : MonoBehaviour
{
    public enum TimeCircle
    {
        TC_Normal,//没有特殊处理
        TC_Repeat,//被循环
    }
    private static GameTimeMgr inst;

    public static GameTimeMgr Instance
    {
        get { return inst; }
    }

    void Awake()
    {
        // Instance stays null until this component's Awake has run.
        inst = this;
    }

    /// <summary>
    /// Unix epoch; server seconds are added to it and the sum is converted to local time.
    /// </summary>
    DateTime dt_smc = new DateTime(1970, 1, 1);
    List<TimeBase> m_AllTimeList = new List<TimeBase>();
    List<TimeBase> m_needRemoveTimers = new List<TimeBase>();
    List<TimeBase> m_curRunTimers = new List<TimeBase>();
    List<TimeBase> m_RepeatTimers = new List<TimeBase>();

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {        
        // Skips the server time query entirely when no timers are active.
        if (m_AllTimeList.Count == 0)
            return;
        DateTime cur = dt_smc;
        uint servertime = CTools.Instance().GetSeverTime();
        cur = cur.AddSeconds(servertime).ToLocalTime();


        //拷贝一份数据，保证for过程中计时任务添加、删除时的数据同步
        m_curRunTimers.Clear();
        foreach (TimeBase t in m_AllTimeList)
        {
            m_curRunTimers.Add(t);
        }

        m_needRemoveTimers.Clear();

        foreach (TimeBase t in m_curRunTimers)
        {
            if (t.needTime > 0)
            {
                // The tick callback gets the already reduced value, so the last tick can be
                // negative; e.g. needTime 0.05 and delta 0.1 gives -0.05, then the over callback
                // fires and the timer is queued for removal.
                t.needTime -= UnityEngine.Time.deltaTime;
                object[] objs = { t.needTime, t.arg };
                t.timeCallBack(objs);
                if (t.needTime < 0)
                {
                    t.timeOverCallBack(t.arg);
                    m_needRemoveTimers.Add(t);
                }
            }
            else
            {
                // Example: finishtime 90 s after cur gives hour 0, min 1, sec 30, so the tick
                // callback receives the TimeSpan; once finishtime has passed every component is
                // zero or negative and the timer ends.
                TimeSpan ts = t.finishtime.Subtract(cur);
                int hour = (int)ts.TotalHours;
                int min = ts.Minutes;
                int sec = ts.Seconds;
                int day = ts.Days;

                if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0)
                {
                    t.timeOverCallBack(t.arg);
                    m_needRemoveTimers.Add(t);
                }
                else
                {
                    object[] objs = { ts, t.arg };
                    t.timeCallBack(objs);
                }
            }
        }

        // Removal waits until after the loop because changing a list while enumerating it throws;
        // Contains covers callbacks that already removed the timer through ClearTime or ClearAll.
        foreach (TimeBase t in m_needRemoveTimers)
        {
            if (m_AllTimeList.Contains(t))
                m_AllTimeList.Remove(t);
        }
    }

    /// <summary>
    /// An existing timer with the same observer and arg has its needTime reset, and for TC_Normal
    /// no new entry is added; arg is compared by reference, so two separately boxed equal values do
    /// not match.
    /// </summary>
    public void SetTimeBase(GameObject obj, TimecallBack tcallback, TimeOverCallBack tocallback, object arg, float time, TimeCircle tc = TimeCircle.TC_Normal)
    {
        if (tcallback == null || tocallback == null)
            return;

        foreach (TimeBase t in m_AllTimeList)
        {
            if (t.observer == obj && t.arg == arg)
            {
                //reset
                t.needTime = time;
                if (tc == TimeCircle.TC_Normal)
                {
                    return;
                }
            }
        }

        TimeBase tb = new TimeBase();
        tb.observer = obj;
        tb.timeCallBack = tcallback;
        tb.timeOverCallBack = tocallback;
        tb.arg = arg;
        tb.needTime = time;
        tb.timecircle = tc;

        if (tc == TimeCircle.TC_Repeat)
        {
            // Repeat timers tick every `time` seconds through their own coroutine, starting
            // immediately. Update never processes them.
            m_RepeatTimers.Add(tb);
            StartCoroutine(RepeatTimer(tb, time));
        }
        else
        {
            m_AllTimeList.Add(tb);
        }
    }

    //服务器时间
    public void SetTimeBase(GameObject obj, TimecallBack tcallback, TimeOverCallBack tocallback, object arg, System.DateTime time)
    {
        // Sets needTime to 0 so Update takes the finishtime branch; an existing match only gets
        // its finishtime moved and keeps its original callbacks.
        if (tcallback == null || tocallback == null)
            return;

        foreach (TimeBase t in m_AllTimeList)
        {
            if (t.observer == obj && t.arg == arg)
            {
                //reset
                t.finishtime = time;
                return;
            }
        }

        TimeBase tb = new TimeBase();
        tb.observer = obj;
        tb.timeCallBack = tcallback;
        tb.timeOverCallBack = tocallback;
        tb.arg = arg;
        tb.finishtime = time;
        tb.needTime = 0;
        m_AllTimeList.Add(tb);
    }

    /// <summary>
    /// Matches are collected first and removed afterward, since removing inside the foreach would
    /// break enumeration; repeat timers are not touched.
    /// </summary>
    public void ClearTime(GameObject obj, object arg)
    {
        List<TimeBase> clearList = new List<TimeBase>();
        foreach (TimeBase t in m_AllTimeList)
        {
            if (t.observer == obj && t.arg == arg)
            {
                clearList.Add(t);
            }
        }
        foreach (TimeBase t in clearList)
        {
            m_AllTimeList.Remove(t);
        }
    }
    /// <summary>
    /// Repeat timer coroutines keep running, since they are tracked only in m_RepeatTimers.
    /// </summary>
    public void ClearAll()
    {
        m_AllTimeList.Clear();
    }

    public System.DateTime FormatTime(uint time)
    {
        // Example: 0 returns the epoch shifted to local time.
        return dt_smc.AddSeconds(time).ToLocalTime();
    }

    void RepeatTime()
    {
        foreach (TimeBase tb in m_RepeatTimers)
        {
            if (tb.timecircle == TimeCircle.TC_Repeat)
            {
                tb.timeOverCallBack(tb.arg);
            }
        }
    }

    /// <summary>
    /// Fires the over callback immediately and then every time seconds; the tick callback is never
    /// used, and the loop ends at the first wake-up after tb leaves m_RepeatTimers.
    /// </summary>
    private System.Collections.IEnumerator RepeatTimer(TimeBase tb, float time)
    {
        while (m_RepeatTimers.Contains(tb))
        {
            tb.timeOverCallBack(tb.arg);
            yield return new WaitForSeconds(time);
        }
    }

    public void ClearRepeatTime()
    {
        CancelInvoke("RepeatTime");
        // Emptying the list makes each running RepeatTimer coroutine exit at its next Contains
        // check.
        m_RepeatTimers.Clear();
    }
}
