/*
 * Builds and runs the month-card purchase panel. On activation it clones one card widget for each
 * entry in SystemData.m_DicChargeInfo whose type is 2, fills it with prices, rewards and remaining
 * time, and wires its buy and claim buttons. Card clones are kept in m_GetRechargeInfos, whose
 * index order matches the breathing-effect array m_aryEffBaoshi_xing. Both are filled by ShowUI
 * and by asynchronous resource-load callbacks, so ShowUI must run only after InitView has set
 * m_UIInfo. A coroutine then activates the cards, optionally staggering a scale tween, and finally
 * loads a flash effect onto every card. Buy and claim clicks carry the charge ID in the button's
 * name and turn it into a server request.
 */
using UnityEngine;
using System.Collections;
using Game;
using System;
using System.Collections.Generic;
using UnitySystemConf;
using System.Reflection;

public class UI_MonthCard_Dlg : UIBasePanel
{
     /// <summary>
     /// Resource name for the breathing effect that ShowUI requests and playBaoshi_xing attaches to
     /// each card.
     /// </summary>
     const string c_common_ui_baoshi_xing = "common_ui_baoshi_xing";//特效: 
    public UI_MonthCardUI m_UIInfo;

    /// <summary>
    /// Holds the card clones in display order; index i here matches index i in m_aryEffBaoshi_xing.
    /// ClearRechargeInfos destroys and empties it before each rebuild.
    /// </summary>
    public List<GameObject> m_GetRechargeInfos = new List<GameObject>();
    //刷新标志
    private bool m_bShowA;


    GameObject[] m_aryEffBaoshi_xing;//记录 呼吸效果的gameobject


