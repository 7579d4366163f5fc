/*
 * Builds and runs a recharge pack window. ShowUI rebuilds it from server data: it clears earlier
 * widgets, draws the first charge entry that has hero pack data in the large fixed layout, and
 * clones a prefab into a preset slot for each later entry. It then switches between the
 * first-recharge group and the cumulative-recharge group. Clones and large-layout item icons are
 * kept in m_GetRechargeInfos and m_Itemlist, so ClearRechargeInfos can destroy them on close or
 * before a rebuild. RefreshView sets EndTime from the daily reset hour, and CalTime1s formats the
 * countdown to it. Buy buttons carry their charge ID in their GameObject name, which OnBtnChoose
 * parses to request an order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;

public class UI_RechargeHeroPack_Dlg : UIBasePanel {
    //英雄包窗口信息
    public UI_RechargeHeroPackUI m_UIInfo;
    //英雄包信息个数
    private int m_nRecharpeInfoNum = 0;
    //鼠标按住时间;
    private float fTimeTemp = 0;
    /// <summary>
    /// Set the first time SetScreenAdapt gets past its early returns. The eight vectors below then
    /// hold the anchors' starting local positions, so every later adapt offsets from those bases
    /// instead of adding to positions it already moved.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3 = new Vector3();
    private Vector3 m_TopLeftVec3 = new Vector3();
    private Vector3 m_TopRightVec3 = new Vector3();
    private Vector3 m_BottomVec3 = new Vector3();
    private Vector3 m_BottomLeftVec3 = new Vector3();
    private Vector3 m_BottomRightVec3 = new Vector3();
    private Vector3 m_LeftVec3 = new Vector3();
    private Vector3 m_RightVec3 = new Vector3();

    //显示信息，label-->充值ID
    public Dictionary<GameObject, int> m_GetRechargeInfos = new Dictionary<GameObject, int>();
    public List<int> _ChargeIdList = new List<int>();

    //相关label，label-->结束时间
    private Dictionary<UILabel, uint> m_dicTimeLabels = new Dictionary<UILabel, uint>();

    //ITem集合.
    private List<GameObject> m_Itemlist = new List<GameObject>();

    //限时结束时间
    private DateTime EndTime = new DateTime();

    /// <summary>
    /// All arguments go straight to UIBasePanel. The view is wired in InitView, which runs once the
    /// frame object exists.
    /// </summary>
    public UI_RechargeHeroPack_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

        
    }

    #region 父类函数重写

    //===============================================================
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    //==================================================================
    public override void DeActive()
    {
        // After the base deactivation, the spawned clones and icons are destroyed, and the
        // resource bar that RefreshView hid is shown again.
        base.DeActive();
        ClearRechargeInfos();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }

    //==================================================================
    protected override void ActiveComplete()
    {
        // Both reward groups start hidden. ShowFirstOrAddReward later shows one of them once
        // activity data is available.
        m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
        m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);

        base.ActiveComplete();
    }

    //==================================================================
    public override void RefreshView()
    {
        base.RefreshView();
        // The resource bar stays hidden while this panel is open. DeActive and the add-reward
        // button bring it back.
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
        GameAllEx.Instance.SendGetReloadVerMsg();
        // Sets EndTime here so CalTime1s has a target. The countdown runs to the next reset hour
        // on the server clock.
        CalEndTime(CTools.Instance().GetResetHour());

    }
    //==================================================================
    public override void Update()
    {
        base.Update();
    }

    #endregion
    //每秒中计时限时结束时间
    public void CalTime1s()
    {
        //剩余时间
        string strTemp = CTools.Instance().GetCalTimeTextEx(EndTime, "HH:mm:ss");
        // m_UIInfo is null until InitView runs, so only this panel's label is guarded. The same
        // text still goes to the city main panel below.
        if (m_UIInfo != null)
            m_UIInfo.m_Label_TimeLimit.text = strTemp;

        // The countdown is mirrored to the city main panel, but only while that panel is active.
        if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefRechargheroPackTime(strTemp);
    }

    //==================================================================
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        if (m_UIInfo == null)
            return;

        ScreenAdapt obInfo = GUIRoot.Instance.GetScreenAdapt();

        // Anchors are left alone when the screen adapt is not full screen and uses camera
        // field-of-view adaptation instead.
        if (obInfo.m_bUseFullScreen == false && obInfo.m_bUseCameraFov == true)
            return;

        // Caches each anchor's position once, before any offset is applied. Without this, every
        // call would push the anchors further out.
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

        // Each anchor is pushed outward from its cached base. Top and bottom move along Y, left
        // and right along X, and corners along both. For example, with DeltaX 20 and DeltaY 10,
        // TopLeft moves by (-20, 10) and BottomRight by (20, -10).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, obInfo.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-obInfo.m_fAdaptDeltaX, obInfo.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(obInfo.m_fAdaptDeltaX, obInfo.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -obInfo.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-obInfo.m_fAdaptDeltaX, -obInfo.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(obInfo.m_fAdaptDeltaX, -obInfo.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-obInfo.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(obInfo.m_fAdaptDeltaX, 0, 0);


    }
    //==================================================================
    protected override void InitView()
    {
        base.InitView();
        // m_UIInfo must be fetched before the handler wiring below and before SetScreenAdapt,
        // because both dereference it.
        m_UIInfo = FrameObj.GetComponent<UI_RechargeHeroPackUI>();
        //按钮响应事件
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_Close;
        //活动充值按钮;
        UIEventListener.Get(m_UIInfo.m_Button_ShowAddRewardItem.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_ShowAddRewardItem;
        //首充界面.
        UIEventListener.Get(m_UIInfo.m_Button_FirstRechargeShow.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_FirstRechargeShow;
        //选择购买按钮;
        UIEventListener.Get(m_UIInfo.m_Button_choose.gameObject).onClick = UI_RechargeHeroPack_OnClick_Button_choose;
        // Called last, so the anchor bases are captured from the prefab's own layout once m_UIInfo
        // exists.
        SetScreenAdapt();
    }

    #region 按钮响应函数

    //关闭按钮
    private void UI_RechargeHeroPack_OnClick_Button_Close(GameObject go)
    {
        DeActive();
    }
    //活动充值按钮;
    private void UI_RechargeHeroPack_OnClick_Button_ShowAddRewardItem(GameObject go)
    {

        // Opens the business activity panel on the add-reward type, sends an SDK key event, and
        // shows the resource bar again because the new panel sits over this one.
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT, CBusAct.ActType.AT_AddReward);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken119);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }
    //首充界面
    private void UI_RechargeHeroPack_OnClick_Button_FirstRechargeShow(GameObject go)
    {
        // Opens the first-recharge panel with no argument and reports an SDK key event.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken117);
    }
    //选择购买按钮
    private void UI_RechargeHeroPack_OnClick_Button_choose(GameObject go)
    {
    
    }

    #endregion
    //显示首冲奖励.
    public void ShowFirstReward()
    {
        // Fills this panel's first-recharge price and original-price labels through
        // StaticMethod.RefPrice, passing a fixed third argument.
        StaticMethod.RefPrice(m_UIInfo.m_Label_moneynumsFirstRecharge, m_UIInfo.m_Label_OriginalPriceMoneynumsFirstRecharge, 250);
    }

    //显示累充返利
    public void ShowAddReward()
    {
        // The current activity element comes from the add-reward panel. If its lookup reports an
        // error, none of the cumulative labels or the progress bar are touched.
        CData_BusActWell_Element obBusActWellEle = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        if (obBusActWellEle.GetError())
        {
            return;
        }

        //获得当前值
        int iValue = UnitySystemConf.SystemData.m_ucVipExp;
        // Clamps the player's VIP exp to the target so the text and the bar never go past 100%.
        // For example, exp 1200 with target 1000 shows 1000 of 1000 and a full bar.
        if (iValue > obBusActWellEle.m_ConNum)
        {
            iValue = (int)obBusActWellEle.m_ConNum;
        }

        //累充当前值
        CData_AttributeName_Element objAttEle = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechagePrograssVaule");
        if (!objAttEle.GetError())
        {
            // The attribute-table format string gets the clamped value as {0} and the target as
            // {1}. The label is left unchanged if that text entry is missing.
            m_UIInfo.m_Label_NowRechageValue.text = string.Format(objAttEle.m_Name, iValue, obBusActWellEle.m_ConNum);
        }

        //累充目标
        objAttEle = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVauleInfo");
        if (!objAttEle.GetError())
        {
            m_UIInfo.m_Label_RechargeTarget.text = string.Format(objAttEle.m_Name, obBusActWellEle.m_ConNum);
        }

        // Casting iValue to float makes this a fractional ratio. For example, 300 of 1000 gives
        // 0.3. Because of the clamp above it stays at 1 or below.
        float fValue = (float)iValue / obBusActWellEle.m_ConNum;

        //进度条值
        ((UIProgressBar)m_UIInfo.m_RechagePrograss).value = fValue;

        //可领取奖励
        m_UIInfo.m_GameObject_CanGetReward.SetActive(iValue >= obBusActWellEle.m_ConNum);



    }
    //判断ID是否为首充ID,修改显示和按钮响应函数.
    public void ShowFirstOrAddReward()
    {

        // With no valid activity element, both reward groups are hidden and nothing else is
        // filled.
        CData_BusActWell_Element  obBusActWellEle = Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).GetCurBusActWell();
        if (obBusActWellEle.GetError())
        {
            m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(false);
            m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(false);
            return;
        }



        // A well ID of 1 selects the first-recharge group and any other ID selects the cumulative
        // group. Both fill routines run either way, so the hidden group's labels are also kept
        // current.
        bool bIsFirstID = obBusActWellEle.m_WellID == 1;
        m_UIInfo.m_GameObject_FirstRechargeGroup.SetActive(bIsFirstID);
        m_UIInfo.m_GameObject_RechargeAddRewardGroup.SetActive(!bIsFirstID);
        ShowFirstReward();
        ShowAddReward();


    }
    //==================================================================
    public void ClearRechargeInfos()
    {
        // Destroys the clone roots and the large-layout item icons. The collections are cleared
        // afterwards, so the next ShowUI starts from an empty state.
        foreach (GameObject key in m_GetRechargeInfos.Keys)
        {
            GameObject.Destroy(key);
        }
        for(int i = 0; i < m_Itemlist.Count; i++)
        {
            GameObject.Destroy(m_Itemlist[i]);
        }
       
        m_dicTimeLabels.Clear();
        m_GetRechargeInfos.Clear();
        m_Itemlist.Clear();
    }

    //计算出结束时间
    public void CalEndTime(int nHour)
    {

        // EndTime becomes the next time the clock reaches nHour:00. With reset hour 5, 14:30 gives
        // 05:00 tomorrow and 03:10 gives 05:00 today. Exactly 05:00 also rolls over to tomorrow,
        // because the comparison is >=.
        DateTime timeNow = CTools.Instance().GetServerTm();
        if (timeNow.Hour >= nHour)
        {
            EndTime = new DateTime(timeNow.Year, timeNow.Month, timeNow.Day, nHour, 0, 0).AddDays(1);
        }
        else
        {
            EndTime = new DateTime(timeNow.Year, timeNow.Month, timeNow.Day, nHour, 0, 0);
        }
    }

    #region 服务器发送过来的数据处理

    //显示限时类型的英雄信息
    //==================================================================
    public void ShowUI()
    {
        //清空信息
        ClearRechargeInfos();

        // The clone counter is reset along with the cleared widgets so it counts only this
        // rebuild.
        m_nRecharpeInfoNum = 0;
        // The value -1 marks that the large layout is still empty. After the first match it
        // becomes the index into m_GameObject_InfoPos. With matched entries A, B and C, A fills
        // the large layout, B goes to slot 0 and C to slot 1.
        int nFstHeroPackNo = -1;
        GameObject pos;
        foreach (byte ucSlkID in UnitySystemConf.SystemData.m_DicHeroPackData.Keys)
        {

            byte ucSlkIDTemp = ucSlkID;
            // Hero pack IDs with no charge info are skipped without using up a slot index.
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkIDTemp))
            {
                continue;
            }
            UnitySystemConf.SystemData.ChargeInfo eRecharpe = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkIDTemp];
            if (nFstHeroPackNo == -1)
            {
                ShowFstHeroPack(eRecharpe);
                nFstHeroPackNo++;
                continue;
            }
            
            
            //剩余的信息显示
            
            pos = null;
            // Once the index passes the number of slots, pos stays null and AddRechargeInfo
            // returns without creating a clone. The index still advances.
            if (nFstHeroPackNo < m_UIInfo.m_GameObject_InfoPos.Length)
            {
                pos = m_UIInfo.m_GameObject_InfoPos[nFstHeroPackNo];
            }
            AddRechargeInfo(ucSlkIDTemp, pos);
            nFstHeroPackNo++;

        }

        // Runs after the list is built, so the reward group visibility is refreshed on every
        // rebuild.
        ShowFirstOrAddReward();
    

    }

    //第一个大包的信息显示
    public void ShowFstHeroPack(UnitySystemConf.SystemData.ChargeInfo eRecharpe)
    {
        //充值ID
        byte ucSlkID = eRecharpe.m_ucChargeID;
        //充值次数
        int iBuyNum = eRecharpe.m_ucBuyNum;

        //已经购买充值次数.
        byte ucBuyTime = StaticMethod.GetLimitNum(ucSlkID);

        // Looks for text specific to this charge ID first. If there is none, it falls back to the
        // entry with charge ID 0 for the same type.
        CData_RechargeText_Element rechargetext = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType, eRecharpe.m_ucChargeID);
        if (rechargetext.GetError())
        {
            rechargetext = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType, 0);
        }
        if (!rechargetext.GetError())
        {
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(rechargetext.m_atlas))
            {
                m_UIInfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[rechargetext.m_atlas];
            }
            m_UIInfo.m_Sprite_Icon.spriteName = rechargetext.m_Icon;
            m_UIInfo.m_Label_name.text = rechargetext.m_RechargeName;
            // The discount badge shows only for a positive discount, though the percent text is
            // written either way.
            m_UIInfo.m_GameObject_ValueAddGroup.SetActive(rechargetext.m_Discount > 0);
            m_UIInfo.m_Label_ValueAdd.text = rechargetext.m_Discount + "%";


        }
        //包名
        m_UIInfo.m_Label_name.text = rechargetext.m_RechargeName;

        //限购次数
        m_UIInfo.m_Label_BuyTimeLimitValue.text = ucBuyTime + "/" + iBuyNum;
        // A buy limit of 0 hides the "bought/limit" label.
        m_UIInfo.m_Label_BuyTimeLimitValue.gameObject.SetActive(iBuyNum > 0);
        m_UIInfo.m_Sprite_HeroQuePic.gameObject.SetActive(false);

        // Merges the pack's item list with the coupon amount into one map of item ID to count. The
        // map drives the icon layout below.
        Dictionary<int, int> dicItemId = new Dictionary<int, int>();

        dicItemId.Clear();
        foreach(KeyValuePair<uint, uint> Key in eRecharpe.m_ItemList)
        {
            dicItemId.Add((int)Key.Key, (int)Key.Value);
        }


        //点券添加.
        if (eRecharpe.m_iBase != 0)
            dicItemId.Add(50, (int)eRecharpe.m_iBase);

        int iIDtemp;
        int iQuaitychar = 0;
        
        int iNum = 0;
        // The first entry gets a larger icon at (-15, 11) with scale 1.2 and is checked for a
        // hero. Each later entry is spaced 95 units apart at scale 0.9, so the third entry (iNum
        // 2) sits at x = 190. Every icon is recorded in m_Itemlist for cleanup.
        foreach (KeyValuePair<int, int> Key in dicItemId)
        {
            iIDtemp = Key.Key;
            if (iNum == 0)
            {
                CData_Item_Element objItemEle = CData_Item.GetInstance().GetValue_ByItemID(iIDtemp); 
                if (!objItemEle.GetError())
                {
                    // An item of type 7 maps to hero ID (item ID - 1000) and type 5 maps to (item
                    // ID - 100). For example, item 1023 of type 7 gives hero 23. Any other type
                    // leaves the value at 0, so the hero badge stays hidden.
                    if (objItemEle.m_Type == 7)
                    {
                        iQuaitychar = iIDtemp - 1000;
                    }
                    else if(objItemEle.m_Type == 5)
                    {
                        iQuaitychar = iIDtemp - 100;
                    }
                    if (iQuaitychar != 0)
                    {
                        CData_Hero_Element objHeroEle = CData_Hero.GetInstance().GetValue_ByID(iQuaitychar);
                        m_UIInfo.m_Sprite_HeroQuePic.spriteName = "HeroLogoStar" + objHeroEle.m_StarHeroLogo;
                        m_UIInfo.m_Sprite_HeroQuePic.gameObject.SetActive(true);
                        m_UIInfo.m_Label_HeroName.text = objHeroEle.m_Name;
                    }

                }
                GameObject itemIcon = StaticMethod.CreateItemIcon(iIDtemp, Key.Value, m_UIInfo.m_GameObject_ItemNamePos, new Vector3(-15, 11, 0), 1.2f, true);
                m_Itemlist.Add(itemIcon);
            }
            else//从第二个开始显示
            {
                GameObject itemIcon = StaticMethod.CreateItemIcon(iIDtemp, Key.Value, m_UIInfo.m_GameObject_ItemNamePos, new Vector3(95 * iNum, 0, 0), 0.9f, true);
                m_Itemlist.Add(itemIcon);
            }
            //设置图片对象的名字为英雄ID
            m_UIInfo.m_Sprite_Icon.name = iQuaitychar.ToString();
            iNum++;
        }


        //越南语换源
        CData_LanguageChange_Element data = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        // The price label is set only when a language-change entry exists. The entry's money
        // suffix names a field "m_RMB_<suffix>" on the charge info, read by reflection and divided
        // by 100 (499 shows "4.99"). If the field is missing, it shows "USD " plus m_iCash / 100.
        // A non-empty m_strMoneyShow overrides both.
        if (!data.GetError())
        {
            string str = "m_RMB_" + data.m_Money;
            
            FieldInfo fieldInfo = eRecharpe.GetType().GetField(str);
            if (fieldInfo != null)
            {
            
                System.Object obj = fieldInfo.GetValue(eRecharpe);
                if (obj != null)
                    m_UIInfo.m_Label_moneynums.text = ((int)(obj) / 100.0f).ToString();
            }
            else
            {
                m_UIInfo.m_Label_moneynums.text = "USD " + (eRecharpe.m_iCash / 100.0f).ToString();
            }

            //吧包括道具添加的充值贡献值读出来.
            if (!string.IsNullOrEmpty(eRecharpe.m_strMoneyShow))
            {
                m_UIInfo.m_Label_moneynums.text = eRecharpe.m_strMoneyShow;
            
            }

        }


        //显示物品TIP.
        UIEventListener.Get(m_UIInfo.m_Sprite_Icon.gameObject).onClick = IconClick;

        // The original price is derived from whatever text the price label ended up holding,
        // together with the discount percent.
        string strMoney = m_UIInfo.m_Label_moneynums.text;

        var strMoneyAdd = rechargetext.m_Discount;

        string newprice = CTools.Instance().GetNewPrice(strMoney, strMoneyAdd);
        //取得对应的原价格.
        m_UIInfo.m_Label_OriginalPriceMoneynums.text = newprice;

        //按钮响应函数
        m_UIInfo.m_Button_choose.name = ucSlkID.ToString();
        // The button's name was just set to the charge ID, and OnBtnChoose parses it back when the
        // button is clicked.
        UIEventListener.Get(m_UIInfo.m_Button_choose).onClick = OnBtnChoose;
        //售罄按钮状态
        m_UIInfo.m_GameObject_SoldoutBigInfoPos.gameObject.SetActive(iBuyNum > 0 && ucBuyTime == iBuyNum);
        // The sold-out marker and the buy group are exact complements. Sold out means a positive
        // limit with the bought count equal to it. A limit of 0 always shows the buy group.
        m_UIInfo.m_GameObject_BuyButtonGroup.SetActive(iBuyNum <= 0 || ucBuyTime != iBuyNum);
        CData_AttributeName_Element obAtt = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        if (!obAtt.GetError())
        {
            // The VIP exp the pack grants is formatted into an attribute-table text. The label is
            // left unchanged if that text is missing.
            m_UIInfo.m_Label_VIPEXP.text = string.Format(obAtt.m_Name, eRecharpe.m_uiVipExp);
        }

    }

    //显示英雄信息
    //==================================================================
    public void IconClick(GameObject go)
    {

        int iIconID = 0;
        // The icon's name holds the hero ID written during layout. Non-numeric names and 0 (no
        // hero item) do nothing.
        if (int.TryParse(go.name, out iIconID) )
        {
            if (iIconID != 0)
            {
                // If the hero fails this validation check, CheckTipLitPatch is called instead and
                // the hero list is not opened.
                if (!MisaVia.LittlePackage.isArtHeroUnitNameValidate(iIconID))
                {
                    MisaVia.LittlePackage.CheckTipLitPatch();
                    return;

                }
                // Opens the hero list panel on this hero, tagged with the LuckDarw origin.
                CHerolistInt.ShowArg obShow = new CHerolistInt.ShowArg();
                obShow.m_heroId = iIconID;
                obShow.m_openFrom = CHerolistInt.OpenFrom.LuckDarw;
                Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, obShow);
            }
        
        }
    }

    //添加充值信息 pos 容器位置
    //==================================================================
    public void AddRechargeInfo(byte ucSlkID, GameObject pos)
    {
       
        // A null slot means ShowUI ran out of positions. Nothing is cloned or counted, and the
        // charge info is not read.
        if (null == pos)
        {
            return;
        }
        //充值信息
        UnitySystemConf.SystemData.ChargeInfo eRecharpe = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        //充值次数
        int iBuyNum = eRecharpe.m_ucBuyNum;
        byte ucBuyTimeies = StaticMethod.GetLimitNum(ucSlkID);


        //克隆一个充值窗口
        GameObject rechargeinfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_RechargeHeroPackInfo);
        UI_RechargeHeroPackInfoUI RechargeHeroUI = rechargeinfo.GetComponent<UI_RechargeHeroPackInfoUI>();
        rechargeinfo.transform.parent = pos.transform;
        rechargeinfo.transform.localScale = Vector3.one;
        rechargeinfo.transform.localPosition = Vector3.zero;
        // Counts only clones that were actually created.
        m_nRecharpeInfoNum++;
        rechargeinfo.SetActive(true);

        //取得对应的充值标题.
        CData_RechargeText_Element rechargetext = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType,eRecharpe.m_ucChargeID);
        // Same text lookup as the large layout: the charge-specific entry first, then the type's
        // charge-ID-0 fallback.
        if (rechargetext.GetError())
        {          
            rechargetext = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(eRecharpe.m_ucType, 0);
        }
        if (!rechargetext.GetError())
        {
            if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(rechargetext.m_atlas))
            {
                RechargeHeroUI.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[rechargetext.m_atlas];
            }
            RechargeHeroUI.m_Sprite_Icon.spriteName = rechargetext.m_Icon;
            RechargeHeroUI.m_Label_name.text = rechargetext.m_RechargeName;
            RechargeHeroUI.m_GameObject_ValueAddGroup.SetActive(rechargetext.m_Discount > 0);
            RechargeHeroUI.m_Label_ValueAdd.text = rechargetext.m_Discount + "%";

         
        }
        //包名
        RechargeHeroUI.m_Label_name.text = rechargetext.m_RechargeName;

        //限购次数
        RechargeHeroUI.m_Label_BuyTimeLimitValue.text = ucBuyTimeies + "/" + iBuyNum;
        // As in the large layout, a buy limit of 0 hides the limit label.
        RechargeHeroUI.m_Label_BuyTimeLimitValue.gameObject.SetActive(iBuyNum > 0);
        RechargeHeroUI.m_Sprite_HeroQuePic.gameObject.SetActive(false);

        Dictionary<int, int> dicItemId = new Dictionary<int, int>();

        dicItemId.Clear();
        // As in the large layout, the item list and the coupon amount are merged into one
        // ID-to-count map before the icons are laid out.
        foreach (KeyValuePair<uint, uint> Key in eRecharpe.m_ItemList)
        {
            dicItemId.Add((int)Key.Key, (int)Key.Value);
        }
        
        //点券添加.
        if (eRecharpe.m_iBase != 0)
            dicItemId.Add(50, (int)eRecharpe.m_iBase);




        int iIDtemp;
        int iQuaitychar = 0;
        int iNum = 0;
        foreach (KeyValuePair<int, int> Key in dicItemId)
        {
            iIDtemp = Key.Key;
            // The first icon here is created only when the item-table lookup succeeds. Later icons
            // are spaced 92 units apart at scale 0.9. These icons are not recorded in m_Itemlist.
            if (iNum == 0)
            {
                CData_Item_Element objItemEle = CData_Item.GetInstance().GetValue_ByItemID(iIDtemp);
                if (!objItemEle.GetError())
                {
                    // Hero ID derivation matches the large layout: type 7 subtracts 1000, type 5
                    // subtracts 100, and anything else leaves 0.
                    if (objItemEle.m_Type == 7)
                    {
                        iQuaitychar = iIDtemp - 1000;
                    }
                    else if (objItemEle.m_Type == 5)
                    {
                        iQuaitychar = iIDtemp - 100;
                    }
                    if (iQuaitychar != 0)
                    {
                        CData_Hero_Element objHeroEle = CData_Hero.GetInstance().GetValue_ByID(iQuaitychar);
                        RechargeHeroUI.m_Sprite_HeroQuePic.spriteName = "HeroLogoStar" + objHeroEle.m_StarHeroLogo;
                        RechargeHeroUI.m_Sprite_HeroQuePic.gameObject.SetActive(true);
                    }

                    StaticMethod.CreateItemIcon(iIDtemp, Key.Value, RechargeHeroUI.m_GameObject_ItemNamePos, new Vector3(-15, 11, 0), 1.2f, true);
                }
 
            }
            else//从第二个开始显示
            {
                StaticMethod.CreateItemIcon(iIDtemp, Key.Value, RechargeHeroUI.m_GameObject_ItemNamePos, new Vector3(92 * iNum, 0, 0), 0.9f, true);

            }
            iNum++;
            //设置图片对象的名字为英雄ID
            RechargeHeroUI.m_Sprite_Icon.name = iQuaitychar.ToString();
        }

        
        //m_GetRechargeInfos里面增加充值窗口
        m_GetRechargeInfos.Add(rechargeinfo, (int)eRecharpe.m_ucChargeID);

        //越南语换源
        CData_LanguageChange_Element data = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        // Price resolution matches the large layout: the reflected "m_RMB_<suffix>" field / 100,
        // otherwise USD cash / 100, then any m_strMoneyShow override.
        if (!data.GetError())
        {
            string str = "m_RMB_" + data.m_Money;

            FieldInfo fieldInfo = eRecharpe.GetType().GetField(str);
            if (fieldInfo != null)
            {

                System.Object obj = fieldInfo.GetValue(eRecharpe);
                if (obj != null)
                    RechargeHeroUI.m_Label_moneynums.text = ((int)(obj) / 100.0f).ToString();
            }
            else
            {
                RechargeHeroUI.m_Label_moneynums.text = "USD " + (eRecharpe.m_iCash / 100.0f).ToString();
            }
            //吧包括道具添加的充值贡献值读出来.
            if (!string.IsNullOrEmpty(eRecharpe.m_strMoneyShow))
            {
                RechargeHeroUI.m_Label_moneynums.text = eRecharpe.m_strMoneyShow;

            }
        }

        //显示物品TIP.
        UIEventListener.Get(RechargeHeroUI.m_Sprite_Icon.gameObject).onClick = IconClick;

        string strMoney = RechargeHeroUI.m_Label_moneynums.text;

        var strMoneyAdd = rechargetext.m_Discount;

        // The original price comes from the resolved price text and the discount percent.
        string newprice = CTools.Instance().GetNewPrice(strMoney, strMoneyAdd);   
        //取得对应的原价格.
        RechargeHeroUI.m_Label_OriginalPriceMoneynums.text = newprice;


        //按钮响应函数
        RechargeHeroUI.m_Button_choose.name = ucSlkID.ToString();
        // The clone's button name holds the charge ID, which OnBtnChoose reads.
        UIEventListener.Get(RechargeHeroUI.m_Button_choose).onClick = OnBtnChoose;
        //售罄按钮状态
        RechargeHeroUI.m_GameObject_BuyButtonGroup.SetActive(iBuyNum <= 0 || ucBuyTimeies != iBuyNum);
        RechargeHeroUI.m_GameObject_Soldout.SetActive(iBuyNum > 0 && ucBuyTimeies == iBuyNum);
        CData_AttributeName_Element obAtt = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");
        if (!obAtt.GetError())
        {
            RechargeHeroUI.m_Label_VIPEXP.text = string.Format(obAtt.m_Name, eRecharpe.m_uiVipExp);
        }
    }
    //显示充值物品的详细信息
    //==================================================================
    void IconPress(GameObject go, bool press)
    {
       
        int iItemId = 0;
        // Pressing shows an item tip for the ID parsed from the object name, and releasing closes
        // it. Non-numeric names are ignored.
        if (int.TryParse(go.name, out iItemId))
        {
            if (press)
                ShowTip.Instance.Start(iItemId, DescTipType.Item, go.transform);
            else
                ShowTip.Instance.Close();
        }
    }

    //限时包是否结束
    //==================================================================
    bool IsOverTime(byte ucSlkID)
    {
        // An unknown charge ID, or an end date of 0, counts as not expired.
        if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey(ucSlkID))
        {
            return false;
        }

        UnitySystemConf.SystemData.ChargeInfo eRecharpe = UnitySystemConf.SystemData.m_DicChargeInfo[ucSlkID];
        if (eRecharpe.m_uiEndDate == 0)
        {
            return false;
        }
        //开始时间，结束时间
        uint uiStart = eRecharpe.m_uiStartDate, uiEnd = eRecharpe.m_uiEndDate;
        uint nowTime = CTools.Instance().GetSeverTime();
        // Expired means now is outside [start, end] on the server clock, inclusive. With start 100
        // and end 200, now 250 returns true and now 150 returns false.
        return uiStart > nowTime || nowTime > uiEnd;
    }

    #endregion

    //申请订单
    //==================================================================
    public void OnBtnChoose(GameObject go)
    {
        int iSlkID = 0;
        // Reads the charge ID from the clicked button's name and casts it to byte. An order is
        // requested only if charge info exists for that ID.
        if (int.TryParse(go.name, out iSlkID))
        {
            if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)iSlkID))
            {
                return;
            }
            StaticMethod.SendRequestGetOrderMsg((byte)iSlkID);
        }
    }
}
