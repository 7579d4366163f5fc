/*
 * Builds the festival page of the business activity. Each festival reward tier that CBusAct lets
 * the player's VIP level see becomes a pooled row showing the gold threshold, the shortfall and
 * one state button. Activation calls Creat, which caches the frame's component on first creation
 * and wires the page's VIP button to the recharge screen. It then destroys the old rows and
 * rebuilds the list on every activation. Tier thresholds are compared against m_iAddGold, and
 * claim state comes from the festival flag word. Claiming sends a reward request for the tier
 * found from the clicked button, and IsCanGetReward applies the same tests without building any
 * UI.
 */
using System.Collections.Generic;
using UnityEngine;

class CBusActFestival : UIBasePanel
{
    /// <summary>
    /// Assigned by the constructor, so Instance returns the most recently constructed panel.
    /// </summary>
    public static CBusActFestival busActFestival;
    int m_nUIListInfoNum = new int();
    UI_BusActFestivalUI m_GetBusActFestivalUIInfo;
    public GameObject mUI_GetBusActFestival;
    /// <summary>
    /// Shared static, overwritten by each row while that row is being wired.
    /// </summary>
    static UI_BusActRewardInfoUI m_uiActInfo;

    /// <summary>
    /// Row objects mapped to tier IDs; ClearUIListInfos destroys these keys.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Claim buttons mapped to WellIDs, read by OnBtnGet.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

    public CBusActFestival(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName,impower)
    {
        busActFestival = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Rebuilds the list on every activation.
        Creat();
        base.ActiveComplete();
    }

    public static CBusActFestival Instance()
    {
        if (busActFestival == null)
        {
            busActFestival = new CBusActFestival(FrameID.FRAME_BUSINESSACTFESTIVAL, Enum_PrefabName.UI_BusActFestival, eUIPrioType.Prio_Default);
        }
        return busActFestival;
    }

    public void Creat()
    {
        if (!BeCreate)
        {
            mUI_GetBusActFestival = FrameObj;
            mUI_GetBusActFestival.transform.localPosition = new Vector3(16, 5, 0);
            m_GetBusActFestivalUIInfo = mUI_GetBusActFestival.GetComponent<UI_BusActFestivalUI>();
            // The page-level VIP button is wired once, inside the first-creation branch.
            UIEventListener.Get(m_GetBusActFestivalUIInfo.m_Button_vip).onClick = OnBtnRecharge;
        }

        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        ShowBusActFestivalInfos();
    }

    public void ShowBusActFestivalInfos()
    {
        // Old rows are removed first and the slot counter restarts at 0, so the new list begins at
        // the top.
        ClearUIListInfos();
        m_nUIListInfoNum = 0;

        List<CData_BusActWell_Element> csForm = DataHelper.CData_BusActWell_GetValue_ByWellType((int)Enum_BusActWellType.Festival);
        for (int i = 0; i < csForm.Count; i++)
        {
            if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee((int)Enum_BusActWellType.Festival, csForm[i].m_WellID))
            {
                AddUIListInfo(csForm[i].m_WellID);
            }
        }

