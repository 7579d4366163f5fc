/*
 * Drives the recharge pack window. ShowUI clears old cards, collects the charge IDs that pass both
 * visibility and pack-type checks, and builds one card per ID with AddRechargeInfo. It then shows
 * either the first-recharge banner or the cumulative-reward progress. Every built card is recorded
 * in m_GetRechargeInfos, and its time label in m_dicTimeLabels. ClearRechargeInfos destroys the
 * cards and empties both tables together, and DeActive calls it on close. Update rewrites the time
 * labels about once per second. SetScreenAdapt pushes the edge anchors outward from positions
 * captured on its first full run.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Reflection;
using System.Xml.Serialization;

public class UI_RechargePack_Dlg : UIBasePanel
{
    public UI_RechargePackUI m_UIInfo;
    /// <summary>
    /// Maps each instantiated card to its charge ID, and provides the list of objects that
    /// ClearRechargeInfos destroys.
    /// </summary>
    public Dictionary<GameObject,int> m_GetRechargeInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Count of cards placed by the current ShowUI pass. It sets each new card's horizontal slot.
    /// </summary>
    private int m_nRecharpeInfoNum;
     
    /// <summary>
    /// Time label of each card mapped to the value from RechargePackTime. The labels live inside
    /// the cards, so this table is cleared whenever the cards are destroyed.
    /// </summary>
    private Dictionary<UILabel,uint> m_dicTimeLabels = new Dictionary<UILabel, uint>(); 

    public List<int> _ChargeIdList = new List<int>();
    /// <summary>
    /// Time.time of the last label refresh. It starts at 0, so the first refresh happens once game
    /// time passes one second.
    /// </summary>
    private float  fTimeTemp = 0.0f;

    /// <summary>
    /// Becomes true after the anchors' base positions are captured, so later calls add offsets to
    /// those bases instead of to already-shifted positions.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

    public UI_RechargePack_Dlg( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default ) : base( id , resName, impower) 
    {
}
          
    public override void Active( System.Object arg )
    {
        base.Active(arg);
    }

    /// <summary>
    /// After the base panel deactivates, the cards are destroyed, the resource bar is shown again
    /// and the main-city step is popped.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        ClearRechargeInfos();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        UI_CityMainLogic.Instance().PopOutStep((int)Enum_GameStep.MAINCITY_PROP);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Both reward groups start hidden. ShowFirstOrAddReward decides which one to show.
        m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
        m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);
    }

    public override void RefreshView() 
    {
        base.RefreshView();
        // Hides the resource bar while this window is up. DeActive and the add-reward button
        // activate it again.
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
        GameAllEx.Instance.SendGetReloadVerMsg();
    }

    public override void Update()
    {
        base.Update();
        // Throttles label refresh to roughly once per second rather than every frame.
        if (Time.time - fTimeTemp > 1.0f)
        {
            CalTime1s();
            fTimeTemp = Time.time;
        }
    }

    private void CalTime1s()
    {
        // Rewrites each label from its stored value via GetCalTimeText. The stored values are not
        // changed here.
        foreach (var v in m_dicTimeLabels)
        {
            v.Key.text = CTools.Instance().GetCalTimeText(v.Value);
        }
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        // Stops early while m_UIInfo is still null, as it is before InitView assigns it.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // Anchors are left in place only when full screen is off and camera FOV adaptation is on.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }
        // Each anchor moves away from the centre by the adapt deltas. For example, with deltaX 20
        // and deltaY 10, TopLeft moves by (-20, 10) and Bottom by (0, -10).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(adapt.m_fAdaptDeltaX, adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, -adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(adapt.m_fAdaptDeltaX, -adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(adapt.m_fAdaptDeltaX, 0, 0);
    }
    protected override void InitView()
    {
        base.InitView();
        // The component is fetched before the click handlers are attached, and before
        // SetScreenAdapt, which needs it to get past its null check.
        m_UIInfo = FrameObj.GetComponent<UI_RechargePackUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_RechargePack_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_ShowAddRewardItem.gameObject).onClick = UI_RechargePack_OnClick_Button_ShowAddRewardItem;
        UIEventListener.Get(m_UIInfo.m_Button_FirstRechargeShow.gameObject).onClick = UI_RechargePack_OnClick_Button_FirstRechargeShow;
        SetScreenAdapt();
    }
    void UI_RechargePack_OnClick_Button_ShowAddRewardItem(GameObject go)
    {
        // Opens the business-activity panel on the add-reward type, reports an adjust event and
        // shows the resource bar again.
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT, CBusAct.ActType.AT_AddReward, true, eUIPrioType.Prio_Default);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken119);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }

    void UI_RechargePack_OnClick_Button_FirstRechargeShow(GameObject go)
    {
        // Opens the first-recharge panel and reports an adjust event.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null,true,eUIPrioType.Prio_Default);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken117);
    }

    public void ShowFirstReward()
    {
        // Sets the first-recharge price labels through RefPrice, using the current and original
        // price labels.
        StaticMethod.RefPrice(m_UIInfo.m_Label_moneynumsFirstRecharge, m_UIInfo.m_Label_OriginalPriceMoneynumsFirstRecharge, 250);
    }
    //显示运营活动实现数据
    public void ShowAddReward()
    {
        // Reads the active reward entry from the add-reward panel. An error entry leaves the
        // progress labels unchanged.
        CData_BusActWell_Element BusActWell = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        if (BusActWell.GetError())
        {
            return;
        }
        
        int nNowVipexp = UnitySystemConf.SystemData.m_ucVipExp;

        // Caps the progress at the target. For example, VIP exp 1500 with target 1000 shows
        // 1000/1000, a full bar and the can-get marker. Exp 400 shows 400/1000, value 0.4 and no
        // marker.
        if (nNowVipexp > BusActWell.m_ConNum)
        {
            nNowVipexp = BusActWell.m_ConNum;
        }

        CData_AttributeName_Element AttributeNameInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if (!AttributeNameInfo.GetError())
        {
            // The format string comes from the attribute-name table and takes the current and
            // target values as arguments 0 and 1.
            m_UIInfo.m_Label_NowRechageValue.text = string.Format(AttributeNameInfo.m_Name, nNowVipexp, BusActWell.m_ConNum);
        }
        AttributeNameInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
        if (!AttributeNameInfo.GetError())
        {
            m_UIInfo.m_Label_RechargeTarget.text = string.Format(AttributeNameInfo.m_Name, BusActWell.m_ConNum);
        }
        // Float division. If m_ConNum is 0, a non-negative exp is capped to 0 and the result is
        // 0f/0f, which is NaN.
        float fNowProgess = (float)nNowVipexp / (float)BusActWell.m_ConNum;

        m_UIInfo.m_RechagePrograss.value = fNowProgess;
        m_UIInfo.m_GameObject_CanGetReward.SetActive(nNowVipexp >= BusActWell.m_ConNum);
    }
    public void ShowFirstOrAddReward()
    {
        // With no valid entry both groups are hidden. Otherwise m_WellID 1 selects the
        // first-recharge group and any other ID selects the add-reward group.
        CData_BusActWell_Element BusActWell = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        if (BusActWell.GetError())
        {
            m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);
            m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
        }
        else
        {
            m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(BusActWell.m_WellID == 1);
            m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(BusActWell.m_WellID != 1);
            // Both fill methods run whichever group is visible.
            ShowFirstReward();
            ShowAddReward();
        }
    }
    void UI_RechargePack_OnClick_Button_Close(GameObject go)
    {
        DeActive();
    }
    public void ClearRechargeInfos()
    {
        // Destroys every card built by AddRechargeInfo, then clears the time labels and the card
        // table, because both refer to the destroyed objects.
        foreach (GameObject go in m_GetRechargeInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_dicTimeLabels.Clear();
        m_GetRechargeInfos.Clear();
    }
    private void InitChargeInfos()
    {
        // Rebuilt from scratch on each call. An ID is kept only if its charge ID is visible and
        // its dictionary key is a recharge pack type.
        _ChargeIdList.Clear();
        foreach (KeyValuePair<byte, UnitySystemConf.SystemData.ChargeInfo> keyValue in UnitySystemConf.SystemData.m_DicChargeInfo)
        {
            if (!StaticMethod.IsCanSeeRecharge(keyValue.Value.m_ucChargeID))
            {
                continue;
            }
            if (!StaticMethod.IsRechargePackType(keyValue.Key))
            {
                continue;
            }
            _ChargeIdList.Add(keyValue.Value.m_ucChargeID);
        }
    }

    public void ShowUI()
    {
        // Clearing first and resetting the slot counter makes the next cards start again at x = 0.
        ClearRechargeInfos();
        m_nRecharpeInfoNum = 0;
        InitChargeInfos();
        foreach (int ntempvalue in _ChargeIdList)
        {
            byte ucKeyID = (byte)ntempvalue;
            // Each collected charge ID is used as a key into m_DicChargeInfo. An ID that isn't a
            // key gets no card.
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucKeyID))
            {                
                continue;
            }
            AddRechargeInfo(ucKeyID);
        }
        ShowFirstOrAddReward();
    }
    /// <summary>
    /// Reads the hero ID that AddRechargeInfo wrote into the icon's name. Zero means the pack's
    /// first item is not a hero piece. An ID that fails isArtHeroUnitNameValidate triggers
    /// CheckTipLitPatch instead of opening the hero list.
    /// </summary>
    public void IconClick(GameObject go)
    {
        int nHeroID = 0;
        if (int.TryParse(go.name, out nHeroID))
        {
            if (nHeroID == 0)
            {//不是英雄碎片
                return;
            }            
            if (!MisaVia.LittlePackage.isArtHeroUnitNameValidate(nHeroID))
            {
                MisaVia.LittlePackage.CheckTipLitPatch();
                return;
            }
            CHerolistInt.ShowArg arg = new CHerolistInt.ShowArg();
            arg.m_heroId = nHeroID;
            arg.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;
            Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, arg, true);
        }
    } 
    public void AddRechargeInfo(byte ucSlkID)
    {
        // The indexer needs ucSlkID to be a key. ShowUI and OnBtnChoose check this before calling.
        UnitySystemConf.SystemData.ChargeInfo ChargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        int nLimitNum = ChargeInfo.m_ucBuyNum;
        byte nBuyNum = StaticMethod.GetLimitNum(ucSlkID);
        // Skips a pack whose purchase limit is used up. For example, limit 3 with 3 bought gets no
        // card. A limit of 0 never skips.
        if (nBuyNum == nLimitNum && 0!=nLimitNum)
        {
            return;
        }
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargePackInfo);
        UI_RechargePackInfoUI UIInfo = go.GetComponent<UI_RechargePackInfoUI>();
        go.transform.parent = m_UIInfo.m_GameObject_RechargePackPos.transform;
        go.transform.localScale = Vector3.one;
        // Cards are spaced 325 units apart: 0, 325, 650 and so on.
        go.transform.localPosition = new Vector3(m_nRecharpeInfoNum * (250.0f + 75), 0.0f, 0.0f);
        m_nRecharpeInfoNum++;
        go.SetActive(true);

        uint nLeftTime = StaticMethod.RechargePackTime(ucSlkID);
        // Add throws on a duplicate key, but each label belongs to a newly created card. A zero
        // value hides the label.
        m_dicTimeLabels.Add(UIInfo.m_Label_TimeLimit,nLeftTime);
        UIInfo.m_Label_TimeLimit.text = CTools.Instance().GetCalTimeText(nLeftTime);
        UIInfo.m_Label_TimeLimit.gameObject.SetActive(nLeftTime!=0);


        CData_RechargeText_Element RechargeText = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(ChargeInfo.m_ucType, ChargeInfo.m_ucChargeID);
        // Falls back to the type's default text row, with charge ID 0, when no row exists for this
        // charge ID.
        if (RechargeText.GetError())
        {
            RechargeText = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(ChargeInfo.m_ucType, 0);
        }
        if (!RechargeText.GetError())
        {
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(RechargeText.m_atlas))
            {
                UIInfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[RechargeText.m_atlas];
            }
            UIInfo.m_Sprite_Icon.spriteName = RechargeText.m_Icon;
            UIInfo.m_Label_name.text = RechargeText.m_RechargeName;
            UIInfo.m_GameObject_ValueAddGroup.SetActive(RechargeText.m_Discount > 0);
            UIInfo.m_Label_ValueAdd.text = RechargeText.m_Discount + "%";
        }
        UIInfo.m_Label_BuyTimeLimitValue.text = nBuyNum + "/" + nLimitNum;
        // The "bought/limit" text, for example "1/3", is shown only when a limit exists.
        UIInfo.m_Label_BuyTimeLimitValue.gameObject.SetActive(nLimitNum > 0);
        UIInfo.m_Sprite_HeroQuePic.gameObject.SetActive(false);
        #region 钻石、itemname
        Dictionary<int, int> dicItem = new Dictionary<int, int>();
        dicItem.Clear();
        foreach (var keyValue in ChargeInfo.m_ItemList)
        {
            dicItem.Add((int)keyValue.Key, (int)keyValue.Value);
        }
        if (ChargeInfo.m_iBase != 0)
        {
            // Add throws if m_ItemList already has the diamond resource type as a key.
            dicItem.Add((int)GameCmd.EResourceType.ET_DIAMOND, ChargeInfo.m_iBase);
        }
        int nIndex = 0;
        int nHeroID = 0;       
        foreach (var keyValue in dicItem)
        {
            GameObject go1 = GameObject.Instantiate(UIInfo.m_GameObject_ItemNamexx.gameObject) as GameObject;
            go1.transform.parent = UIInfo.m_GameObject_ItemNamePos.transform;
         
            go1.transform.localScale = Vector3.one;
            // Item rows stack downward 55 units apart: 0, -55, -110 and so on.
            go1.transform.localPosition = new Vector3(0,  -55 * nIndex, 0);
            nIndex++;
            // Only the first enumerated entry is checked for a hero piece or hero rune. Its hero
            // ID is the item ID minus the matching base value.
            if (nIndex == 1)
            {
                int nTempID = keyValue.Key;
                CData_Item_Element ItemInfo = CData_Item.GetInstance().GetValue_ByItemID(nTempID);
                if (!ItemInfo.GetError())
                {
                    if (ItemInfo.m_Type == (byte)GameCmd.EItemType.EIT_HeroDebri)
                    {//英雄碎片
                        nHeroID = nTempID - (int)GameCmd.EResourceType.ET_HeroDebriBase;
                    }
                    else if (ItemInfo.m_Type == (byte)GameCmd.EItemType.EIT_HeroRune)
                    {//英雄符文
                        nHeroID = nTempID - (int)GameCmd.EItemBaseValue.EIBV_HeroRuneBase;
                    }
                    if (nHeroID != 0)
                    {
                        CData_Hero_Element HeroInfo = CData_Hero.GetInstance().GetValue_ByID(nHeroID);                        
                        UIInfo.m_Sprite_HeroQuePic.spriteName = "HeroLogoStar" + HeroInfo.m_StarHeroLogo;                        
                        UIInfo.m_Sprite_HeroQuePic.gameObject.SetActive(true);
                    }
                }
            }
            if (!go1.activeSelf)
            {
                go1.SetActive(true);
            }
            // IconClick parses this name back into the hero ID. It stays 0 when the first item is
            // not a hero item.
            UIInfo.m_Sprite_Icon.name = nHeroID.ToString();
            RefreshItemNameInfo(go1, keyValue.Key, keyValue.Value);
        }
        #endregion

        // Recorded so that ClearRechargeInfos can destroy the card later.
        m_GetRechargeInfos.Add(go, ChargeInfo.m_ucChargeID);

        CData_LanguageChange_Element LanguageElement = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if (!LanguageElement.GetError())
        {
            // Uses reflection to choose a price field named after the language's money code. Its
            // value is in hundredths, so 499 shows as "4.99". When there is no such field, the
            // card shows "USD" with m_iCash in hundredths.
            string strLanguageType = "m_RMB_" + LanguageElement.m_Money;
            FieldInfo pLanguage = ChargeInfo.GetType().GetField(strLanguageType);
            if (pLanguage != null)
            {
                object tempMoney = pLanguage.GetValue(ChargeInfo);
                if (tempMoney != null)
                {
                    UIInfo.m_Label_moneynums.text = ((int)tempMoney / 100.0f).ToString();
                }
            }
            else
            {
                UIInfo.m_Label_moneynums.text = "USD " + (ChargeInfo.m_iCash / 100.0f).ToString();
            }
			//有特价时显示特价
			if (!String.IsNullOrEmpty(ChargeInfo.m_strMoneyShow))
			{
                UIInfo.m_Label_CardMoney.text = string.Empty;
				UIInfo.m_Label_moneynums.text = ChargeInfo.m_strMoneyShow;
			}
        }

        UIEventListener.Get(UIInfo.m_Sprite_Icon.gameObject).onClick = IconClick;
        string strMoney = UIInfo.m_Label_moneynums.text;
        // The original price is derived from whatever text the price label now holds and the
        // discount.
        string strOldMoney = CTools.Instance().GetNewPrice(strMoney, RechargeText.m_Discount);
        UIInfo.m_Label_OriginalPriceMoneynums.text = strOldMoney;
        // OnBtnChoose parses the button name back into this key.
        UIInfo.m_Button_choose.name = ucSlkID.ToString();
        UIEventListener.Get(UIInfo.m_Button_choose).onClick =OnBtnChoose;
        CData_AttributeName_Element VipExpAttInfo = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        if (!VipExpAttInfo.GetError())
        {
            UIInfo.m_Label_VIPEXP.text = string.Format(VipExpAttInfo.m_Name, ChargeInfo.m_uiVipExp);
        }
    }

    /// <summary>
    /// Fills one item row with the count, the name and an icon. Unknown item IDs leave the row as
    /// cloned. The name label's object name becomes the item ID so that IconPress can read it.
    /// </summary>
    void RefreshItemNameInfo(GameObject go, int nId, int nNum)
    {
        CData_Item_Element ItemInfo = CData_Item.GetInstance().GetValue_ByItemID(nId);
        if (ItemInfo.GetError())
        {
            return;
        }
        UI_RechargePackInfoUI.UI_RechargePackInfoGameObject_ItemName UIInfo = go.GetComponent<UI_RechargePackInfoUI.UI_RechargePackInfoGameObject_ItemName>();
        if (UIInfo != null)
        {
            UIInfo.m_Label_ItemNum.text = "× " + nNum;
            UIInfo.m_Label_ItemName.text = ItemInfo.m_ItemName;
            UIInfo.m_Label_ItemName.name = nId.ToString();
            UIEventListener.Get(UIInfo.m_Label_ItemName.gameObject).onPress = IconPress;
            GameObject iconGo = StaticMethod.CreateItemIcon(nId, 0, UIInfo.m_GameObject_ItemIconPos,Vector3.zero, 1.0f, true);
        }
    }

    /// <summary>
    /// On press, a hero piece or rune opens the hero list. Any other item shows an item tip
    /// anchored to the label. On release, the tip is closed.
    /// </summary>
    void IconPress(GameObject go,bool press)
    {
        int nId = 0;
        if (int.TryParse(go.name, out nId))
        {
            if (press)
            {
                CData_Item_Element ItemInfo = CData_Item.GetInstance().GetValue_ByItemID(nId);
                if (!ItemInfo.GetError())
                {
                    int nHeroID = 0;
                    if (ItemInfo.m_Type == (byte)GameCmd.EItemType.EIT_HeroDebri)
                    {//英雄碎片
                        nHeroID = nId - (int)GameCmd.EResourceType.ET_HeroDebriBase;
                    }
                    else if (ItemInfo.m_Type == (byte)GameCmd.EItemType.EIT_HeroRune)
                    {//英雄符文
                        nHeroID = nId - (int)GameCmd.EItemBaseValue.EIBV_HeroRuneBase;
                    }
                    if (nHeroID != 0)
                    {
                        CHerolistInt.ShowArg arg = new CHerolistInt.ShowArg();
                        arg.m_heroId = nHeroID;
                        arg.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;
                        Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, arg, true);
                        return;
                    }
                }
                ShowTip.Instance.Start(nId, DescTipType.Item, go.transform, true);
            }
            else
            {
                ShowTip.Instance.Close();
            }
        }
    }

    /// <summary>
    /// False when the key is missing or the end date is 0. Otherwise true when now is before the
    /// start or after the end. For example, with start 100, end 200 and now 250, it returns true.
    /// </summary>
    private bool IsOverTime(byte ucSlkID)
    {
        if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkID))
        {
            return false;
        }
        UnitySystemConf.SystemData.ChargeInfo ChargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        if (ChargeInfo.m_uiEndDate == 0)
        {
            return false;
        }
        uint nNowTime = CTools.Instance().GetSeverTime();
        return ChargeInfo.m_uiStartDate > nNowTime || nNowTime > ChargeInfo.m_uiEndDate;
    }
    /// <summary>
    /// Sends an order request for the key stored in the button name, but only when that key is
    /// still present in m_DicChargeInfo.
    /// </summary>
    public void OnBtnChoose(GameObject go)
    {
        int nKey = 0;
        if (int.TryParse(go.name, out nKey))
        {
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)nKey))
            {
                return;
            }
            StaticMethod.SendRequestGetOrderMsg((byte)nKey);
        }
    }
}
