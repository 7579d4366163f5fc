/*
 * Builds the daily recharge reward list (well type 1) inside the business activity panel and sends
 * claim requests. The constructor stores the panel in a static field, so Instance() returns that
 * object from then on. When activation completes, Creat caches the frame's UI component on the
 * first build, and ShowUI then rebuilds the rows. Each row is a pooled prefab placed under the
 * list panel and recorded with its well ID, so button clicks can be mapped back to a reward.
 * Progress is compared against SystemGlobal.m_activity.m_iMinusGold and the claim bits in
 * m_ucBusActFlag[0]. CBusAct supplies the VIP visibility and purchase rules and the reward items.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;

//天天充值

internal class CBusActWell : UIBasePanel
{
    #region    Menbers

    /// <summary>
    /// The constructor sets this, not only Instance(), so a panel created elsewhere with new also
    /// becomes the shared one.
    /// </summary>
    public static CBusActWell busActWell = null;
    /// <summary>
    /// Number of rows added since the last rebuild; AddUIListInfo uses it to stack rows 146 units
    /// apart.
    /// </summary>
    private int m_nUIListInfoNum = 0;
    private UI_BusActDayWellUI m_GetBusActDayInfo = null;
    public GameObject mUI_GetGetBusActWell = null;

    /// <summary>
    /// Maps each row root object to its well ID; these keys are the objects ClearUIListInfos
    /// destroys.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each claim button to its well ID, so OnBtnGet can tell which reward was pressed.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetActMoneys = new Dictionary<GameObject, int>();
    private static UI_BusActRewardInfoUI m_uiActInfo = null;

    #endregion

    //  function: -----
    public CBusActWell(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        busActWell = this;
    }
    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // The rows are built before the base completion step runs.
        Creat();
        base.ActiveComplete();
    }
    public static CBusActWell Instance()
    {
        if (busActWell == null)
        {
            busActWell = new CBusActWell(FrameID.FRAME_BUSINESSACTDAYWELL, Enum_PrefabName.UI_BusActDayWell);
        }
        return busActWell;
    }

    public void Creat()
    {
        // The frame object and its UI component are fetched only on the first build; later
        // activations reuse them and only refresh the rows.
        if (!BeCreate)
        {
            mUI_GetGetBusActWell = FrameObj;
            mUI_GetGetBusActWell.transform.localPosition = new Vector3(16, 5, 0);
            m_GetBusActDayInfo = mUI_GetGetBusActWell.GetComponent<UI_BusActDayWellUI>();
        }
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        ShowbusActDayWellInfos();
    }

    public void ShowbusActDayWellInfos()
    {
        // Old rows are destroyed and the counter is reset first, otherwise new rows would be
        // placed below the stale ones and the dictionaries would keep entries for them.
        ClearUIListInfos();
        m_nUIListInfoNum = 0;
        List<CData_BusActWell_Element> list = DataHelper.CData_BusActWell_GetValue_ByWellType(1);
        for (int i = 0; i < list.Count; i++)
        {
            // A row is added only for entries the VIP rules let the player see, so row positions
            // follow the filtered order, not the well IDs.
            if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee(1,list[i].m_WellID))
            {
                AddUIListInfo(list[i].m_WellID);
            }
        }

        //vip或购买了钻石特权卡
        m_GetBusActDayInfo.m_Button_diamond.SetActive(UnitySystemConf.SystemData.m_ucVipExp > 0);
        m_GetBusActDayInfo.m_Button_vip.SetActive(UnitySystemConf.SystemData.m_ucVipExp == 0);

        UIEventListener.Get(m_GetBusActDayInfo.m_Button_vip).onClick = OnBtnRecharge;
        UIEventListener.Get(m_GetBusActDayInfo.m_Button_diamond).onClick = OnBtndiamond;

        // Shows the accumulated amount that every row condition is measured against.
        m_GetBusActDayInfo.m_Label_num.text = SystemGlobal.m_activity.m_iMinusGold.ToString();
    }

    //检测是否可领取
    public bool IsCanGetReward()
    {
        // Becomes true as soon as one entry has its amount reached, its claim bit clear and a VIP
        // level at or above its limit; an empty table gives false. Unlike the list, this check
        // does not apply IsVIPCanSee.
        bool ret = false;
        Dictionary<int, CData_BusActWell_Element> m_BusActDayInfos = CData_BusActWell.GetInstance().GetValue_ByWellType(1);
        foreach (CData_BusActWell_Element val in m_BusActDayInfos.Values)
        {
            // The bit index is the well ID minus one, so well 1 reads bit 0; a clear bit means the
            // reward is still unclaimed.
            bool bIsGet = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[0],
                    (ulong)val.m_WellID - 1);
            if (val.m_ConNum <= SystemGlobal.m_activity.m_iMinusGold && bIsGet &&
                val.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
            {
                ret = true;
                break;
            }
        }

        return ret;
    }

    //vip
    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
    }
    //钻石
    public void OnBtndiamond(GameObject go)
    {
        // Closes the whole activity panel first, then shows the city main bar.
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);

        UI_CityMainLogic.Instance().ShowBar();
    }

    private void AddUIListInfo(int nSlkID)
    {
        CData_BusActWell_Element val = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(1, nSlkID);
        // An ID with no table entry adds no row and does not advance the row counter.
        if (val.GetError()) return;

        GameObject m_UIPrizeInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo);
        m_uiActInfo = m_UIPrizeInfo.GetComponent<UI_BusActRewardInfoUI>();
        m_UIPrizeInfo.transform.parent = m_GetBusActDayInfo.m_Panel.transform;
        m_UIPrizeInfo.transform.localScale = Vector3.one;
        // Rows stack downward: the first at y 15, the second at -131, the third at -277.
        m_UIPrizeInfo.transform.localPosition = new Vector3(0, 15 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        m_UIPrizeInfo.SetActive(true);

        m_uiActInfo.m_Label_RewardLevel.text = val.m_WellID.ToString();

        CData_AttributeName_Element tmpAttrNam = DataHelper.GetValue_ByIndex_AttributeName("BusActDayWellTip");
        if( !tmpAttrNam.GetError() )
            m_uiActInfo.m_Label_ConditionNum.text = string.Format(tmpAttrNam.m_Name,val.m_ConNum);

        (m_uiActInfo.m_Label_Rewardlack).gameObject.SetActive(val.m_ConNum > SystemGlobal.m_activity.m_iMinusGold);
        (m_uiActInfo.m_Label_lackNum).gameObject.SetActive(val.m_ConNum > SystemGlobal.m_activity.m_iMinusGold);

        // The lack labels are visible only while the required amount is higher than the
        // accumulated one; with 500 required and 300 accumulated they show 200.
        m_uiActInfo.m_Label_lackNum.text = (val.m_ConNum - SystemGlobal.m_activity.m_iMinusGold).ToString();

        m_GetAllActInfos.Add(m_UIPrizeInfo, val.m_WellID);
        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, val.m_WellID);
        UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = OnBtnGet;
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnCharge;
        (m_uiActInfo.m_Sprite_RewardLevel).gameObject.SetActive(val.m_BuyVipLimit > 0&& !InitServerConfig.bIosReview);
        m_uiActInfo.m_Label_RewardLevel.text = val.m_BuyVipLimit.ToString();
        // All five state buttons are hidden, then the branch below turns on exactly one of noget,
        // get, charge or got.
        m_uiActInfo.m_Button_noget.SetActive(false);
        m_uiActInfo.m_Button_got.SetActive(false);
        m_uiActInfo.m_Button_get.SetActive(false);
        m_uiActInfo.m_Button_charge.SetActive(false);
        m_uiActInfo.m_Button_goplay.SetActive(false);
        bool bIsGet = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[0],
                    (ulong)val.m_WellID - 1);
        // An unreached amount takes precedence over claim state. Once the amount is reached, a
        // clear claim bit gives get or charge depending on CBusAct.IsVIPCanBuy, and a set bit
        // gives got.
        if (val.m_ConNum > SystemGlobal.m_activity.m_iMinusGold)//未达到条件
        {
            m_uiActInfo.m_Button_noget.SetActive(true);
        }
        else if (bIsGet)//可领取
        {
            //vip是否可领取
            if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanBuy(nSlkID))
            {
                m_uiActInfo.m_Button_get.SetActive(true);
            }
            else
            {
                m_uiActInfo.m_Button_charge.SetActive(true);
            }
        }
        else//已领取
        {
            m_uiActInfo.m_Button_got.SetActive(true);

        }
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;

        //奖励道具
        Dictionary<int, int> m_MailItemsInfo = new Dictionary<int, int>();
        m_MailItemsInfo = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(1,nSlkID);

        int x = 0;

        foreach (var item in m_MailItemsInfo)
        {
            // Entries with item ID 0 are skipped and take no slot, so the icons sit 100 units
            // apart with no gaps.
            if (item.Key != 0)
            {
                GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                icon.transform.parent = m_uiActInfo.m_Reward.transform;
                float size = 0.9f;
                icon.transform.localScale = new Vector3(size, size, size);
                icon.transform.localPosition = new Vector3(icon.transform.position.x + 100 * x, icon.transform.position.y, 0);
                icon.SetActive(true);
                icon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                icon.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
                icon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;

                UIEventListener.Get(icon).onPress = IconPress;
                x++;
            }
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // A press opens the item tip for the icon's item, and a release closes it.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    //前往vip充值
    public void OnBtnCharge(GameObject go)
    {
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
    }
    //领取活动奖励
    public void OnBtnGet(GameObject go)
    {
        // Throws if AddUIListInfo has not registered this button since the last clear.
        int nSlkId = m_GetAllActBtnInfos[go];

        C2SMsgReqBusActReward req = new C2SMsgReqBusActReward();
        req.m_ucType = 1;//1为天天充值
        // The reward is identified by type 1 plus the well ID, which is sent as a byte.
        req.m_ucWellID = (byte)nSlkId;
        object[] param = new object[] { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, param);
    }

    public void ClearUIListInfos()
    {
        // The row objects are destroyed before the dictionaries are cleared, because the keys are
        // the only references kept to them.
        foreach (GameObject obj in m_GetAllActInfos.Keys)
            GameObject.Destroy(obj);

        m_GetAllActBtnInfos.Clear();
        m_GetAllActInfos.Clear();
    }

    public void Close()
    {
        DeActive();
    }
}
