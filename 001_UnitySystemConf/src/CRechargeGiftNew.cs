using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timed level-gift panel; the argument true turns on the per-second countdown refresh in Update.
/// </summary>
class CRechargeGiftNew : UIBasePanel
{
    public UI_RechargeGiftNewUI m_UIInfo;

    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();

	public Dictionary<GameObject, int> m_GetRechargeBtns = new Dictionary<GameObject, int>();

	public Dictionary<int, uint> uiRechargeTimeList = new Dictionary<int, uint>();

    int m_nRecharpeInfoNum;

	bool bLvGift;

	float fTimeTemp;

    public CRechargeGiftNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
    public override void Active(System.Object arg)
    {
		bLvGift = false;
		if(arg != null)
		{
			bLvGift = (bool)arg;
		}
        base.Active(arg);
    }

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		ShowUI();
	}
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_RechargeGiftNewUI>();
        SetScreenAdapt();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = this.OnBtnClose;
    }

    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    public override void SetScreenAdapt()
    {
        if(m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt tmpScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // With camera-FOV adaptation and no full-screen mode the title stays where it was laid
        // out.
        if(false == tmpScreenAdapt.m_bUseFullScreen && true == tmpScreenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (false == bInitScreenAdapt)
        {
            // The original title position is captured once so repeated calls apply the delta to it
            // instead of accumulating.
            bInitScreenAdapt = true;
            m_TopTitleVec3 = this.m_UIInfo.m_TopTitle.transform.localPosition;
        }
        float nPosX = m_TopTitleVec3.x;
        float nPosY = m_TopTitleVec3.y + tmpScreenAdapt.m_fAdaptDeltaY;
        float nPosZ = m_TopTitleVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(nPosX, nPosY, nPosZ);
    }

    public void ClearRechargeInfos() 
    {
        foreach (var temp in m_GetRechargeInfos.Keys)
        {
            UnityEngine.GameObject.Destroy(temp);
        }
        m_GetRechargeInfos.Clear();
		m_GetRechargeBtns.Clear();
	}
	
	void OnBtnClose(GameObject go)
	{
		DeActive();
	}

    public override void DeActive()
    {
		base.DeActive();
    }

	private void ShowUI()
	{
		ClearRechargeInfos();
		m_nRecharpeInfoNum = 0;
	}
    public void Sort()
    {
		int nCount = m_GetRechargeInfos.Count;
		float fX = -(nCount - 1) * 0.5f * 240;
		this.m_UIInfo.m_ItemList.transform.localPosition = new Vector3(fX, 0, 0);
    }
    public void AddRechargeInfo(int nSlkID)
    {
    }
    public void OnBtnChoose(GameObject go)
    {
    }
	private bool IsLevelOK(int nNeedLevel)
	{
		return UnitySystemConf.SystemData.m_ucLevel >=nNeedLevel;
	}

	private void CalTime()
	{
		
		foreach (var temp in m_GetRechargeInfos)
		{
			UI_RechargeInfoUI tempInfo = temp.Key.GetComponent<UI_RechargeInfoUI>();
			if(null != tempInfo)
			{
				if(uiRechargeTimeList.ContainsKey(temp.Value))
				{
					string strText = CTools.Instance().GetCalTimeText(uiRechargeTimeList[temp.Value], false);
					tempInfo.m_Label_TimeLimit.text = strText;
					if(string.IsNullOrEmpty(strText))
					{
						// An empty countdown text means the time ran out, and the list is rebuilt.
						ShowUI();
					}
				}
			}
		}
	}

	/// <summary>
	/// 判断领取时间是否超时,成功领取,返回true,否则返回false
	/// </summary>
	public bool IsOverTime(int nID)
	{
		bool bSuccess = false;
		string idString = JsonHashIDs.RechargeLvGiftCalTime;
		if(idString != string.Empty)
		{
			string timeText = UnityEngine.PlayerPrefs.GetString(idString + nID + UnitySystemConf.SystemData.uID);

			if(!string.IsNullOrEmpty(timeText))
			{
				// The stored value is an absolute server-time deadline, not a remaining duration.
				uint uiLeftTime = uint.Parse(timeText);
				bSuccess = (uiLeftTime < CTools.Instance().GetSeverTime());
			}
		}
		return bSuccess;
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public void InitRechargeTimes()
	{

	}

	public uint IsShowLvGift()
	{
		uint ret = 0;
		return ret;
	}

	public void SetAllRechargeTimes()
	{
	}

	public void SetRechargeTimes(int nID)
	{
		string idString = JsonHashIDs.RechargeLvGiftCalTime;
		if (idString != string.Empty)
		{
			string timeText = UnityEngine.PlayerPrefs.GetString(idString + nID + UnitySystemConf.SystemData.uID);

			// The deadline is written only once per gift and user, 86400 seconds (one day) from
			// the first call, so later calls never extend it.
			if(string.IsNullOrEmpty(timeText))
			{
				uint uiTime = CTools.Instance().GetSeverTime() + 86400;
				UnityEngine.PlayerPrefs.SetString(idString + nID + UnitySystemConf.SystemData.uID, uiTime.ToString());
			}
		}
	}

	public void SetRechargeLvGiftBuyFlag(int nID)
	{
		string idString = JsonHashIDs.RechargeLvGiftBuyFlag;
		if (idString != string.Empty)
		{
			UnityEngine.PlayerPrefs.SetInt(idString + nID + UnitySystemConf.SystemData.uID, 1);
		}
	}

	public bool IsRechargeLvGiftBuyFlag(int nID)
	{
		// Gift nID maps to bit nID - 1 of the gold flag, e.g. gift 3 tests 0x04; nID must be at
		// least 1.
		return (UnitySystemConf.SystemData.m_uiGoldFlag & (uint)(0x01 << (nID - 1))) != 0;
	}

	public override void Update()
	{
		// Throttles the countdown to about once per second and only for the level-gift mode.
		if(UnityEngine.Time.time - fTimeTemp> 1.0f  && bLvGift)
		{
			CalTime();
			fTimeTemp = UnityEngine.Time.time;
		}
	}
}
