/*
 * Runs a time-limited exchange shop; the shop ID passed to Active selects which table rows, buy
 * counts, name and end time are shown. When activation completes it plays the entry voice, starts
 * an asynchronous load of the shop model and builds the rows. Update then refreshes the countdown
 * about once a second. Each row shows the price, the reward item, the buy count against the limit
 * and the discount, and its exchange button sends a buy request keyed by shop ID and row position.
 * OnBtnGet remembers which row and label were used, so RefItemNum and RefItemNumUI can update them
 * later. When the countdown reaches the end, the shop list is reset and the activity panel closes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;

// 活动商店

internal class CBusExchangeShop : UIBasePanel
{
    #region    Menbers

    /// <summary>
    /// Number of rows added since the last rebuild; it is used to stack rows 146 units apart.
    /// </summary>
    private int m_nUIListInfoNum = 0;
    private UI_BusExchangeShopUI m_UIinfo = null;
    public GameObject m_UIView = null;

    /// <summary>
    /// Maps each row root to its table position; OnBtnGet scans it to find the pressed row's
    /// object.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each exchange button to its table position.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

    private static UI_BusExchangeShopInfoUI m_uiActInfo = null;
    /// <summary>
    /// Buy counts for the current shop, which ShowUI takes from SystemData.m_ActShopListInfo. While
    /// it holds no count list, every row count reads as 0.
    /// </summary>
    private UnitySystemConf.SystemData.ActShopInfo CurActShopInfo = new UnitySystemConf.SystemData.ActShopInfo();

    private int m_CurShopID;
    /// <summary>
    /// Position of the last row a buy was requested for; it stays -1 until OnBtnGet runs.
    /// </summary>
    private int m_CurShopItemIndex = -1;
    /// <summary>
    /// Time.time of the last countdown update.
    /// </summary>
    private float fTimeTemp1s = 0;
    /// <summary>
    /// Limits the end-of-shop handling in CalTime1s to one run per activation.
    /// </summary>
    private bool m_bEndReset = false;
    /// <summary>
    /// End time of the current shop, which CalTime1s compares against the server-zone time.
    /// </summary>
    private DateTime dt_End;
    private string strDay = string.Empty;
    private string strHour = string.Empty;
    private bool m_bdiamond = true;

    /// <summary>
    /// Count label of the row last bought from; OnBtnGet sets it and RefItemNumUI writes to it.
    /// </summary>
    private GameObject CurItemNumUI = null;

    public GameObject ShopGirl;        //商品展示模型
    public RoleAnimation shopGirlAnimation;    //商品展示模型动作

    /// <summary>
    /// Clip names handed to RoleAnimation.SetShopGirlAnim once the model is ready.
    /// </summary>
    public string enterAni = "shop_welcome";             //对话Ani
    public string idleAni = "shop_standby";           //待机Ani
    public string specialIdleAni = "shop_standby_special";   //待机Ani(特色)
    public string buyAni = "shop_thank";          //购买商品Ani

    public string entershopAudio = "shopgirl_v1";        //进入商城语音
    public string buydiamandAudio = "shopgirl_v2";        //购买钻石类商品语音
    public string buygoldAudio = "shopgirl_v3";        //购买金币类商品语音
    public string refreshshopAudio = "shopgirl_v4";        //刷新商城语音
    /// <summary>
    /// Voice object from the last purchase voice. PlayBuySucAni starts a new voice only when this
    /// is null, which Unity's comparison also reports once the object has been destroyed.
    /// </summary>
    public GameObject ObjMusic = null;         //记录商城音乐
    public System.Random ro = new System.Random();  //随机数
    #endregion

    //  function: -----
    public CBusExchangeShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        
    }
    public override void Active(System.Object arg)
    {
        // The argument must be a boxed int shop ID; anything else throws before the base
        // activation runs.
        m_CurShopID = (int)arg;
        base.Active(arg);
        //刷新倒计时
        fTimeTemp1s = Time.time;
        m_bEndReset = false;
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        MusicPlayer.StartPlayMusic(entershopAudio,false,1f,true);       //播放对话语音
        // The model loads asynchronously and arrives through CreateShopModel, so the rows are
        // built before the model exists.
        Game.ResourceManager.Instance.AddTaskLoad("shop_girl", CreateShopModel);    //加载模型
        ShowUI();
    }
    //  functions: ---
    protected override void InitView()
    {
        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_BusExchangeShopUI>();
        m_UIinfo.transform.localPosition = new Vector3(16, 5, 0);
        UIEventListener.Get(m_UIinfo.m_Button_Closeshop).onClick = OnBtnClose;

        // The unit texts come from the attribute name table and stay empty if a key is missing.
        CData_AttributeName_Element tmpAttrNam = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!tmpAttrNam.GetError())
            this.strDay = tmpAttrNam.m_Name;

        tmpAttrNam = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
        if (!tmpAttrNam.GetError())
            this.strHour = tmpAttrNam.m_Name;

        SetScreenAdapt();
    }

    private bool   bInitScreenAdapt = false;  
    private Vector3 m_TopTitleVec3;     
    public override void SetScreenAdapt()
    {
        if( m_UIinfo == null )
        {
            return;
        }

        ScreenAdapt ScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Nothing is moved when the screen uses the camera field of view without full screen.
        if(!ScreenAdapt.m_bUseFullScreen && ScreenAdapt.m_bUseCameraFov )
        {
            return;
        }

        // The title's original position is cached once, so each call adds m_fAdaptDeltaY to that
        // position rather than to the last result. With y 300 and a delta of 20 it stays at 320 on
        // every call.
        if( bInitScreenAdapt == false )
        {
            bInitScreenAdapt    =   true;                      
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition; 
        }

        float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + ScreenAdapt.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    //  callback: regist in InitView()---
    private void OnBtnClose(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        // The loaded model is destroyed on close, and the next activation loads a new one.
        UnityEngine.Object.Destroy(ShopGirl);
        base.DeActive();
    }

    public void ShowUI()
    {
        // The end time and countdown are set first, so the label is correct before the rows are
        // built.
        dt_End = CTools.Instance().GetTimeForActShop_End(m_CurShopID);
        CalTime1s();

        // Takes the first entry with the current shop ID; if none matches, CurActShopInfo keeps
        // whatever it held before.
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
        {
            if (m_CurShopID == UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID)
            {
                CurActShopInfo = UnitySystemConf.SystemData.m_ActShopListInfo[i];
                break;
            }
        }
        ShowBusActInfos();

        // The name and description come from the open-time table and keep their old text when the
        // shop type has no entry there.
        CData_ShopActiveOpenTime_Element val = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(m_CurShopID);
        if (!val.GetError())
        {
            m_UIinfo.m_Label_ShopDec.text = val.m_ShopDis;
            m_UIinfo.m_Label_ShopName.text = val.m_ShopName;
        }
    }

    public void PlayBuySucAni()
    {
        shopGirlAnimation.PlayShopBuyOKAni();

        //随机播放买钻石     买金币的语音
        int nRand = ro.Next(0, 100);
        if (nRand % 2 == 0)
        {
            if (!string.IsNullOrEmpty(buydiamandAudio))
            {
                if (ObjMusic == null)
                {
                    ObjMusic = MusicPlayer.StartPlayMusic(buydiamandAudio,false,1f,true);       //播放对话语音
                }
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(buygoldAudio))
            {
                if (ObjMusic == null)
                {
                    ObjMusic = MusicPlayer.StartPlayMusic(buygoldAudio,false,1f,true);      //播放对话语音
                }
            }
        }
    }

    public void ShowBusActInfos()
    {
        // Old rows are removed first, so positions and dictionaries reflect only this shop.
        ClearUIListInfos();
        m_nUIListInfoNum = 0;
        Dictionary<int, CData_ShopActiveItem_Element> m_BusActDayInfos = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(m_CurShopID);
        // Each entry's m_Position serves both as the row key and as the index into the buy count
        // list.
        foreach (CData_ShopActiveItem_Element val in m_BusActDayInfos.Values)
        {
            AddUIListInfo(val.m_Position);
        }
    }

    //检测是否可领取
    public bool IsCanGetReward()
    {
        bool ret = false;
        Dictionary<int, CData_ShopActiveItem_Element> m_BusActDayInfos = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(m_CurShopID);
        foreach (CData_ShopActiveItem_Element val in m_BusActDayInfos.Values)
        {
            AddUIListInfo(val.m_Position);
        }

        return ret;
    }

    private void AddUIListInfo(int nSlkID)
    {

        CData_ShopActiveItem_Element val = CData_ShopActiveItem.GetInstance().GetValue_ByShopTypeAndPosition(m_CurShopID, nSlkID);
        // A position with no entry adds no row and does not advance the counter.
        if (val.GetError()) return;

        GameObject m_UIPrizeInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusExchangeShopInfo);
        m_uiActInfo = m_UIPrizeInfo.GetComponent<UI_BusExchangeShopInfoUI>();
        m_UIPrizeInfo.transform.parent = m_UIinfo.m_Panel.transform;
        m_UIPrizeInfo.transform.localScale = Vector3.one;
        // The first row sits at y 35, the next at -111, then -257.
        m_UIPrizeInfo.transform.localPosition = new Vector3(0, 35 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        m_UIPrizeInfo.SetActive(true);

        int tmpCurCount = 0;
        // The count is 0 when the shop has no count list or the list is shorter than the position.
        if (CurActShopInfo.m_BuyCnt != null && nSlkID < CurActShopInfo.m_BuyCnt.Count)
            tmpCurCount = CurActShopInfo.m_BuyCnt[nSlkID];

        int tmpMaxCount = 0;
        {
            tmpMaxCount = val.m_BuyLimite;
            // Both count labels get the same bought/limit text, for example 2/5; which one is
            // visible depends on the all-server limit below.
            m_uiActInfo.m_Label_ConditionNum.text = tmpCurCount.ToString() + "/" + tmpMaxCount;
            m_uiActInfo.m_Label_lackNum.text = tmpCurCount.ToString() + "/" + tmpMaxCount;
        }

        // Rows with an all-server limit show the condition pair and rows without one show the lack
        // pair; OnBtnGet chooses the label to update by the same test.
        m_uiActInfo.m_Label_RewardCondition.gameObject.SetActive(val.m_BuyLimteAllServer > 0);
        m_uiActInfo.m_Label_Rewardlack.gameObject.SetActive(0 == val.m_BuyLimteAllServer);
        m_uiActInfo.m_Label_ConditionNum.gameObject.SetActive(val.m_BuyLimteAllServer > 0);
        m_uiActInfo.m_Label_lackNum.gameObject.SetActive(0 == val.m_BuyLimteAllServer);
        
        // Exchange shows while the bought count is under the limit and exhausted shows when it
        // equals the limit, so 5/5 shows exhausted; a count above the limit shows neither.
        m_uiActInfo.m_Button_exchange.SetActive(tmpCurCount < tmpMaxCount);
        m_uiActInfo.m_Button_exhausted.SetActive(tmpMaxCount == tmpCurCount);
        
        // m_Discount is read as a percentage: 80 shows 8 when the language ID is 6 and -20%
        // otherwise. A value of 100 hides the discount sprite.
        m_uiActInfo.m_Label_DiscountNum.text = (val.m_Discount / 10f).ToString();
        bool tEnglish = 6 == CLanguage.m_CurLanguageID;
        if( !tEnglish )
        {
            m_uiActInfo.m_Label_DiscountNum.text = (-(100 - val.m_Discount)).ToString() + "%";
        }

        m_uiActInfo.m_Label_Discount.gameObject.SetActive(tEnglish);
        m_uiActInfo.m_Sprite_Discount.gameObject.SetActive( val.m_Discount != 100);

        m_GetAllActInfos.Add(m_UIPrizeInfo, nSlkID);

        //币种配置
        UIEventListener.Get(m_uiActInfo.m_Button_exchange).onClick = OnBtnGet;
        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_exchange, nSlkID);

        GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        icon.transform.parent = m_uiActInfo.m_ExchangeItem.transform;
        float size = 0.9f;
        icon.transform.localScale = new Vector3(size, size, size);
        icon.transform.localPosition = new Vector3(0, 0, 0);
        icon.SetActive(true);
        icon.AddComponent<UIEquipPro>().SetItemPro(val.m_MoneyID);
        icon.GetComponent<UIEquipPro>().ShowNum(val.m_MoneyNum, true);
        icon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(val.m_MoneyID).m_ItemName;
        UIEventListener.Get(icon).onPress = IconPress;

        //是否可买
        bool bCanBuy = true;

        // GetGetMoney maps the price item to a currency. Money_ID_None means an ordinary item
        // counted in the bag, and any other currency leaves bCanBuy true.
        MoneyID moneyid = CTools.Instance().GetGetMoney(val.m_MoneyID);
        switch (moneyid)
        {
            case MoneyID.Money_ID_None:
                int nCnt = StaticMethod.GetItemNumInBag(val.m_MoneyID);
                bCanBuy = nCnt >= val.m_MoneyNum;
                break;
            case MoneyID.Money_ID_Gold:
                bCanBuy = UnitySystemConf.SystemData.m_uiGold >= val.m_MoneyNum;
                break;
            case MoneyID.Money_ID_Diamond:
                bCanBuy = UnitySystemConf.SystemData.m_uiDamond >= val.m_MoneyNum;
                break;
            default:
                break;
        }
        
        UISprite sprite = icon.GetComponent<UISprite>();
        if( sprite != null )
        {
            // The icon is white when affordable and black otherwise.
            sprite.color = bCanBuy ? Color.white : Color.black;
        }


        //item============
        Dictionary<int, int> m_MailItemsInfo = new Dictionary<int, int>();
        // Holds a single reward item; an item ID of 0 means no reward icon is created.
        m_MailItemsInfo.Add(val.m_ItemID, val.m_ItemNum);

        int x = 0;

        foreach (var item in m_MailItemsInfo)
        {
            if (item.Key != 0)
            {
                GameObject icon1 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                icon1.transform.parent = m_uiActInfo.m_Item.transform;
                float size1 = 0.9f;
                icon1.transform.localScale = new Vector3(size1, size1, size1);
                icon1.transform.localPosition = new Vector3(icon1.transform.position.x + 100 * x, icon1.transform.position.y, 0);
                icon1.SetActive(true);
                icon1.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                icon1.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
                icon1.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;

                UIEventListener.Get(icon1).onPress = IconPress;
                x++;
            }
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void RefItemNumUI()
    {
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
        {
            if (m_CurShopID == UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID)
            {
                // OnBtnGet must already have set CurItemNumUI. The label text becomes the bare
                // stored count at m_CurShopItemIndex. Nothing changes when the index is out of
                // range or no entry matches the shop.
                UILabel label = CurItemNumUI.GetComponent<UILabel>();
                if (label != null
                 && m_CurShopItemIndex >= 0
                 && m_CurShopItemIndex < UnitySystemConf.SystemData.m_ActShopListInfo[i].m_BuyCnt.Count)
                {
                    label.text = UnitySystemConf.SystemData.m_ActShopListInfo[i].m_BuyCnt[m_CurShopItemIndex].ToString();
                }
                break;
            }
        }
    }

    public void RefItemNum()
    {
        // Adds one to the current shop's count at m_CurShopItemIndex when a count list exists.
        if (CurActShopInfo.m_BuyCnt != null)
            CurActShopInfo.m_BuyCnt[m_CurShopItemIndex]++;
    }
    //领取活动奖励
    public void OnBtnGet(GameObject go)
    {
        int nSlkId = m_GetAllActBtnInfos[go];

        // Remembered so that RefItemNum and RefItemNumUI later update this row.
        m_CurShopItemIndex = nSlkId;

        foreach (KeyValuePair<GameObject, int> pair in m_GetAllActInfos)
        {

            if (nSlkId == pair.Value)
            {
                CData_ShopActiveItem_Element val = CData_ShopActiveItem.GetInstance().GetValue_ByShopTypeAndPosition(m_CurShopID, nSlkId);
                if (val.GetError()) 
                    break;

                // Item ID 50 sets m_bdiamond. A diamond balance below the price opens the confirm
                // message with NotEnougMoney and sends no request; other currencies are not
                // checked here.
                m_bdiamond = val.m_MoneyID == 50;
                if (m_bdiamond && val.m_MoneyNum > UnitySystemConf.SystemData.m_uiDamond)
                {
                    Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney );
                    return;
                }

                // Takes whichever count label AddUIListInfo made visible for this row, found by
                // its child path under m_uipos.
                if (val.m_BuyLimteAllServer > 0)
                {
                    GameObject thisUI = pair.Key.transform.FindChild("m_uipos").FindChild("m_Label_ConditionNum").gameObject;
                    if (thisUI != null)
                    {
                        CurItemNumUI = thisUI;
                    }
                }
                else
                {
                    GameObject thisUI = pair.Key.transform.FindChild("m_uipos").FindChild("m_Label_lackNum").gameObject;
                    if (thisUI != null)
                    {
                        CurItemNumUI = thisUI;
                    }
                }

                // The shop ID and row position are sent as bytes.
                CSMsgRequestBuyActShop req = new CSMsgRequestBuyActShop();
                req.m_ucShopID = (byte)m_CurShopID;
                req.m_ucIndex = (byte)nSlkId;
                object[] parm = new object[] { req };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_ACT_SHOP, parm);
                break;
            }
        }
    }

    /// <summary>
    /// CalTime1s sends shop ID 0 through this after the shop ends.
    /// </summary>
    public void SendGetActShopInfo(int nShopType)
    {
        CSMsgRequestActShopInfo msg = new CSMsgRequestActShopInfo();
        msg.m_ucShopID = (byte)nShopType;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ACT_SHOP_INFO, param);
    }

    public void ClearUIListInfos()
    {
        foreach (GameObject obj in m_GetAllActInfos.Keys)
            GameObject.Destroy(obj);
        // Row objects are destroyed first, then both maps are cleared, so buttons from old rows no
        // longer map to positions.
        m_GetAllActInfos.Clear();
        m_GetAllActBtnInfos.Clear();
    }

    public void Close()
    {
        DeActive();
    }

    private void CreateShopModel(UnityEngine.Object Obj)
    {
        // A failed load leaves the current model as it is.
        if (Obj == null)
        {
            return;
        }

        // Any earlier model is removed so that repeated loads do not leave two.
        UnityEngine.Object.Destroy(ShopGirl);

        ShopGirl = UnityEngine.Object.Instantiate(Obj) as GameObject;
        int layer = LayerMask.NameToLayer("GameUI");

        // The model is moved to the GameUI layer and reset under the model anchor so it sits in
        // the panel's view.
        ComFunc.ChangeLayer(ShopGirl, false, layer);
        ShopGirl.transform.parent = m_UIinfo.m_GameObject_ModelPos.transform;
        ShopGirl.transform.localPosition = Vector3.zero;
        ShopGirl.transform.localEulerAngles = Vector3.zero;
        ShopGirl.transform.localScale = Vector3.one;

        // The special standby clip starts looping at once when the model has it and it is not
        // already playing.
        if (ShopGirl.animation && ShopGirl.animation["shop_standby_special"])
        {
            if (!ShopGirl.animation.IsPlaying("shop_standby_special"))
            {
                ShopGirl.animation.wrapMode = WrapMode.Loop;
                ShopGirl.animation.Play("shop_standby_special", PlayMode.StopAll);
            }
        }

        if (ShopGirl)
        {
            // Unity's null check also treats a component on a destroyed model as null, so each new
            // model gets its own RoleAnimation.
            if (shopGirlAnimation == null)
            {
            shopGirlAnimation = ShopGirl.AddComponent<RoleAnimation>();
            }
            shopGirlAnimation.SetShopGirlAnim(enterAni, idleAni, specialIdleAni, buyAni);
        }
    }

    void CalTime1s()
    {
        DateTime ServerDateTimeZone = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        // ts is now minus the end, which is negative while time remains, so its negated parts give
        // the remaining time. With 1 day, 2 h, 3 min and 4 s left, the label reads 1, the day
        // text, then 02:03:04.
        TimeSpan ts = ServerDateTimeZone.Subtract(dt_End);

        string strTemp = string.Empty;
        int hour = -ts.Hours;
        int min = -ts.Minutes;
        int sec = -ts.Seconds;
        int day = -ts.Days;

        // A positive seconds part means the end has passed, so the label shows 0.
        if (sec < 0)        //特殊情况
        {
            strTemp = "0";
        }
        // The text is built only while time remains, and single-digit parts get a leading zero.
        if (day >= 0 && -ts.TotalSeconds >= 0)
        {
            if (-ts.Days > 0)
            {
                strTemp = (-ts.Days) + " " + strDay + " ";
            }

            if (hour < 10) strTemp += "0" + hour + ":";
            else strTemp += hour + ":";

            if (min < 10) strTemp += "0" + min + ":";
            else strTemp += min + ":";

            if (sec < 10) strTemp += "0" + sec;
            else strTemp += "" + sec;

        }

        m_UIinfo.m_Label_LastTimeNum.text = strTemp;

        // Once the end is reached, the shop list is cleared, the list is asked for again with shop 0,
        // and the activity closes.
        if (ts.TotalSeconds >= 0 && !m_bEndReset)
        {
            m_bEndReset = true;
            UnitySystemConf.SystemData.m_ActShopListInfo.Clear();
            Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0);
            Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
            UI_CityMainLogic.Instance().OpenMonthSignin(null);
        }
    }

    public override void Update()
    {
        // Seconds since the last tick. After a 1.2 s gap the countdown updates and the timer
        // restarts from now, so ticks come a little more than one second apart.
        float tmpVal = Time.time - fTimeTemp1s;
        if (tmpVal > 1f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }
}
