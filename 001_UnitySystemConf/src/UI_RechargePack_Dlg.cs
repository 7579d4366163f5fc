/*
 * Builds and runs the recharge-pack panel. ShowUI clears old cards, collects visible pack-type
 * charge ids from the shared charge table, and makes one card per pack through AddRechargeInfo,
 * which fills in the icon, name, price, buy limit, item rows and click handlers. Two collections
 * are kept in step: m_GetRechargeInfos owns the spawned card objects so ClearRechargeInfos can
 * destroy them, and m_dicTimeLabels holds each card's time label, which Update rewrites about once
 * a second. The click handlers read ids back from GameObject names set while cards are built, so
 * those names must stay numeric. DeActive removes the cards and reactivates the resource bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_RechargePack_Dlg : UIBasePanel
{
    public UI_RechargePackUI m_UIInfo;
    /// <summary>
    /// Maps each spawned card to its charge id. ClearRechargeInfos destroys these keys, so every
    /// card built must be registered here.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();
    
    /// <summary>
    /// Number of cards placed since the last ShowUI. It sets the next card's horizontal offset and
    /// is reset to zero before a rebuild.
    /// </summary>
    private int m_nRecharpeInfoNum = 0;
    /// <summary>
    /// Time.time of the last label refresh, which Update uses to run CalTime1s about once per
    /// second.
    /// </summary>
    private float fTimeTemp = 0;
    
    //for adapt...
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// The eight anchor base positions are captured once, on the first SetScreenAdapt pass that
    /// gets past the early returns. Later passes offset from these saved values rather than the
    /// current positions, so repeated calls do not add up.
    /// </summary>
    private Vector3 m_TopVec3 = Vector3.zero;
    private Vector3 m_TopLeftVec3 = Vector3.zero;
    private Vector3 m_TopRightVec3 = Vector3.zero;
    private Vector3 m_BottomVec3 = Vector3.zero;
    private Vector3 m_BottomLeftVec3 = Vector3.zero;
    private Vector3 m_BottomRightVec3 = Vector3.zero;
    private Vector3 m_LeftVec3 = Vector3.zero;
    private Vector3 m_RightVec3 = Vector3.zero;
    
    /// <summary>
    /// Each card's time label, mapped to the time value passed to GetCalTimeText. Entries are added
    /// per card and cleared together with the cards.
    /// </summary>
    private Dictionary<UILabel, uint> m_dicTimeLabels = new Dictionary<UILabel, uint>();
    
    /// <summary>
    /// Rebuilt from the charge table by InitChargeInfos on every ShowUI.
    /// </summary>
    public List<int> _ChargeIdList = new List<int>();

	public UI_RechargePack_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):
                base(id, resName, impower)
    {

    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        // Cards are destroyed on close so the next ShowUI starts from an empty layout. The
        // resource bar comes back here because RefreshView hides it.
        ClearRechargeInfos();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        UI_CityMainLogic.Instance().PopOutStep(2);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Both reward groups start hidden, and ShowFirstOrAddReward later picks which one appears.
        m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
        m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);
    }

    public override void RefreshView()
    {
        base.RefreshView();
        // Hides the resource bar while this panel is shown; DeActive restores it.
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
        GameAllEx.Instance.SendGetReloadVerMsg();
    }

    public override void Update()
    {
        base.Update();
        // This compares elapsed time, not exact ticks. For example, if the last refresh was at
        // 10.2s, the next one happens on the first frame after 11.2s, so the real interval depends
        // on frame timing.
        if (Time.time - fTimeTemp > 1.0f)
        {
            CalTime1s();
            fTimeTemp = Time.time;
        }
    }

    private void CalTime1s()
    {
        // Rewrites every card's time label from its stored value.
        foreach (KeyValuePair<UILabel, uint> kvp in m_dicTimeLabels)
        {
            kvp.Key.text = CTools.Instance().GetCalTimeText(kvp.Value, true);
        }
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // With full screen off and camera-fov adapting on, the anchors are left where they are.
        if( ( screenAdapt.m_bUseFullScreen == false ) &&
            ( screenAdapt.m_bUseCameraFov == true ) )
        {
            return;
        }
        
        if (bInitScreenAdapt == false)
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

        // Each anchor moves outward along its own side. For example, with DeltaX 20 and DeltaY 10,
        // TopLeft shifts by (-20, 10), Bottom by (0, -10) and Right by (20, 0).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0.0f, screenAdapt.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0.0f, -screenAdapt.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0.0f);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0.0f, 0.0f);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0.0f, 0.0f);
    }

    protected override void InitView()
    {
        base.InitView();
        // m_UIInfo must be assigned before the SetScreenAdapt call below, because that method
        // returns early while it is null.
        m_UIInfo = FrameObj.GetComponent<UI_RechargePackUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_RechargePack_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_ShowAddRewardItem.gameObject).onClick = UI_RechargePack_OnClick_Button_ShowAddRewardItem;
        UIEventListener.Get(m_UIInfo.m_Button_FirstRechargeShow.gameObject).onClick = UI_RechargePack_OnClick_Button_FirstRechargeShow;
        SetScreenAdapt();
    }
    
    void UI_RechargePack_OnClick_Button_ShowAddRewardItem(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT, CBusAct.ActType.AT_AddReward);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken119);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
    }

    void UI_RechargePack_OnClick_Button_FirstRechargeShow(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken117);
    }

    public void ShowFirstReward()
    {
        StaticMethod.RefPrice(m_UIInfo.m_Label_moneynumsFirstRecharge, m_UIInfo.m_Label_OriginalPriceMoneynumsFirstRecharge, 250);
    }

    public void ShowAddReward()
    {
        // Shows progress toward the current add-reward target and leaves the labels untouched when
        // that entry reports an error.
        CData_BusActWell_Element busActWell = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        if (busActWell.GetError() == true)
        {
            return;
        }
        int nowTotalRmb = UnitySystemConf.SystemData.m_ucVipExp;
        // The value is clamped to the target so the label and bar never pass full. For example,
        // m_ucVipExp 80 with m_ConNum 50 shows 50/50, a bar of 1.0 and the can-get marker; 30
        // shows 30/50, 0.6 and no marker.
        if (nowTotalRmb > busActWell.m_ConNum)
        {
            nowTotalRmb = busActWell.m_ConNum;
        }
        CData_AttributeName_Element attrElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        //数值显示
        if (attrElement.GetError() == false)
        {
            m_UIInfo.m_Label_NowRechageValue.text = String.Format(attrElement.m_Name, nowTotalRmb, busActWell.m_ConNum);
        }
        attrElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
        if (attrElement.GetError() == false)
        {
            m_UIInfo.m_Label_RechargeTarget.text = String.Format(attrElement.m_Name, busActWell.m_ConNum);
        }

        // Multiplying by 1.0f forces float division; integer division would give 0 for any value
        // below the target.
        float totalValue = nowTotalRmb * 1.0f / busActWell.m_ConNum;

        m_UIInfo.m_RechagePrograss.value = totalValue;
        m_UIInfo.m_GameObject_CanGetReward.SetActive(nowTotalRmb >= busActWell.m_ConNum);
    }

    public void ShowFirstOrAddReward()
    {
        // Well id 1 shows the first-recharge group and any other id shows the add-reward group;
        // both stay hidden on error. Both Show methods run whichever group is visible.
        CData_BusActWell_Element busActWell = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        if (busActWell.GetError() == true )
        {
            m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);
            m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
            return;
        }
        m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(busActWell.m_WellID == 1);
        m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive((busActWell.m_WellID != 1));
        ShowFirstReward();
        ShowAddReward();
    }
    void UI_RechargePack_OnClick_Button_Close(GameObject go)
    {
        DeActive();
    }

    public void ClearRechargeInfos()
    {
        foreach (GameObject rechargeInfoObj in m_GetRechargeInfos.Keys)
        {
            // Destroying a card also destroys its cloned item rows, since they are children of it.
            UnityEngine.Object.Destroy(rechargeInfoObj);
        }
        // The time labels belong to the destroyed cards, so they must leave the dictionary before
        // CalTime1s touches them again.
        m_dicTimeLabels.Clear();
        m_GetRechargeInfos.Clear();
    }

    private void InitChargeInfos()
    {
        _ChargeIdList.Clear();

        // An entry is kept when its m_ucChargeID passes IsCanSeeRecharge and its table key passes
        // IsRechargePackType. The list follows the dictionary's enumeration order.
        foreach (KeyValuePair<byte, UnitySystemConf.SystemData.ChargeInfo> kvp in UnitySystemConf.SystemData.m_DicChargeInfo)
        {
            if (StaticMethod.IsCanSeeRecharge(kvp.Value.m_ucChargeID))
            {
                if (StaticMethod.IsRechargePackType(kvp.Key))
                {
                    _ChargeIdList.Add(kvp.Value.m_ucChargeID);          
                }
            }
        }
    }

    public void ShowUI()
    {
        ClearRechargeInfos();
        m_nRecharpeInfoNum = 0;
        InitChargeInfos();
        foreach (int id in _ChargeIdList)
        {
            byte ucSlkID = (byte)id;
            // The list holds m_ucChargeID values, but the table is keyed by its own byte key, so
            // each id is checked as a key before a card is built.
            if (UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkID) == false )
            {
                continue;
            }
            AddRechargeInfo(ucSlkID);
        }
        ShowFirstOrAddReward();

    }

    public void IconClick(GameObject go)
    {
        int nId = 0;
        // AddRechargeInfo sets the icon's name to a hero id. The name "0" or a non-numeric name
        // does nothing here.
        if (int.TryParse(go.name, out nId))
        {
            if (nId != 0)
            {
                if (!MisaVia.LittlePackage.isArtHeroUnitNameValidate(nId))
                {
                    MisaVia.LittlePackage.CheckTipLitPatch(true);
                    return;
                }
                CHerolistInt.ShowArg tip = new CHerolistInt.ShowArg();
                tip.m_heroId = nId;
                tip.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;
                Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, tip);
            }
        }
    }


    public void AddRechargeInfo(byte ucSlkID)
    {
        // Builds one card and appends it to the row.
        UnitySystemConf.SystemData.ChargeInfo chargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        int nTotalNum = chargeInfo.m_ucBuyNum;
        byte ucBuyNum = StaticMethod.GetLimitNum(ucSlkID);
        // Sold-out packs are skipped. For example, a limit of 3 with 3 bought builds no card. A
        // limit of 0 always builds the card, and its buy-count label is hidden.
        if(ucBuyNum == nTotalNum && nTotalNum != 0)
        {
            return;
        }
        GameObject eachItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargePackInfo, null);
        UI_RechargePackInfoUI recharpeInfo = eachItem.GetComponent<UI_RechargePackInfoUI>();
        eachItem.transform.parent = m_UIInfo.m_GameObject_RechargePackPos.transform;
        eachItem.transform.localScale = Vector3.one;
        // Cards run left to right, 325 units apart; the third card (count 2) sits at x 650.
        eachItem.transform.localPosition = new Vector3(m_nRecharpeInfoNum * 325, 0, 0);

        m_nRecharpeInfoNum++;

        eachItem.SetActive(true);

        uint uiTime = StaticMethod.RechargePackTime(ucSlkID);
        // Registering the label keeps CalTime1s rewriting it. The label is hidden when its time
        // value is 0.
        m_dicTimeLabels.Add(recharpeInfo.m_Label_TimeLimit, uiTime);
        recharpeInfo.m_Label_TimeLimit.text = CTools.Instance().GetCalTimeText(uiTime, true);
        recharpeInfo.m_Label_TimeLimit.gameObject.SetActive(uiTime != 0);
        CData_RechargeText_Element ele = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(chargeInfo.m_ucType, chargeInfo.m_ucChargeID);
        if (ele.GetError() == true)
        {
            // Falls back to the text row with charge id 0 for the same type when no row matches
            // this pack.
            ele = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(chargeInfo.m_ucType, 0);
        }
        if (ele.GetError() == false)
        {
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(ele.m_atlas))
            {
                recharpeInfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[ele.m_atlas];
            }
            recharpeInfo.m_Sprite_Icon.spriteName = ele.m_Icon;
            recharpeInfo.m_Label_name.text = ele.m_RechargeName;
            recharpeInfo.m_GameObject_ValueAddGroup.SetActive(ele.m_Discount > 0);
            recharpeInfo.m_Label_ValueAdd.text = ele.m_Discount + "%";
        }

        recharpeInfo.m_Label_BuyTimeLimitValue.text = ucBuyNum + "/" + nTotalNum;
        recharpeInfo.m_Label_BuyTimeLimitValue.gameObject.SetActive(nTotalNum > 0);
        recharpeInfo.m_Sprite_HeroQuePic.gameObject.SetActive(false);
        // Collects the pack's items, plus an entry under key 50 holding m_iBase when it is
        // nonzero. Dictionary.Add throws on a repeated key, so key 50 must not already be among
        // the m_ItemList keys.
        Dictionary<int, int> itemIdList = new Dictionary<int,int>();
        itemIdList.Clear();
        foreach (KeyValuePair<uint, uint> kvpTemp in chargeInfo.m_ItemList)
        {
            itemIdList.Add((int)kvpTemp.Key, (int)kvpTemp.Value);
        }
        if (chargeInfo.m_iBase != 0)
        {
            itemIdList.Add(50, chargeInfo.m_iBase);
        }
        int nItemCount = 0;
        int nBigIDHero = 0;
        foreach (KeyValuePair<int, int> kvp in itemIdList)
        {

            GameObject itemNameObj = UnityEngine.Object.Instantiate(recharpeInfo.m_GameObject_ItemNamexx.gameObject) as GameObject;
            itemNameObj.transform.parent = recharpeInfo.m_GameObject_ItemNamePos.transform;
            itemNameObj.transform.localScale = Vector3.one;
            // Each item gets a row cloned from the template, stacked 55 units apart going down;
            // the third row sits at y -110.
            itemNameObj.transform.localPosition = new Vector3(0, -55 * nItemCount, 0);
            nItemCount++;
            // Only the first enumerated item can set the hero badge. A hero item's id becomes a
            // hero id by subtracting 1000 or 100, depending on its type.
            if (nItemCount == 1)
            {
                int id = kvp.Key;
                CData_Item_Element conf = CData_Item.GetInstance().GetValue_ByItemID(id);
                if (conf.GetError() == false)
                {
                    if (conf.m_Type == (byte)ITEM_TYPE_ID._TYPE_ID_HERO_RGB)
                    {
                        nBigIDHero = id - 1000;
                    }
                    else if (conf.m_Type == (byte)ITEM_TYPE_ID._TYPE_ID_HERO_LITTLE)
                    {
                        nBigIDHero = id - 100;
                    }
                    if (nBigIDHero != 0)
                    {
                        CData_Hero_Element elHero = CData_Hero.GetInstance().GetValue_ByID(nBigIDHero);
                        recharpeInfo.m_Sprite_HeroQuePic.spriteName = "HeroLogoStar" + elHero.m_StarHeroLogo;
                        recharpeInfo.m_Sprite_HeroQuePic.gameObject.SetActive(true);
                    }
                }
            }
            if (itemNameObj.activeSelf == false)
            {
                itemNameObj.SetActive(true);
            }
            // IconClick reads this name. It holds the hero id, or "0" when the first item is not a
            // hero.
            recharpeInfo.m_Sprite_Icon.name = nBigIDHero.ToString();
            RefreshItemNameInfo(itemNameObj, kvp.Key, kvp.Value);
        }

        m_GetRechargeInfos.Add(eachItem, chargeInfo.m_ucChargeID );

        // Sets the price text, and leaves it as it is when the current language entry has an
        // error.
        CData_LanguageChange_Element language = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if(language.GetError() == false )
        {
            string strCash = "m_RMB_" + language.m_Money;
            // Looks up a ChargeInfo field named "m_RMB_" plus the language's money string, and
            // divides its value by 100. For example, 499 shows "4.99".
            System.Reflection.FieldInfo fInfoLevel = chargeInfo.GetType().GetField(strCash);
            if(fInfoLevel != null)
            {
                object cash = fInfoLevel.GetValue(chargeInfo);
                if(cash != null)
                {
                    // Unboxing with (int) needs the field to be declared as int; any other field
                    // type throws InvalidCastException.
                    recharpeInfo.m_Label_moneynums.text = ((int)cash / 100f).ToString();
                }
            }
            else
            {
                // When no such field exists, m_iCash is used with a "USD " prefix.
                recharpeInfo.m_Label_moneynums.text = "USD " + (chargeInfo.m_iCash / 100f).ToString();              
            }
            //string tw 直接显示
            if(string.IsNullOrEmpty(chargeInfo.m_strMoneyShow) == false )
            {
                recharpeInfo.m_Label_CardMoney.text = string.Empty;
                recharpeInfo.m_Label_moneynums.text = chargeInfo.m_strMoneyShow;
            }
        }

        UIEventListener.Get(recharpeInfo.m_Sprite_Icon.gameObject).onClick = IconClick;   
        string origin = recharpeInfo.m_Label_moneynums.text;
        // The original-price label is worked out from the price text already shown plus the
        // discount, so this must run after the price text is final.
        string newPrice = CTools.Instance().GetNewPrice(origin, ele.m_Discount);
        recharpeInfo.m_Label_OriginalPriceMoneynums.text = newPrice;

        // OnBtnChoose parses this name back into the table key.
        recharpeInfo.m_Button_choose.name = ucSlkID.ToString();
        UIEventListener.Get(recharpeInfo.m_Button_choose).onClick = OnBtnChoose;

        CData_AttributeName_Element attrElement = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        if (attrElement.GetError() == false)
        {
            recharpeInfo.m_Label_VIPEXP.text = String.Format(attrElement.m_Name, chargeInfo.m_uiVipExp);
        }

    }

    //根据物品id获取名称
    private void RefreshItemNameInfo(GameObject go, int nId, int nNum)
    {

        // Item ids not found in the item table leave the cloned row with its template contents.
        CData_Item_Element conf = CData_Item.GetInstance().GetValue_ByItemID(nId);
        if (conf.GetError() == true)
        {
            return;
        }
        UI_RechargePackInfoUI.UI_RechargePackInfoGameObject_ItemName itemName = go.GetComponent<UI_RechargePackInfoUI.UI_RechargePackInfoGameObject_ItemName>();
        if (itemName != null)
        {
            itemName.m_Label_ItemNum.text = "× "+ nNum.ToString();
            itemName.m_Label_ItemName.text = conf.m_ItemName ;
            // IconPress reads the item id from this label's name.
            itemName.m_Label_ItemName.name = nId.ToString();
            UIEventListener.Get(itemName.m_Label_ItemName.gameObject).onPress = IconPress;
            StaticMethod.CreateItemIcon(nId, 0, itemName.m_GameObject_ItemIconPos, Vector3.zero, 1.0f);
        }
    }

    /// <summary>
    /// A press on a hero-type item opens the hero panel, using the same id offsets as
    /// AddRechargeInfo; any other item shows an item tip. Releasing closes the tip.
    /// </summary>
    private void IconPress(GameObject go, bool press)
    {
        int nId = 0;
        if (int.TryParse(go.name, out nId))
        {
            if (press)
            {
                CData_Item_Element conf = CData_Item.GetInstance().GetValue_ByItemID(nId);
                if (conf.GetError() == false)
                {
                    int nBigIDHero = 0;
                    if (conf.m_Type == (byte)ITEM_TYPE_ID._TYPE_ID_HERO_RGB)
                    {
                        nBigIDHero = nId - 1000;
                    }
                    else if (conf.m_Type == (byte)ITEM_TYPE_ID._TYPE_ID_HERO_LITTLE)
                    {
                        nBigIDHero = nId - 100;
                    }
                    if (nBigIDHero != 0)
                    {
                        CHerolistInt.ShowArg tip = new CHerolistInt.ShowArg();
                        tip.m_heroId = nBigIDHero;
                        tip.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;
                        Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, tip);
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
    /// Returns true only when the entry exists, has a nonzero end date and server time falls
    /// outside start..end. For example, with start 100 and end 200, time 250 gives true, 150 gives
    /// false, and a missing entry or end 0 gives false.
    /// </summary>
    private bool IsOverTime(byte ucSlkID)
    {

        if (UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkID) == false)
        {
            return false;
        }
        UnitySystemConf.SystemData.ChargeInfo info = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        if (info.m_uiEndDate == 0)
        {
            return false;
        }

        uint stime = CTools.Instance().GetSeverTime();
        if (info.m_uiStartDate <= stime && stime <= info.m_uiEndDate)
        {
            return false;
        }
        return true;

    }

    public void OnBtnChoose(GameObject go )
    {
        int nchrgID = 0;
        // The button name holds the table key set in AddRechargeInfo; an order is requested only
        // for keys still in the table.
        if (int.TryParse(go.name, out nchrgID))
        {
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)nchrgID))
            {
                return;
            }
            StaticMethod.SendRequestGetOrderMsg((byte)nchrgID);
        }
    }
}
