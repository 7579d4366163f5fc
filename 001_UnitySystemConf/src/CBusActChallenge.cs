/*
 * Builds the challenge page of the business activity. Each challenge reward tier in the config
 * table that the CBusAct panel lets the player's VIP level see becomes one pooled reward row, with
 * its item icons and a single state button. Activation runs ActiveComplete, which calls Creat.
 * Creat caches the frame's UI component on first creation and then rebuilds the list every time,
 * destroying the previous rows first. The row and button maps filled during the rebuild are what
 * the claim handler reads to send the reward request. IsCanGetReward repeats the row's claim test
 * without touching the UI, so callers can ask whether any tier is claimable without opening the
 * page.
 */
using System.Collections.Generic;
using UnityEngine;

class CBusActChallenge : UIBasePanel
{
    /// <summary>
    /// Static handle assigned by the constructor, so Instance returns whichever panel was
    /// constructed most recently.
    /// </summary>
    public static CBusActChallenge busActChallenge;
    /// <summary>
    /// Number of rows added since the last rebuild; each row's vertical slot is derived from it.
    /// </summary>
    int m_nUIListInfoNum = new int();
    UI_BusActChallengeUI m_GetBusActChallengeUIInfo;
    public GameObject mUI_GetBusActChallenge;
    /// <summary>
    /// Static and overwritten for every row, so after a rebuild it refers to the last row added;
    /// AddUIListInfo only relies on it while wiring the current row.
    /// </summary>
    static UI_BusActRewardInfoUI m_uiActInfo;

    /// <summary>
    /// Every row object mapped to its tier ID, kept so ClearUIListInfos can destroy the rows on the
    /// next rebuild.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Each row's claim button mapped to its tier's WellID; OnBtnGet looks the clicked button up
    /// here, and a button missing from the map would throw KeyNotFoundException.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

    public CBusActChallenge(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName,impower)
    {
        busActChallenge = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // The list is rebuilt on every activation, not only the first one.
        Creat();
        base.ActiveComplete();
    }

    /// <summary>
    /// Lazy accessor that builds the panel with the challenge frame and prefab only when no
    /// instance is stored yet.
    /// </summary>
    public static CBusActChallenge Instance()
    {
        if (busActChallenge == null)
        {
            busActChallenge = new CBusActChallenge(FrameID.FRAME_BUSINESSACTCHALLENGE, Enum_PrefabName.UI_BusActChallenge, eUIPrioType.Prio_Default);
        }
        return busActChallenge;
    }

    public void Creat()
    {
        // BeCreate guards the one-time lookup of the frame object and its component; later
        // activations go straight to ShowUI.
        if (!BeCreate)
        {
            mUI_GetBusActChallenge = FrameObj;
            mUI_GetBusActChallenge.transform.localPosition = new Vector3(16, 5, 0);
            m_GetBusActChallengeUIInfo = mUI_GetBusActChallenge.GetComponent<UI_BusActChallengeUI>();
        }

        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        ShowBusActChallengeInfos();
    }

    public void ShowBusActChallengeInfos()
    {
        // Clearing the old rows and resetting the counter keeps the rebuilt list starting at the
        // top slot instead of stacking below the previous rows.
        ClearUIListInfos();
        m_nUIListInfoNum = 0;
        List<CData_BusActWell_Element> rewardList = DataHelper.CData_BusActWell_GetValue_ByWellType((int)Enum_BusActWellType.Challenge);
        for(int i=0;i<rewardList.Count;i++)
        {
            // Tiers the CBusAct panel rejects for the player's VIP level are skipped and take no
            // slot, so the visible rows stay contiguous.
            if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee((int)Enum_BusActWellType.Challenge, rewardList[i].m_WellID))
            {
                AddUIListInfo(rewardList[i].m_WellID);
            }
        }
       
