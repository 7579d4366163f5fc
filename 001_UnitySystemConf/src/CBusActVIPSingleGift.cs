/*
 * Lists one VIP gift row per VIP config entry, showing each row's prices and reward icon. Each row
 * shows recharge when the level is above the player's, buy when bit level+1 of the permanent
 * activity flags is clear, and bought otherwise. InitView binds the header recharge button and
 * positions the view. ShowUI rebuilds all rows and shows the player's VIP level. The buy button
 * sends an activity event for the row's level after checking diamonds.
 */
using System.Collections.Generic;
using UnityEngine;

internal class CBusActVIPSingleGift : UIBasePanel
{
	private UI_BusActVIPSingleGiftUI m_UIinfo;

	public GameObject m_UIView;

	private static UI_BusActRewardInfoUI m_uiActInfo;

	public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();

	public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

	private int m_nUIListInfoNum;

	public CBusActVIPSingleGift(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		ShowUI();
	}

	protected override void InitView()
	{
		m_UIView = FrameObj;
		m_UIinfo = m_UIView.GetComponent<UI_BusActVIPSingleGiftUI>();
		m_UIinfo.transform.localPosition = new Vector3(16f, 5f, 0f);
		UIEventListener.Get(m_UIinfo.m_Button_vip).onClick = OnBtnRecharge;
	}

	public override void DeActive()
	{
		base.DeActive();
	}

	public void ShowUI()
	{
		// Old rows are destroyed and the y counter is reset so the rebuilt list starts at the top.
		ClearUIListInfos();
		m_nUIListInfoNum = 0;
		// Rows follow the order in which the VIP config dictionary yields its values.
		Dictionary<int, CData_Vip_Element> all = CData_Vip.GetInstance().GetAll();
		foreach (CData_Vip_Element value in all.Values)
		{
			AddUIListInfo(value.m_VipLv);
		}
		m_UIinfo.m_Label_Vipnum.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();
	}

	public void ClearUIListInfos()
	{
		foreach (GameObject key in m_GetAllActInfos.Keys)
		{
			Object.Destroy(key);
		}
		m_GetAllActInfos.Clear();
		m_GetAllActBtnInfos.Clear();
	}

	private void AddUIListInfo(int nSlkID)
	{
		CData_Vip_Element value_ByVipLv = CData_Vip.GetInstance().GetValue_ByVipLv(nSlkID);
		if (!value_ByVipLv.GetError())
		{
			GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo);
			m_uiActInfo = gameObject.GetComponent<UI_BusActRewardInfoUI>();
			gameObject.transform.parent = m_UIinfo.m_Panel.transform;
			gameObject.transform.localScale = Vector3.one;
			// Rows stack downward 146 units apart from y = 35, e.g. the third row (counter 2) sits
			// at 35 - 292 = -257.
			gameObject.transform.localPosition = new Vector3(0f, 35f - (float)m_nUIListInfoNum * 146f, 0f);
			m_nUIListInfoNum++;
			gameObject.SetActive(true);
			m_uiActInfo.m_Label_RewardLevel.text = nSlkID.ToString();
			CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("BusActVIPSingleGiftTip");
			if (!value_ByIndex_AttributeName.GetError())
			{
				m_uiActInfo.m_Label_RewardCondition.text = string.Format(value_ByIndex_AttributeName.m_Name, nSlkID);
			}
			m_uiActInfo.m_Sprite_vipyuanjia3.gameObject.SetActive(false);
			m_uiActInfo.m_Label_vipyuanjia.gameObject.SetActive(true);
			m_uiActInfo.m_Label_vipyuanjianum.text = value_ByVipLv.m_Costprice.ToString();
			value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("BusActVIPSingleGiftlackTip");
			m_uiActInfo.m_Label_Rewardlack.text = value_ByIndex_AttributeName.m_Name;
			m_uiActInfo.m_Label_lackNum.text = value_ByVipLv.m_Agioprice.ToString();
			m_GetAllActInfos.Add(gameObject, nSlkID);
			// The buy button is mapped to the row's VIP level so OnBtnGet can read it back.
			m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_buy, nSlkID);
			UIEventListener.Get(m_uiActInfo.m_Button_buy).onClick = OnBtnGet;
			UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;
			// Every action button is hidden first, so exactly one of charge, buy or bought is
			// shown below.
			m_uiActInfo.m_Button_noget.SetActive(false);
			m_uiActInfo.m_Button_got.SetActive(false);
			m_uiActInfo.m_Button_get.SetActive(false);
			m_uiActInfo.m_Button_charge.SetActive(false);
			m_uiActInfo.m_Button_goplay.SetActive(false);
			m_uiActInfo.m_Button_buy.SetActive(false);
			m_uiActInfo.m_Button_bought.SetActive(false);
			// The bought flag for a level is at bit level + 1 of the byte-array flags.
			bool flagStateForByteArray = !CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(nSlkID + 1));
			if (nSlkID > UnitySystemConf.SystemData.m_ucVipLv)
			{
				m_uiActInfo.m_Button_charge.SetActive(true);
			}
			else if (flagStateForByteArray)
			{
				m_uiActInfo.m_Button_buy.SetActive(true);
			}
			else
			{
				m_uiActInfo.m_Button_bought.SetActive(true);
			}
			// The reward is that level's single item with count 1; an item ID of 0 yields no icon.
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			dictionary.Add(value_ByVipLv.m_ItemId, 1);
			int iconIndex = 0;
			foreach (KeyValuePair<int, int> item in dictionary)
			{
				if (item.Key != 0)
				{
					GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
					itemIcon.transform.parent = m_uiActInfo.m_Reward.transform;
					float iconScale = 0.9f;
					itemIcon.transform.localScale = new Vector3(iconScale, iconScale, iconScale);
					itemIcon.transform.localPosition = new Vector3(itemIcon.transform.position.x + (float)(100 * iconIndex), itemIcon.transform.position.y, 0f);
					itemIcon.SetActive(true);
					itemIcon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
					itemIcon.GetComponent<UIEquipPro>().ShowNum(item.Value);
					itemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
					// Clicking the reward icon opens the package view for that item and not the
					// player's bag (bBag false).
					UIEventListener.Get(itemIcon).onClick = OpenGift;
					iconIndex++;
				}
			}
		}
	}

	public void OpenGift(GameObject go)
	{
		CPackageView.PackageShowInfo arg = default(CPackageView.PackageShowInfo);
		arg.itemId = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
		arg.bBag = false;
		Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, arg);
	}

	public void OnBtnRecharge(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
	}

	public void OnBtnGet(GameObject go)
	{
		int num = m_GetAllActBtnInfos[go];
		CData_Vip_Element value_ByVipLv = CData_Vip.GetInstance().GetValue_ByVipLv(num);
		if (!value_ByVipLv.GetError())
		{
			// If the discounted price exceeds the player's diamonds, the not-enough-money confirm
			// dialog opens and no request is sent.
			if (value_ByVipLv.m_Agioprice > UnitySystemConf.SystemData.m_uiDamond)
			{
				Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
				return;
			}
			C2SMsgActivity c2SMsgActivity = new C2SMsgActivity();
			// Activity event type 5 carries the VIP level as its position.
			c2SMsgActivity.m_usType = 5;
			c2SMsgActivity.m_usPos = (ushort)num;
			object[] arg = new object[1] { c2SMsgActivity };
			AppInvoker.CallServer((int)MessageKind.ID_C2S_ACTIVITYEVENT, arg);
		}
	}

	public void Close()
	{
		DeActive();
	}
}
