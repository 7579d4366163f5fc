/*
 * Two activity panels built on UIBasePanel. The daily recharge panel lays out its reward icons
 * once in InitView. Its ShowUI then chooses one of three states, recharge button, claim button or
 * claimed sprite, from the accumulated gold and a flag bit, and claiming sends a request to the
 * server. The achievement panel rebuilds one row per level-achievement entry on every activation.
 * For each row it decides whether the row is claimable, claimed, reached but not next, or pending,
 * and it claims through the RPC layer. Both panels show an item tip while a reward icon is held.
 */
using UnityEngine;

using System.Collections.Generic;
//活动面板



//每日充值
class CBusAcDayRecharge : UIBasePanel
{
    UI_BusAcDayRechargeUI m_UIInfo;
    public CBusAcDayRecharge(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) { }
    public override void Active(object arg)
    {
        base.Active(arg);
        ShowUI();
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusAcDayRechargeUI>();
        
        UIEventListener.Get(m_UIInfo.m_Button_GotItem).onClick = OnBtnGet;
        UIEventListener.Get(m_UIInfo.m_Button_Recharge).onClick = OnBtnRecharge;
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_GameObject_NoticeToday).onClick = OnBtnNoticeToday;

        Dictionary<int, int> dicItems = new Dictionary<int, int>();
        // Reward items for well 1 of the recharge type, keyed by item ID with the count as the
        // value.
        dicItems = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay((int)CBusAct.BusActWellType.BAW_recharge, 1);
        // Entries with item ID 0 are skipped, and iconIndex counts only placed icons, so the icons
        // sit 100 units apart without gaps.
        int iconIndex = 0;
        foreach (KeyValuePair<int,int> item in dicItems)
        {
            if (item.Key != 0)
            {
                GameObject goIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                goIcon.transform.parent = m_UIInfo.m_GetItem_Pos.transform;
                float scale = 0.9f;
                goIcon.transform.localScale = new Vector3(scale, scale, scale);
                // The offset is added to the icon's world x, not its local x. For example, the
                // third placed icon (iconIndex 2) gets +200.
                goIcon.transform.localPosition = new Vector3(goIcon.transform.position.x + 100 * iconIndex, goIcon.transform.position.y, 0);
                goIcon.SetActive(true);
                var equip = goIcon.AddComponent<UIEquipPro>();
                equip.SetItemPro(item.Key);
                goIcon.GetComponent<UIEquipPro>().ShowNum(item.Value);

                UILabel label_EquipName = goIcon.transform.FindChild("m_name").GetComponent<UILabel>();
                label_EquipName.text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                // The quality number picks the frame sprite: quality 3 gives "iconqualitybg_3".
                goIcon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_Quality.ToString();
                UIEventListener.Get(goIcon).onPress = IconPress;
                goIcon.transform.FindChild("qualityeffect").gameObject.SetActive(true);

                iconIndex = iconIndex + 1;
            }
        }
    }

    void OnBtnClose(GameObject go)
    {
        DeActive();
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    public bool bCanGetReward()
    {
        // Returns true once the accumulated gold reaches m_ConNum, and false on a table error. For
        // example, with ConNum 100, 100 gold gives true and 99 gives false.
        CData_BusActWell_Element eleWell = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID((int)CBusAct.BusActWellType.BAW_recharge, 1);
        if (eleWell.GetError())
        {
            return false;
        }
        else {
            if (eleWell.m_ConNum <= SystemGlobal.m_activity.m_iAddGold)
            {
                return true;
            }
            else {
                return false;
            }
        }
    }
    //show today by default and NoticeTodayBtnState change to this
    public void OnBtnNoticeToday(GameObject go)
    {
        // The sprite's current visibility decides the stored flag: visible stores eshow, hidden
        // stores eHide. The sprite is then refreshed from the stored flag.
        bool bIsNoticeTodayActived = m_UIInfo.m_Sprite_NoticeToday.gameObject.activeSelf;
        UI_CityMainLogic.Instance().RestPopOutFlag((int)NoticeToday.day_rechagre,(bIsNoticeTodayActived ? (int)ENoticeToday.eshow : (int)ENoticeToday.eHide));
        ShowNoticeTodayBtnState();
    }
    public void ShowNoticeTodayBtnState()
    {
        bool bIshow = UI_CityMainLogic.Instance().GetPopOutFlag((int)NoticeToday.day_rechagre);
        // The sprite is shown when the pop-out flag is false.
        m_UIInfo.m_Sprite_NoticeToday.gameObject.SetActive(!bIshow);
    }

    public bool bHasGotReward()
    {
        // Returns the inverse of bit 0 of m_ucBusActFlag[1]. ShowUI shows the claim button when
        // this is true and the claimed sprite when it is false.
        return !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[1], 0);
    }
    public void ShowUI()
    {
        ShowNoticeTodayBtnState();
        m_UIInfo.m_Label_num.text = SystemGlobal.m_activity.m_iAddGold.ToString();
        CData_BusActWell_Element eleWell = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID((int)CBusAct.BusActWellType.BAW_recharge, 1);
        // A missing table entry stops the method after the gold label is set, so the buttons keep
        // their earlier state.
        if (eleWell.GetError())
        {
            return;
        }
        m_UIInfo.m_Label_num2.text = eleWell.m_ConNum.ToString();
        // All three state widgets are hidden first, so only one is shown below. For example, with
        // ConNum 500 and 300 gold, the recharge button shows. With 500 gold, the claim button
        // shows if bHasGotReward is true, and the claimed sprite shows if it is false.
        m_UIInfo.m_Button_GotItem.SetActive(false);
        m_UIInfo.m_Button_Recharge.SetActive(false);
        m_UIInfo.m_Sprite_ItemGot.gameObject.SetActive(false);

        bool bHasGotRe = bHasGotReward();
        if (eleWell.m_ConNum > SystemGlobal.m_activity.m_iAddGold)
        {
            m_UIInfo.m_Button_Recharge.SetActive(true);
            return;
        }
        else
        {
            if (bHasGotRe)
            {
                m_UIInfo.m_Button_GotItem.SetActive(true);
                return;
            }
            else
            {
                m_UIInfo.m_Sprite_ItemGot.gameObject.SetActive(true);
            }
        }
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        // Relies on the UIEquipPro component added when the icon was built. Pressing opens the tip
        // for that item, and releasing closes it.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void OnBtnGet(GameObject go)
    {
        C2SMsgReqBusActReward pkt = new C2SMsgReqBusActReward();
        // Sends fixed type and well values. Nothing in this method changes local state or the
        // buttons.
        pkt.m_ucType = 2;
        pkt.m_ucWellID = 1;    //1,2,3三个
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, pkt);
    }
    public void OnBtnRecharge(GameObject go)
    {
         Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);

        // After opening the VIP recharge frame, a tracking event is reported through the SDK
        // connector.
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken121);
    }
}