        // The page total shows m_iMinusFatigue, the same value every tier's m_ConNum is compared
        // against.
        m_GetBusActChallengeUIInfo.m_Label_GlorySum.text = SystemGlobal.m_activity.m_iMinusFatigue.ToString();
    }

    /// <summary>
    /// Returns true at the first tier whose threshold is reached, whose claim bit is still clear
    /// and whose VIP limit is at or below the player's VIP level; otherwise returns false.
    /// </summary>
    public bool IsCanGetReward()
    {
        bool bHasReward = false;
        CData_BusAct_Element actProperty = CData_BusAct.GetInstance().GetValue_ByWellID((int)Enum_BusAct.ENUM_BUSINESSCHALLENGE);
        // Only a found activity row with m_IsOpen 0 ends the check early; if the lookup reports an
        // error, the tiers are still examined.
        if (!actProperty.GetError() && actProperty.m_IsOpen == 0)
            return bHasReward;

        Dictionary<int, CData_BusActWell_Element> uiActsInfo = CData_BusActWell.GetInstance().GetValue_ByWellType((int)Enum_BusActWellType.Challenge);
       
        
        foreach (CData_BusActWell_Element slkData in uiActsInfo.Values)
        {
            // WellID n maps to bit n-1 of the challenge flag word, so WellID 3 tests bit 2; a
            // clear bit means the tier has not been claimed yet.
            bool bSate = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)Enum_BusActWell.ENUM_BUSINESSWELLTIME], (ulong)slkData.m_WellID - 1);
      
            if (slkData.m_ConNum <=SystemGlobal.m_activity.m_iMinusFatigue)    
            {
                if (bSate && slkData.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)          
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
        // If the tier is missing from the table, nothing is created and no slot is consumed.
        CData_BusActWell_Element actProperty = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID((int)Enum_BusActWellType.Challenge, nSlkID);
        if (actProperty.GetError())
            return;
        GameObject uiActInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
        m_uiActInfo = uiActInfo.GetComponent<UI_BusActRewardInfoUI>();
        uiActInfo.transform.parent = m_GetBusActChallengeUIInfo.m_Panel.transform;
        uiActInfo.transform.localScale = Vector3.one;
        // Rows sit 146 units apart starting from y = 35: the first at 35, the second at -111, the
        // third at -257.
        uiActInfo.transform.localPosition = new Vector3(0, 35 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        uiActInfo.SetActive(true);

        m_uiActInfo.m_Label_RewardLevel.text = ((actProperty.m_WellID) % 10).ToString();

        CData_AttributeName_Element AttributeName = DataHelper.GetValue_ByIndex_AttributeName("BusActChallengeTip");

        m_uiActInfo.m_Sprite_vipyuanjia3.gameObject.SetActive(false);

        if (!AttributeName.GetError())
        {
            m_uiActInfo.m_Label_ConditionNum.text = string.Format(AttributeName.m_Name, actProperty.m_ConNum);
        }
        
      
        m_uiActInfo.m_Label_Rewardlack.gameObject.SetActive(false);
        m_uiActInfo.m_Label_lackNum.gameObject.SetActive(false);
        m_GetAllActInfos.Add(uiActInfo, nSlkID);

        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, actProperty.m_WellID);

        UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = OnBtnGet;

        UIEventListener.Get(m_uiActInfo.m_Button_goplay).onClick = OnBtnGoPlay;

        // The VIP badge appears only for tiers with a VIP limit above 0, and stays hidden while
        // InitServerConfig.bIosReview is set.
        m_uiActInfo.m_Sprite_RewardLevel.gameObject.SetActive(actProperty.m_BuyVipLimit > 0 && ! InitServerConfig.bIosReview);
        m_uiActInfo.m_Label_RewardLevel.text = actProperty.m_BuyVipLimit.ToString();
        
        // All five buttons are hidden first so that exactly one is switched on below.
        m_uiActInfo.m_Button_noget.SetActive(false);
        m_uiActInfo.m_Button_got.SetActive(false);
        m_uiActInfo.m_Button_get.SetActive(false);
        m_uiActInfo.m_Button_charge.SetActive(false);
        m_uiActInfo.m_Button_goplay.SetActive(false);
        bool bState = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)Enum_BusActWell.ENUM_BUSINESSWELLTIME], (ulong)actProperty.m_WellID - 1);//领取标志
        
        // Threshold not reached shows go-play, reached with the bit clear shows claim, and reached
        // with the bit set shows claimed. With m_ConNum 50 and m_iMinusFatigue 30, the row offers
        // go-play.
        if (actProperty.m_ConNum > SystemGlobal.m_activity.m_iMinusFatigue)
        {
            m_uiActInfo.m_Button_goplay.SetActive(true);
        }    
        else if (bState)
        {
            m_uiActInfo.m_Button_get.SetActive(true);
        }         
        else                                                                                                                
        {
            m_uiActInfo.m_Button_got.SetActive(true);
        }

        Dictionary<int, int> itemsInfo = new Dictionary<int, int>();
        itemsInfo = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay((int)Enum_BusActWellType.Challenge, nSlkID);
        int j = 0;

        foreach (KeyValuePair<int, int> item in itemsInfo)
        {
            // A key of 0 marks an empty reward slot; it gets no icon and does not advance the icon
            // index.
            if (item.Key != 0)
            {
                GameObject uiItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                uiItemIcon.transform.parent = m_uiActInfo.m_Reward.transform;
                float mScale = 0.9f;
                uiItemIcon.transform.localScale = new Vector3(mScale, mScale, mScale);
                // Each icon is shifted 100 units per index from its current world x, so the third
                // icon (j = 2) moves by +200.
                uiItemIcon.transform.localPosition = new Vector3(uiItemIcon.transform.position.x + 100 * j, uiItemIcon.transform.position.y, 0);
                uiItemIcon.SetActive(true);
                uiItemIcon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                uiItemIcon.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
                uiItemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;

                // Pressing shows the item tip and releasing closes it.
                UIEventListener.Get(uiItemIcon).onPress = IconPress;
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


    //跳转
    public void OnBtnGoPlay(GameObject go)
    {
        // Closes the whole business activity panel before opening the mission screen.
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        UI_CityMainLogic.Instance().OpenMissionScreen(null);
    }

    public void OnBtnGet(GameObject go)
    {
        int nCurIndex = m_GetAllActBtnInfos[go];      // 当前档
       

        C2SMsgReqBusActReward mGetMsg = new C2SMsgReqBusActReward();
        mGetMsg.m_ucType = (int)Enum_BusActWellType.Challenge;
        // The byte cast keeps only the low 8 bits, so a WellID above 255 would wrap.
        mGetMsg.m_ucWellID = (byte)nCurIndex;

        object[] args = { mGetMsg };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, args);
        //发送请求
    }

    public void ClearUIListInfos()
    {
        // Destroying a row also destroys its child icons; both maps are emptied afterwards so
        // stale buttons no longer resolve.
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
