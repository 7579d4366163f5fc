/*
 * Drives a paid turntable: each shot costs diamonds, spins a six-slot wheel to the amount won, and
 * at most six shots are allowed. Activation requests the current state from the server; SetData
 * stores that state and refreshes the labels. OnShoot checks cost, shot count, VIP level and the
 * CanSendMsg gate before sending a shoot request. RefData applies the result, deducting the cost
 * locally and starting the spin, and PlayEnd reopens the gate and shows the result overlay. Update
 * refreshes the countdown label about once per second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class CBusShotTurntable : UIBasePanel
{
    private UI_BusShotTurntableUI m_UIinfo;
    public GameObject m_UIView;

    public string EffectName1 = "common_ui_Turntable";
    private GameObject eff1 = null;

    /// <summary>
    /// Diamond cost of the next shot; RefData subtracts it from the balance and then replaces it
    /// with the server's next cost.
    /// </summary>
    private uint m_uiCurCostGold;
    /// <summary>
    /// Shots already taken, from 0 to 6; it picks the next shot's table row and the
    /// remaining-bullet count.
    /// </summary>
    private byte m_ucCurShootNum;
    /// <summary>
    /// Running net gain, accumulated as won minus cost in unsigned arithmetic and shown through an
    /// unchecked int cast.
    /// </summary>
    private uint m_uiTotalGetGold;
    private UILabel[] ulreward;
    private UISprite[] usrewardget;
    /// <summary>
    /// Blocks a second shoot request from the moment one is sent until PlayEnd finishes the spin.
    /// </summary>
    private bool CanSendMsg = true;
    private DateTime dt_End;
    public bool bIsInShoot;
    /// <summary>
    /// PlayEnd copies this into the player's diamond balance once the spin stops.
    /// </summary>
    public int nTempDamond;
    /// <summary>
    /// Amounts on the six wheel slots in order; the last entry is shown as the highest prize.
    /// </summary>
    public List<ushort> m_vecItems = new List<ushort>();
    private float fTimeTemp1s;

    public CBusShotTurntable(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    //界面显示时初始化要显示的数据
    public override void Active(object arg)
    {
        base.Active(arg);
        // Baseline for the one-second countdown tick in Update.
        fTimeTemp1s = Time.time;
    }
    protected override void ActiveComplete()
    {
        // Reopens the gate on every activation so that a panel closed mid-spin can shoot again.
        CanSendMsg = true;
        ReqShootInfo();
        base.ActiveComplete();
        ShowUI();
    }
    protected override void InitView()
    {
        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_BusShotTurntableUI>();

        ulreward = new UILabel[] { m_UIinfo.m_Label_reward1, m_UIinfo.m_Label_reward2, m_UIinfo.m_Label_reward3,
            m_UIinfo.m_Label_reward4, m_UIinfo.m_Label_reward5, m_UIinfo.m_Label_reward6 };

        usrewardget = new UISprite[] { m_UIinfo.m_Sprite_rewardget1, m_UIinfo.m_Sprite_rewardget2, m_UIinfo.m_Sprite_rewardget3, 
            m_UIinfo.m_Sprite_rewardget4, m_UIinfo.m_Sprite_rewardget5, m_UIinfo.m_Sprite_rewardget6 };

        for(byte k = 0; k < usrewardget.Length; k++)
            usrewardget[k].gameObject.SetActive(false);

        UIEventListener.Get(m_UIinfo.m_Button_Shot).onClick = this.OnShoot;
        UIEventListener.Get(m_UIinfo.m_Button_Confirm).onClick = this.OnConfirm;

        m_UIinfo.m_GameObject_BDbg.SetActive(false);

        dt_End = CTools.Instance().GetTimeCreate(2);
        CalTime1s();
    }
    void LoadAtlas()
    {
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward1, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward2, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward3, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward4, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward5, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_reward6, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Background_Shot, Enum_PrefabName.UI_Atlas_Act);
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_Bullt, Enum_PrefabName.UI_Atlas_Act);
    }
    private void OnShoot(GameObject go)
    {
        //客户端精确检测是否通过
        if (UnitySystemConf.SystemData.m_uiDamond < this.m_uiCurCostGold)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
            return;
        }
        // Looks up the table row for the next shot, number m_ucCurShootNum + 1; if the row is
        // missing, the shot is refused.
        CData_EctypeShoot_Element element = CData_EctypeShoot.GetInstance().GetValue_ByNumber(m_ucCurShootNum + 1);
        if(element.GetError())
        {
            return;
        }
        if(m_ucCurShootNum >= 6)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10203, null);
            return;
        }
        // The next shot's row sets the VIP level required for it.
        if(UnitySystemConf.SystemData.m_ucVipLv < element.m_VipLv)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 64, null);
            return;
        }
        if(CanSendMsg == false)
        {
            return;
        }
        
        else
        {
            // Closes the gate and starts loading the flash effect before the request is sent.
            CanSendMsg = false;
            Game.ResourceManager.Instance.AddTaskLoad(this.EffectName1, PlayEffStart1);
        }

        //发送请求
        CSMsgRequestActShoot msg = new CSMsgRequestActShoot();
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_ACT_SHOOT, msg);
    }
    private void PlayEffStart1(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        // The effect is spawned at the flash sprite's position, drawn in front of it and parented
        // to it.
        eff1 = UnityEngine.Object.Instantiate(obj, m_UIinfo.m_Sprite_FlashEffect.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff1, m_UIinfo.m_Sprite_FlashEffect);
        eff1.transform.parent = m_UIinfo.m_Sprite_FlashEffect.transform;
        eff1.transform.localScale = UnityEngine.Vector3.one;
    }
    private void ReqShootInfo()
    {
        CSMsgRequestActShootInfo msg = new CSMsgRequestActShootInfo();
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_ACT_SHOOT_INFO, msg);
    }
    private void OnConfirm(GameObject go)
    {
        m_UIinfo.m_GameObject_BDbg.SetActive(false);
        this.ShowUI();
        ShowVipLimit(m_ucCurShootNum);
    }
    public void PlayAnimation()
    {
        UIButton tmpButton = m_UIinfo.m_Button_Shot.GetComponent<UIButton>();
        if(tmpButton != null)
        {
            // The shot button stays disabled until ShowUI re-enables it.
            tmpButton.enabled = false;
        }

        TweenRotation tr = m_UIinfo.m_GameObject_Turntable.GetComponent<TweenRotation>();
        if(tr != null)
        {
            tr.ResetToBeginning();
            // Random.Range with ints excludes the upper bound, so the wheel makes 1 to 4 full
            // turns before landing on its slot, each slot being 60 degrees. Example: 3 turns to
            // slot 2 gives 1080 + 120 = 1200 degrees.
            int a = UnityEngine.Random.Range(1, 5);
            tr.to = new Vector3(0, 0, 360 * a + 60 * nCurIndexTurnTable);
            tr.PlayForward();
            tr.SetOnFinished(PlayEnd);
        }
    }
    private void PlayEnd()
    {
        m_UIinfo.m_GameObject_BDbg.SetActive(true);
        bIsInShoot = true;
        //修正返回时间慢后看不到钻石的最大数额
        UnitySystemConf.SystemData.m_uiDamond = (int)nTempDamond;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();

        TweenRotation tr = m_UIinfo.m_GameObject_Turntable.GetComponent<TweenRotation>();
        if (tr != null)
        {
            // Resets the wheel's rotation so that the next spin starts from zero.
            tr.transform.localRotation = Quaternion.identity;
        }
        // Only here is the gate reopened, so a new shot cannot be requested mid-spin.
        CanSendMsg = true;
        Mgr.UI.Active(FrameID.UI_GetGemEffPos, null, true, eUIPrioType.Prio_Default);
    }
    private int nCurIndexTurnTable;
    //界面被关闭时清除界面数据
    public override void DeActive()
    {
        base.DeActive();
    }

    //显示UI数据
    public void ShowUI()
    {
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).ShowShootTip(false);
        LoadAtlas();
        if (m_vecItems == null)
            return;
        // Fills only as many labels as both lists allow, so a shorter item list leaves the
        // remaining labels unchanged.
        for(int a = 0; a < m_vecItems.Count && a < ulreward.Length; a++)
        {
            ulreward[a].text = m_vecItems[a].ToString();
        }
        // A negative net wraps in the unsigned total, and the unchecked cast shows it as negative
        // again. Example: a total of 0, a win of 50 and a cost of 100 gives 4294967246, displayed
        // as -50.
        m_UIinfo.m_Label_DimandNum.text = unchecked((int)m_uiTotalGetGold).ToString();
        m_UIinfo.m_Label_BulltNum.text = (6 - m_ucCurShootNum).ToString();
        m_UIinfo.m_Label_OneCostNum.text = m_uiCurCostGold.ToString();
        m_UIinfo.m_Label_CostDiamondsNum.text = m_uiCurCostGold.ToString();
        m_UIinfo.m_Label_CostNum.text = m_uiCurCostGold.ToString();
        m_UIinfo.m_Label_LimitLv.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel < 1);
        if(m_vecItems.Count > 0)
        {
            m_UIinfo.m_Label_HightGetNum.text = m_vecItems[m_vecItems.Count - 1].ToString();
        }

        UIButton tmpButton = m_UIinfo.m_Button_Shot.GetComponent<UIButton>();
        if (tmpButton != null)
        {
            // The shot button is turned off once all six shots are used.
            tmpButton.enabled = !(m_ucCurShootNum == 6);
        }
    }
    public void RefData(uint uiGetDold, uint uiCurCostGold, List<ushort> vecItems)
    {
        //客户端模拟计算钻石数额
        UnitySystemConf.SystemData.m_uiDamond -= (int)m_uiCurCostGold;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
        bIsInShoot = true;

        m_ucCurShootNum++;
        // The slot index is searched in the list held before this call, because m_vecItems is
        // replaced two lines later; an amount that is not found maps to slot 0.
        nCurIndexTurnTable = GetTurnTableIndex((int)uiGetDold);
        m_uiTotalGetGold += uiGetDold - m_uiCurCostGold;
        m_vecItems = vecItems;
        m_uiCurCostGold = uiCurCostGold;
        m_UIinfo.m_Label_DiamondsNum.text = uiGetDold.ToString();
        this.PlayAnimation();

        UI_CityMainLogic.Instance().nCurShootTime = m_ucCurShootNum;
        // The shot count is saved per user under a key that appends the user id to a fixed prefix.
        string strJson = JsonHashIDs.HasShootNum;
        strJson += UnitySystemConf.SystemData.uID;
        PlayerPrefs.SetInt(strJson, m_ucCurShootNum);
    }
    void ShowVipLimit(Int32 nShootNo)
    {
        CData_EctypeShoot_Element _Element = CData_EctypeShoot.GetInstance().GetValue_ByNumber(nShootNo + 1);
        if (_Element.GetError())
        {
            return;
        }
        CData_AttributeName_Element dataAttributeName_Info = DataHelper.GetValue_ByIndex_AttributeName("NeedVIPLv");
        if (!dataAttributeName_Info.GetError())
        {
            m_UIinfo.m_Label_NeedVIP.text = SystemTextManager.ModifyString(dataAttributeName_Info.m_Name, "%d", new object[] { _Element.m_VipLv });
        }
        // The VIP requirement shows only when the next shot needs a higher VIP level than the
        // player has and shots remain.
        m_UIinfo.m_Label_NeedVIP.gameObject.SetActive((_Element.m_VipLv > UnitySystemConf.SystemData.m_ucVipLv) && !(m_ucCurShootNum == 6));
    }
    int GetTurnTableIndex(int nGetGold)
    {
        for (int nIndex = 0; nIndex < m_vecItems.Count; nIndex++)
        {
            if (m_vecItems[nIndex] == nGetGold)
            {
                return nIndex;
            }
        }
        return 0;
    }
    public void SetData(uint uiCurCostGold, byte ucCurShootNum, uint uiTotalGetGold, List<ushort> vecItems)
    {
        m_vecItems = vecItems;
        m_uiCurCostGold = uiCurCostGold;
        m_ucCurShootNum = ucCurShootNum;
        m_uiTotalGetGold = uiTotalGetGold;
        ShowUI();
        ShowVipLimit(m_ucCurShootNum);

        UI_CityMainLogic.Instance().nCurShootTime = m_ucCurShootNum;
        string strJson = JsonHashIDs.HasShootNum;
        strJson += UnitySystemConf.SystemData.uID;
        PlayerPrefs.SetInt(strJson, m_ucCurShootNum);
    }
    public void Close()
    {
        bIsInShoot = false;
        DeActive();
    }
    void CalTime1s()
    {
        // The time left is the end time minus the current server-zone time; negating the
        // difference makes it positive. Example: 1 h 5 min 7 s left gives 1:05:07, with minutes
        // and seconds padded to two digits.
        TimeSpan ts = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);
        string strTime = string.Empty;
        int nHour = (int)(-ts.TotalHours);
        int nMin = (int)(-ts.Minutes);
        int nSec = (int)(-ts.Seconds);
        strTime = nHour.ToString() + ":";
        if (nMin < 10)
        {
            strTime += "0" + nMin.ToString() + ":";
        }
        else
        {
            strTime += "" + nMin.ToString() + ":";
        }
        if (nSec < 10)
        {
            strTime += "0" + nSec.ToString() + "";
        }
        else
        {
            strTime += "" + nSec.ToString() + "";
        }
        m_UIinfo.m_Label_LastTimenNum.text = strTime;

        // When the countdown reaches zero and the exchange shop panel is open, the activity panel
        // is closed and the monthly sign-in is opened.
        if (nHour == 0 && nMin == 0 && nSec == 0)
        {
            if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
            {
                Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
                UI_CityMainLogic.Instance().OpenMonthSignin(null);
            }
        }
    }
    public override void Update()
    {
        // Ticks once more than a second has passed since the last tick, then resets the baseline.
        if (Time.time - fTimeTemp1s > 1.0f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }
}