//成就面板
class CBusAchievement : UIBasePanel   //成就，等级成就
{
    UI_BusAchievementUI m_UIinfo;
    public GameObject m_UIView;
    /// <summary>
    /// Static and shared. It points to the row most recently built by AddUIListInfo and is
    /// overwritten for each new row.
    /// </summary>
    private static UI_BusActRewardInfoUI m_uiActInfo;
    /// <summary>
    /// Row counter used for vertical placement. ShowUI resets it to 0 before rebuilding.
    /// </summary>
    private int m_nUIListInfoNum;
    /// <summary>
    /// Maps each row object to its index so ClearUIListInfos can destroy them. m_GetAllActBtnInfos
    /// maps each row's claim button to the same index.
    /// </summary>
    public Dictionary<GameObject,int> m_GetAllActInfos = new Dictionary<GameObject,int>();
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

    public CBusAchievement(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) { }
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
        m_UIinfo = m_UIView.GetComponent<UI_BusAchievementUI>();
        m_UIinfo.transform.localPosition = new Vector3(16, 5, 0);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        // Old rows are destroyed before new ones are built, so every activation shows the latest
        // achievement state.
        ClearUIListInfos();
        m_nUIListInfoNum = 0;

        int type = (int)AchieveType.Achieve_Level;
        AchievementFrame.ClientSetAchieveData(type); //升级类型需调用此函数同步客户端与服务端的索引 
        Dictionary<int, CData_Achievement_Element> ele_type = CData_Achievement.GetInstance().GetValue_ByType(type);
        // Rows use indexes 0 to Count-1, while the table is read with key index+1. The table keys
        // are therefore expected to run from 1 to Count.
        for (int i = 0; i < ele_type.Count ; i++)
        {
            AddUIListInfo(i);
        }
    }

    public void ClearUIListInfos()
    {
        foreach (GameObject goKey in m_GetAllActInfos.Keys)
        {
            GameObject.Destroy(goKey);
        }
        m_GetAllActInfos.Clear();
        m_GetAllActBtnInfos.Clear();
    }

    void AddUIListInfo(int nSlkID)            //传入ID，得到的是描述表的ID,这里索引从0开始，显示为从1开始
    {
        int type = (int)AchieveType.Achieve_Level;
        AchievementFrame.ClientSetAchieveData(type); //升级类型需调用此函数同步客户端与服务端的索引 
        // Achievement types start at 1, so the state array is indexed with type - 1.
        UnitySystemConf.SystemData.AchievesInfo achieveInfo = UnitySystemConf.SystemData.achievesInfo[type - 1];
        Dictionary<int, CData_Achievement_Element> ele_type = CData_Achievement.GetInstance().GetValue_ByType(type);
        
        if (nSlkID > ele_type.Count)
        {
            return;
        }

        GameObject goInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
        m_uiActInfo = goInfo.GetComponent<UI_BusActRewardInfoUI>();
        goInfo.transform.parent = m_UIinfo.m_Panel.transform;
        goInfo.transform.localScale = Vector3.one;
        // Each row sits 146 units below the previous one: the first is at y 35 and the second at
        // -111.
        goInfo.transform.localPosition = new Vector3(0, 35 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum += 1;
        goInfo.SetActive(true);

        // Display index 0 maps to table key 1.
        CData_Achievement_Element eleAchieve = ele_type[nSlkID + 1];
        int allAchieveLevels = ele_type.Count;                       //成就的行数
        //客户端设置下一个成就状态为0发送者领取成就奖励后
        if (achieveInfo.ucIsReceive == 1 && achieveInfo.ucIndex + 1 < allAchieveLevels)            //已经领取了在没有完成所有
        {
            // When ucIsReceive is 1 and another level remains, ucIndex moves forward by one and
            // ucIsReceive returns to 0. This is written to both achieveInfo and the SystemData
            // entry.
            achieveInfo.ucIsReceive = 0;
            achieveInfo.ucIndex += 1;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIsReceive = 0;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex += 1;
        }   
    
        

        m_uiActInfo.m_GameObject_CommonInfo.SetActive(false);
        m_uiActInfo.m_GameObject_AchievementInfo.SetActive(true);
        m_uiActInfo.m_Label_AchievementTarget.text = eleAchieve.m_Value.ToString();             //成就描述达到几级
        // Progress comes from m_uiTotalCashAdd and is capped at the target. For example, 120
        // against a target of 100 shows "100 / 100" and a full bar. Adding 0.00f forces float
        // division.
        int reachedValue = (int)(UnitySystemConf.SystemData.m_uiTotalCashAdd);                           //达到的值：升级或者充值的钱数
        int Tvalue = eleAchieve.m_Value;

        if (reachedValue > Tvalue)
        {
            reachedValue = Tvalue;
        }

        m_uiActInfo.m_Label_AchievementProgress.text = reachedValue.ToString() + " / " + Tvalue.ToString();              //成就提示  当前级别 / 成就目前达到的级别
        m_uiActInfo.m_AchievementBar.value = reachedValue / (Tvalue+0.00f);                                                   //成就进度条

        // Claimable means this row is at ucIndex and its target is reached. Reached-but-not-next
        // applies to other reached rows, and claimed applies to rows below ucIndex. The recharge
        // button shows when none of these holds. For example, with ucIndex 2 and 150 reached, row
        // 3 with target 100 is reached-but-not-next and row 1 is claimed.
        bool bGetAchieve = (achieveInfo.ucIndex == nSlkID && reachedValue >= Tvalue);                           //领取成就
        bool bNextAchieve = (achieveInfo.ucIndex != nSlkID && reachedValue >= Tvalue);                          //达成成就但不是下一个，
        bool bIsGetOver = nSlkID < achieveInfo.ucIndex;                                                //已经领取过
        m_uiActInfo.m_Button_get.SetActive(bGetAchieve);
        m_uiActInfo.m_Button_got.SetActive(bIsGetOver);
        m_uiActInfo.m_Button_noget.SetActive(bNextAchieve && !bIsGetOver);                    //达成条件但不是下一个成就没有领取则显示领取未达成条件
        m_uiActInfo.m_Button_charge.SetActive(!bIsGetOver && !bGetAchieve && !bNextAchieve);  //没有条件的时候
        m_uiActInfo.m_AchievementBar.gameObject.SetActive(!bIsGetOver);

        // Once the last level is claimed, the index stays on it, so this forces that row to show
        // as claimed with no bar.
        if (achieveInfo.ucIsReceive == 1 && achieveInfo.ucIndex + 1 >= allAchieveLevels)           //最后一个已经领取了
        {
            m_uiActInfo.m_Button_get.SetActive(false);
            m_uiActInfo.m_Button_got.SetActive(true);
            m_uiActInfo.m_AchievementBar.gameObject.SetActive(false);
        }

        UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = OnBtnGet;
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;
        // Dictionary.Add throws on a duplicate key. Each row is a new object, and ClearUIListInfos
        // empties both maps before a rebuild.
        m_GetAllActInfos.Add(goInfo, nSlkID);        //存储索引
        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, nSlkID);

        Dictionary<int, int> dicItems = new Dictionary<int, int>();
        // Rewards are merged by item ID. A later slot whose ID is already present is dropped along
        // with its count. Slots with ID 0 are kept here but skipped when drawing.
        dicItems.Add(eleAchieve.m_RewardItem, eleAchieve.m_RewardItemNum);
        if (!dicItems.ContainsKey(eleAchieve.m_RewardItem2))
        {
            dicItems.Add(eleAchieve.m_RewardItem2, eleAchieve.m_RewardItemNum2);
        }
        if (!dicItems.ContainsKey(eleAchieve.m_RewardItem3))
        {
            dicItems.Add(eleAchieve.m_RewardItem3, eleAchieve.m_RewardItemNum3);
        }
        if (!dicItems.ContainsKey(eleAchieve.m_RewardItem4))
        {
            dicItems.Add(eleAchieve.m_RewardItem4, eleAchieve.m_RewardItemNum4);
        }
        int iconIndex = 0;
        foreach (KeyValuePair<int, int> item in dicItems)
        {
            if (item.Key != 0)
            {
                GameObject goIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                goIcon.transform.parent = m_uiActInfo.m_Reward.transform;
                float scale = 0.9f;
                goIcon.transform.localScale = new Vector3(scale, scale, scale);
                goIcon.transform.localPosition = new Vector3(goIcon.transform.position.x + 100 * iconIndex, goIcon.transform.position.y, 0);
                goIcon.SetActive(true);
                var equip = goIcon.AddComponent<UIEquipPro>();
                equip.SetItemPro(item.Key);
                goIcon.GetComponent<UIEquipPro>().ShowNum(item.Value);
                UIEventListener.Get(goIcon).onPress = IconPress;
                UILabel label_EquipName = goIcon.transform.FindChild("m_name").GetComponent<UILabel>();
                label_EquipName.text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                iconIndex = iconIndex + 1;
            }
        }
    }
    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    public void OnBtnGet(GameObject go)
    {
        // The claim sends only the achievement type, not the row index.
        int type = (int)AchieveType.Achieve_Level;
        // 领取成就
        Mgr.RPC.Remote.achieveAward((byte)type);
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void Close()
    {
        this.DeActive();
    }
}
