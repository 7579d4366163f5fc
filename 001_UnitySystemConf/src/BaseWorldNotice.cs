/*
 * Queues world notices and decides when the panel should scroll the next one across. Notices enter
 * once each through AddWorldNotice, and DelFirstNotice removes the head. Each frame UpdateAll
 * hands control to the subclass's CustomizedUpdate, which uses IsNeedToPlayNotice,
 * PlayNoticeAnimation, IsNoticeToEnd and ResetToOriginPos to drive the TweenPosition.
 * m_bIsInOriginPos and the gap timer are shared by these checks. This class only resets m_curGapTm
 * to zero and never advances it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

abstract class BaseWorldNotice : UIBasePanel
{
    protected System.Random ro = new System.Random();

    protected List<WorldNotice> m_lWorldNotice = new List<WorldNotice>();

    protected float m_curGapTm;
    protected float m_GapTm;
    protected float m_BgLeftBorderX;

    protected UI_WorldNoticeUI m_uiWorldNotice = null;
    protected TweenPosition m_tweenPos = null;

    protected bool m_bIsInOriginPos = true;

    public BaseWorldNotice(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    { }

    public void AddWorldNotice(WorldNotice notice)
    {
        // A notice already in the list, as judged by List.Contains, is ignored, so it is not
        // queued twice.
        if (m_lWorldNotice.Contains(notice))
            return;

        m_lWorldNotice.Add(notice);
    }

    /// <summary>
    /// 更新
    /// </summary>
    public override void UpdateAll()
    {
        base.UpdateAll();

        CustomizedUpdate();
    }

    protected void DelFirstNotice()
    {
        if (m_lWorldNotice.Count == 0)
            return;

        // A kill-streak notice whose count is above one is not removed; its count drops instead,
        // so it stays at the head and plays again. A count of 3 gives 2, then 1, and the next call
        // removes it.
        if (m_lWorldNotice[0].m_ucNoticeType == (byte)WorldNoticeType.WNTYPE_USERKILLMORE
            && m_lWorldNotice[0].m_uiValue[(int)WNUserKillMoreInfo.WNUKM_SUCCTYPE] > 1)
        {
            m_lWorldNotice[0].m_uiValue[(int)WNUserKillMoreInfo.WNUKM_SUCCTYPE]--;
            return;
        }

        m_lWorldNotice.RemoveAt(0);
    }

    protected void ResetToOriginPos()
    {
        if (null == m_uiWorldNotice)
            return;

        if (null != m_tweenPos)
        {
            m_tweenPos.ResetToBeginning();
            m_bIsInOriginPos = true;
        }
    }

    protected virtual bool IsHaveNoticeNow()
    {
        return false;
    }

    protected bool IsNeedToPlayNotice()
    {
        if (!IsHaveNoticeNow())
            return false;

        // A gap of zero means no waiting: a notice plays whenever the tween is back at its start.
        if (0 == m_GapTm)
            return m_bIsInOriginPos;

        // Once the gap has elapsed the timer restarts at zero even when the tween is not at its
        // start, so that case waits a further full gap.
        if (m_curGapTm >= m_GapTm)
        {
            m_curGapTm = 0;
            return m_bIsInOriginPos;
        }

        return false;
    }

    protected void PlayNoticeAnimation()
    {
        if (!FrameObj.activeSelf)
            FrameObj.SetActive(true);

        if (null != m_tweenPos)
        {
            // Rewinding first makes every play start from the begin position, even if the last
            // scroll did not finish.
            m_tweenPos.ResetToBeginning();
            m_tweenPos.PlayForward();
        }
    }

    protected bool IsNeedToUpdateGapTime()
    {
        // With no gap there is nothing to time. Otherwise time counts only while the current
        // notice has scrolled out or the tween sits at its start.
        if (0 == m_GapTm)
            return false;

        return (IsNoticeToEnd() || m_bIsInOriginPos);
    }

    protected abstract void CustomizedUpdate();

    protected bool IsNoticeToEnd()
    {
        // True once the label's right edge (x plus width) reaches the background's left border.
        // For example, x -300 and width 200 give -100, which is at a border of -100, so the scroll
        // has ended.
        return ((m_uiWorldNotice.m_Label_SystemInfo.transform.localPosition.x + m_uiWorldNotice.m_Label_SystemInfo.width) <= m_BgLeftBorderX);
    }

    public abstract string GetServerNoticeString(string s1, int type, uint i1, uint i2, uint i3);
}
