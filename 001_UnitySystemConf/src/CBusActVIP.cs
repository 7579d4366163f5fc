/*
 * Runs a VIP gift shop panel with one gift per VIP well (well type 4) laid out in a horizontal
 * strip. Selecting a well shows its VIP level, its price for the current day tier, its reward
 * icons, and a buy, bought or recharge button. The panel state maps well N to VIP level N-1 and to
 * bit N-1 of activity flag word 3, which marks the gift as bought. ShowUI rebuilds the strip and
 * picks the first claimable level. The buy button sends the shown level to the server. Update
 * refreshes a countdown to the weekly reset about once a second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A single instance is tracked in the static busActVIP field. The constructor sets it, so
/// Instance() only builds a new panel when none has been made yet.
/// </summary>
internal class CBusActVIP : UIBasePanel
{
	public static CBusActVIP busActVIP;

	public Dictionary<GameObject, int> m_GetAllVIPInfos = new Dictionary<GameObject, int>();

	public Dictionary<GameObject, int> m_GetAllVIPBtnInfos = new Dictionary<GameObject, int>();

	public Dictionary<int, GameObject> m_VIPGiftType1 = new Dictionary<int, GameObject>();

	public Dictionary<int, GameObject> m_VIPGiftType2 = new Dictionary<int, GameObject>();

	public Dictionary<int, GameObject> m_VIPGiftType3 = new Dictionary<int, GameObject>();

	public List<GameObject> m_VIPGiftItems = new List<GameObject>();

	private int m_nUIListInfoNum;

	private UI_BusActVIPGiftUI m_GetBusActVIPGiftInfo;

	public GameObject mUI_GetGetBusActVIPGift;

	/// <summary>
	/// Points at the last strip entry AddUIListInfo built; each new entry overwrites it.
	/// </summary>
	private static UI_BusActVIPGiftBagInfoUI m_uiVIPInfo;

	/// <summary>
	/// The VIP level being shown, always the shown well ID minus one. It is static, so it keeps its
	/// value across panel instances and starts at 12 until a gift is shown.
	/// </summary>
	private static int m_nCurVipPrivilegeNO = 12;

	private float fTimeTemp;

	private string strDay = string.Empty;

	/// <summary>
	/// Highest index the level scans and paging reach; Creat sets it to the number of VIP config
	/// rows minus one.
	/// </summary>
	private int nVIPMax = 12;

	public Dictionary<int, int> ItemInfos = new Dictionary<int, int>();

	public Dictionary<GameObject, int> m_GetHasBuyInfos = new Dictionary<GameObject, int>();

	public Dictionary<GameObject, int> m_GetSelectInfos = new Dictionary<GameObject, int>();

	public CBusActVIP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		busActVIP = this;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		// Binds the view and reads config before the base completion runs; ShowUI needs
		// m_GetBusActVIPGiftInfo to be set.
		Creat();
		base.ActiveComplete();
	}

	public static CBusActVIP Instance()
	{
		if (busActVIP == null)
		{
			busActVIP = new CBusActVIP(FrameID.FRAME_BUSINESSACTVIP, Enum_PrefabName.UI_BusActVIPGift);
		}
		return busActVIP;
	}

	public void Creat()
	{
		if (!BeCreate)
		{
			mUI_GetGetBusActVIPGift = FrameObj;
			mUI_GetGetBusActVIPGift.transform.localPosition = new Vector3(16f, 5f, 0f);
			m_GetBusActVIPGiftInfo = mUI_GetGetBusActVIPGift.GetComponent<UI_BusActVIPGiftUI>();
			// The "Day" word is shown in the countdown text; if the lookup fails, strDay stays
			// empty.
			CData_AttributeName_Element dayNameCfg = DataHelper.GetValue_ByIndex_AttributeName("Day");
			if (!dayNameCfg.GetError())
			{
				strDay = dayNameCfg.m_Name;
			}
			nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
		}
		ShowUI();
	}

	public override void DeActive()
	{
		base.DeActive();
	}

	public void ShowUI(int nVipLv = 0)
	{
		// The slot tables are rebuilt on every call so that GetItemPosX/GetItemPosY read the
		// current slot objects: one slot for single-item gifts, two for two-item gifts, three for
		// three-item gifts.
		m_VIPGiftType1.Clear();
		m_VIPGiftType2.Clear();
		m_VIPGiftType3.Clear();
		m_VIPGiftType1.Add(0, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem1);
		m_VIPGiftType2.Add(0, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem21);
		m_VIPGiftType2.Add(1, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem22);
		m_VIPGiftType3.Add(0, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem31);
		m_VIPGiftType3.Add(1, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem32);
		m_VIPGiftType3.Add(2, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem33);
		RefVipIListInfo();
		UIEventListener.Get(m_GetBusActVIPGiftInfo.m_Button_GiftBuy).onClick = OnBtnBuy;
		UIEventListener.Get(m_GetBusActVIPGiftInfo.m_Button_GiftRecharge).onClick = OnBtnRecharge;
		// A nonzero nVipLv is a VIP level, so the well shown is nVipLv + 1.
		if (nVipLv != 0)
		{
			ShowVIPGift(nVipLv + 1);
			RefSelect(nVipLv + 1);
		}
		else
		{
			// Picks the lowest level that is at or below the player's VIP level and whose bought
			// bit is clear. For example, with VIP 3 and bits 0 and 1 set, i = 2 matches and well 3
			// is shown. If no level matches, well 1 is shown.
			bool foundUnbought = false;
			for (int i = 0; i <= nVIPMax; i++)
			{
				bool flagStateForUShort = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)i);
				if (i <= UnitySystemConf.SystemData.m_ucVipLv && flagStateForUShort)
				{
					ShowVIPGift(i + 1);
					RefSelect(i + 1);
					foundUnbought = true;
					break;
				}
			}
			if (!foundUnbought)
			{
				ShowVIPGift(1);
				RefSelect(1);
			}
		}
	}

	/// <summary>
	/// Uses the same scan as ShowUI and returns true as soon as a level up to min(nVIPMax, the
	/// player's VIP level) has its bought bit clear.
	/// </summary>
	public bool IsCanGetReward()
	{
		bool result = false;
		for (int i = 0; i <= nVIPMax; i++)
		{
			bool flagStateForUShort = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)i);
			if (i <= UnitySystemConf.SystemData.m_ucVipLv && flagStateForUShort)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public void OnBtnRecharge(GameObject go)
	{
		// Closes the parent business activity panel before opening the VIP recharge frame.
		Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
	}

	public void OnBtnBuy(GameObject go)
	{
		// A request is sent only if the shown level has a VIP config row. It carries reward type 4
		// and the well ID, which is the level plus one.
		CData_Vip_Element value_ByVipLv = CData_Vip.GetInstance().GetValue_ByVipLv(m_nCurVipPrivilegeNO);
		if (!value_ByVipLv.GetError())
		{
			C2SMsgReqBusActReward c2SMsgReqBusActReward = new C2SMsgReqBusActReward();
			c2SMsgReqBusActReward.m_ucType = 4;
			c2SMsgReqBusActReward.m_ucWellID = (byte)(m_nCurVipPrivilegeNO + 1);
			object[] arg = new object[1] { c2SMsgReqBusActReward };
			AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, arg);
		}
	}

	private void AddUIListInfo(int nSlkID)
	{
		CData_BusActWell_Element giftWell = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(4, nSlkID);
		if (!giftWell.GetError())
		{
			GameObject giftBagInfoObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActVIPGiftBagInfo);
			m_uiVIPInfo = giftBagInfoObj.GetComponent<UI_BusActVIPGiftBagInfoUI>();
			giftBagInfoObj.transform.parent = m_GetBusActVIPGiftInfo.m_Panel_Bag.transform;
			giftBagInfoObj.transform.localScale = Vector3.one;
			// Entries are placed 150 units apart in order of creation. The "Lv" labels use this
			// running index, which starts at 0, and not the well ID.
			giftBagInfoObj.transform.localPosition = new Vector3(m_nUIListInfoNum * 150f, 0f, 0f);
			giftBagInfoObj.SetActive(true);
			m_uiVIPInfo.m_Label_BagIcon.text = "Lv" + m_nUIListInfoNum.ToString();
			m_uiVIPInfo.m_Label_BagIcon2.text = "Lv" + m_nUIListInfoNum.ToString();
			m_uiVIPInfo.m_Label_BagIconyigou.text = "Lv" + m_nUIListInfoNum.ToString();
			m_uiVIPInfo.m_Label_BagIconyigou2.text = "Lv" + m_nUIListInfoNum.ToString();
			// Bit WellID-1 marks the gift as bought. When set, the bought overlay and open sprite
			// are shown and the plain label and background are hidden.
			bool flagStateForUShort = CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)((long)giftWell.m_WellID - 1L));
			m_uiVIPInfo.m_yigouuipos.SetActive(flagStateForUShort);
			m_uiVIPInfo.m_Label_BagIcon.gameObject.SetActive(!flagStateForUShort);
			m_uiVIPInfo.m_Sprite_BagIconBG.gameObject.SetActive(!flagStateForUShort);
			m_uiVIPInfo.m_Sprite_BagIconOpen.gameObject.SetActive(flagStateForUShort);
			// These tables map the entry's child objects back to the well ID so the select and
			// bought markers can be found again by ID.
			m_GetHasBuyInfos.Add(m_uiVIPInfo.m_yigouuipos, nSlkID);
			m_GetSelectInfos.Add(m_uiVIPInfo.m_selectuipos, nSlkID);
			m_nUIListInfoNum++;
			UIEventListener.Get(m_uiVIPInfo.m_Button_BagIcon).onClick = OnBtnClooseVIP;
			m_GetAllVIPBtnInfos.Add(m_uiVIPInfo.m_Button_BagIcon, nSlkID);
			m_GetAllVIPInfos.Add(giftBagInfoObj, nSlkID);
		}
	}

	public void RefVipIListInfo()
	{
		// Destroys the old strip entries and resets the x-position counter, so repeated calls do
		// not stack entries.
		ClearUIListInfos();
		m_nUIListInfoNum = 0;
		List<CData_BusActWell_Element> vipWells = DataHelper.CData_BusActWell_GetValue_ByWellType(4);
		for (int i = 0; i < vipWells.Count; i++)
		{
			AddUIListInfo(vipWells[i].m_WellID);
		}
	}

	public void RefHasBuyInfos(int nIndex)
	{
		foreach (KeyValuePair<GameObject, int> getHasBuyInfo in m_GetHasBuyInfos)
		{
			// Matches the first bought marker whose well ID modulo 40 equals nIndex, shows it and
			// stops.
			if (getHasBuyInfo.Value % 40 == nIndex)
			{
				getHasBuyInfo.Key.SetActive(true);
				break;
			}
		}
	}

	public void RefSelect(int nIndex)
	{
		foreach (KeyValuePair<GameObject, int> getSelectInfo in m_GetSelectInfos)
		{
			// Exactly the markers whose well ID equals nIndex are shown; all others are hidden.
			getSelectInfo.Key.SetActive(getSelectInfo.Value == nIndex);
		}
	}

	public void OnBtnClooseVIP(GameObject go)
	{
		// The clicked button is looked up in the table filled by AddUIListInfo to get its well ID.
		int slkId = m_GetAllVIPBtnInfos[go];
		foreach (KeyValuePair<GameObject, int> getSelectInfo in m_GetSelectInfos)
		{
			getSelectInfo.Key.SetActive(getSelectInfo.Value == slkId);
		}
		ShowVIPGift(slkId);
	}

	public void ClearUIListInfos()
	{
		foreach (GameObject key in m_GetAllVIPInfos.Keys)
		{
			UnityEngine.Object.Destroy(key);
		}
		m_GetAllVIPInfos.Clear();
		m_GetSelectInfos.Clear();
		m_GetHasBuyInfos.Clear();
	}

	public void Close()
	{
		DeActive();
	}

	public void ShowVIPValue(int nVIPLv)
	{
		// nVIPLv is a VIP level, not a well ID. The method returns without changing any label if
		// the level has no config row.
		CData_Vip_Element value_ByVipLv = CData_Vip.GetInstance().GetValue_ByVipLv(nVIPLv);
		if (value_ByVipLv.GetError())
		{
			return;
		}
		string empty = string.Empty;
		CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("VipString");
		if (!value_ByIndex_AttributeName.GetError())
		{
			empty = value_ByIndex_AttributeName.m_Name;
		}
		// Price index 0 is the default. Later indices apply once the open-server day count passes
		// CBusAct.Daylist thresholds, checked from highest to lowest. For example, with
		// Daylist[1..3] = 7, 14, 21 and day 15, index 2 is used. The tiers apply only if the day
		// list and both price arrays have at least 4 entries.
		int oriPrice = value_ByVipLv.m_WeeklyOriPrice[0];
		int vipPrice = value_ByVipLv.m_WeeklySpePrice[0];
		int openServerDayNums = CTools.Instance().GetOpenServerDayNums();
		if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist.Count >= 4 && value_ByVipLv.m_WeeklyOriPrice.Length >= 4 && value_ByVipLv.m_WeeklySpePrice.Length >= 4)
		{
			if (openServerDayNums > Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist[3])
			{
				oriPrice = value_ByVipLv.m_WeeklyOriPrice[3];
				vipPrice = value_ByVipLv.m_WeeklySpePrice[3];
			}
			else if (openServerDayNums > Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist[2])
			{
				oriPrice = value_ByVipLv.m_WeeklyOriPrice[2];
				vipPrice = value_ByVipLv.m_WeeklySpePrice[2];
			}
			else if (openServerDayNums > Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist[1])
			{
				oriPrice = value_ByVipLv.m_WeeklyOriPrice[1];
				vipPrice = value_ByVipLv.m_WeeklySpePrice[1];
			}
		}
		m_GetBusActVIPGiftInfo.m_Label_GiftInfoTitle1.text = empty + nVIPLv;
		m_GetBusActVIPGiftInfo.m_Label_GiftOriPriceNum.text = oriPrice.ToString();
		m_GetBusActVIPGiftInfo.m_Label_GiftVIPPriceNum.text = vipPrice.ToString();
		// All four action elements are hidden first, so only one state remains visible after the
		// checks below.
		m_GetBusActVIPGiftInfo.m_Button_GiftBuy.SetActive(false);
		m_GetBusActVIPGiftInfo.m_Button_GiftBought.SetActive(false);
		m_GetBusActVIPGiftInfo.m_Button_GiftRecharge.SetActive(false);
		m_GetBusActVIPGiftInfo.m_Label_VIPNotEnought.gameObject.SetActive(false);
		// Here the bought bit is read at the level itself, the same bit AddUIListInfo reads at
		// WellID-1.
		bool flagStateForUShort = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)nVIPLv);
		// A level above the player's VIP level shows recharge and the not-enough notice. A clear
		// bit shows buy, and a set bit shows bought.
		if (nVIPLv > UnitySystemConf.SystemData.m_ucVipLv)
		{
			m_GetBusActVIPGiftInfo.m_Button_GiftRecharge.SetActive(true);
			m_GetBusActVIPGiftInfo.m_Label_VIPNotEnought.gameObject.SetActive(true);
		}
		else if (flagStateForUShort)
		{
			m_GetBusActVIPGiftInfo.m_Button_GiftBuy.SetActive(true);
		}
		else
		{
			m_GetBusActVIPGiftInfo.m_Button_GiftBought.SetActive(true);
		}
	}

	public void ShowVIPGift(int nSlkID)
	{
		CData_BusActWell_Element giftWell = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(4, nSlkID);
		if (giftWell.GetError())
		{
			return;
		}
		int privilegeNo;
		// The shown level is stored before the prices are drawn, so OnBtnBuy and paging act on
		// this gift.
		m_nCurVipPrivilegeNO = (privilegeNo = nSlkID - 1);
		ShowVIPValue(privilegeNo);
		ItemInfos.Clear();
		// The reward items come from the parent business activity panel for type 4 and this well
		// ID; the map is item ID to count.
		ItemInfos = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(4, nSlkID);
		int itemCount = 0;
		foreach (int key in ItemInfos.Keys)
		{
			if (key != 0)
			{
				itemCount++;
			}
		}
		// Icons from the previous gift are destroyed before the new ones are built.
		foreach (GameObject vIPGiftItem in m_VIPGiftItems)
		{
			UnityEngine.Object.Destroy(vIPGiftItem);
		}
		m_VIPGiftItems.Clear();
		int iconIndex = 0;
		foreach (KeyValuePair<int, int> itemInfo in ItemInfos)
		{
			if (itemInfo.Key != 0)
			{
				GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
				itemIcon.transform.parent = m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem1.transform;
				itemIcon.transform.localScale = Vector3.one;
				// Each icon with a nonzero item ID goes under the first slot object, offset 100
				// units per earlier icon.
				itemIcon.transform.localPosition = new Vector3(itemIcon.transform.position.x + 100 * iconIndex, itemIcon.transform.position.y, 0f);
				itemIcon.SetActive(true);
				itemIcon.AddComponent<UIEquipPro>().SetItemPro(itemInfo.Key);
				itemIcon.GetComponent<UIEquipPro>().ShowNum(itemInfo.Value);
				itemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(itemInfo.Key).m_ItemName;
				itemIcon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(itemInfo.Key).m_Quality;
				// Pressing an icon opens its item tip and releasing it closes the tip (see
				// IconPress).
				UIEventListener.Get(itemIcon).onPress = IconPress;
				itemIcon.transform.FindChild("m_name").gameObject.SetActive(true);
				itemIcon.transform.FindChild("qualityeffect").gameObject.SetActive(true);
				iconIndex++;
				m_VIPGiftItems.Add(itemIcon);
			}
		}
	}

	public void IconPress(GameObject go, bool bIsPress)
	{
		if (bIsPress)
		{
			ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}

	public void OnBtnUpPage(GameObject go)
	{
		// Paging keeps the level within 0..nVIPMax and passes level + 1 as the well ID, which
		// ShowVIPGift turns back into the same level.
		if (m_nCurVipPrivilegeNO < nVIPMax)
		{
			m_nCurVipPrivilegeNO++;
			ShowVIPGift(m_nCurVipPrivilegeNO + 1);
		}
	}

	public void OnBtnDownPage(GameObject go)
	{
		if (m_nCurVipPrivilegeNO > 0)
		{
			m_nCurVipPrivilegeNO--;
			ShowVIPGift(m_nCurVipPrivilegeNO + 1);
		}
	}

	public float GetItemPosX(int nItemIndex, int nItemIDNum)
	{
		float result = 0f;
		// nItemIDNum picks the slot table (1, 2 or 3 slots). An unknown count or an out-of-range
		// index returns 0.
		switch (nItemIDNum)
		{
		case 1:
			if (nItemIndex < m_VIPGiftType1.Count)
			{
				result = m_VIPGiftType1[nItemIndex].transform.localPosition.x;
			}
			break;
		case 2:
			if (nItemIndex < m_VIPGiftType2.Count)
			{
				result = m_VIPGiftType2[nItemIndex].transform.localPosition.x;
			}
			break;
		case 3:
			if (nItemIndex < m_VIPGiftType3.Count)
			{
				result = m_VIPGiftType3[nItemIndex].transform.localPosition.x;
			}
			break;
		}
		return result;
	}

	public float GetItemPosY(int nItemIndex, int nItemIDNum)
	{
		float result = 0f;
		switch (nItemIDNum)
		{
		case 1:
			if (nItemIndex < m_VIPGiftType1.Count)
			{
				result = m_VIPGiftType1[nItemIndex].transform.localPosition.y;
			}
			break;
		case 2:
			if (nItemIndex < m_VIPGiftType2.Count)
			{
				result = m_VIPGiftType2[nItemIndex].transform.localPosition.y;
			}
			break;
		case 3:
			if (nItemIndex < m_VIPGiftType3.Count)
			{
				result = m_VIPGiftType3[nItemIndex].transform.localPosition.y;
			}
			break;
		}
		return result;
	}

	private void CalTime()
	{
		// Countdown to the next weekly reset as days plus hh:mm:ss in server time; refreshed about
		// once a second from Update.
		// The fields below count to 19:59:59, so the time is taken one second back to count to
		// 20:00:00.
		DateTime dateTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime() - 1);
		int dayOfWeek = (int)dateTime.DayOfWeek;
		// Sunday (0) gives 0 days and any other weekday gives 7 minus its number, e.g. Wednesday
		// (3) gives 4.
		int daysLeft = 7 - dayOfWeek < 7 ? (7 - dayOfWeek) : 0;
		int hoursLeft = 0;
		// Before hour 20 the reset is counted as today at 20:00, e.g. 14:10 gives 05:50:00. From
		// hour 20 it counts to 20:00 the next day (43 = 23 + 20), e.g. 22:10 gives 21:50:00, and
		// one day is taken off the day count, with Sunday wrapping to 6.
		if (20 > dateTime.Hour)
		{
			hoursLeft = 19 - dateTime.Hour;
		}
		else
		{
			hoursLeft = 43 - dateTime.Hour;
			if (daysLeft == 0)
			{
				daysLeft = 6;
			}
			else
			{
				daysLeft--;
			}
		}
		int minutesLeft = 59 - dateTime.Minute;
		int secondsLeft = 59 - dateTime.Second;
		string leftTimeText = string.Empty;
		if (daysLeft >= 0)
		{
			if (daysLeft > 0)
			{
				leftTimeText = string.Concat(daysLeft, " ", strDay, " ");
			}
			// Each field below 10 gets a leading zero, e.g. 5 minutes is written as "05".
			leftTimeText = ((hoursLeft >= 10) ? (leftTimeText + hoursLeft + ":") : (leftTimeText + "0" + hoursLeft + ":"));
			leftTimeText = ((minutesLeft >= 10) ? (leftTimeText + minutesLeft + ":") : (leftTimeText + "0" + minutesLeft + ":"));
			leftTimeText = ((secondsLeft >= 10) ? (leftTimeText + secondsLeft) : (leftTimeText + "0" + secondsLeft));
		}
		m_GetBusActVIPGiftInfo.m_Label_GiftLeftTime.text = leftTimeText;
	}

	public override void Update()
	{
		// Throttles CalTime to about once a second of game time; fTimeTemp starts at 0, so the
		// first refresh comes after the first second.
		if (Time.time - fTimeTemp > 1f)
		{
			CalTime();
			fTimeTemp = Time.time;
		}
	}
}