    /// <summary>
    /// Resource name of the flash effect that PlayadaA loads after the cards appear; PlayEff
    /// attaches one copy to each card.
    /// </summary>
    public string _keepebuttonflash = "common_ui_HJ_flash";
    public UI_MonthCard_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        
    }
    /******************************************
    * 功	能		激活窗口
    * 说	明		这个一般由UIMgr统一接口来调用
    * optional		true			:激活 UI，将它从内存中拿出来
                        false			:释放 UI,放到内存中
    ******************************************/
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /******************************************
        * 功	能		
        * 说	明		
        ******************************************/
    public override void DeActive()
    {
        base.DeActive();
        // Only the breathing effects are destroyed here; the card clones stay until the next
        // ShowUI clears them.
        destroyBaoshi_xingEffect();
    }

    /******************************************
     * 功	能		激活加载完成后调用该函数
     * 说	明		和 CS 有交互进行，代码放在PrefabLoadComplete中
     ******************************************/
    //状态激活完毕回调  区分窗口预设加载完毕的回调，窗口显示完毕的回调
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Each finished activation rebuilds the cards with the scale tween enabled.
        ShowUI(true);
    }

    /******************************************
    * 功	能		刷新画面
    * 说	明		
    ******************************************/
    public override void RefreshView()
    {
        base.RefreshView();
    }

    /******************************************
   * 功	能		每桢更新
   * 说	明		可以在此添加多次刷新计时器
   ******************************************/
    public override void Update()
    {
        base.Update();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }
    /******************************************
     * 功	能		InitView
     * 说	明		第一次激活时必须先调用这个函数
     ******************************************/
    protected override void InitView()
    {
        base.InitView();
        //FrameObj 是自动赋值过的
        m_UIInfo = FrameObj.GetComponent<UI_MonthCardUI>();


        //按钮绑定点击
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_MonthCard_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_Buy.gameObject).onClick = UI_MonthCard_OnClick_Button_Buy;
        UIEventListener.Get(m_UIInfo.m_Button_GetReward.gameObject).onClick = UI_MonthCard_OnClick_Button_GetReward;

        //////////////////////////////////////无模式窗口才需要进行屏幕适配
        SetScreenAdapt();
    }

    /******************************************
    * 功	能		按钮事件回调
    * 说	明		事件监听
    ******************************************/
    //关闭窗口
    void UI_MonthCard_OnClick_Button_Close(GameObject go)
    {
        DeActive();

        // After the panel closes, the city main view is asked to refresh its claimable-reward
        // indicator.
        UI_CityMainLogic.Instance().ShowCanGetReward();
    }

    //购买月卡
    void UI_MonthCard_OnClick_Button_Buy(GameObject go)
    {
    }

    //获得奖励
    void UI_MonthCard_OnClick_Button_GetReward(GameObject go)
    {
    }





    //////////////////////////////////上面是一些纯UI的处理, 下面是和服务器交互




    #region   月卡

    /// <summary>
    /// 刷新月卡数据
    /// </summary>
    public void ShowUI(bool bPlayA = false)
    {
        // The previous clones are destroyed first, so repeated calls never stack cards.
        ClearRechargeInfos();
        int nCount = 0;

        foreach (KeyValuePair<byte, SystemData.ChargeInfo> temp in SystemData.m_DicChargeInfo)
        {
            if (temp.Value.m_ucType != 2)//充值时不是月卡,则不继续执行
            {
                continue;
            }

            // Each card is a clone of the template widget, parented under the card anchor and laid
            // out left to right 425 units apart. For example, the third month card sits at x =
            // 850.
            GameObject go = (GameObject)GameObject.Instantiate(m_UIInfo.m_GameObject_CardInfoxx .gameObject);
            go.transform.parent = m_UIInfo.m_GameObject_CardInfoPos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(nCount * 425, 0, 0);

            ++nCount;

            m_GetRechargeInfos.Add(go);

            AddRechargeInfo(go, temp.Value);
        }
        // The effect array only ever grows, so slots from an earlier build are kept for
        // playBaoshi_xing to reuse. With three cards and a two-slot array, it is replaced by a new
        // three-slot array.
        if (m_aryEffBaoshi_xing == null || m_aryEffBaoshi_xing.Length < m_GetRechargeInfos.Count)
        {
            m_aryEffBaoshi_xing = new GameObject[m_GetRechargeInfos.Count];
        }
        // playBaoshi_xing runs when the load finishes, which may be after this method has
        // returned.
        ResourceManager.Instance.AddTaskLoad(c_common_ui_baoshi_xing, playBaoshi_xing);

        // The coroutine reads m_bShowA, so the flag must be stored before the coroutine starts.
        m_bShowA = bPlayA;
        Mgr.Instance.StartCoroutine(PlayadaA());


    }

    /// <summary>
    /// 播放动画效果
    /// </summary>
    public IEnumerator PlayadaA()
    {

        // Cards are activated in order. With the flag set, each card restarts its scale tween and
        // waits 0.2 s before the next, so four cards have all started after 0.8 s. Without the
        // flag, all cards appear in the same frame.
        foreach (GameObject tempObj in m_GetRechargeInfos)
        {
            tempObj.SetActive(true);
            if (m_bShowA)
            {
                UI_MonthCardUI.UI_MonthCardGameObject_CardInfo uiInfo = tempObj.GetComponent<UI_MonthCardUI.UI_MonthCardGameObject_CardInfo>();
                //播放动画
                TweenScale ts = uiInfo.m_CardInfoPos.GetComponent<TweenScale>();

                if (ts != null)
                {
                    ts.ResetToBeginning();
                    ts.PlayForward();
                }

                yield return new WaitForSeconds(0.2f);
            }
  
        }
        // The flash effect is requested only after every card has been activated.
        ResourceManager.Instance.AddTaskLoad(_keepebuttonflash, PlayEff);
        yield return null;
    }

    /// <summary>
    /// 清除充值条目数据
    /// </summary>
    public void ClearRechargeInfos()
    {
        foreach (GameObject rechargeInfo in m_GetRechargeInfos)
        {
            // GameObject.Destroy takes effect at the end of the frame, but the list is emptied at
            // once so later code sees no stale entries.
            GameObject.Destroy(rechargeInfo);
        }
        m_GetRechargeInfos.Clear();
    }

    /// <summary>
    /// 添加t单个充值条目数据
    /// </summary>
    private void AddRechargeInfo(GameObject go, SystemData.ChargeInfo info)
    {
        // Text and art come from the recharge-text table, keyed by type and charge ID. If no row
        // is found, the clone keeps its template content and none of its buttons are wired.
        CData_RechargeText_Element element = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType, info.m_ucChargeID);
        if (element.GetError() == true) return;

        UI_MonthCardUI.UI_MonthCardGameObject_CardInfo childs =  go.GetComponent<UI_MonthCardUI.UI_MonthCardGameObject_CardInfo>();

        //翻译 -
        childs.m_Label_name.text = element.m_RechargeName;
        childs.m_Sprite_BGPic.spriteName = element.m_Icon;
        childs.m_Sprite_CardTypeBG.spriteName = element.m_FirstLogo;
        // Charge ID 7 gets one tint and every other card another; the components are divided by
        // 255 because Color takes values from 0 to 1.
        childs.m_Sprite_CardBgwen2.color = (info.m_ucChargeID == 7 ? new Color(255.0f / 255.0f, 161.0f/255.0f, 210.0f/255.0f) : new Color(165.0f / 255.0f, 251.0f / 255.0f,255f/255.0f));
        
        // The bonus group is shown only for a positive discount, e.g. 20 shows "20%". The label
        // text is set even when the group is hidden.
        childs.m_GameObject_ValueAddGroup.SetActive(element.m_Discount > 0);
        childs.m_Label_ValueAdd.text = element.m_Discount + "%" ;
        #region 钻石数量

        var CurLanguage = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
        if (!CurLanguage.GetError())
        {
            var str = "m_RMB_" + CurLanguage.m_Money;
            // The price field is chosen by reflection as "m_RMB_" plus the current language's
            // m_Money value. Values are stored in hundredths, so a stored 3000 shows as 30. If the
            // language lookup fails, both price labels keep their template text.
            FieldInfo field = info.GetType().GetField(str);
            if (field != null)
            {
                var temp = field.GetValue(info);
                if (temp != null)
                {
                    childs.m_Label_moneynums.text = ((int)temp / (float)100).ToString();
                }
            }
            else
            {
                // With no matching field, the price falls back to m_iCash in hundredths with a USD
                // prefix, so 499 shows "USD 4.99".
                childs.m_Label_moneynums.text = "USD " + (info.m_iCash / (float)100);
            }

            // A non-empty m_strMoneyShow overrides either price and blanks the currency label.
            if (!string.IsNullOrEmpty(info.m_strMoneyShow))
            {
                childs.m_Label_CardMoney.text = string.Empty;
                childs.m_Label_moneynums.text = info.m_strMoneyShow;
            }
        }
  
        #endregion

        CData_AttributeName_Element element1 = CData_AttributeName.GetInstance().GetValue_ByIndex("UIRechargeVIPExpAddVaule");//赠送VIP经验文字
        if (!element1.GetError())
        {
            childs.m_Label_VIPEXP.text = string.Format(element1.m_Name, info.m_uiVipExp);
        }

        // m_iBase is stored under item key 50. The first-purchase item is added only if its ID is
        // not already a key, because Dictionary.Add throws on a duplicate key.
        Dictionary<int, int> mBaseData = new Dictionary<int, int>();
        if (info.m_iBase > 0)
        {
            mBaseData.Add(50, info.m_iBase);
        }

        if (info.m_uiFirstItemID > 0 && mBaseData.ContainsKey((int)info.m_uiFirstItemID) == false)
        {
            mBaseData.Add((int)info.m_uiFirstItemID, (int)info.m_uiFirstItemNum);
        }
        ShowReward(mBaseData, childs.m_GameObject_FirstRewardPos);


        Dictionary<int,int> mDayData = new Dictionary<int,int>();
        // Daily items are copied with their IDs and counts cast to int, and shown in the daily
        // reward row.
        foreach (KeyValuePair<uint, uint> kv in info.m_ItemList)
        {
            mDayData.Add((int)kv.Key , (int)kv.Value);
        }
        ShowReward(mDayData, childs.m_GameObject_DaliyRewardPos);

        string strUnit = string.Empty;
        element1 = DataHelper.GetValue_ByIndex_AttributeName("Day");

        if (!element1.GetError())
        {
            strUnit = element1.m_Name;
        }

        bool bGetRewardFlag = GetMonthCardGotFlag(info.m_ucIndex);
        TimeSpan dtime = GetMonthCardTime(info.m_ucIndex);

        #region 每月礼品

        // dtime is server time minus the card's time, so it is negative while time remains. For
        // example, 3 days 5 hours left gives -Days = 3, and the label shows 3 plus the day unit.
        // If less than one full day is left (-Days truncates to 0) and today's reward is claimed,
        // the card counts as used up and the buy button appears again.
        bool bAllHaveGet = (-dtime.Days == 0) && bGetRewardFlag;
        bool bIsMouthCardAct = (-dtime.TotalSeconds > 0) && !bAllHaveGet;
        childs.m_Label_LeftTime.gameObject.SetActive(bIsMouthCardAct);
        childs.m_Label_LeftTime.text =  (-dtime.Days).ToString() + strUnit;

        // Buy is shown exactly when the card is not active; claim is shown only for an active card
        // whose reward is unclaimed.
        childs.m_Button_Buy.SetActive(!bIsMouthCardAct);

        childs.m_GameObject_AllReadyHave.gameObject.SetActive(bIsMouthCardAct);

        childs.m_GameObject_GetDone.SetActive(bGetRewardFlag);
        childs.m_Button_GetReward.SetActive(bGetRewardFlag ? false : bIsMouthCardAct);
