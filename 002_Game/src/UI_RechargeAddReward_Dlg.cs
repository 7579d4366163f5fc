/*
 * Runs the cumulative recharge reward dialog for activity type m_nCurAct. It picks the current
 * reward tier from the BusActWell table and shows how far the player's m_ucVipExp has come toward
 * that tier's m_ConNum. It also lays out the tier's reward items as icons and sends a claim
 * request to the server. RefreshView calls ShowUI, which clears the old icons, looks up the tier
 * and stores its WellID in m_nCurID for the claim button. DeActive destroys the icons.
 * RefreshVipExp and IsGanGetReward reuse the same tier lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using TelneTro.Data.GameMode;

public class UI_RechargeAddReward_Dlg : UIBasePanel
{
	public UI_RechargeAddRewardUI m_UIInfo;

	private int m_nCurID;
    public string _keepshouchongkuangEffectName = "common_ui_scjm_kuang";
    private GameObject eff_kuang;

    /// <summary>
    /// Type 5 does three jobs: it selects the table rows, it indexes the flag array as m_nCurAct -
    /// 1, and it is sent as the request's type byte.
    /// </summary>
    private int m_nCurAct = 5;
	private List<GameObject> m_Itemlist = new List<GameObject>();

	/// <summary>
	/// nW is the gap between icons and nItemW is the icon width, both in local units, used by the
	/// row layout in ShowUI.
	/// </summary>
	private int nW = 10;
	private int nItemW = 100;

	public UI_RechargeAddReward_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Static) : base(id, resName, impower)
	{
		
	}

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        Clear();
    }
	
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
	}

	public override void RefreshView()
	{
		base.RefreshView();
		 ShowUI();
	}

	public override void Update ()
	{
		base.Update ();
	}
	
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
	}

    protected override void InitView()
    {
        base.InitView();

		m_UIInfo = FrameObj.GetComponent<UI_RechargeAddRewardUI>();
		UIEventListener.Get(m_UIInfo.m_Button_BuyConfirm.gameObject).onClick = UI_RechargeAddReward_OnClick_Button_BuyConfirm;
		UIEventListener.Get(m_UIInfo.m_Button_GetConfirm.gameObject).onClick = UI_RechargeAddReward_OnClick_Button_GetConfirm;
		SetScreenAdapt();
    }

	public void Close(GameObject go)
	{
		DeActive();
		if (Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
		{
			Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).RefreshView();
		}
	}

	private void UI_RechargeAddReward_OnClick_Button_BuyConfirm(GameObject go)
	{
		Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
		Mgr.UI.Active(FrameID.UI_RechargePack, null, true, eUIPrioType.Prio_Default);
	}

	private void UI_RechargeAddReward_OnClick_Button_GetConfirm(GameObject go)
	{
		C2SMsgReqBusActReward sMsgReqBusActReward = new C2SMsgReqBusActReward();
		sMsgReqBusActReward.m_ucType = (byte)m_nCurAct;
		// Claims the tier stored in m_nCurID, so ShowUI or IsGanGetReward must have run before
		// this.
		sMsgReqBusActReward.m_ucWellID = (byte)m_nCurID;
		object[] arg = new object[] { sMsgReqBusActReward };
		AppInvoker.CallServer(1185, arg);
	}

	private void UI_RechargeAddReward_OnClick_Button_ShowVIP(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
		Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
		DeActive();
	}

	/// <summary>
	/// Returns the first entry, in the dictionary's enumeration order, that is either above the
	/// player's m_ucVipExp or whose flag bit (WellID - 1 in m_ucBusActFlag[m_nCurAct - 1]) is not
	/// set. A tier the player has reached is skipped only while its bit is set. Example with exp
	/// 300: tiers 100 (bit set) and 500 give the 500 tier, while tiers 100 (bit clear) and 500 give
	/// the 100 tier. If no entry qualifies, a new default element is returned.
	/// </summary>
	public CData_BusActWell_Element GetCurBusActWell()
	{
		CData_BusActWell_Element temp = new CData_BusActWell_Element();

		Dictionary<int, CData_BusActWell_Element> dict = CData_BusActWell.GetInstance().GetValue_ByWellType(m_nCurAct);

		bool isfindind = false;
		foreach(KeyValuePair<int, CData_BusActWell_Element> pair in dict)
		{
			temp = pair.Value;
			bool isFind = false;
			bool isGet = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[m_nCurAct-1], ((ulong)pair.Value.m_WellID - 1));

            if ((pair.Value.m_ConNum <= UnitySystemConf.SystemData.m_ucVipExp))
			{
				if (isGet == false)
					continue;
			}
			isFind = true;
			if(isFind)
			{
				isfindind = true;
				break;
			}
		}

		if(isfindind == false)
		{
			temp = new CData_BusActWell_Element();
		}

		return temp;
	}

    void PlayEffStart1(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepshouchongkuangEffectName + " failed!");
            return;
        }

        // Called when ShowUI's load finishes. The effect is placed at the frame sprite, sorted in
        // front of it by ChangeRenderQueue, then parented to it with unit scale.
        eff_kuang = (GameObject.Instantiate(obj, m_UIInfo.m_Sprite_bgframemini.transform.position, Quaternion.identity) as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(eff_kuang, m_UIInfo.m_Sprite_bgframemini);
        eff_kuang.transform.parent = m_UIInfo.m_Sprite_bgframemini.transform;
        eff_kuang.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Repeats ShowUI's update of the button, texts and progress for the current tier, but leaves
    /// m_nCurID and the icons unchanged.
    /// </summary>
    public void RefreshVipExp()
    {
        CData_BusActWell_Element temp = GetCurBusActWell();

        if (temp.GetError())
            return;

        int nVipExp = UnitySystemConf.SystemData.m_ucVipExp;

        if (nVipExp > temp.m_ConNum)
            nVipExp = temp.m_ConNum;

        ShowRecharpeBtn(temp.m_ConNum);

        CData_AttributeName_Element tempr = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if (tempr.GetError() == false)
        {
            m_UIInfo.m_Label_NowRechageValue.text = string.Format(tempr.m_Name, nVipExp, temp.m_ConNum);
        }

        tempr = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
        if (tempr.GetError() == false)
        {
            m_UIInfo.m_Label_RechargeTarget.text = string.Format(tempr.m_Name, temp.m_ConNum);
        }

        float fv = (float)nVipExp / (float)temp.m_ConNum;

        m_UIInfo.m_RechagePrograss.value = fv;
    }

	void ShowUI()
	{
        // Old icons are destroyed first so that repeated refreshes do not stack them. The frame
        // effect is requested only while none exists yet.
        Clear();
        if (eff_kuang == null)
        {
            
            Game.ResourceManager.Instance.AddTaskLoad(_keepshouchongkuangEffectName, new Action<UnityEngine.Object>(PlayEffStart1));
        }

		CData_BusActWell_Element temp = GetCurBusActWell();
		// This is stored before the error check, so a failed lookup still replaces the previous
		// ID.
		m_nCurID = temp.m_WellID;
		if(temp.GetError())
			return;

		ShowRecharpeBtn(temp.m_ConNum);
	
		int nVipExp = UnitySystemConf.SystemData.m_ucVipExp;

		if(nVipExp > temp.m_ConNum)
			nVipExp = temp.m_ConNum;

		CData_AttributeName_Element tempr = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
		if(tempr.GetError() == false)
		{
			m_UIInfo.m_Label_NowRechageValue.text = string.Format(tempr.m_Name, nVipExp, temp.m_ConNum);
		}

		tempr = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
		if(tempr.GetError() == false)
		{
			m_UIInfo.m_Label_RechargeTarget.text = string.Format(tempr.m_Name, temp.m_ConNum);
		}

		// Exp is clamped to the target first, which keeps the slider at 1 or below. Exp 300 of 500
		// gives 0.6, and exp 800 gives 500/500 = 1.
		float fv = (float)nVipExp / (float)temp.m_ConNum ;

		m_UIInfo.m_RechagePrograss.value = fv;
		
		Dictionary<int, int> dictItemIDAndItemNum = new Dictionary<int, int> ();
		dictItemIDAndItemNum = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay (m_nCurAct, m_nCurID);

		int itemCount = dictItemIDAndItemNum.Count;
		
		// This is half the row width, which centres the row on m_Iconpos, and pos starts at the
		// centre of the first icon. With 3 items: 0.5*3*100 + 0.5*2*10 = 160, so the start is -160
		// + 50 = -110, giving x = -110, 0, 110.
		float tmpPositionX = 0.5f * itemCount * nItemW + 0.5f * (itemCount - 1) * nW;

		Vector3 pos = new Vector3(-tmpPositionX + nItemW/2, 0f, 0f);

		foreach (KeyValuePair<int, int> keyvalue in dictItemIDAndItemNum) {

			// Entries with item ID 0 get no icon and do not advance pos.
			if(keyvalue.Key == 0)
				continue;

			GameObject uiIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
			uiIcon.transform.parent = m_UIInfo.m_Iconpos.transform;
			
			float scale = 1f;
			uiIcon.transform.localScale = new Vector3 (scale, scale, scale);
			uiIcon.transform.localPosition = pos;
			uiIcon.SetActive(true);

			// IconPress later reads the item ID from this UIEquipPro.
			uiIcon.AddComponent<UIEquipPro> ().SetItemPro (keyvalue.Key);
			
			uiIcon.GetComponent<UIEquipPro> ().ShowNum (keyvalue.Value, true);
			
			uiIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(keyvalue.Key).m_ItemName;

			UIEventListener.Get(uiIcon).onPress = IconPress;

			// The icon is tracked so that Clear can destroy it on the next ShowUI or on DeActive.
			m_Itemlist.Add(uiIcon);

			pos = pos + new Vector3(nItemW + nW, 0f, 0f) ;
		}
	}

	void Clear()
	{
		foreach (GameObject go in m_Itemlist)
		{
			GameObject.Destroy(go);
		}
		m_Itemlist.Clear ();
	}

	/// <summary>
	/// Pressing an icon shows the item tip anchored at it, and releasing closes the tip.
	/// </summary>
	public void IconPress(GameObject go,bool bIsPress)
	{		
		if(bIsPress)
		{			
			ShowTip.Instance.Start (go.GetComponent<UIEquipPro> ().m_ItemPro.m_ItemID, DescTipType.Item, go.transform,true);
		}
		else
		{
			ShowTip.Instance.Close ();
		}
	}

	/// <summary>
	/// Only one of the two buttons is visible: the claim button once m_ucVipExp reaches nMoneyNum,
	/// otherwise the buy button, which opens the recharge pack panel.
	/// </summary>
	public void ShowRecharpeBtn(int nMoneyNum)
	{
        m_UIInfo.m_Button_GetConfirm.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipExp >= nMoneyNum);
        m_UIInfo.m_Button_BuyConfirm.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipExp >= nMoneyNum ? false : true);
	}

	/// <summary>
	/// Also updates m_nCurID. Returns false when no tier is found or when exp is below the tier's
	/// target.
	/// </summary>
	public bool IsGanGetReward()
	{
		CData_BusActWell_Element temp = GetCurBusActWell();
		m_nCurID = temp.m_WellID;
		if(temp.GetError())
			return false;
		return UnitySystemConf.SystemData.m_ucVipExp >= temp.m_ConNum;
	}

}
