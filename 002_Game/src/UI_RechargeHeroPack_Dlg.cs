/*
 * Shows a recharge hero-pack window: one featured pack, further packs in fixed slots, a countdown
 * to the next daily reset, and either a first-recharge or a cumulative-reward progress block.
 * ShowUI rebuilds the pack list from the player's hero-pack and charge-info tables. Each row's buy
 * button and icon carry ids in their GameObject names, which OnBtnChoose and IconClick parse back.
 * Generated rows and icons are tracked in m_GetRechargeInfos and m_Itemlist, so ClearRechargeInfos
 * can destroy them before a rebuild or when the window closes. RefreshView sets EndTime, which
 * CalTime1s then turns into countdown text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UI_RechargeHeroPack_Dlg : UIBasePanel
{
    public UI_RechargeHeroPackUI m_UIInfo;

    /// <summary>
    /// Maps each row created by AddRechargeInfo to its charge id; ClearRechargeInfos destroys every
    /// key, and any icons parented under a row go with it.
    /// </summary>
    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();

    private Dictionary<UILabel, uint> m_dicTimeLabels = new Dictionary<UILabel, uint>();
    /// <summary>
    /// Icons created for the featured pack in ShowFstHeroPack; they sit under a shared container
    /// rather than a row, so they must be destroyed one by one on rebuild.
    /// </summary>
    private List<GameObject> m_Itemlist = new List<GameObject>();
    
    public List<int> _ChargeIdList = new List<int>();
    /// <summary>
    /// Counts rows created since ShowUI last reset it to zero; slots that are skipped for lack of a
    /// position are not counted.
    /// </summary>
    private int m_nRecharpeInfoNum;
    
    /// <summary>
    /// Deadline for the countdown; CalEndTime writes it and CalTime1s reads it.
    /// </summary>
    private DateTime EndTime = new DateTime();
    private float fTimeTemp = 0;

    public UI_RechargeHeroPack_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        // Destroys the generated rows so a later ShowUI starts from an empty slot layout.
        ClearRechargeInfos();

        // RefreshView hides the resource bar while this window is open, so closing brings it back.
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }

    protected override void ActiveComplete()
    {
        // Both reward groups start hidden until ShowFirstOrAddReward picks which one applies.
        m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
        m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);
        base.ActiveComplete();
    }

    public override void RefreshView()
    {
        base.RefreshView();

        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);

        GameAllEx.Instance.SendGetReloadVerMsg();
        
        // Recomputes the countdown target from the reset hour each time the view refreshes, so
        // reopening after a reset moves it to the next day.
        CalEndTime(CTools.Instance().GetResetHour());
    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Set once the anchors' original positions are cached, so repeated SetScreenAdapt calls offset
    /// from the originals instead of adding offsets on top of earlier ones.
    /// </summary>
    bool bInitScreenAdapt;
    private Vector3 m_TopVec3, m_TopLeftVec3, m_TopRightVec3;
    private Vector3 m_BottomVec3, m_BottomLeftVec3, m_BottomRightVec3;
    private Vector3 m_LeftVec3, m_RightVec3;
    public void CalTime1s()
    {
        string text;
        // The same text goes both to this window's label and to the city main panel, keeping the
        // two countdowns in step.
        text = CTools.Instance().GetCalTimeTextEx(EndTime, "HH:mm:ss");
        if (m_UIInfo != null)
            m_UIInfo.m_Label_TimeLimit.text = text;

        // The city panel is only updated while it is active.
        if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
        {
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefRechargheroPackTime(text);
        }
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        if (m_UIInfo == null)
            return;

		ScreenAdapt eScreenAdapt;
        eScreenAdapt = GUIRoot.Instance.GetScreenAdapt();

        // Windowed layouts that adapt through camera field of view need no anchor shifts, so
        // positions are left as they are.
        if (!eScreenAdapt.m_bUseFullScreen && eScreenAdapt.m_bUseCameraFov)
            return;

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

        // Each anchor is pushed outward toward its own edge; e.g. a top-left anchor cached at
        // (-400, 300) with deltas X=20, Y=10 ends at (-420, 310), while a top anchor only moves up
        // to (0+0, 300+10).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, eScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-eScreenAdapt.m_fAdaptDeltaX, eScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(eScreenAdapt.m_fAdaptDeltaX, eScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -eScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-eScreenAdapt.m_fAdaptDeltaX, -eScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(eScreenAdapt.m_fAdaptDeltaX, -eScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-eScreenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(eScreenAdapt.m_fAdaptDeltaX, 0, 0);
    }

    //初始化界面
    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_RechargeHeroPackUI>();

        // The choose handler bound here does nothing; ShowFstHeroPack later replaces it with
        // OnBtnChoose on the same listener.
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_ShowAddRewardItem.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_ShowAddRewardItem;
        UIEventListener.Get(m_UIInfo.m_Button_FirstRechargeShow.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_FirstRechargeShow;
        UIEventListener.Get(m_UIInfo.m_Button_choose.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_choose;

        SetScreenAdapt();
    }
  
    void UI_RechargeHeroPack_OnClick_Button_Close(GameObject go)
    {
        DeActive();
    }

    void UI_RechargeHeroPack_OnClick_Button_ShowAddRewardItem(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT, CBusAct.ActType.AT_AddReward);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken119);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }

    void UI_RechargeHeroPack_OnClick_Button_FirstRechargeShow(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken117);
    }

    void UI_RechargeHeroPack_OnClick_Button_choose(GameObject go)
    {
        
    }
    
    //刷新数值
    public void ShowFirstReward()
    {
        // The featured first-recharge price labels are filled with a fixed amount passed straight
        // to RefPrice.
        StaticMethod.RefPrice(m_UIInfo.m_Label_moneynumsFirstRecharge, m_UIInfo.m_Label_OriginalPriceMoneynumsFirstRecharge, 250);
    }

    public void ShowAddReward()
    {
        // Takes the current cumulative-reward tier from the add-reward panel; an error row leaves
        // all labels untouched.
        CData_BusActWell_Element busActWellRow = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        int iWellID = busActWellRow.m_WellID;
        if (busActWellRow.GetError())
        {
            return;
        }

        // Progress is clamped to the target, e.g. VIP exp 1500 against a target of 1000 shows
        // "1000/1000", progress 1.0 and the claim marker.
        int vipExp = UnitySystemConf.SystemData.m_ucVipExp;
        if (vipExp > busActWellRow.m_ConNum)
            vipExp = busActWellRow.m_ConNum;
        CData_AttributeName_Element attrRow = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if (!attrRow.GetError())
        {
            m_UIInfo.m_Label_NowRechageValue.text = System.String.Format(attrRow.m_Name, vipExp, busActWellRow.m_ConNum);
        }

        attrRow = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
        if (!attrRow.GetError())
        {
            m_UIInfo.m_Label_RechargeTarget.text = string.Format(attrRow.m_Name, busActWellRow.m_ConNum);
        }

        // Float division, so a zero target gives NaN (0/0 after clamping) rather than throwing.
        float progress = (float)vipExp / (float)busActWellRow.m_ConNum;
        m_UIInfo.m_RechagePrograss.value = progress;

        m_UIInfo.m_GameObject_CanGetReward.SetActive(vipExp >= busActWellRow.m_ConNum);
    }

    public void ShowFirstOrAddReward()
    {
        CData_BusActWell_Element busActWellRow = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        if (busActWellRow.GetError())
        {
            m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);
            m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
        }
        else
        {
            // Tier id 1 selects the first-recharge group and any other id the cumulative group;
            // both fill methods still run so whichever group is visible has current values.
            m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(busActWellRow.m_WellID == 1);
            m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(busActWellRow.m_WellID != 1);
            ShowFirstReward();
            ShowAddReward();
        }
    }

    public void ClearRechargeInfos()
    {
        foreach (var item in m_GetRechargeInfos.Keys)
        {
            // Destroying a row also removes its child item icons, which are not tracked
            // separately.
            UnityEngine.Object.Destroy(item);
        }
        for (int i = 0; i < m_Itemlist.Count; i++)
        {
            UnityEngine.Object.Destroy(m_Itemlist[i]);
        }
        m_dicTimeLabels.Clear();
        m_GetRechargeInfos.Clear();
        m_Itemlist.Clear();
    }

    public void CalEndTime(int nHour)
    {
        DateTime curTime = CTools.Instance().GetServerTm();
        if (curTime.Hour >= nHour)
        {
            // At or past the reset hour the deadline rolls to tomorrow; e.g. reset hour 5 and
            // server time 14:30 gives tomorrow 05:00, 03:00 gives today 05:00, and exactly 05:00
            // gives tomorrow.
            EndTime = new DateTime(curTime.Year, curTime.Month, curTime.Day, nHour, 0, 0).AddDays(1);
        }
        else
        {
            EndTime = new DateTime(curTime.Year, curTime.Month, curTime.Day, nHour, 0, 0);
        }
    }

    public void ShowUI()
    {
        // Old rows and icons are removed first so a rebuild never stacks duplicates in the slots.
        ClearRechargeInfos();

        m_nRecharpeInfoNum = 0;
        // -1 marks that the featured pack has not yet been placed; after that, index counts slots
        // from 0.
        int index = -1;
        foreach (var item in UnitySystemConf.SystemData.m_DicHeroPackData.Keys)
        {
            byte ucSlkID = item;
            // Hero-pack ids without a matching charge-info entry are skipped and take no slot.
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkID))
            {
                continue;
            }

            var chargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];

            if (index == -1)
            {
                // E.g. usable ids 3, 7, 9 in enumeration order: 3 becomes the featured pack, 7
                // goes to slot 0 and 9 to slot 1.
                ShowFstHeroPack(chargeInfo);
                index++;
            }
            else
            {
                GameObject gameObject = null;
                // Once the slots run out, a null position is passed and AddRechargeInfo creates
                // nothing for that pack.
                if (index < m_UIInfo.m_GameObject_InfoPos.Length)
                {
                    gameObject = m_UIInfo.m_GameObject_InfoPos[index];
                }
                AddRechargeInfo(ucSlkID, gameObject);
                index++;
            }
        }

        ShowFirstOrAddReward();
    }

    public void ShowFstHeroPack(UnitySystemConf.SystemData.ChargeInfo eRecharpe)
    {
        byte ucSlkID = eRecharpe.m_ucChargeID;
        int nBuyNum = eRecharpe.m_ucBuyNum;
        byte nLimit = StaticMethod.GetLimitNum(ucSlkID);
        // Looks up display text by type and charge id, falling back to the type's generic row
        // (charge id 0) when no specific row exists.
        CData_RechargeText_Element textRecharge = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType, eRecharpe.m_ucChargeID);
        if (textRecharge.GetError())
        {
            textRecharge = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType, 0);
        }

        if (!textRecharge.GetError())
        {
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(textRecharge.m_atlas))
            {
                m_UIInfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[textRecharge.m_atlas];
            }
            m_UIInfo.m_Sprite_Icon.spriteName = textRecharge.m_Icon;
            m_UIInfo.m_Label_name.text = textRecharge.m_RechargeName;
            // The discount badge only shows for a positive discount, though its label text is set
            // either way.
            m_UIInfo.m_GameObject_ValueAddGroup.SetActive(textRecharge.m_Discount > 0);
            m_UIInfo.m_Label_ValueAdd.text = textRecharge.m_Discount + "%";
        }

        m_UIInfo.m_Label_name.text = textRecharge.m_RechargeName;
        // Shows the two counts as "limit/buy", e.g. "2/3"; the counter is hidden when the buy
        // number is 0.
        m_UIInfo.m_Label_BuyTimeLimitValue.text = nLimit + "/" + nBuyNum;
        m_UIInfo.m_Label_BuyTimeLimitValue.gameObject.SetActive(nBuyNum > 0);
        m_UIInfo.m_Sprite_HeroQuePic.gameObject.SetActive(false);

        Dictionary<int, int> dicTemp = new Dictionary<int, int>();
        dicTemp.Clear();

        foreach (var itemdata in eRecharpe.m_ItemList)
        {
            // Merges the pack's items into one id-to-count map; Add requires distinct keys, so a
            // list already holding key 50 would throw below when m_iBase is non-zero.
            dicTemp.Add((int)itemdata.Key, (int)itemdata.Value);
        }

        if (eRecharpe.m_iBase != 0)
            dicTemp.Add(50, eRecharpe.m_iBase);

        int i = 0;
        int nHeroID = 0;
        foreach (var itemdata in dicTemp)
        {
            int nItemID = itemdata.Key;
            // Only the first enumerated entry is checked for a hero item and drawn large at (-15,
            // 11) with scale 1.2.
            if (i == 0)
            {
                CData_Item_Element itemRow = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
                if (!itemRow.GetError())
                {
                    if (itemRow.m_Type == (int)CItemType.Item_HeroDebris)
                    {
                        // Hero id comes from the item id by a fixed offset per item type, e.g. a
                        // hero-debris item 1005 gives hero 5 and a hero-piece item 105 gives hero
                        // 5.
                        nHeroID = nItemID - 1000;
                    }
                    else if (itemRow.m_Type == (int)CItemType.Item_HeroPiece)
                    {
                        nHeroID = nItemID - 100;
                    }

                    if (0 != nHeroID)
                    {
                        CData_Hero_Element descRow = CData_Hero.GetInstance().GetValue_ByID(nHeroID);
                        m_UIInfo.m_Sprite_HeroQuePic.spriteName = "HeroLogoStar" + descRow.m_StarHeroLogo;
                        m_UIInfo.m_Sprite_HeroQuePic.gameObject.SetActive(true);
                        m_UIInfo.m_Label_HeroName.text = descRow.m_Name;
                    }
                }

                GameObject itemGO = StaticMethod.CreateItemIcon(nItemID, itemdata.Value, m_UIInfo.m_GameObject_ItemNamePos, new Vector3(-15, 11, 0), 1.2f);
                m_Itemlist.Add(itemGO);
            }
            else
            {
                // Later entries step 95 units right per index at scale 0.9, e.g. index 2 sits at x
                // = 190.
                GameObject itemGO = StaticMethod.CreateItemIcon(nItemID, itemdata.Value, m_UIInfo.m_GameObject_ItemNamePos, new Vector3(95 * i, 0, 0), 0.9f);
                m_Itemlist.Add(itemGO);
            }

            // The icon's name carries the hero id ("0" when none was found) for IconClick to
            // parse.
            m_UIInfo.m_Sprite_Icon.name = nHeroID.ToString();
            i++;
        }

        CData_LanguageChange_Element languageRow = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if (!languageRow.GetError())
        {
            string fieldName = "m_RMB_" + languageRow.m_Money;
            // The price field is picked by reflection from the language's currency code; its boxed
            // value must be an int, and it is shown in hundredths, e.g. 499 becomes "4.99".
            System.Reflection.FieldInfo priceField = eRecharpe.GetType().GetField(fieldName);
            if (priceField != null)
            {
                object priceValue = priceField.GetValue(eRecharpe);
                if (priceValue != null)
                {
                    m_UIInfo.m_Label_moneynums.text = ((int)priceValue / 100.0f).ToString();
                }
            }
            else
            {
                // Without a field for that currency, the cash amount is shown with a "USD " prefix
                // in hundredths.
                m_UIInfo.m_Label_moneynums.text = "USD " + (eRecharpe.m_iCash / 100.0f).ToString();
            }

            // A non-empty display string overrides both computed prices; if the language row is
            // missing, the price label keeps whatever text it already had.
            if (!string.IsNullOrEmpty(eRecharpe.m_strMoneyShow))
            {
                m_UIInfo.m_Label_moneynums.text = eRecharpe.m_strMoneyShow;
            }
        }
        UIEventListener.Get(m_UIInfo.m_Sprite_Icon.gameObject).onClick = IconClick;

        string money = m_UIInfo.m_Label_moneynums.text;
        // The original-price label is derived from the final shown price text and the discount, so
        // it must come after every price assignment above.
        string strPrice = CTools.Instance().GetNewPrice(money, textRecharge.m_Discount);
        m_UIInfo.m_Label_OriginalPriceMoneynums.text = strPrice;
        // The button's name holds the charge id that OnBtnChoose parses back.
        m_UIInfo.m_Button_choose.name = ucSlkID.ToString();
        UIEventListener.Get(m_UIInfo.m_Button_choose).onClick = OnBtnChoose;
        
        // Sold out only when the limit count exactly equals a non-zero buy number.
        m_UIInfo.m_GameObject_SoldoutBigInfoPos.SetActive(nBuyNum > 0 && nLimit == nBuyNum);
        m_UIInfo.m_GameObject_BuyButtonGroup.SetActive(!(nBuyNum > 0 && nLimit == nBuyNum));

        CData_AttributeName_Element attrRow = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        if (!attrRow.GetError())
        {
            m_UIInfo.m_Label_VIPEXP.text = String.Format(attrRow.m_Name, eRecharpe.m_uiVipExp);
        }
    }

    public void IconClick(GameObject go)
    {
        int nHeroID = 0;
        // An unparsable name or hero id 0 means the pack has no hero, so the click is ignored.
        if (!int.TryParse(go.name, out nHeroID))
        {
            return;
        }
        if (nHeroID == 0)
        {
            return;
        }
        // If the hero's art is not available locally, a patch tip is shown instead of the hero
        // list.
        if(!MisaVia.LittlePackage.isArtHeroUnitNameValidate(nHeroID))
        {
            MisaVia.LittlePackage.CheckTipLitPatch(true);
            return;
        }

        CHerolistInt.ShowArg arg = new CHerolistInt.ShowArg();
        arg.m_heroId = nHeroID;
        arg.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;
        Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, arg);    
    }


    public void AddRechargeInfo(byte ucSlkID, GameObject pos)
    {
        // No slot position means no row is built and m_nRecharpeInfoNum is not incremented.
        if (null == pos)
        {
            return;
        }


        UnitySystemConf.SystemData.ChargeInfo eRecharpe = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        int nBuyNum = eRecharpe.m_ucBuyNum;
        byte nLimit = StaticMethod.GetLimitNum((byte)ucSlkID);


        // A fresh row is taken from the prefab pool and reset to the slot's origin at unit scale
        // before it is filled.
        GameObject goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeHeroPackInfo, null);
        UI_RechargeHeroPackInfoUI ui = goItem.GetComponent<UI_RechargeHeroPackInfoUI>();
        goItem.transform.parent = pos.transform;
        goItem.transform.localScale = Vector3.one;
        goItem.transform.localPosition = Vector3.zero;

        m_nRecharpeInfoNum++;
        goItem.SetActive(true);

        CData_RechargeText_Element textRecharge = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType, eRecharpe.m_ucChargeID);
        if (textRecharge.GetError())
        {
            textRecharge = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType, 0);
        }

        if (!textRecharge.GetError())
        {
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(textRecharge.m_atlas))
            {
                ui.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[textRecharge.m_atlas];
            }
            ui.m_Sprite_Icon.spriteName = textRecharge.m_Icon;
            ui.m_Label_name.text = textRecharge.m_RechargeName;
            ui.m_GameObject_ValueAddGroup.SetActive(textRecharge.m_Discount > 0);
            ui.m_Label_ValueAdd.text = textRecharge.m_Discount + "%";
        }

        ui.m_Label_name.text = textRecharge.m_RechargeName;
        ui.m_Label_BuyTimeLimitValue.text = nLimit + "/" + nBuyNum;
        ui.m_Label_BuyTimeLimitValue.gameObject.SetActive(nBuyNum > 0);
        ui.m_Sprite_HeroQuePic.gameObject.SetActive(false);

        Dictionary<int, int> dicTemp = new Dictionary<int, int>();
        dicTemp.Clear();

        foreach (var itemdata in eRecharpe.m_ItemList)
        {
            dicTemp.Add((int)itemdata.Key, (int)itemdata.Value);
        }

        if (eRecharpe.m_iBase != 0)
            dicTemp.Add(50, eRecharpe.m_iBase);

        int i = 0;
        int nHeroID = 0;
        foreach (var itemdata in dicTemp)
        {
            int nItemID = itemdata.Key;
            if (i == 0)
            {
                // Unlike the featured pack, the first large icon is only created when its item row
                // is found.
                CData_Item_Element itemRow = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
                if (!itemRow.GetError())
                {
                    if (itemRow.m_Type == (int)CItemType.Item_HeroDebris)
                    {
                        nHeroID = nItemID - 1000;
                    }
                    else if (itemRow.m_Type == (int)CItemType.Item_HeroPiece)
                    {
                        nHeroID = nItemID - 100;
                    }

                    if (0 != nHeroID)
                    {
                        CData_Hero_Element descRow = CData_Hero.GetInstance().GetValue_ByID(nHeroID);
                        ui.m_Sprite_HeroQuePic.spriteName = "HeroLogoStar" + descRow.m_StarHeroLogo;
                        ui.m_Sprite_HeroQuePic.gameObject.SetActive(true);
                    }

                    GameObject itemGO = StaticMethod.CreateItemIcon(nItemID, itemdata.Value, ui.m_GameObject_ItemNamePos, new Vector3(-15, 11, 0), 1.2f);
                }
            }
            else
            {
                // Row icons step 92 units per index, e.g. index 2 sits at x = 184.
                GameObject itemGO = StaticMethod.CreateItemIcon(nItemID, itemdata.Value, ui.m_GameObject_ItemNamePos, new Vector3(92 * i, 0, 0), 0.9f);
            }
            i++;
            ui.m_Sprite_Icon.name = nHeroID.ToString();
        }

        // Registering the row here lets ClearRechargeInfos destroy it on the next rebuild or on
        // close.
        m_GetRechargeInfos.Add(goItem, eRecharpe.m_ucChargeID);

        CData_LanguageChange_Element languageRow = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if (!languageRow.GetError())
        {
            string fieldName = "m_RMB_" + languageRow.m_Money;
            System.Reflection.FieldInfo priceField = eRecharpe.GetType().GetField(fieldName);
            if (priceField != null)
            {
                object priceValue = priceField.GetValue(eRecharpe);
                if (priceValue != null)
                {
                    ui.m_Label_moneynums.text = ((int)priceValue / 100.0f).ToString();
                }
            }
            else
            {
                ui.m_Label_moneynums.text = "USD " + (eRecharpe.m_iCash / 100.0f).ToString();
            }

            if (!string.IsNullOrEmpty(eRecharpe.m_strMoneyShow))
            {
                ui.m_Label_moneynums.text = eRecharpe.m_strMoneyShow;
            }
        }
        UIEventListener.Get(ui.m_Sprite_Icon.gameObject).onClick = IconClick;

        string money = ui.m_Label_moneynums.text;
        string strPrice = CTools.Instance().GetNewPrice(money, textRecharge.m_Discount);
        ui.m_Label_OriginalPriceMoneynums.text = strPrice;
        ui.m_Button_choose.name = ucSlkID.ToString();
        UIEventListener.Get(ui.m_Button_choose).onClick = OnBtnChoose;

        // Sold-out rule as in ShowFstHeroPack: a positive buy number equal to the limit swaps the
        // buy group for the sold-out marker.
        ui.m_GameObject_BuyButtonGroup.SetActive(!(nBuyNum > 0 && nLimit == nBuyNum));
        ui.m_GameObject_Soldout.SetActive(nBuyNum > 0 && nLimit == nBuyNum);

        CData_AttributeName_Element attrRow = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        if (!attrRow.GetError())
        {
            ui.m_Label_VIPEXP.text = String.Format(attrRow.m_Name, eRecharpe.m_uiVipExp);
        }
    }

    private void IconPress(GameObject go, bool press)
    {
        int nItemID = 0;

        // Names that are not numeric are ignored; otherwise press shows the item tip anchored at
        // the icon and release closes it.
        if (int.TryParse(go.name, out nItemID))
        {
            if (press)
            {
                ShowTip.Instance.Start(nItemID, DescTipType.Item, go.transform, true);
            }
            else
            {
                ShowTip.Instance.Close();
            }
        }
    }

    private bool IsOverTime(byte ucSlkID)
    {
        if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkID))
        {
            return false;
        }

        UnitySystemConf.SystemData.ChargeInfo eRecharpe = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        // An end date of 0 means no time window, so the pack is never treated as expired.
        if (0 == eRecharpe.m_uiEndDate)
        {
            return false;
        }

        uint now = CTools.Instance().GetSeverTime();

        // Bounds are inclusive, e.g. start 100, end 200: now 200 is in time and 201 is over.
        if (eRecharpe.m_uiStartDate > now || now > eRecharpe.m_uiEndDate)
        {
            return true;
        }

        return false;
    }

    public void OnBtnChoose(GameObject go)
    {
        int slkid = 0;
        if (int.TryParse(go.name, out slkid))
        {
            // Only charge ids still in the charge-info table send an order request; names set by
            // this dialog come from byte ids, so the byte cast keeps their value.
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)slkid))
            {
                return;
            }

            StaticMethod.SendRequestGetOrderMsg((byte)slkid);
        }
    }
}
