/*
 * Shows one mystery box slot from the PVP ladder screen and lets the player start its timer, open
 * it at once, shorten it with item 990, or go to a ladder match. SetInfo stores the slot index,
 * box ID and end time, and ShowUI reads them when ActiveComplete runs, so they must be set before
 * the panel is activated. While an end time is set, Update drives CalTime1s. CalTime1s refreshes
 * the countdown, the cost from RefMoney and the item count to use, and closes the panel once the
 * end time has passed. The box buttons send requests to the server and change no fields here.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_PVPCase_Dlg   : UIBasePanel
{
    public UI_PVPCaseUI m_UIInfo;
	


    private float fTimeTemp_1s;
    private bool bTimeStart = false;
    /// <summary>
    /// Server-time value at which the box opens. 0 means its timer has not been started, and ShowUI
    /// uses that to choose between the start button and the countdown.
    /// </summary>
    private uint m_uiMysteryEndTime;
    private int m_iMysteryOverplusTime = 0;
    private int m_nCurMysteryID;
    /// <summary>
    /// Slot index sent back to the server in the start-open and take-reward requests.
    /// </summary>
    private int m_nIndex;
    private GameObject MysteryBoxItem;
    /// <summary>
    /// How many of item 990 the use button consumes. CalTime1s computes it and
    /// UI_PVPCase_OnClick_Button_OpenNowGoods sends it.
    /// </summary>
    private int m_nUseNum = 0;

    public UI_PVPCase_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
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
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
        PlayAnimationOpen();
    }
    public override void RefreshView()
    {
        base.RefreshView();
    }
    public override void Update()
    {
        base.Update();
        // ShowUI sets bTimeStart only when an end time exists, so an unstarted box never runs the
        // countdown.
        if (bTimeStart && Time.time - fTimeTemp_1s > 1.0f)
        {
            CalTime1s();
        }
    }

    
    private void CalTime1s()
    {
        // The >= check keeps the uint subtraction below from wrapping. Once server time passes the
        // end time, the panel closes instead.
        if (m_uiMysteryEndTime >= CTools.Instance().GetSeverTime())
        {
            m_UIInfo.m_Label_CaseTime.text = CTools.Instance().GetCalTimeTextEx(m_uiMysteryEndTime, "HH:mm:ss");
            m_iMysteryOverplusTime = (int)(m_uiMysteryEndTime - CTools.Instance().GetSeverTime());

            RefMoney(m_iMysteryOverplusTime);
            // Integer division by 600, then the result is kept at least 1 and at most the bag
            // count. For example, 1500 remaining gives 2, 300 gives 0 which is raised to 1, and
            // with none in the bag the result is 0.
            m_nUseNum = m_iMysteryOverplusTime / 600;
            if (m_nUseNum <= 0)
            {
                m_nUseNum = 1;
            }
            if (m_nUseNum > StaticMethod.GetItemNumInBag(990))
            {
                m_nUseNum = StaticMethod.GetItemNumInBag(990);
            }
            m_UIInfo.m_Label_GoodsNumber.text = m_nUseNum.ToString();
        }
        else
        {
            DeActive();
        }
    }
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PVPCaseUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Go.gameObject).onClick = UI_PVPCase_OnClick_Button_Go;
        UIEventListener.Get(m_UIInfo.m_Button_Open.gameObject).onClick = UI_PVPCase_OnClick_Button_Open;
        UIEventListener.Get(m_UIInfo.m_Button_OpenNow.gameObject).onClick = UI_PVPCase_OnClick_Button_OpenNow;
        UIEventListener.Get(m_UIInfo.m_Button_OpenNowGoods.gameObject).onClick = UI_PVPCase_OnClick_Button_OpenNowGoods;
        UIEventListener.Get(m_UIInfo.m_Background_close.gameObject).onClick = OnBtnClose;
        SetScreenAdapt();
    }


    /// <summary>
    /// m_nUseNum is only refreshed by CalTime1s, so this sends whatever the last tick left, or 0 if
    /// no tick has run yet.
    /// </summary>
    void UI_PVPCase_OnClick_Button_OpenNowGoods(GameObject go)
    {
        C2SMsgUseItem stMsg = new C2SMsgUseItem();
        stMsg.m_ucHeroID = 0;
        stMsg.m_usUseCount = (ushort)m_nUseNum;
        stMsg.m_uiItemID = 990;
        object[] param = new object[] { stMsg};
        AppInvoker.CallServer((short)MessageKind.ID_C2S_USE_ITEM, param);
    }
    void OnBtnClose(GameObject go)
    {
        DeActive();
    }
    /// <summary>
    /// Closes this panel first, then sends a ladder match request with every field set to 0.
    /// </summary>
    void UI_PVPCase_OnClick_Button_Go(GameObject go)
    {
        DeActive();
        C2SMsgReqLadderMatch stMsgReqLadderMatch = new C2SMsgReqLadderMatch();
        stMsgReqLadderMatch.m_ucType = 0;
        stMsgReqLadderMatch.m_uiBattleRecordID = 0;
        stMsgReqLadderMatch.m_uiExaminerID = 0;
        object[] param = new object[] { stMsgReqLadderMatch };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_LADDER_MATCH, param);
    }
    void UI_PVPCase_OnClick_Button_Open(GameObject go)
    {
        // Reads the ladder panel's mystery list data, so that panel must already hold it. Starting
        // is requested only when this box has no timer yet and the list's open time has been
        // reached; otherwise message tip 14005 is shown.
        UI_PVPLadding_Dlg pvpData = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding);
        if (m_uiMysteryEndTime == 0 && pvpData.m_MysteryListData.m_uiOpenTime <= CTools.Instance().GetSeverTime()) //开始计时
        {
            SendMsg_StartOpenMystery();
        }
        else
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14005);
        }
    }
    void UI_PVPCase_OnClick_Button_OpenNow(GameObject go)
    {
        C2SMsgReqTakeMysteryReward stMsgTakeMysteryReward = new C2SMsgReqTakeMysteryReward();
        // The index is narrowed to a byte, and m_ucForceOpen = 1 asks for the reward without
        // waiting for the timer.
        stMsgTakeMysteryReward.m_ucIndex = (byte)m_nIndex;
        stMsgTakeMysteryReward.m_ucForceOpen = 1;
        object[] param = new object[] { stMsgTakeMysteryReward };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_TAKE_MYSTERYREWARD, param);
    }
    /// <summary>
    /// Only stores the values. ShowUI applies them, so call this before activation or call ShowUI
    /// afterwards.
    /// </summary>
    public void SetInfo(int nIndex, int nCurMysteryID, uint uiMysteryEndTime)
    {
        m_nIndex = nIndex;
        m_nCurMysteryID = nCurMysteryID;
        m_uiMysteryEndTime = uiMysteryEndTime;
    }


    public  void ShowUI()
    {
        bTimeStart = m_uiMysteryEndTime != 0;

        CData_MysteryBoxType_Element BoxData = CData_MysteryBoxType.GetInstance().GetValue_ByMysteryBoxID(m_nCurMysteryID);
        if (BoxData.GetError() == false)
        {
            CData_Item_Element _item = CData_Item.GetInstance().GetValue_ByItemID(BoxData.m_MysteryBoxItemID);
            if (_item.GetError() == false)
            {
                m_UIInfo.m_Label_CaseName.text = _item.m_ItemName;
            }
            // The label first shows the box's full open time, and CalTime1s replaces it with the
            // countdown once ticking starts.
            m_UIInfo.m_Label_CaseTime.text = CTools.Instance().GetTimeText_NoTimeZone(BoxData.m_BoxOpenNeedTime, "HH:mm:ss");
            if (m_uiMysteryEndTime == 0)    //开始若没计时，就用开始的需要时间
            {
                RefMoney(BoxData.m_BoxOpenNeedTime);
            }
            // The previous icon is destroyed before a new one is made, so repeated calls do not
            // stack icons under m_CaseIconPos.
            Object.Destroy(MysteryBoxItem);
            MysteryBoxItem = StaticMethod.CreateItemIcon(BoxData.m_MysteryBoxItemID, 1, m_UIInfo.m_CaseIconPos, Vector3.zero, 1f, true);
        }
        m_UIInfo.m_GameObject_NoCase.SetActive(m_nCurMysteryID == 0);
        m_UIInfo.m_GameObject_Case.SetActive(m_nCurMysteryID > 0);
        UI_PVPLadding_Dlg pvpData = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding);
        // bTimeing is true while the ladder list's open time is still in the future. It only
        // affects the repeat label, and only for a box whose own timer has not started.
        bool bTimeing = pvpData.m_MysteryListData.m_uiOpenTime > CTools.Instance().GetSeverTime();
        int nNowWinCount = (int)pvpData.m_MysteryListData.m_ucLadderWinCounter;
        m_UIInfo.m_Button_OpenNowGoods.gameObject.SetActive(m_uiMysteryEndTime != 0);
        RefNum();
        m_UIInfo.m_Label_CaseRepeat.gameObject.SetActive(m_uiMysteryEndTime == 0 ? bTimeing : false);
        m_UIInfo.m_Button_Open.SetActive(m_uiMysteryEndTime == 0);
        CData_AttributeName_Element _attributeData = CData_AttributeName.GetInstance().GetValue_ByIndex("CaseTip");
        if (_attributeData.GetError() == false)
        {
            // The tip shows wins remaining out of 3: with 1 win the formatted value is 2.
            m_UIInfo.m_Label_CaseTip.text = string.Format(_attributeData.m_Name, 3 - nNowWinCount);
        }
        // Shows the first nNowWinCount count sprites. For example, 2 wins lights indices 0 and 1
        // and hides the rest.
        for (int i = 0; i < m_UIInfo.m_Sprite_Count.Length; i++)
        {
            m_UIInfo.m_Sprite_Count[i].gameObject.SetActive(nNowWinCount > i);
        }
        // Counts occupied slots (nonzero IDs). With 4 filled and a win counter of exactly 2, the
        // full tip replaces the normal one.
        int n = 0;
        foreach (byte id in pvpData.m_MysteryListData.m_aucMysteryIDs)
        {
            if (id > 0)
                n++;
        }
        bool bFull = n == 4 && pvpData.m_MysteryListData.m_ucLadderWinCounter == 2;
        m_UIInfo.m_Label_CaseTip.gameObject.SetActive(!bFull);
        m_UIInfo.m_Label_CaseTipFull.gameObject.SetActive(bFull );
        m_UIInfo.m_Label_HaveMoney.text = StaticMethod.GetMoneyNumById(50).ToString();


        // The object names carry the IDs so that IconPress can parse them back.
        m_UIInfo.m_Sprite_Goods.name = "990";
        UIEventListener.Get(m_UIInfo.m_Sprite_Goods.gameObject).onPress = IconPress;

        m_UIInfo.m_Sprite_Money.name = "50";
        UIEventListener.Get(m_UIInfo.m_Sprite_Money.gameObject).onPress = IconPress;
    }

    /// <summary>
    /// A press opens the item tip for the ID parsed from the object's name, and a release closes
    /// it. A name that does not parse gives ID 0.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        int id = 0;
        int.TryParse(go.name, out id);
        if (bIsPress)
        {
            ShowTip.Instance.Start(id, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    public void RefNum()
    {
        m_UIInfo.m_Label_Goods.text = StaticMethod.GetItemNumInBag(990).ToString();
    }
    /// <summary>
    /// 发送指定战利品消息
    /// </summary>
    private void SendMsg_StartOpenMystery()
    {
        C2SMsgReqStartOpenMystery stStartOpenMystery = new C2SMsgReqStartOpenMystery();
        stStartOpenMystery.m_ucIndex = (byte)m_nIndex;
        object[] param = new object[] { stStartOpenMystery };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_STARTOPEN_MYSTERY, param);
    }
    /// <summary>
    /// 刷新魔石
    /// </summary>
    private void RefMoney(int nTime)
    {
        // Takes the diamond value of the first table entry, in the dictionary's enumeration order,
        // whose m_Time is at least nTime. For example, with entries of 600 then 1800 and nTime
        // 1000 it takes the 1800 entry. If no entry qualifies, the label shows 0.
        int nValue = 0;
        Dictionary<int, CData_MysteryTimeDiamond_Element> allData = CData_MysteryTimeDiamond.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_MysteryTimeDiamond_Element> eachItem in allData)
        {
            if (nTime <= eachItem.Value.m_Time)
            {
                nValue = eachItem.Value.m_Diamond;
                break;
            }

        }
        m_UIInfo.m_Label_Money.text = nValue.ToString();
    }

  
  
    private void PlayAnimationOpen()
    {
        // The title tween is optional; without a UITweener on the label nothing plays.
        UITweener tweenerIn = m_UIInfo.m_Label_ItemTitle.GetComponent<UITweener>();
        if (tweenerIn != null)
        {
            tweenerIn.PlayForward();
            tweenerIn.ResetToBeginning();
        }

    }
}
