/*
 * Lists recharge gift packs as cards in one of two modes, chosen by the bool passed to Active. In
 * level mode it shows type-8 packs whose deadlines sit in PlayerPrefs, keyed by a JsonHashIDs
 * prefix plus the pack key plus the player's uID. In timed mode it shows type 6 and 7 packs during
 * their holiday period. InitRechargeTimes fills uiRechargeTimeList from those stored deadlines,
 * and it must run after SetRechargeTimes has written them, or level mode shows nothing. Update
 * refreshes the countdowns about once a second in level mode and rebuilds the list when one runs
 * out. Choosing a card checks the level and then requests an order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CRechargeGiftNew : UIBasePanel
{
    public UI_RechargeGiftNewUI m_UIInfo;

    /// <summary>
    /// Card objects mapped to their pack key; ClearRechargeInfos destroys these objects.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Choose buttons mapped to their pack key, read by OnBtnChoose.
	/// </summary>
	public Dictionary<GameObject, int> m_GetRechargeBtns = new Dictionary<GameObject, int>();

	/// <summary>
	/// Level-gift pack key mapped to its deadline in server-time seconds.
	/// </summary>
	public Dictionary<int, uint> uiRechargeTimeList = new Dictionary<int, uint>();

    /// <summary>
    /// Number of cards placed during the current ShowUI, which sets the x position of the next
    /// card.
    /// </summary>
    int m_nRecharpeInfoNum;

	bool bLvGift;

	/// <summary>
	/// Game time of the last countdown refresh in Update.
	/// </summary>
	float fTimeTemp;

    public CRechargeGiftNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
    public override void Active(System.Object arg)
    {
		// A null argument means timed mode.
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
        // Called after m_UIInfo is set, because SetScreenAdapt returns early while it is null.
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
        if(false == tmpScreenAdapt.m_bUseFullScreen && true == tmpScreenAdapt.m_bUseCameraFov)
        {
            return;
        }
        // The title's first position is captured once, so repeated calls add the delta to the
        // original rather than piling up; y 300 with a delta of 20 stays at 320.
        if (false == bInitScreenAdapt)
        {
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
		// The counter is reset so the first card is placed at x 0.
		m_nRecharpeInfoNum = 0;
		foreach (var temp in UnitySystemConf.SystemData.m_DicChargeInfo)
		{
			// With bLvGift the level gifts on offer and not run out; else the timed gift's packs (types 6 and 7)
			// while the HolidayDate of their type is on.
			bool bShow = bLvGift ? uiRechargeTimeList.ContainsKey(temp.Key) && !IsOverTime(temp.Key)
				: (temp.Value.m_ucType == 6 || temp.Value.m_ucType == 7) && CTools.Instance().IsSpecialAct(temp.Value.m_ucType);
			if (bShow)
			{
				AddRechargeInfo(temp.Key);
			}
		}
		Sort();
	}
    public void Sort()
    {
		int nCount = m_GetRechargeInfos.Count;
		// Moves the list left by half its span; 3 cards at 0, 240 and 480 end up at -240, 0 and
		// 240.
		float fX = -(nCount - 1) * 0.5f * 240;
		this.m_UIInfo.m_ItemList.transform.localPosition = new Vector3(fX, 0, 0);
    }
    public void AddRechargeInfo(int nSlkID)
    {
		UnitySystemConf.SystemData.ChargeInfo chargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[(byte)nSlkID];
		GameObject eachItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeInfo, null);
		UI_RechargeInfoUI rechargeInfo = eachItem.GetComponent<UI_RechargeInfoUI>();
		eachItem.transform.parent = m_UIInfo.m_ItemList.transform;
		eachItem.transform.localScale = Vector3.one;
		// Gifts sit 240 units apart, as Sort centres them.
		eachItem.transform.localPosition = new Vector3(m_nRecharpeInfoNum * 240, 0, 0);
		m_nRecharpeInfoNum++;
		eachItem.SetActive(true);

		rechargeInfo.m_GameObject_Present.SetActive(false);
		rechargeInfo.m_GameObject_MonthCard.SetActive(false);
		rechargeInfo.m_GameObject_SoldOut.SetActive(false);
		rechargeInfo.m_GameObject_RechargeGift.SetActive(true);
		CData_RechargeText_Element ele = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(chargeInfo.m_ucType, chargeInfo.m_ucChargeID);
		if (ele.GetError())
		{
			ele = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(chargeInfo.m_ucType, 0);
		}
		if (!ele.GetError())
		{
			rechargeInfo.m_Label_name.text = ele.m_RechargeName;
		}
		// The gift's diamonds, then its items.
		CData_AttributeName_Element attrElement = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip5");
		// The shown diamond amount is base plus extra.
		rechargeInfo.m_Label_RechargeGiftReward.text = SystemTextManager.ModifyString(attrElement.m_Name, "%d", new object[] { chargeInfo.m_iBase + chargeInfo.m_iExtra });
		int nItemCount = 0;
		foreach (KeyValuePair<uint, uint> kvp in chargeInfo.m_ItemList)
		{
			// Item icons go 80 apart at y -80 and scale 0.8 inside the gift section.
			StaticMethod.CreateItemIcon((int)kvp.Key, (int)kvp.Value, rechargeInfo.m_GameObject_RechargeGift, new Vector3(nItemCount * 80, -80, 0), 0.8f);
			nItemCount++;
		}
		// A level gift counts down to its own deadline (CalTime each second), a timed gift to its HolidayDate's end.
		if (bLvGift)
		{
			rechargeInfo.m_Label_TimeLimit.text = CTools.Instance().GetCalTimeText(uiRechargeTimeList[nSlkID], false);
		}
		else
		{
			rechargeInfo.m_Label_TimeLimit.text = CTools.Instance().GetCountDownText(CData_HolidayDate.GetInstance().GetValue_ByType(chargeInfo.m_ucType).m_EndDate);
		}

		CData_LanguageChange_Element language = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
		if (language.GetError() == false)
		{
			// The price field by the language's currency code (m_RMB_<code>, in hundredths), else the cash in USD.
			System.Reflection.FieldInfo fInfoLevel = chargeInfo.GetType().GetField("m_RMB_" + language.m_Money);
			if (fInfoLevel != null)
			{
				object cash = fInfoLevel.GetValue(chargeInfo);
				if (cash != null)
				{
					// A stored value of 648 is shown as 6.48.
					rechargeInfo.m_Label_moneynums.text = ((int)cash / 100f).ToString();
				}
			}
			else
			{
				rechargeInfo.m_Label_moneynums.text = "USD " + (chargeInfo.m_iCash / 100f).ToString();
			}
			// A non-empty display string replaces either price text and blanks the card money
			// label.
			if (string.IsNullOrEmpty(chargeInfo.m_strMoneyShow) == false)
			{
				rechargeInfo.m_Label_CardMoney.text = string.Empty;
				rechargeInfo.m_Label_moneynums.text = chargeInfo.m_strMoneyShow;
			}
		}
		attrElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
		if (attrElement.GetError() == false)
		{
			// The VIP experience the pack grants is filled into the format text.
			rechargeInfo.m_Label_VIPEXP.text = String.Format(attrElement.m_Name, chargeInfo.m_uiVipExp);
		}

		m_GetRechargeBtns.Add(rechargeInfo.m_Button_choose, nSlkID);
		m_GetRechargeInfos.Add(eachItem, nSlkID);
		UIEventListener.Get(rechargeInfo.m_Button_choose).onClick = OnBtnChoose;
    }
    public void OnBtnChoose(GameObject go)
    {
		// The clicked button identifies the pack through m_GetRechargeBtns.
		int nSlkID = m_GetRechargeBtns[go];
		if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)nSlkID))
		{
			return;
		}
		// A gift is bought from its lowest level on.
		int nNeedLevel = UnitySystemConf.SystemData.m_DicChargeInfo[(byte)nSlkID].m_ucLvMin;
		if (!IsLevelOK(nNeedLevel))
		{
			// Message 10018 is shown with the required level, and no order is sent.
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10018, new object[] { nNeedLevel });
			return;
		}
		StaticMethod.SendRequestGetOrderMsg((byte)nSlkID);
    }
	private bool IsLevelOK(int nNeedLevel)
	{
		return UnitySystemConf.SystemData.m_ucLevel >=nNeedLevel;
	}

	/// <summary>
	/// For each card with a level-gift deadline, the countdown text is rewritten. The first empty
	/// text triggers a rebuild, and the method returns at once because ShowUI replaces
	/// m_GetRechargeInfos while it is being enumerated.
	/// </summary>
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
						ShowUI();
						return;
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
		// With an empty key prefix nothing is read and the gift counts as not over.
		string idString = JsonHashIDs.RechargeLvGiftCalTime;
		if(idString != string.Empty)
		{
			string timeText = UnityEngine.PlayerPrefs.GetString(idString + nID + UnitySystemConf.SystemData.uID);

			if(!string.IsNullOrEmpty(timeText))
			{
				uint uiLeftTime = uint.Parse(timeText);
				// A gift with no stored deadline is never over; otherwise it is over once its
				// deadline is earlier than server time.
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
		uiRechargeTimeList.Clear();
		foreach (var temp in UnitySystemConf.SystemData.m_DicChargeInfo)
		{
			// The level gifts (the recharge list's type-8 packs) the player's level has reached and not bought (the
			// server's gold flag, or the flag a payment set here), with the deadlines kept for them.
			if (temp.Value.m_ucType != 8 || !IsLevelOK(temp.Value.m_ucLvMin) || IsRechargeLvGiftBuyFlag(temp.Key)
				|| UnityEngine.PlayerPrefs.GetInt(JsonHashIDs.RechargeLvGiftBuyFlag + temp.Key + UnitySystemConf.SystemData.uID) != 0)
			{
				continue;
			}
			// Packs that pass the checks but have no stored deadline are left out, so
			// SetRechargeTimes has to have run for them.
			string timeText = UnityEngine.PlayerPrefs.GetString(JsonHashIDs.RechargeLvGiftCalTime + temp.Key + UnitySystemConf.SystemData.uID);
			if (!string.IsNullOrEmpty(timeText))
			{
				uiRechargeTimeList[temp.Key] = uint.Parse(timeText);
			}
		}
	}

	/// <summary>
	/// The nearest deadline of the level gifts on offer, 0 when there is none.
	/// </summary>
	public uint IsShowLvGift()
	{
		uint ret = 0;
		foreach (var temp in uiRechargeTimeList)
		{
			// ret at 0 means nothing has been found yet; deadlines 1000 and 800 give 800, and
			// expired ones are ignored.
			if (!IsOverTime(temp.Key) && (ret == 0 || temp.Value < ret))
			{
				ret = temp.Value;
			}
		}
		return ret;
	}

	/// <summary>
	/// Starts the day of each level gift the player's level has reached, then reads the deadlines again.
	/// </summary>
	public void SetAllRechargeTimes()
	{
		foreach (var temp in UnitySystemConf.SystemData.m_DicChargeInfo)
		{
			if (temp.Value.m_ucType == 8 && IsLevelOK(temp.Value.m_ucLvMin))
			{
				SetRechargeTimes(temp.Key);
			}
		}
		InitRechargeTimes();
	}

	public void SetRechargeTimes(int nID)
	{
		string idString = JsonHashIDs.RechargeLvGiftCalTime;
		if (idString != string.Empty)
		{
			string timeText = UnityEngine.PlayerPrefs.GetString(idString + nID + UnitySystemConf.SystemData.uID);

			if(string.IsNullOrEmpty(timeText))
			{
				// A deadline one day (86400 seconds) after server time is written only when none
				// is stored, so later calls keep the first deadline.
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
			// InitRechargeTimes reads this flag and leaves the pack out.
			UnityEngine.PlayerPrefs.SetInt(idString + nID + UnitySystemConf.SystemData.uID, 1);
		}
		// A bought level gift leaves the offer.
		uiRechargeTimeList.Remove(nID);
	}

	public bool IsRechargeLvGiftBuyFlag(int nID)
	{
		// Pack key n tests bit n - 1 of the gold flag, so key 1 tests 0x1 and key 3 tests 0x4.
		return (UnitySystemConf.SystemData.m_uiGoldFlag & (uint)(0x01 << (nID - 1))) != 0;
	}

	public override void Update()
	{
		// Only level mode refreshes here, at most about once per second of game time.
		if(UnityEngine.Time.time - fTimeTemp> 1.0f  && bLvGift)
		{
			CalTime();
			fTimeTemp = UnityEngine.Time.time;
		}
	}
}
