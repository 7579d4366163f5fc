/*
 * Schedules timed speech bubbles. C2DTalk holds a start time, a display duration and a talk id,
 * and TalkAnimMgr keeps a pending list that Update checks against the current time. Each entry
 * that is due is passed to the talk animation frame's activation and then removed from the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class C2DTalk
{
    private float m_durTm;//显示时间
    private float m_startTm;//开始时间
    private int m_talkID;//台词ID

    public float durTm
    {
        get
        {
            return m_durTm;
        }
        set
        {
            m_durTm = value;
        }
    }

    public float startTm
    {
        get
        {
            return m_startTm;
        }

        set
        {
            m_startTm = value;
        }
    }

    public int talkID
    {
        get
        {
            return m_talkID;
        }

        set
        {
            m_talkID = value;
        }
    }

    public C2DTalk(float startTm, float durTm, int talkID)
    {
        m_durTm = durTm;
        m_startTm = startTm;
        m_talkID = talkID;
    }
}

public class TalkAnimMgr
{
    private List<C2DTalk> m_ltalkAnim = new List<C2DTalk>();
    private List<C2DTalk> m_lneedDeltalkAnim = new List<C2DTalk>();

    public bool AddTalkAnim(C2DTalk ta)
    {
        // Contains compares references, since C2DTalk does not override Equals, so adding the same
        // object twice returns false.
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

    public bool DelTalkAnim(C2DTalk ta)
    {
        if (m_ltalkAnim.Contains(ta))
        {
            m_ltalkAnim.Remove(ta);
            return true;
        }
        return false;
    }

    public void Update(float curTm)
    {
        if (m_ltalkAnim.Count == 0)
            return;
        foreach (C2DTalk ta in m_ltalkAnim)
        {
            // Every entry that is due activates the same frame, passing the entry as its argument.
            if (curTm >= ta.startTm)
            {
                Mgr.UI.Active(FrameID.FRAME_TALKANIMATION, ta);
                AddNeedDelTalkAnim(ta);
            }
        }

        // Removal waits until after the loop because changing a List during foreach throws.
        foreach (C2DTalk ta in m_lneedDeltalkAnim)
        {
            DelTalkAnim(ta);
        }
        m_lneedDeltalkAnim.Clear();
    }

    public void RemoveAll()
    {
        m_ltalkAnim.Clear();
        m_lneedDeltalkAnim.Clear();
    }
}
