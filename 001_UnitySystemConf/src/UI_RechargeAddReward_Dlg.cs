/*
 * Shows how far the player is toward the next reward tier of business activity type m_nCurAct, by
 * comparing m_ucVipExp with each tier's m_ConNum. RefreshView calls ShowUI, which picks a tier
 * with GetCurBusActWell, fills the labels and slider, shows either the claim or the buy button,
 * and lays out reward icons under m_Iconpos. The icons are kept in m_Itemlist, and Clear destroys
 * them on DeActive and before each rebuild. The claim request uses m_nCurID, so ShowUI or
 * IsGanGetReward must set it first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_RechargeAddReward_Dlg : UIBasePanel
{
    public UI_RechargeAddRewardUI m_UIInfo;
    /// <summary>
    /// Activity type used for the table lookup and the reward request, and as a 1-based index into
    /// m_ucBusActFlag: 5 reads element 4.
    /// </summary>
    private int m_nCurAct = 5;
    /// <summary>
    /// Well ID of the chosen tier, 0 until ShowUI or IsGanGetReward runs.
    /// </summary>
    private int m_nCurID = 0;
    private List<GameObject> m_Itemlist = new List<GameObject>();
    /// <summary>
    /// Gap between icons (nW) and icon width (nItemW), in local UI units, used by the row layout in
    /// ShowUI.
    /// </summary>
    private int nW = 10;
    private int nItemW = 100;

    /// <summary>
    /// Effect instance; ShowUI asks for a load only while this is null.
    /// </summary>
    private GameObject eff_kuang;
    public string _keepshouchongkuangEffectName = "common_ui_scjm_kuang";
    public UI_RechargeAddReward_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id,resName, impower)
    {
        

    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    public override void DeActive()
    {
        base.DeActive();
        // Destroys the reward icons so that the next ShowUI starts from an empty row.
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
    public override void Update()
    {
        base.Update();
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

       // After this dialog closes, the recharge pack panel is refreshed, but only if it is open.
       if ( Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
       {
           Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).RefreshView();
       }
    }

    void UI_RechargeAddReward_OnClick_Button_BuyConfirm(GameObject go)
    {
        // The buy path closes the business activity panel and opens the recharge pack panel in its
        // place.
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        Mgr.UI.Active(FrameID.UI_RechargePack);
    }
    void UI_RechargeAddReward_OnClick_Button_GetConfirm(GameObject go)
    {
        C2SMsgReqBusActReward request = new C2SMsgReqBusActReward();
        // The byte casts keep only the low 8 bits, so the type and the well ID have to stay below
        // 256.
        request.m_ucType = (byte)m_nCurAct;
        request.m_ucWellID = (byte)m_nCurID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, request);
    }
    void UI_RechargeAddReward_OnClick_Button_ShowVIP(GameObject go)
    {
        // The VIP panel is opened and its page shown before this dialog is deactivated.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);

        Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
         DeActive();
    }

    /// <summary>
    /// Walks the tier table in dictionary order and returns the first tier that is not done. A tier
    /// is done when its m_ConNum has been reached and its flag bit (m_WellID - 1) is set. Example:
    /// tiers 1 and 2 need 100 and 300, exp is 350, bit 0 is set and bit 1 is clear, so tier 1 is
    /// skipped and tier 2 is returned. If every tier is done, or the table is empty, a fresh
    /// element is returned, and callers test GetError on it.
    /// </summary>
    public CData_BusActWell_Element GetCurBusActWell()
    {
        CData_BusActWell_Element curData = new CData_BusActWell_Element();

        Dictionary<int, CData_BusActWell_Element> dataInfos = CData_BusActWell.GetInstance().GetValue_ByWellType(m_nCurAct);

        bool bAdd = false;
        foreach (var rowData in dataInfos)
        {
            curData = rowData.Value;

            bool isend = false;
            bool isGetAward = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[m_nCurAct - 1], (ulong)rowData.Value.m_WellID - 1ul);

            if (rowData.Value.m_ConNum <= UnitySystemConf.SystemData.m_ucVipExp && !isGetAward)
            {
                isend = true;
            }

            if (!isend)
            {
                bAdd = true;
                break;
            }
        }

        // Without this, a loop in which every tier is done would return the last row.
        if (!bAdd)
        {
            curData = new CData_BusActWell_Element();
        }

        return curData;
    }

    /// <summary>
    /// Load callback: places the effect at the frame sprite, orders its rendering before that
    /// sprite, parents it under the sprite and resets its scale to one.
    /// </summary>
    void PlayEffStart1(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepshouchongkuangEffectName + " failed!");
            return;
        }
        eff_kuang = Object.Instantiate(obj, m_UIInfo.m_Sprite_bgframemini.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff_kuang, m_UIInfo.m_Sprite_bgframemini);
        eff_kuang.transform.parent = m_UIInfo.m_Sprite_bgframemini.transform;
        eff_kuang.transform.localScale = Vector3.one;
    }


    /// <summary>
    /// Repeats the label, slider and button part of ShowUI, but does not rebuild the icons or
    /// update m_nCurID.
    /// </summary>
    public void RefreshVipExp()
    {

        CData_BusActWell_Element curData = GetCurBusActWell();

        if (curData.GetError())
        {
            return;
        }
        int nValue = UnitySystemConf.SystemData.m_ucVipExp;

        // Clamping keeps the label at or below the target and the slider at or below 1: exp 350
        // with target 300 shows 300/300 and a value of 1.0.
        if (nValue > curData.m_ConNum)
        {
            nValue = curData.m_ConNum;
        }

        ShowRecharpeBtn(curData.m_ConNum);
        CData_AttributeName_Element stringInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if (!stringInfo.GetError())
        {
            m_UIInfo.m_Label_NowRechageValue.text = string.Format(stringInfo.m_Name, nValue, curData.m_ConNum);
        }

        stringInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
        if (!stringInfo.GetError())
        {
            m_UIInfo.m_Label_RechargeTarget.text = string.Format(stringInfo.m_Name, curData.m_ConNum);
        }

        float fValue = (float)nValue / (float)curData.m_ConNum;

        m_UIInfo.m_RechagePrograss.value = fValue;
    }

    void ShowUI()
    {
        // Clearing first keeps repeated refreshes from stacking duplicate icons.
        Clear();

        if(null == eff_kuang)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepshouchongkuangEffectName, PlayEffStart1);
        }

        CData_BusActWell_Element curData = GetCurBusActWell();

        // m_nCurID is set before the error check, so a result with no tier still overwrites it.
        m_nCurID = curData.m_WellID;
        if (curData.GetError())
        {
            return;
        }
        ShowRecharpeBtn(curData.m_ConNum);
        int nValue = UnitySystemConf.SystemData.m_ucVipExp;

        if(nValue > curData.m_ConNum)
        {
            nValue = curData.m_ConNum;
        }

        CData_AttributeName_Element stringInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if(!stringInfo.GetError())
        {
            m_UIInfo.m_Label_NowRechageValue.text = string.Format(stringInfo.m_Name, nValue, curData.m_ConNum);
        }

        stringInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
        if (!stringInfo.GetError())
        {
            m_UIInfo.m_Label_RechargeTarget.text = string.Format(stringInfo.m_Name,curData.m_ConNum);
        }

        float fValue = (float)nValue / (float)curData.m_ConNum;

        m_UIInfo.m_RechagePrograss.value = fValue;


        // This empty dictionary is replaced right away by the result of the call.
        Dictionary<int, int> items = new Dictionary<int, int>();
        items = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(m_nCurAct, m_nCurID);


        int nCount = items.Count ;
        // posW is half the row width, nCount*nItemW + (nCount-1)*nW. With 3 items it is 150 + 10 =
        // 160, so the icons sit at -110, 0 and 110, centred on m_Iconpos. Entries with key 0 still
        // count toward nCount.
        float posW = 0.5f * nCount * (nItemW) + 0.5f * (nCount - 1) * (nW);

        Vector3 pos = new Vector3(-posW + nItemW / 2, 0.0f, 0.0f);
        foreach (var rowData in items)
        {
            if (rowData.Key != 0)
            {
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);

                go.transform.parent = m_UIInfo.m_Iconpos.transform;
                float fScale = 1.0f;
                go.transform.localScale = new Vector3(fScale, fScale, fScale);
                go.transform.localPosition = pos;
                go.SetActive(true);

                // IconPress later reads m_ItemPro from this component to find the item ID for the
                // tooltip.
                go.AddComponent<UIEquipPro>().SetItemPro(rowData.Key);

                go.GetComponent<UIEquipPro>().ShowNum(rowData.Value, true);
                go.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(rowData.Key).m_ItemName;

                // Pressing shows the item's tooltip, and releasing closes it.
                UIEventListener.Get(go).onPress = IconPress;

                m_Itemlist.Add(go);
                // Moves one icon width plus one gap to the right, 110 units with the default
                // values.
                pos += new Vector3((nItemW + nW), 0.0f, 0.0f);
            }
        }
    }

    /// <summary>
    /// Destroys every icon in m_Itemlist and empties the list.
    /// </summary>
    void Clear()
    {
        foreach (var obj in m_Itemlist)
        {
            Object.Destroy(obj);
        }
        m_Itemlist.Clear();
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID,
                DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void ShowRecharpeBtn(int nMoneyNum)
    {
        // Exactly one of the two buttons is visible: claim once exp reaches the target, buy while
        // it is below.
        m_UIInfo.m_Button_GetConfirm.SetActive(UnitySystemConf.SystemData.m_ucVipExp >= nMoneyNum);
        m_UIInfo.m_Button_BuyConfirm.SetActive(UnitySystemConf.SystemData.m_ucVipExp < nMoneyNum);
    }
    /// <summary>
    /// Also sets m_nCurID as a side effect, even when no tier is found.
    /// </summary>
    public bool IsGanGetReward()
    {
        CData_BusActWell_Element curData = GetCurBusActWell();
        m_nCurID = curData.m_WellID;
        if (curData.GetError())
        {
            return false;
        }

        return UnitySystemConf.SystemData.m_ucVipExp >= curData.m_ConNum;
    }
}
