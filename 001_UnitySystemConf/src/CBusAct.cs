/*
 * Builds and runs a side panel of activity tabs and routes each tab click to the matching
 * sub-panel. On open, Active stores the requested tab and ActiveComplete calls Creat. Creat fills
 * the list from the open activity rows in config and appends a limit-charge row. It then clicks
 * the stored tab in code and refreshes every red dot. Row objects are tracked in dictionaries that
 * map a row or its button to its well ID, and the close path empties these before deactivating.
 * Helpers decide which red dots to light, and GetItemInfosByDay picks the reward tier for the
 * server's age.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class CBusAct : UIBasePanel
{
    /// <summary>
    /// Set by ActiveComplete so that the base completion runs on the next Update instead of in the
    /// same call.
    /// </summary>
    private bool bNextFrame = false;
    /// <summary>
    /// Shared instance, set by every constructor call and lazily created by Instance.
    /// </summary>
    public static CBusAct busAct;
    /// <summary>
    /// Tab selected when the list is built; DeActive resets it to AT_sign, so opening with a null
    /// argument starts on the sign tab.
    /// </summary>
    public CBusAct.ActType m_CurType = CBusAct.ActType.AT_sign;
    /// <summary>
    /// Count of rows placed so far; each new row goes 110 units lower than the one before it.
    /// </summary>
    private int m_nBusActInfoInfoNum;
    private UI_BusActUI m_GetBusActInfo;
    /// <summary>
    /// Static and overwritten by every row builder, so it only ever refers to the last row created.
    /// </summary>
    private static UI_BusActInfoUI m_uiBusActInfo;
    public GameObject mUI_GetGetBusAct;
    public GameObject m_BusLimitChargeObj;
    public GameObject m_BusLimitChargeBtn;
    /// <summary>
    /// Sprite name given to an unselected row frame in ShoeUnBtn.
    /// </summary>
    private string strKeyBG = "heromain_yy__20000";
    private DateTime temp_time;
    /// <summary>
    /// Day thresholds parsed from the "PayRewardDay" parameter on first use; entries 1 to 3 select
    /// the reward tier in GetItemInfosByDay.
    /// </summary>
    public List<int> Daylist = new List<int>();
    /// <summary>
    /// Activity row buttons mapped to their well IDs; OnBtnCloose reads this map to pick the
    /// sub-panel to open.
    /// </summary>
    public Dictionary<GameObject, int> m_GetBusACTBtnInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetBusACTBtnInfos_Shop = new Dictionary<GameObject, int>();
    /// <summary>
    /// Activity row objects mapped to well IDs; CheckGanGetReward walks this map and
    /// ClearBusActInfos destroys its keys.
    /// </summary>
    public Dictionary<GameObject, int> m_GetBusACTInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetBusACTInfos_Shop = new Dictionary<GameObject, int>();

    /// <summary>
    /// Guards the one-time capture of base positions in SetScreenAdapt.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
    private Vector3 m_Anchor_LeftVec3;
    private Vector3 m_FramePosVec3;

    public CBusAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        // Registers the new object as the shared instance, so whichever instance was constructed
        // last is the one Instance returns.
        busAct = this;
        bHistory = true;
    }

    public override void Active(object arg)
    {
        // A non-null argument must be an ActType, or the cast throws; null keeps the tab that is
        // already selected.
        if (arg != null)
        {
            this.m_CurType = (CBusAct.ActType)arg;
        }
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Builds the list and selects a tab now, but the base completion is deferred to the next
        // Update through bNextFrame.
        this.Creat();
        this.bNextFrame = true;
    }

    private void AddLimitChargeBtnUI()
    {
        // The row appears only when a holiday entry of type 3 exists. It is kept in
        // m_BusLimitChargeObj and m_BusLimitChargeBtn instead of the dictionaries, so
        // ClearBusActInfos leaves it alone and OnBtnClose destroys it separately.
        CData_HolidayDate_Element element = CData_HolidayDate.GetInstance().GetValue_ByType(3);
        if (!element.GetError())
        {
            UnityEngine.GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActInfo, null);
            m_uiBusActInfo = go.GetComponent<UI_BusActInfoUI>();
            go.transform.parent = this.m_GetBusActInfo.m_Panel_list.transform;
            go.transform.localScale = UnityEngine.Vector3.one;
            // Offsets the row from the fresh object's own y by 110 per earlier row, so the fourth
            // row (count 3) lands 330 units down.
            go.transform.localPosition =
                new Vector3(this.m_GetBusActInfo.transform.position.x, go.transform.position.y - (this.m_nBusActInfoInfoNum * 110),
                    0f);
            // Incremented after placement, so the next row gets the next slot.
            m_nBusActInfoInfoNum++;
            go.SetActive(true);
            m_uiBusActInfo.m_Sprite_BusActTimeLeftBG.gameObject.SetActive(true);
            m_uiBusActInfo.m_Label_BusActTimeLeft.text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" +
                                                         DateTime.Now.Day;
            m_uiBusActInfo.m_Label_BusActInfo.text = element.m_HolidayTitle;
            // Stored so that OnBtnCloose can recognise this button and open the limit-charge panel
            // instead of looking it up in the dictionaries.
            this.m_BusLimitChargeObj = go;
            this.m_BusLimitChargeBtn = m_uiBusActInfo.m_Button_BusActInfo;
            m_uiBusActInfo.m_Background_BusActInfo.spriteName = element.m_HolidayName;
            UIEventListener.Get(m_uiBusActInfo.m_Button_BusActInfo).onClick = OnBtnCloose;
        }
    }

    /// <summary>
    /// nSlkID is a well ID from the BusAct config and doubles as an ActType value. Nothing is added
    /// when the config lookup reports an error.
    /// </summary>
    public void AddBtnUI(int nSlkID)
    {
        CData_BusAct_Element element = CData_BusAct.GetInstance().GetValue_ByWellID(nSlkID);
        if (!element.GetError())
        {
            UnityEngine.GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActInfo, null);
            m_uiBusActInfo = go.GetComponent<UI_BusActInfoUI>();
            go.transform.parent = this.m_GetBusActInfo.m_Panel_list.transform;
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition =
                new Vector3(this.m_GetBusActInfo.transform.position.x, go.transform.position.y - (this.m_nBusActInfoInfoNum * 110),
                    0f);
            m_nBusActInfoInfoNum++;
            go.SetActive(true);
            m_uiBusActInfo.m_Label_BusActTimeLeft.text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" +
                                                         DateTime.Now.Day;
            // The time-left background is shown only for well IDs 3 and 8.
            m_uiBusActInfo.m_Sprite_BusActTimeLeftBG.gameObject.SetActive(nSlkID == 3 || nSlkID == 8);
            m_uiBusActInfo.m_Label_BusActInfo.text = element.m_WellName;
            m_uiBusActInfo.m_Background_BusActInfo.spriteName = element.m_ActivityPicture;
            // Both maps are keyed by object, so the same ID can appear in many rows. Each call
            // adds a new row object, so these Adds do not clash with earlier entries.
            this.m_GetBusACTInfos.Add(go, element.m_WellID);
            this.m_GetBusACTBtnInfos.Add(m_uiBusActInfo.m_Button_BusActInfo, element.m_WellID);
            UIEventListener.Get(m_uiBusActInfo.m_Button_BusActInfo).onClick = OnBtnCloose;
        }
    }

    /// <summary>
    /// Adds a shop row for each listed shop whose ID has open-time config, is below 100 and is
    /// reported open by IsActShopOpen.
    /// </summary>
    private void AddExchangeShop()
    {
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
        {
            int nShopIndex = UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID;
            if (!CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopIndex).GetError() &&
                UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID < 100 &&
                CTools.Instance().IsActShopOpen(nShopIndex))
            {
                AddExchangeShopBtnUI(nShopIndex);
            }
        }
    }

    /// <summary>
    /// Same layout as AddBtnUI, but the row is stored in the shop maps under its shop type, and its
    /// click goes to OnBtnCloose_Shop.
    /// </summary>
    private void AddExchangeShopBtnUI(int nSlkID)
    {
        CData_ShopActiveOpenTime_Element element =
            CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nSlkID);
        if (!element.GetError())
        {
            UnityEngine.GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActInfo, null);
            m_uiBusActInfo = go.GetComponent<UI_BusActInfoUI>();
            go.transform.parent = this.m_GetBusActInfo.m_Panel_list.transform;
            go.transform.localScale = UnityEngine.Vector3.one;
            go.transform.localPosition =
                new Vector3(this.m_GetBusActInfo.transform.position.x, go.transform.position.y - (this.m_nBusActInfoInfoNum * 110),
                    0f);
            m_nBusActInfoInfoNum++;
            go.SetActive(true);
            m_uiBusActInfo.m_Label_BusActTimeLeft.text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" +
                                                         DateTime.Now.Day;
            m_uiBusActInfo.m_Label_BusActInfo.text = element.m_ShopName;
            m_uiBusActInfo.m_Background_BusActInfo.spriteName = element.m_ShopPicture;
            m_uiBusActInfo.m_Sprite_BusActTimeLeftBG.gameObject.SetActive(true);
            m_GetBusACTInfos_Shop.Add(go, element.m_ShopType);
            m_GetBusACTBtnInfos_Shop.Add(m_uiBusActInfo.m_Button_BusActInfo, element.m_ShopType);
            UIEventListener.Get(m_uiBusActInfo.m_Button_BusActInfo).onClick = OnBtnCloose_Shop;
        }
    }

    /// <summary>
    /// Converts server time, in seconds from the base date built here, to local time, and uses its
    /// day of the month. It returns true when the sign flag is non-zero, retroactive signs remain
    /// and the unsigned days minus those remaining exceed the days left in the reward table. For
    /// example, day 20 with 15 signs, limit 3 and 1 used gives 20-15-2=3 against 30-20=10 for 30
    /// entries, so the result is false.
    /// </summary>
    public bool CheckCanReplacementSigned()
    {
        this.temp_time = new DateTime(0x7b2, 1, 1).AddSeconds(UnitySystemConf.SystemData.m_uiServerTime).ToLocalTime();
        int retroactiveLimit = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Retroactive;
        if (((SystemGlobal.m_activity.m_ucIsSign > 0) &&
             ((retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount) > 0)) &&
            (((this.temp_time.Day - SystemGlobal.m_activity.m_ucSignCount) -
              (retroactiveLimit - SystemGlobal.m_activity.m_ucRetroactiveSignCount)) >
             (CData_MonthReward.GetInstance().GetAll().Count - this.temp_time.Day)))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Bit i of the double-reward mask stands for day i+1, and the mask is halved each step to
    /// expose the next bit. It returns true at the first signed day whose bit is 0 and whose reward
    /// has a non-zero VIP limit the player meets. For example, mask 0b10 checks day 1, because bit
    /// 0 is clear, and skips day 2.
    /// </summary>
    public bool CheckCanVIPReplacement()
    {
        uint uiIsReceiveSignDouble = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
        for (int i = 0; i < SystemGlobal.m_activity.m_ucSignCount; i++)
        {
            CData_MonthReward_Element element = CTools.Instance().GetValue_ByDays(i + 1);
            if (((uiIsReceiveSignDouble % 2) == 0)
                 &&
                 (UnitySystemConf.SystemData.m_ucVipLv >= element.m_VipLimit) &&
                 (element.m_VipLimit != 0))
            {
                return true;
            }
            uiIsReceiveSignDouble = uiIsReceiveSignDouble / 2;
        }
        return false;
    }

    /// <summary>
    /// Does nothing until InitView has cached the panel. Otherwise it shows each row's point sprite
    /// according to its well ID read as an ActType, then does the same for the limit-charge row.
    /// </summary>
    public void CheckGanGetReward()
    {
        if (!(this.m_GetBusActInfo == null))
        {
            foreach (KeyValuePair<GameObject, int> pair in this.m_GetBusACTInfos)
            {
                UISprite component =
                    pair.Key.transform.FindChild("m_uipos/m_Sprite_Point").GetComponent<UISprite>();
                if (component != null)
                {
                    // This cast relies on well IDs matching ActType values, for example ID 8 to
                    // AT_ShootTurntable.
                    component.gameObject.SetActive(this.CheckGanGetRewardByType((ActType)pair.Value));
                }
            }
            if (this.m_BusLimitChargeObj != null)
            {
                bool bCanGet = Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).IsCanGetReward();
                UISprite pointSprite =
                    this.m_BusLimitChargeObj.transform.FindChild("m_uipos/m_Sprite_Point")
                        .GetComponent<UISprite>();
                if (pointSprite != null)
                {
                    pointSprite.gameObject.SetActive(bCanGet);
                }
            }
        }
    }

    /// <summary>
    /// Types without a case here, such as AT_VIP or AT_CodeKey, fall through to false.
    /// </summary>
    public bool CheckGanGetRewardByType(ActType eType)
    {
        bool canGetReward = false;
        switch (eType)
        {
            case ActType.AT_sign:
                return this.CheckMonthRewardRedPoint();

            case ActType.AT_cash:
                canGetReward = CBusActWell.Instance().IsCanGetReward();
                break;

            case ActType.AT_recharge:
                canGetReward = CBusActFestival.Instance().IsCanGetReward();
                break;

            case ActType.AT_YongYe:
                canGetReward = CBusActChallenge.Instance().IsCanGetReward();
                break;

            case ActType.AT_ShootTurntable:
                // The dot stays lit while the shoot count is below 6.
                return (SystemGlobal.m_activity.m_ucActShootTimes < 6);

            case ActType.AT_GrowFound:
                return Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).RefRedPoint();

            case ActType.AT_AddReward:
                return Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).IsGanGetReward();

            case ActType.AT_Share:
                return CheckShareFlagRedPoint();
        }
        return canGetReward;
    }

    /// <summary>
    /// True only when the scene resource folder validates and flag 1 of the share byte is reported
    /// clear.
    /// </summary>
    public static bool CheckShareFlagRedPoint()
    {
        bool resFolderValid = MisaVia.LittlePackage.isResFolderValidate(eResFolderType.eResFolder_Scene);
        bool shareFlagSet = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 1);
        return (resFolderValid && (!shareFlagSet));
    }

    /// <summary>
    /// Selects the row whose well ID is 8, which is AT_ShootTurntable. It does nothing if that row
    /// was filtered out of the list.
    /// </summary>
    public void ClooseShoot()
    {
        foreach (KeyValuePair<GameObject, int> pair in this.m_GetBusACTBtnInfos)
        {
            if (pair.Value == 8)
            {
                this.OnBtnCloose(pair.Key);
                break;
            }
        }
    }

    /// <summary>
    /// Closes every activity sub-panel so that only one shows after a switch. The download dialog
    /// is deactivated only when it is active.
    /// </summary>
    public void ClearActUI()
    {
        Mgr.UI.GetPanel<CreatMonthReward>(FrameID.FRFRAME_MONTHREWARD).OnClose();
        CBusActWell.Instance().Close();
        CBusActFestival.Instance().Close();
        CBusActVIP.Instance().Close();
        CBusActChallenge.Instance().Close();
        Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).Close();
        Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).Close();
        Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).Close();
        Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).Close();
        Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).Close();
        Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).Close();
        if (Mgr.UI.GetPanel<UI_BusActDownload_Dlg>(FrameID.UI_BusActDownload).actived)
        {
            Mgr.UI.DeActive(FrameID.UI_BusActDownload);
        }
        Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).Close(null);
        Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).Close(null);
    }

    public void ClearBusActInfos()
    {
        // Collects the keys first, then destroys them; Unity's Destroy takes effect at the end of
        // the frame.
        List<UnityEngine.GameObject> tempLst = new List<GameObject>();
        foreach (UnityEngine.GameObject go in this.m_GetBusACTInfos.Keys)
        {
            tempLst.Add(go);
        }
        for (int nIndex = 0; nIndex < tempLst.Count; nIndex++)
        {
            UnityEngine.GameObject.Destroy(tempLst[nIndex]);
        }
        // Both maps are emptied together, so that no button lookup can find a row that has been
        // destroyed.
        this.m_GetBusACTInfos.Clear();
        this.m_GetBusACTBtnInfos.Clear();
    }

    public void ClearBusActInfos_Shop()
    {
        List<UnityEngine.GameObject> tempLst = new List<GameObject>();
        foreach (UnityEngine.GameObject go in this.m_GetBusACTInfos_Shop.Keys)
        {
            tempLst.Add(go);
        }
        for (int nIndex = 0; nIndex < tempLst.Count; nIndex++)
        {
            UnityEngine.GameObject.Destroy(tempLst[nIndex]);
        }
        this.m_GetBusACTInfos_Shop.Clear();
        this.m_GetBusACTBtnInfos_Shop.Clear();
    }

    /// <summary>
    /// Returns true when the sign flag is zero.
    /// </summary>
    public bool CheckIsSigned()
    {
        if (SystemGlobal.m_activity.m_ucIsSign == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The month-reward dot lights if any of the three sign checks passes.
    /// </summary>
    public bool CheckMonthRewardRedPoint()
    {
        return ((this.CheckIsSigned() || this.CheckCanVIPReplacement()) || this.CheckCanReplacementSigned());
    }

    public void Creat()
    {
        // The close button's default click sound is turned off; OnBtnClose plays the back sound
        // itself when it is given a button.
        UIEventListener.Get(m_GetBusActInfo.m_Button_close).bPlayBtnMusic = false;
        UIEventListener.Get(m_GetBusActInfo.m_Button_close).onClick = this.OnBtnClose;
        this.ShowBtnUI();
        // Simulates a click on the row for m_CurType. If that row was filtered out, no tab is
        // selected.
        foreach (KeyValuePair<UnityEngine.GameObject, int> pair in this.m_GetBusACTBtnInfos)
        {
            if (pair.Value == ((int)this.m_CurType))
            {
                this.OnBtnCloose(pair.Key);
                break;
            }
        }
        UI_CityMainLogic.Instance().MoveMoneyInfo(mUI_GetGetBusAct.transform);
        // Runs after ShowBtnUI, because it reads the rows that call just built.
        this.CheckGanGetReward();
    }

    public override void DeActive()
    {
        base.DeActive();
        // Resets the tab, so the next open without an argument starts on the sign tab.
        this.m_CurType = ActType.AT_sign;
    }

    /// <summary>
    /// Returns the shared instance, creating it with the business-activity frame and prefab the
    /// first time.
    /// </summary>
    public static CBusAct Instance()
    {
        if (busAct == null)
        {
            busAct = new CBusAct(FrameID.FRAME_BUSINESSACT, Enum_PrefabName.UI_BusAct, eUIPrioType.Prio_Default);
        }
        return busAct;
    }

    /// <summary>
    /// Returns item ID to count for the well with the given type and ID. Daylist is parsed once
    /// from the semicolon list, and int.Parse throws on a non-number. If the parameter is missing,
    /// Daylist stays empty and is read again on the next call.
    /// </summary>
    public Dictionary<int, int> GetItemInfosByDay(int BusActWellIndex, int nSlkID)
    {
        if (this.Daylist.Count == 0)
        {
            CData_ParameterConfig_Element element =
                CData_ParameterConfig.GetInstance().GetValue_ByIndex("PayRewardDay");
            if (!element.GetError())
            {
                this.Daylist.Clear();
                string[] strArray = element.m_Value.Split(';');
                for (int i = 0; i < strArray.Length; i++)
                {
                    this.Daylist.Add(int.Parse(strArray[i]));
                }
            }
        }
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        CData_BusActWell_Element wellCfg =
            CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(BusActWellIndex, nSlkID);
        if (wellCfg.GetError())
        {
            // An unknown well gives an empty map.
            return dictionary;
        }
        int openServerDayNums = CTools.Instance().GetOpenServerDayNums();
        // Later slots that reuse an item ID are dropped, so the first slot's count wins.
        dictionary.Add(wellCfg.m_ItemID1, wellCfg.m_ItemNum1);
        if (!dictionary.ContainsKey(wellCfg.m_ItemID2))
        {
            dictionary.Add(wellCfg.m_ItemID2, wellCfg.m_ItemNum2);
        }
        if (!dictionary.ContainsKey(wellCfg.m_ItemID3))
        {
            dictionary.Add(wellCfg.m_ItemID3, wellCfg.m_ItemNum3);
        }
        if (!dictionary.ContainsKey(wellCfg.m_ItemID4))
        {
            dictionary.Add(wellCfg.m_ItemID4, wellCfg.m_ItemNum4);
        }
        if (!dictionary.ContainsKey(wellCfg.m_ItemID5))
        {
            dictionary.Add(wellCfg.m_ItemID5, wellCfg.m_ItemNum5);
        }
        int wellDiamond = wellCfg.m_WellDiamond;
        // The well's diamond amount is added under the fixed key 0x32, unless that key already
        // came from an item slot.
        if ((wellDiamond != 0) && !dictionary.ContainsKey(0x32))
        {
            dictionary.Add(0x32, wellDiamond);
        }
        // With at least four thresholds, the highest one the server age exceeds picks the tier,
        // checked from Daylist[3] downward; Daylist[0] is never compared. For example, with
        // 1;8;15;22 and day 10, the W2 set is used. With fewer than four entries, the base set is
        // always returned.
        if (this.Daylist.Count >= 4)
        {
            if (openServerDayNums > this.Daylist[3])
            {
                // Replaces the base set completely rather than merging with it.
                dictionary.Clear();
                dictionary.Add(wellCfg.m_W4ItemID1, wellCfg.m_W4ItemNum1);
                if (!dictionary.ContainsKey(wellCfg.m_W4ItemID2))
                {
                    dictionary.Add(wellCfg.m_W4ItemID2, wellCfg.m_W4ItemNum2);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W4ItemID3))
                {
                    dictionary.Add(wellCfg.m_W4ItemID3, wellCfg.m_W4ItemNum3);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W4ItemID4))
                {
                    dictionary.Add(wellCfg.m_W4ItemID4, wellCfg.m_W4ItemNum4);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W4ItemID5))
                {
                    dictionary.Add(wellCfg.m_W4ItemID5, wellCfg.m_W4ItemNum5);
                }
                wellDiamond = wellCfg.m_W4WellDiamond;
                if ((wellDiamond != 0) && !dictionary.ContainsKey(0x32))
                {
                    dictionary.Add(0x32, wellDiamond);
                }
                return dictionary;
            }
            if (openServerDayNums > this.Daylist[2])
            {
                dictionary.Clear();
                dictionary.Add(wellCfg.m_W3ItemID1, wellCfg.m_W3ItemNum1);
                if (!dictionary.ContainsKey(wellCfg.m_W3ItemID2))
                {
                    dictionary.Add(wellCfg.m_W3ItemID2, wellCfg.m_W3ItemNum2);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W3ItemID3))
                {
                    dictionary.Add(wellCfg.m_W3ItemID3, wellCfg.m_W3ItemNum3);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W3ItemID4))
                {
                    dictionary.Add(wellCfg.m_W3ItemID4, wellCfg.m_W3ItemNum4);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W3ItemID5))
                {
                    dictionary.Add(wellCfg.m_W3ItemID5, wellCfg.m_W3ItemNum5);
                }
                wellDiamond = wellCfg.m_W3WellDiamond;
                if ((wellDiamond != 0) && !dictionary.ContainsKey(0x32))
                {
                    dictionary.Add(0x32, wellDiamond);
                }
                return dictionary;
            }
            if (openServerDayNums > this.Daylist[1])
            {
                dictionary.Clear();
                dictionary.Add(wellCfg.m_W2ItemID1, wellCfg.m_W2ItemNum1);
                if (!dictionary.ContainsKey(wellCfg.m_W2ItemID2))
                {
                    dictionary.Add(wellCfg.m_W2ItemID2, wellCfg.m_W2ItemNum2);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W2ItemID3))
                {
                    dictionary.Add(wellCfg.m_W2ItemID3, wellCfg.m_W2ItemNum3);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W2ItemID4))
                {
                    dictionary.Add(wellCfg.m_W2ItemID4, wellCfg.m_W2ItemNum4);
                }
                if (!dictionary.ContainsKey(wellCfg.m_W2ItemID5))
                {
                    dictionary.Add(wellCfg.m_W2ItemID5, wellCfg.m_W2ItemNum5);
                }
                wellDiamond = wellCfg.m_W2WellDiamond;
                if ((wellDiamond != 0) && !dictionary.ContainsKey(0x32))
                {
                    dictionary.Add(0x32, wellDiamond);
                }
            }
        }
        return dictionary;
    }

    public override Component GetGuideComponent(string id, string name)
    {
        // While a month-reward item exists, the guide always gets the first one, whatever id and
        // name are asked for.
        if (CreatMonthReward.m_CreatMonthReward.m_ItemList.Count > 0 &&
            (CreatMonthReward.m_CreatMonthReward.m_ItemList[0] != null))
        {
            UI_MonthRewardItemUI iMonthRewardItem = CreatMonthReward.m_CreatMonthReward.m_ItemList[0].GetComponent<UI_MonthRewardItemUI>();
            return iMonthRewardItem;
        }
        return base.GetGuideComponent(id, name);
    }

    protected override void InitView()
    {
        // Must run before Creat, which uses m_GetBusActInfo for the close button and the row
        // parent.
        this.mUI_GetGetBusAct = FrameObj;
        m_GetBusActInfo = mUI_GetGetBusAct.GetComponent<UI_BusActUI>();
        //初始化适配
        this.SetScreenAdapt();
    }

    //屏幕分辨率适配
    public override void SetScreenAdapt()
    {
        if ((m_GetBusActInfo == null))
        {
            return;
        }
        ScreenAdapt ca = GUIRoot.Instance.GetScreenAdapt();
        // Skips layout changes when camera FOV adapts without full screen.
        if (!ca.m_bUseFullScreen && ca.m_bUseCameraFov)
        {
            return;
        }
        {
            //记录
            if (!bInitScreenAdapt)
            {
                // Captures the base positions only once, so repeated calls add the delta to the
                // original position and do not accumulate. For example, a title at y 300 with a
                // delta of 20 always ends at 320.
                bInitScreenAdapt = true;
                m_TopTitleVec3 = m_GetBusActInfo.m_TopTitle.transform.localPosition;
                m_Anchor_LeftVec3 = m_GetBusActInfo.m_Anchor_Left.transform.localPosition;
                m_FramePosVec3 = m_GetBusActInfo.m_FramePos.transform.localPosition;
            }
            float x, y, z;
            x = m_TopTitleVec3.x;
            y = m_TopTitleVec3.y + ca.m_fAdaptDeltaY;
            z = m_TopTitleVec3.z;
            m_GetBusActInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

            x = m_Anchor_LeftVec3.x + ca.m_fAdaptDeltaX;
            y = m_Anchor_LeftVec3.y;
            z = m_Anchor_LeftVec3.z;
            m_GetBusActInfo.m_Anchor_Left.transform.localPosition = new Vector3(x, y, z);

            x = m_FramePosVec3.x + ca.m_fAdaptDeltaX;
            y = m_FramePosVec3.y;
            z = m_FramePosVec3.z;
            m_GetBusActInfo.m_FramePos.transform.localPosition = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// Looks up the well under type 1, which equals BusActWellType.BAW_cash, and compares its
    /// purchase VIP limit; a missing entry gives false.
    /// </summary>
    public bool IsVIPCanBuy(int nSlkID)
    {
        bool flag = false;
        CData_BusActWell_Element element =
            CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(1, nSlkID);
        if ((!element.GetError()) && (element.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv))
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Same check as IsVIPCanBuy, but for the view limit and with the caller's well type.
    /// </summary>
    public bool IsVIPCanSee(int nType, int nSlkID)
    {
        bool canSee = false;
        CData_BusActWell_Element element =
            CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(nType, nSlkID);
        if ((!element.GetError()) && (element.m_ViewVipLimit <= UnitySystemConf.SystemData.m_ucVipLv))
        {
            canSee = true;
        }
        return canSee;
    }

    /// <summary>
    /// A null button closes silently. The teardown removes rows, shop rows and sub-panels before
    /// deactivating, then pops one step.
    /// </summary>
    public void OnBtnClose(UnityEngine.GameObject go)
    {
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        }
        this.ClearBusActInfos();
        this.ClearBusActInfos_Shop();
        this.ClearActUI();
        // The limit-charge row is not in either map, so it has to be destroyed here.
        UnityEngine.GameObject.Destroy(this.m_BusLimitChargeObj);
        this.m_BusLimitChargeObj = null;
        this.DeActive();
        UI_CityMainLogic.Instance().PopOutStep(1);
    }

    /// <summary>
    /// Resets every row, then disables the clicked button's collider so the same tab cannot fire
    /// twice, and highlights it. Any button other than the limit-charge one must be in
    /// m_GetBusACTBtnInfos, or the lookup throws.
    /// </summary>
    public void OnBtnCloose(UnityEngine.GameObject go)
    {
        this.ShoeUnBtn();
        go.collider.enabled = false;
        UISprite component = go.transform.parent.FindChild("m_Button_BusActInfo").FindChild("Sprite_SelFrame2").GetComponent<UISprite>();
        UnityEngine.GameObject selArrow = go.transform.parent.FindChild("Sprite_SelArr").gameObject;
        if (component != null)
        {
            component.spriteName = "heromain_yy__20001";
        }
        if (selArrow != null)
        {
            selArrow.SetActive(true);
        }
        if (this.m_BusLimitChargeBtn == go)
        {
            // This path opens the limit-charge panel without calling ClearActUI first.
            Mgr.UI.Active(FrameID.FRAME_BUSLIMITCHARGE, null, true, eUIPrioType.Prio_Default);
        }
        else
        {
            int actType = this.m_GetBusACTBtnInfos[go];
            this.ShowUI((CBusAct.ActType)actType);
        }
    }

    /// <summary>
    /// The button must be in the shop map. The order is: close open sub-panels, activate the shop
    /// with its type, then request that shop's data.
    /// </summary>
    public void OnBtnCloose_Shop(UnityEngine.GameObject go)
    {
        int nType = this.m_GetBusACTBtnInfos_Shop[go];
        this.ClearActUI();
        Mgr.UI.Active(FrameID.FRAME_BUSEXCHANGESHOP, nType, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(nType);
        this.ShoeUnBtn();
        go.collider.enabled = false;
        UISprite component = go.transform.parent.FindChild("m_Button_BusActInfo").FindChild("Sprite_SelFrame2").GetComponent<UISprite>();
        UnityEngine.GameObject selArrow = go.transform.parent.FindChild("Sprite_SelArr").gameObject;
        if (component != null)
        {
            component.spriteName = "heromain_yy__20001";
        }
        if (selArrow != null)
        {
            selArrow.SetActive(true);
        }
    }

    private void OnLimitChargeBtnCloose(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSLIMITCHARGE, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Restores the unselected look on the limit-charge button and every registered activity and
    /// shop button, and re-enables their colliders.
    /// </summary>
    private void ShoeUnBtn()
    {
        if (this.m_BusLimitChargeBtn != null)
        {
            UISprite component;
            GameObject gameObject;
            this.m_BusLimitChargeBtn.collider.enabled = true;
            // For the limit-charge row this reads Sprite_SelFrame directly under the parent, while
            // the other rows use Sprite_SelFrame2 under m_Button_BusActInfo.
            component = m_BusLimitChargeBtn.transform.parent.FindChild("Sprite_SelFrame").GetComponent<UISprite>();
            gameObject = m_BusLimitChargeBtn.transform.parent.FindChild("Sprite_SelArr").gameObject;
            if (component != null)
            {
                component.spriteName = this.strKeyBG;
            }
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
        foreach (KeyValuePair<GameObject, int> pair in this.m_GetBusACTBtnInfos)
        {
            pair.Key.collider.enabled = true;
            UISprite component =
                pair.Key.transform.parent.FindChild("m_Button_BusActInfo").FindChild("Sprite_SelFrame2")
                    .GetComponent<UISprite>();
            GameObject gameObject = pair.Key.transform.parent.FindChild("Sprite_SelArr").gameObject;
            if (component != null)
            {
                component.spriteName = this.strKeyBG;
            }
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
        foreach (KeyValuePair<GameObject, int> shopBtnInfo in this.m_GetBusACTBtnInfos_Shop)
        {
            shopBtnInfo.Key.collider.enabled = true;
            UISprite component =
                shopBtnInfo.Key.transform.parent.FindChild("m_Button_BusActInfo").FindChild("Sprite_SelFrame2")
                    .GetComponent<UISprite>();
            GameObject gameObject = shopBtnInfo.Key.transform.parent.FindChild("Sprite_SelArr").gameObject;
            if (component != null)
            {
                component.spriteName = this.strKeyBG;
            }
            if (gameObject != null)
            {
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds only the activity rows; shop rows are not cleared here. Rows go in ascending
    /// WellIndex order, and the limit-charge row is added last.
    /// </summary>
    public void ShowBtnUI()
    {
        this.ClearBusActInfos();
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        this.m_nBusActInfoInfoNum = 0;
        Dictionary<int, CData_BusAct_Element> tempAll = CData_BusAct.GetInstance().GetAll();
        foreach (CData_BusAct_Element element in tempAll.Values)
        {
            if (element.m_IsOpen != 0)
            {
                // A repeated WellID among open entries makes this Add throw.
                dictionary.Add(element.m_WellID, element.m_WellIndex);
            }
        }

        CData_BusActWell_Element addRewardWell;
        if (dictionary.Count > 0x0)
        {
            List<KeyValuePair<int, int>> list           = new List<KeyValuePair<int, int>>(dictionary);
            // Sorts by WellIndex, so config order sets the visual order whatever the IDs are.
            list.Sort((KeyValuePair<int, int> s1, KeyValuePair<int, int> s2) => s1.Value.CompareTo(s2.Value));
            foreach (KeyValuePair<int, int> wellEntry in list)
            {
                // Well 4 is skipped during iOS review, and well 3 is skipped outside the
                // new-server week.
                if ((InitServerConfig.bIosReview && (wellEntry.Key == 4))
                    ||
                    ((wellEntry.Key == 3) && !Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek()))
                    continue;

                if (wellEntry.Key == 12)
                {
                    addRewardWell = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
                    // Well 12 is skipped when the recharge dialog's current well has ID 1 or its
                    // lookup fails.
                    if ((addRewardWell.m_WellID == 1) || addRewardWell.GetError())
                        continue;
                }

                // Writes the account's day count, 1-based, to shared SystemData on every pass;
                // well 8 is hidden from day 3 on.
                UnitySystemConf.SystemData.m_iCreateDayNum = CTools.Instance().GetDayInterval(
                    UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GetSeverTime(), 18000) + 1;
                if ((UnitySystemConf.SystemData.m_iCreateDayNum > 2) && (wellEntry.Key == 8))
                    continue;
                // Well 10 is hidden once the patch prize has been collected.
                if ((wellEntry.Key == 10) && MisaVia.LittlePackage.isPatchPrizeGot())
                    continue;

                this.AddBtnUI(wellEntry.Key);
            }
        }
        this.AddLimitChargeBtnUI();
    }

    /// <summary>
    /// Closes every sub-panel, shows the resource bar, then activates the one frame for the type.
    /// AT_Null and unlisted values open nothing after the close.
    /// </summary>
    public void ShowUI(CBusAct.ActType eType)
    {
        this.ClearActUI();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        switch (eType)
        {
            case CBusAct.ActType.AT_sign:
                Mgr.UI.Active(FrameID.FRFRAME_MONTHREWARD, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_cash:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTDAYWELL, null, true, eUIPrioType.Prio_Default);
                break;

            case CBusAct.ActType.AT_recharge:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTFESTIVAL, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_CodeKey:
                Mgr.UI.Active(FrameID.FRAME_BUSPRESENTCODE, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_VIP:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTVIP, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_YongYe:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTCHALLENGE, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_VIPSingle:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTSINGLEGIFT, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_ShootTurntable:
                Mgr.UI.Active(FrameID.FRAME_BUSSHOTTURNTABLE, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_Achievement:
                Mgr.UI.Active(FrameID.FRAME_BUSACHIEVEMENT, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_Share:
                Mgr.UI.Active(FrameID.UI_BusActDownload, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_GrowFound:
                Mgr.UI.Active(FrameID.FRFRAME_GROWFUND, null, true, eUIPrioType.Prio_Default);
                return;

            case CBusAct.ActType.AT_AddReward:
                Mgr.UI.Active(FrameID.UI_RechargeAddReward, null, true, eUIPrioType.Prio_Default);
                break;
        }
    }

    /// <summary>
    /// Completes activation one frame after ActiveComplete, and only once per activation.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (this.bNextFrame)
        {
            this.bNextFrame = false;
            base.ActiveComplete();
        }
    }

    /// <summary>
    /// The numeric values double as well IDs from the BusAct config, for example AT_AddReward is
    /// 12.
    /// </summary>
    public enum ActType
    {
        AT_Null,
        AT_sign,
        AT_cash,
        AT_recharge,
        AT_VIP,
        AT_YongYe,
        AT_CodeKey,
        AT_VIPSingle,
        AT_ShootTurntable,
        AT_Achievement,
        AT_Share,
        AT_GrowFound,
        AT_AddReward
    }

    /// <summary>
    /// The well type passed to the BusActWell lookups; IsVIPCanBuy hard-codes 1, which is BAW_cash.
    /// </summary>
    public enum BusActWellType
    {
        BAW_cash = 1,
        BAW_recharge = 2,
        BAW_YongYe = 3,
        BAW_VIP = 4
    }
}
