/*
 * Builds the scrolling list for a limited-time top-up activity, with one row per reward tier, and
 * shows each tier's progress bar, its reward icons and whether it can be claimed. InitView binds
 * the top-up button once and shows the activity's start and end dates. ActiveComplete then calls
 * ShowUI, which destroys the old rows and rebuilds them through AddUIListInfo. Each row's position
 * and the claimed-flag bit it reads both come from the running row counter m_nUIListInfoNum.
 * Clicking a row's get button sends that tier's table index to the server through the
 * button-to-index map that AddUIListInfo fills.
 */
using UnityEngine;
using System.Collections.Generic;

class CBusLimitCharge : UIBasePanel
{
    private UI_BusLimitChargeUI m_UIinfo;
    public GameObject m_UIView;
    /// <summary>
    /// Maps each spawned row object to the reward value it was built from; only these keys are
    /// destroyed by ClearUIListInfos.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each row's get button to that tier's table index, which OnBtnGet reads back when the
    /// button is clicked.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Static and overwritten by every AddUIListInfo call, so after a rebuild it points at the last
    /// row only; each row's handlers are bound while it still points at that row.
    /// </summary>
    private static UI_BusActRewardInfoUI m_uiActInfo;

    /// <summary>
    /// Activity type used for every holiday table lookup here and sent as the type byte of the
    /// claim request.
    /// </summary>
    private int nActID = 3;

    public CBusLimitCharge(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    //界面显示时初始化要显示的数据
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
        m_UIinfo = m_UIView.GetComponent<UI_BusLimitChargeUI>();
        m_UIinfo.transform.localPosition = new Vector3(16, 5, 0);

        UIEventListener.Get(m_UIinfo.m_Button_charge).onClick = OnBtnRecharge;

        // Date text is only written when the activity row exists; otherwise the label keeps
        // whatever text the prefab holds.
        CData_HolidayDate_Element holiday_element = CData_HolidayDate.GetInstance().GetValue_ByType(nActID);
        if (!holiday_element.GetError())
        {
            int nDayBeginTime = holiday_element.m_StartDate;
            // Splits the packed integer by decimal place: everything above the sixth digit, then
            // the next two digits, then the two after that. The last two digits are dropped and
            // the time is always printed as 05:00.
            string strDayBeginDate = nDayBeginTime / 1000000 + "-" + (nDayBeginTime % 1000000) / 10000 + "-" + (nDayBeginTime % 10000) / 100 + " 05:00";

            int nDayEndTime = holiday_element.m_EndDate;
            string strDayEndDate = nDayEndTime / 1000000 + "-" + (nDayEndTime % 1000000) / 10000 + "-" + (nDayEndTime % 10000) / 100 + " 05:00";

            m_UIinfo.m_Label_introduction2.text = strDayBeginDate + " ~ " + strDayEndDate;
        }
    }
    //界面被关闭时清除界面数据
    public override void DeActive()
    {
        base.DeActive();
    }

