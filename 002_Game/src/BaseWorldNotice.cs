/*
 * Abstract base for a UI panel that scrolls queued world notices across the screen. Notices enter
 * the queue through AddWorldNotice with no duplicates, and each UpdateAll runs the base update and
 * then the subclass's CustomizedUpdate. A subclass plays a notice only when IsNeedToPlayNotice
 * agrees: a notice exists, the tween is at its start and, if a gap time is set, the gap has
 * elapsed. PlayNoticeAnimation restarts the position tween, and IsNoticeToEnd and DelFirstNotice
 * decide when the head notice is dropped or repeated.
 */
using UnityEngine;
using System.Collections.Generic;

abstract class BaseWorldNotice : UIBasePanel
{
	// 一条世界信息未播完，下一条信息是否排队等待的间隔事件(0为无间隔)
	protected float m_curGapTm = 0;
	protected float m_GapTm = 0;

	// 信息在屏幕左侧移动的左区界
	protected float m_BgLeftBorderX = 0;

	protected UI_WorldNoticeUI m_uiWorldNotice = null;

	protected TweenPosition m_tweenPos = null;
	// 播放信息动画时，如果已经有正在播放的信息，则不能播放，此变量表示是否已经在原始位置 (在屏幕右侧)
	protected bool m_bIsInOriginPos = true;

	protected System.Random ro = new System.Random();
	/// <summary>
	/// 发送给客户端显示的世界消息实体列表
	/// </summary>
	protected List<WorldNotice> m_lWorldNotice = new List<WorldNotice>();

	public BaseWorldNotice(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.PRIO_NULL)
		: base(id, _resName, _impower)
	{
		
	}

	public void AddWorldNotice(WorldNotice notice)
	{
		if (!m_lWorldNotice.Contains(notice))
		{
			m_lWorldNotice.Add(notice);
		}
	}

	public override void UpdateAll()
	{
		//上层update
        base.UpdateAll();
		//自定义update步骤
		CustomizedUpdate();
	}

	/// <summary>
	/// 删掉第一条信息，如果第一条信息是重复播放的,则播放结束播放次数就减一
	/// </summary>
	protected void DelFirstNotice()
	{
		if (m_lWorldNotice.Count == 0)
		{
			return;
		}

		if(m_lWorldNotice[0].m_ucNoticeType == ENoticeType.Repeat)
		{
			// Repeat notices keep their remaining play count in m_uiValue[0]. A count of 3 becomes
			// 2 and the notice stays at the head, while a count of 1 or 0 removes it.
			if (m_lWorldNotice[0].m_uiValue[0] > 1)
			{
				m_lWorldNotice[0].m_uiValue[0] --;
				return;
			}
		}

        m_lWorldNotice.RemoveAt(0);
	}

    protected abstract void CustomizedUpdate();

	protected void ResetToOriginPos()
	{
		if (!m_uiWorldNotice)
		{
			return;
		}

		if (m_tweenPos)
		{
			((UITweener)m_tweenPos).ResetToBeginning();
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
		{
			return false;
		}

		// 无间隔，则立马播放
		if (m_GapTm == 0)
		{
			return m_bIsInOriginPos;
		}

		// Once the gap is reached, the timer resets to 0 even if the tween is not yet back at its
		// start.
		if (m_curGapTm >= m_GapTm)
		{
			m_curGapTm = 0;
			return m_bIsInOriginPos;
		}
		else
		{
			return false;
		}
	}

    protected void PlayNoticeAnimation()
    {
        if (!FrameObj.activeSelf)
        {
            FrameObj.SetActive(true);
        }

        if (m_tweenPos)
        {
            ((UITweener)m_tweenPos).ResetToBeginning();
            ((UITweener)m_tweenPos).PlayForward();
        }
    }

	protected bool IsNeedToUpdateGapTime()
	{
		// The gap timer should run only when a gap is set and the current notice has scrolled past
		// the left border or none is moving.
		return m_GapTm != 0 && (IsNoticeToEnd() || m_bIsInOriginPos);
	}

	protected bool IsNoticeToEnd()
	{
		// 若一条信息的右边界已经超过了左区界,则认为已经播完
		return m_uiWorldNotice.m_Label_SystemInfo.transform.localPosition.x + m_uiWorldNotice.m_Label_SystemInfo.width <= m_BgLeftBorderX;
	}

	/// <summary>
	/// 获取从服务器发送过来的实际显示的字符串
	/// </summary>
    public abstract string GetServerNoticeString(string s1, int type, uint i1, uint i2, uint i3);
}