        // Shows m_iAddGold, the running value every tier threshold is measured against.
        m_GetBusActFestivalUIInfo.m_Label_num.text = SystemGlobal.m_activity.m_iAddGold.ToString();
    }

    /// <summary>
    /// Returns true if some tier has m_ConNum at or below m_iAddGold and its claim bit clear;
    /// unlike the list, no VIP filter is applied here.
    /// </summary>
    public bool IsCanGetReward()
    {
        bool bHasReward = false;
        // Outside the week reported by the new-server activity panel, the answer is false before
        // any table lookup.
        if (!Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek())
            return bHasReward;

        CData_BusAct_Element actProperty = CData_BusAct.GetInstance().GetValue_ByWellID((int)Enum_BusAct.ENUM_BUSINESSFESTIVAL);
        // A found activity row with m_IsOpen 0 ends the check; a failed lookup lets it continue.
        if (!actProperty.GetError() && actProperty.m_IsOpen == 0)
            return bHasReward;

        Dictionary<int, CData_BusActWell_Element> uiActsInfo = CData_BusActWell.GetInstance().GetValue_ByWellType((int)Enum_BusActWellType.Festival);
        
        foreach (CData_BusActWell_Element slkData in uiActsInfo.Values)
        {
            // Reads bit WellID - 1 of the festival flag word, so WellID 1 uses bit 0; a clear bit
            // means the tier can still be claimed.
            bool bSate = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)Enum_BusActWell.ENUM_BUSINESSFESTTIME], (ulong)slkData.m_WellID - 1);

            if (slkData.m_ConNum <= SystemGlobal.m_activity.m_iAddGold)
            {
                if (bSate)
                {
                    bHasReward = true;                                  //有一个能领则出现感叹号
                    break;                                    
                }                    
            }
        }

        return bHasReward;
    }

    void AddUIListInfo(int nSlkID)
    {
        CData_BusActWell_Element actProperty = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID((int)Enum_BusActWellType.Festival, nSlkID);
        // A tier missing from the table returns before any object is created or any slot is used.
        if (actProperty.GetError())
            return;

        GameObject uiActInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
        m_uiActInfo = uiActInfo.GetComponent<UI_BusActRewardInfoUI>();
        uiActInfo.transform.parent = m_GetBusActFestivalUIInfo.m_Panel.transform;
        uiActInfo.transform.localScale = Vector3.one;
        // Rows start at y = 15 and step down by 146 each: 15, then -131, then -277.
        uiActInfo.transform.localPosition = new Vector3(0, 15 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        uiActInfo.SetActive(true);

        // On this page the level label shows the gold threshold itself.
        m_uiActInfo.m_Label_RewardLevel.text = (actProperty.m_ConNum).ToString();

        CData_AttributeName_Element AttributeName = DataHelper.GetValue_ByIndex_AttributeName("BusActFestivalTip");

        if (!AttributeName.GetError())
        {
            m_uiActInfo.m_Label_ConditionNum.text = string.Format(AttributeName.m_Name, actProperty.m_ConNum);
        }
        
        // The shortfall labels appear only while the threshold is above m_iAddGold. With m_ConNum
        // 1000 and m_iAddGold 600 they show 400; once the threshold is reached they are hidden, so
        // the zero or negative difference is never visible.
        m_uiActInfo.m_Label_Rewardlack.gameObject.SetActive((actProperty.m_ConNum > SystemGlobal.m_activity.m_iAddGold));
        m_uiActInfo.m_Label_lackNum.gameObject.SetActive((actProperty.m_ConNum > SystemGlobal.m_activity.m_iAddGold));
        m_uiActInfo.m_Label_lackNum.text = (actProperty.m_ConNum - SystemGlobal.m_activity.m_iAddGold).ToString();
        m_GetAllActInfos.Add(uiActInfo, nSlkID);

        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, actProperty.m_WellID);

        UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = OnBtnGet;
        
        // Every state button is hidden before exactly one is shown.
        m_uiActInfo.m_Button_noget.SetActive(false);
        m_uiActInfo.m_Button_got.SetActive(false);
        m_uiActInfo.m_Button_get.SetActive(false);
        m_uiActInfo.m_Button_charge.SetActive(false);
        m_uiActInfo.m_Button_goplay.SetActive(false);
        bool bState = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)Enum_BusActWell.ENUM_BUSINESSFESTTIME], (ulong)actProperty.m_WellID - 1);//领取标志
       
        // Below the threshold the row offers recharge, reached with the bit clear it offers claim,
        // and reached with the bit set it shows claimed.
        if (actProperty.m_ConNum > SystemGlobal.m_activity.m_iAddGold)
        {
            m_uiActInfo.m_Button_charge.SetActive(true);
        }
        else if (bState)
        {
            m_uiActInfo.m_Button_get.SetActive(true);
        }
        else
        {
            m_uiActInfo.m_Button_got.SetActive(true);
        }
        // The charge button is wired on every row regardless of which button ended up visible.
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;


        Dictionary<int, int> itemsInfo = new Dictionary<int, int>();
        itemsInfo = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay((int)Enum_BusActWellType.Festival, nSlkID);
        int j = 0;

        foreach (KeyValuePair<int, int> item in itemsInfo)
        {
            // Key 0 marks an empty reward slot: it gets no icon and no index step.
            if (item.Key != 0)
            {
                GameObject uiItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                uiItemIcon.transform.parent = m_uiActInfo.m_Reward.transform;
                float mScale = 0.9f;
                uiItemIcon.transform.localScale = new Vector3(mScale, mScale, mScale);
                // Icons step 100 units per index from the icon's current world x.
                uiItemIcon.transform.localPosition = new Vector3(uiItemIcon.transform.position.x + 100 * j, uiItemIcon.transform.position.y, 0);
                uiItemIcon.SetActive(true);
                uiItemIcon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                uiItemIcon.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
                uiItemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                // The quality background sprite is chosen by name; quality 3, for example, gives
                // iconqualitybg_3.
                uiItemIcon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_Quality.ToString();

                UIEventListener.Get(uiItemIcon).onPress = IconPress;

                uiItemIcon.transform.FindChild("qualityeffect").gameObject.SetActive(true);
                j++;
            }
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        else
            ShowTip.Instance.Close();
    }

    public void OnBtnGet(GameObject go)
    {
        // WellID for the clicked claim button; an unregistered button would throw
        // KeyNotFoundException.
        int nCurIndex = m_GetAllActBtnInfos[go];      // 当前档
        

        C2SMsgReqBusActReward mGetMsg = new C2SMsgReqBusActReward();
        mGetMsg.m_ucType = (int)Enum_BusActWellType.Festival;
        // Cast to byte, so only the low 8 bits of the WellID are sent.
        mGetMsg.m_ucWellID = (byte)nCurIndex;

        object[] args = { mGetMsg };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, args);
        //发送请求
    }

    public void OnBtnRecharge(GameObject go)
    {
        // Opens the VIP recharge frame; both the page VIP button and every row's charge button use
        // this handler.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
    }

    public void ClearUIListInfos()
    {
        // Destroying each row removes its icons with it; both maps are emptied afterwards.
        foreach (GameObject obj in m_GetAllActInfos.Keys)
        {
            GameObject.Destroy(obj);
        }

        m_GetAllActInfos.Clear();
        m_GetAllActBtnInfos.Clear();
    }

    public void Close()
    {
        DeActive();
    }
}