    //显示UI数据
    public void ShowUI()
    {
        // When the business activity panel is open, it re-checks claimable rewards before this
        // list is rebuilt.
        if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
        {
            CBusAct.Instance().CheckGanGetReward();
        }

        // The list is rebuilt from scratch on every call, so stale rows must be destroyed and the
        // counter reset before any new row is added.
        ClearUIListInfos();

        m_nUIListInfoNum = 0;
        Dictionary<int, CData_HolidayReward_Element> allHoliday = CData_HolidayReward.GetInstance().GetValue_ByType(nActID);

        // Rows are added in the dictionary's enumeration order, and that order fixes both their
        // vertical slot and the claimed-flag bit each one reads.
        foreach (CData_HolidayReward_Element HolidayReward in allHoliday.Values)
        {
            AddUIListInfo(HolidayReward.m_Value);
        }

        RefChargeNumUI();
    }
    /// <summary>
    /// Walks the tiers in the same order as ShowUI and returns true at the first one whose target
    /// is reached and whose flag bit is still clear. Example: with cash 500, targets 100, 300 and
    /// 1000, and only bit 0 set, it stops at index 1 and returns true.
    /// </summary>
    public bool IsCanGetReward()
    {
        bool bIsCanGet = false;
        Dictionary<int, CData_HolidayReward_Element> allHoliday = CData_HolidayReward.GetInstance().GetValue_ByType(nActID);
        int nKey = 0;
        bool bIsGet;
        foreach (CData_HolidayReward_Element _Holiday in allHoliday.Values)
        {
            // The flag bit index is the tier's position in enumeration order, not its table key.
            bIsGet = !CTools.Instance().GetFlagStateForUShort(UnitySystemConf.SystemData.m_usCashFlag, (ulong)nKey);
            if (_Holiday.m_Value <= UnitySystemConf.SystemData.m_uiHolidayCash)
            {
                if (bIsGet)
                {
                    bIsCanGet = true;
                    break;
                }
            }
            nKey++;
        }

        return bIsCanGet;
    }
    public void RefChargeNumUI()
    {
        m_UIinfo.m_Label_num.text = UnitySystemConf.SystemData.m_uiHolidayCash.ToString();
    }
    public void ClearUIListInfos()
    {
        foreach (GameObject _uiInfo in m_GetAllActInfos.Keys)
        {
            GameObject.Destroy(_uiInfo);
        }
        // Both maps are cleared together; a row left in either one would make the next Add with
        // the same key throw.
        m_GetAllActInfos.Clear();
        m_GetAllActBtnInfos.Clear();
    }
    /// <summary>
    /// Counts rows already placed; AddUIListInfo uses it for the row's y position and, after
    /// incrementing it, for the flag bit.
    /// </summary>
    int m_nUIListInfoNum = 0;
    private void AddUIListInfo(int nSlkID)
    {
        CData_HolidayReward_Element _info = CData_HolidayReward.GetInstance().GetValue_ByTypeAndValue(nActID, nSlkID);
        // A tier that fails lookup adds no row and does not advance the counter.
        if (_info.GetError())
        {
            return;
        }
        GameObject uiObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
        m_uiActInfo = uiObject.GetComponent<UI_BusActRewardInfoUI>();
        uiObject.transform.parent = m_UIinfo.m_Panel.transform;
        uiObject.transform.localScale = Vector3.one;
        // Rows stack downward 146 units apart: row 0 sits at y 35, row 1 at -111 and row 2 at
        // -257.
        uiObject.transform.localPosition = new Vector3(0, 35 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        uiObject.SetActive(true);

        // Every state button starts hidden so that the branch below can switch on exactly one of
        // charge, get or got.
        m_uiActInfo.m_Button_noget.SetActive(false);
        m_uiActInfo.m_Button_got.SetActive(false);
        m_uiActInfo.m_Button_get.SetActive(false);
        m_uiActInfo.m_Button_charge.SetActive(false);
        m_uiActInfo.m_Button_goplay.SetActive(false);

        m_uiActInfo.m_GameObject_CommonInfo.SetActive(false);
        m_uiActInfo.m_GameObject_AchievementInfo.SetActive(true);

        m_uiActInfo.m_Label_AchievementTarget.text = _info.m_Value.ToString();
        int nCurProgress = (int)UnitySystemConf.SystemData.m_uiHolidayCash;
        int nMaxProgress = _info.m_Value;
        // Progress is clamped to the target. With cash 300 and a target of 200 the label reads 200
        // / 200 and the bar is full.
        if (nCurProgress > nMaxProgress)
        {
            nCurProgress = nMaxProgress;
        }
        m_uiActInfo.m_Label_AchievementProgress.text = nCurProgress + " / " + nMaxProgress;
        m_uiActInfo.m_AchievementBar.value = (float)nCurProgress / (float)nMaxProgress;
        // The counter was already incremented above, so subtracting 1 gives this row's own
        // position as the bit index.
        bool bIsGet = !CTools.Instance().GetFlagStateForUShort(UnitySystemConf.SystemData.m_usCashFlag, (ulong)m_nUIListInfoNum - 1);
        // Below the target the row shows the charge button. Once the target is reached it shows
        // get while the bit is clear, or shows got with the bar hidden once it is set.
        if (_info.m_Value > UnitySystemConf.SystemData.m_uiHolidayCash)
        {
            m_uiActInfo.m_Button_charge.SetActive(true);
        }
        else
        {
            if (bIsGet)
            {
                m_uiActInfo.m_Button_get.SetActive(true);
            }
            else
            {
                m_uiActInfo.m_AchievementBar.gameObject.SetActive(false);
                m_uiActInfo.m_Button_got.SetActive(true);
            }
        }

        UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = this.OnBtnGet;
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = this.OnBtnRecharge;

        m_GetAllActInfos.Add(uiObject, nSlkID);
        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, _info.m_Index);

        // The free diamond amount is stored first under its fixed key. Each of the two item
        // rewards is added only if its id is non-zero and not already present, so the first entry
        // wins on a duplicate id.
        Dictionary<int, int> rewardInfo = new Dictionary<int, int>();
        if (_info.m_FreeRewardDiamond > 0) rewardInfo.Add(50, _info.m_FreeRewardDiamond);
        if (!rewardInfo.ContainsKey(_info.m_FreeReward1[0]))
        {
            if (_info.m_FreeReward1[0] != 0) rewardInfo.Add(_info.m_FreeReward1[0], _info.m_FreeReward1[1]);
        }
        if (!rewardInfo.ContainsKey(_info.m_FreeReward2[0]))
        {
            if (_info.m_FreeReward2[0] != 0) rewardInfo.Add(_info.m_FreeReward2[0], _info.m_FreeReward2[1]);
        }

        int index = 0;
        foreach (KeyValuePair<int, int> keyValuePair in rewardInfo)
        {
            if (keyValuePair.Key != 0)
            {
                GameObject uiItemObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                uiItemObject.transform.parent = m_uiActInfo.m_Reward.transform;
                float reduceScale = 0.9f;
                uiItemObject.transform.localScale = new Vector3(reduceScale, reduceScale, reduceScale);
                // Icons sit 100 units apart, offset from the new object's own world x and y.
                uiItemObject.transform.localPosition = new Vector3(uiItemObject.transform.position.x + 100 * (index), uiItemObject.transform.position.y, 0);
                uiItemObject.SetActive(true);

                uiItemObject.AddComponent<UIEquipPro>().SetItemPro(keyValuePair.Key);
                uiItemObject.GetComponent<UIEquipPro>().ShowNum(keyValuePair.Value, true);
                UIEventListener.Get(uiItemObject).onPress = IconPress;
                uiItemObject.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(keyValuePair.Key).m_ItemName;

                ++index;
            }
        }
    }


    //界面按钮控制
    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }
    public void OnBtnGet(GameObject go) // 领取
    {
        // Looks up the table index stored for the clicked get button and narrows it to a byte for
        // the request.
        byte nId = (byte)m_GetAllActBtnInfos[go];
        CSMsgRequestGetHolidayReward msgReq = new CSMsgRequestGetHolidayReward();
        msgReq.ucType = (byte)nActID;
        msgReq.ucIndex = nId;
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD, msgReq);
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // The tip opens while the icon is held and closes when it is released.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void Close()
    {
        DeActive();
    }
}