#endregion

        // Button names carry the charge ID so the shared handlers can recover which card was
        // clicked.
        childs.m_Button_Buy.name = info.m_ucChargeID.ToString();
        UIEventListener.Get(childs.m_Button_Buy.gameObject).onClick = OnBtnRecharge;

        childs.m_Button_GetReward.name = info.m_ucChargeID.ToString();
        UIEventListener.Get(childs.m_Button_GetReward.gameObject).onClick = OnBtnGetMonthCard;
        
    }


    /// <summary>
    /// 购买特效
    /// </summary>
    private void PlayEff(UnityEngine.Object effectPrefab)
    {

        // A null prefab means the load produced nothing, and then no card gets the flash.
        if (effectPrefab == null)
        {
            return;
        }
        foreach (GameObject tempGo in m_GetRechargeInfos)
        {
            UI_MonthCardUI.UI_MonthCardGameObject_CardInfo childs = tempGo.GetComponent<UI_MonthCardUI.UI_MonthCardGameObject_CardInfo>();
            // A new copy is made for each card on every call. The copies go away when
            // ClearRechargeInfos destroys their parent card.
            GameObject go = UnityEngine.Object.Instantiate(effectPrefab, childs.m_Label_BuyEffPos.transform.position, Quaternion.identity) as GameObject;
            //设置这个widget之后显示
            ChangeRenderQueue.SetGoBeforeTarget(go, childs.m_Label_BuyEffPos);
            go.transform.parent = childs.m_Label_BuyEffPos.transform;
        }
    }

    /// <summary>
    /// 呼吸特效
    /// </summary>
    private void playBaoshi_xing(UnityEngine.Object effectPrefab)
    {
        if (m_aryEffBaoshi_xing == null)
        {
            return;
        }
        for (int i = 0; i < m_GetRechargeInfos.Count; i++)
        {
            // Existing slots are reused. Only empty or destroyed slots get a new instance, because
            // Unity's overloaded null check treats destroyed objects as null.
            if (null == m_aryEffBaoshi_xing[i])
            {
                m_aryEffBaoshi_xing[i] = UnityEngine.Object.Instantiate(effectPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            }
            // The result is cast with as, so a prefab that is not a GameObject leaves the slot
            // null and that card is skipped.
            if (null == m_aryEffBaoshi_xing[i])
            {
                continue;
            }

            UI_MonthCardUI.UI_MonthCardGameObject_CardInfo childs = m_GetRechargeInfos[i].GetComponent<UI_MonthCardUI.UI_MonthCardGameObject_CardInfo>();
            if (null == childs)
            {
                continue;
            }

            // Parenting at local zero with unit scale pins the effect exactly on the card's effect
            // anchor.
            m_aryEffBaoshi_xing[i].transform.parent = childs.m_Sprite_EffPos.transform;
            m_aryEffBaoshi_xing[i].transform.localPosition = Vector3.zero;
            m_aryEffBaoshi_xing[i].transform.localScale = Vector3.one;
            //设置这个widget之后显示
            ChangeRenderQueue.SetGoBeforeTarget(m_aryEffBaoshi_xing[i], childs.m_Sprite_EffPos);
        }
    }

    /// <summary>
    /// 销毁呼吸特效
    /// </summary>
    private void destroyBaoshi_xingEffect()
    {
        if (m_aryEffBaoshi_xing == null)
        {
            return;
        }
        // Entries are destroyed but left in the array. Unity then reports them as null, so the
        // next playBaoshi_xing creates fresh ones.
        for (int i = 0; i < m_aryEffBaoshi_xing.Length; i++)
        {
            if (null != m_aryEffBaoshi_xing[i])
            {
                GameObject.Destroy(m_aryEffBaoshi_xing[i]);
            }
        }
    }


    public void OnBtnRecharge(GameObject go)
    {
        ///屏蔽充值
        CData_ParameterConfig_Element paraElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("IsRecharge");
        // When the IsRecharge setting is "0", the click only shows message tip 20000 and stops.
        if (!paraElement.GetError() && paraElement.m_Value == "0")
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 20000);
            return;
        }

        int chargeID = -1;
        // TryParse leaves 0 for a non-numeric name. An ID that is not in the charge table ends the
        // handler.
        int.TryParse(go.name, out chargeID);
        if (!SystemData.m_DicChargeInfo.ContainsKey((byte)chargeID))
        {
            return;
        }

        SystemData.ChargeInfo info = SystemData.m_DicChargeInfo[(byte)chargeID];
        // Types 4 and 5 open the recharge-gift panel with the charge ID. Every other type requests
        // an order from the server.
        if (info.m_ucType == 4 || info.m_ucType == 5)
        {
            //数值配置档次的格子礼包，这个类型的礼包可以通过充值，也可以通过道具购买，目前分为战力准备和位面闯关的两个类型的数值档次。iIndex需要在商店类型里面一直
            Mgr.UI.Active(FrameID.FRAME_RECHARGEGIFT, chargeID);
            return;
        }

        StaticMethod.SendRequestGetOrderMsg((byte)chargeID);
    }
    public void OnBtnGetMonthCard(GameObject go)
    {
        byte chargeID = 0;
        byte.TryParse(go.name, out chargeID);
        if (!SystemData.m_DicChargeInfo.ContainsKey(chargeID))
        {
            return;
        }

        // The request is built with type 0 and the charge ID as its index, then sent through
        // AppInvoker. This handler does not refresh the card itself.
        CSMsgRequestActivityReward msg = new CSMsgRequestActivityReward();
        msg.m_ucType = 0;
        msg.m_ucIndex = (byte)chargeID;
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ACTIVITY_REWARD, args);
    }

    #endregion

    #region 奖励 
    /// <summary>
    /// 显示item
    /// </summary>
    /// <param name="item"></param>
    /// <param name="pos"></param>
    private void ShowReward(Dictionary<int, int> item, GameObject pos)
    {
        int i = 0;

        // A pooled item icon with no parent serves as the template. It gets a UIEquipPro, is
        // cloned once per entry at 100-unit spacing (the third item lands at x = 200), and is
        // destroyed at the end, so only the clones remain.
        GameObject bgObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        bgObj.AddComponent<UIEquipPro>();

        foreach (KeyValuePair<int, int> reward in item)
        {
           
            int itemId = reward.Key;
            int itemCount = reward.Value;

            GameObject tempObj = GameObject.Instantiate(bgObj) as GameObject;
            tempObj.SetActive(true);
            tempObj.transform.parent = pos.transform;
            tempObj.transform.localPosition = new Vector3(i * 100, 0, 0);
            tempObj.transform.localScale = Vector3.one;

            UIEquipPro itc = tempObj.GetComponent<UIEquipPro>();

            itc.SetItemPro(itemId);
            itc.ShowNum(itemCount);

            // itemId and tempObj are declared inside the loop, so each handler captures its own
            // item. Pressing opens the item tip and releasing closes it.
            UIEventListener.Get(tempObj).onPress = delegate(GameObject o,bool press)
            {
                if (press)
                {
                    ShowTip.Instance.Start(itemId , DescTipType.Item, tempObj.transform);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
            i++;
        }


        GameObject.Destroy(bgObj);
    }

    #endregion

    #region 月卡

    private TimeSpan GetMonthCardTime( byte m_ucIndex)
    {
       
        uint m_time = 0;
        // The card index picks the stored time: eCCI_S reads m_uiSMCTime, eCCI_A reads
        // m_uiBMCTime, and eCCI_B or any other index keeps 0.
        switch ((UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex)m_ucIndex)
        {
            case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_S:
                m_time = SystemData.m_uiSMCTime;
                break;
            case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_A:
                m_time = SystemData.m_uiBMCTime;
                break;
            case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_B:
                break;
            default:
                break;
        }

        // Returns server time in the server zone minus the converted card time. Callers negate the
        // result, so a positive -TotalSeconds means time is left.
        return CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(CTools.Instance().GetTimeEx(m_time));
    }

    private bool GetMonthCardGotFlag( byte m_ucIndex)
    {
        // The default is DAY_SMC, so eCCI_B and unknown indexes read the same flag as eCCI_S.
        S2CMsgActivity.ActDay m_day = S2CMsgActivity.ActDay.DAY_SMC;
        switch ((UnitySystemConf.SystemData.ChargeInfo.enumChargeCardIndex)m_ucIndex)
        {
            case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_S:
                m_day = S2CMsgActivity.ActDay.DAY_SMC;
                break;
            case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_A:
                m_day = S2CMsgActivity.ActDay.DAY_BMC;
                break;
            case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_B:
                break;
            default:
                break;
        }
        // Reads that day's bit from the daily activity byte array; true is treated as already
        // claimed.
        return CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, (ulong)m_day);
    }

    //是否有月卡可以领取
    public bool IsMonthCardRed()
    {
        bool bRet = false;
        foreach (KeyValuePair<byte, SystemData.ChargeInfo> temp in SystemData.m_DicChargeInfo)
        {
            if (temp.Value.m_ucType != 2)//充值时不是月卡,则不继续执行
            {
                continue;
            }


            TimeSpan dtime = GetMonthCardTime(temp.Value.m_ucIndex);
            bool bGetRewardFlag = GetMonthCardGotFlag(temp.Value.m_ucIndex);

            // Returns true on the first month card that has time left and an unclaimed reward. The
            // under-one-day check from AddRechargeInfo is not needed here, because that case
            // already requires the reward to be claimed.
            if (-dtime.TotalSeconds > 0 && !bGetRewardFlag )
            {
                bRet = true;
                break;
            }
        }

        return bRet;
    }
    #endregion

}
