/*
 * Schedules timed talk animations. Each C2DTalk holds a start time, a duration and a talk id.
 * TalkAnimMgr keeps the pending ones; each Update with the current time activates the
 * talk-animation frame for every entry whose start time has been reached, passing the C2DTalk as
 * the argument. Started entries are then removed so they fire once.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class C2DTalk
{
    /// <summary>
    /// The manager reads only startTm; durTm is carried with the object passed to the frame.
    /// </summary>
    private float m_durTm = 0f;			//持续时间
    private float m_startTm = 0f;		//起始时间
    private int m_talkID = 0;			//对话Id

    public float durTm
    {
        get { return m_durTm; }
        set { m_durTm = value; }
    }

    public float startTm
    {
        get { return m_startTm; }
        set { m_startTm = value; }
    }

    public int talkID
    {
        get { return m_talkID; }
        set { m_talkID = value; }
    }

    public C2DTalk(float startTm, float durTm, int talkID)
    {
        this.m_durTm = durTm;
        this.m_startTm = startTm;
        this.m_talkID = talkID;
    }

}

public class TalkAnimMgr
{
    private List<C2DTalk> m_ltalkAnim = new List<C2DTalk>();        //对话动画
    private List<C2DTalk> m_lneedDeltalkAnim = new List<C2DTalk>(); //需要销毁的对话
    //添加对话动画
    public bool AddTalkAnim(C2DTalk ta)
    {
        if (!m_ltalkAnim.Contains(ta))
        {
            m_ltalkAnim.Add(ta);
            return true;
        }

        return false;
    }

    public bool AddNeedDelTalkAnim(C2DTalk ta)
    {
        if (!m_lneedDeltalkAnim.Contains(ta))
        {
            m_lneedDeltalkAnim.Add(ta);
            return true;
        }

        return false;
    }

    //删除对话动画
    public bool DelTalkAnim(C2DTalk ta)
    {
        if (m_ltalkAnim.Contains(ta))
        {
            m_ltalkAnim.Remove(ta);
            return true;
        }
        return false;
    }

    //更新
    public void Update(float curTm)
    {
        if (m_ltalkAnim.Count == 0)
            return;

        // Started entries are collected in a second list and removed after this loop, because
        // removing from m_ltalkAnim while enumerating it would throw.
        foreach (C2DTalk ta in m_ltalkAnim)
        {
            if (curTm >= ta.startTm)
            {
                //开始播放
                Mgr.UI.Active(FrameID.FRAME_TALKANIMATION, ta, true);
                AddNeedDelTalkAnim(ta);
            }
                
        }


        foreach (C2DTalk ta in m_lneedDeltalkAnim)
        {
            DelTalkAnim(ta);
        }
        m_lneedDeltalkAnim.Clear();
    }

    /// <summary>
    /// Drops all pending talks; talks that have already started are not affected.
    /// </summary>
    public void RemoveAll()
    {
        m_ltalkAnim.Clear();
        m_lneedDeltalkAnim.Clear();
    }
}
