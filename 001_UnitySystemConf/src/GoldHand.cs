/*
 * Runs a panel where the player spends diamonds for gold, either one use at a time or a whole turn
 * of uses at once, with a per-VIP-level cap on total uses. Creat reads the gold table to size a
 * turn and its total cost, then Show refreshes the labels from the shared use count in
 * SystemGlobal.m_activity.m_ucHandGoldCount and binds the buttons. The button handlers check
 * diamonds and the VIP cap, then either send use type 0 to the server or open a confirmation for a
 * full turn; SendGetOneTurnMsg sends use type 1. Successful replies reach GetGold_ReceiveEvent,
 * which raises the shared count, refreshes the panel, appends a history row and updates task type
 * 4.
 */
using System.Collections.Generic;
using UnityEngine;

internal class GoldHand : UIBasePanel
{
    /// <summary>
    /// Uses per turn; the default of 10 is replaced by the number of gold-table rows in
    /// InitGoldHandValue.
    /// </summary>
    private int m_nOneGoldhandMaxNum = 10;
    /// <summary>
    /// Key for the next history row; it grows by one per row and is reset to 0 by Close.
    /// </summary>
    private int m_nGoldHandHistoryNum;
    /// <summary>
    /// Turn number set in InitGoldHandValue; AddGoldHandHistory raises it to m_nGoldHandTurnNumNew,
    /// which Show sets.
    /// </summary>
    private int m_nGoldHandTurnNumOld;
    private int m_nGoldHandTurnNumNew;
    /// <summary>
    /// Cost and gold of a full turn; the 750 defaults are kept only when the table sums to zero.
    /// </summary>
    private int m_nOneTurnGoldhandMaxNeedDiamonds = 750;
    private int m_nOneTurnGoldhandMaxGetMoney = 750;
    /// <summary>
    /// Set in Creat to the number of VIP rows minus one.
    /// </summary>
    private int nVIPMax = 12;
    public static GoldHand goldhand;
    private UI_GetGoldHandUI m_GetGoldHandInfo;
    /// <summary>
    /// Static, and overwritten by each AddGoldHandHistory, so it holds the component of the latest
    /// history row.
    /// </summary>
    private static UI_GetGoldInfoUI m_uiGoldHandInfo;
    /// <summary>
    /// InfoSort places rows in this dictionary's enumeration order.
    /// </summary>
    public Dictionary<int, GameObject> m_GetGoldHandHistoryInfos = new Dictionary<int, GameObject>();
    public GameObject mUI_GetGoldHand;
    public int nGoldHandCount;

    /// <summary>
    /// Stores the new panel in the static field so Instance returns it instead of building a second
    /// one.
    /// </summary>
    public GoldHand(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        goldhand = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat runs before base.ActiveComplete, so labels, buttons and the progress bar are
        // filled first; the frame is then placed at z -2000.
        this.Creat();
        base.ActiveComplete();
        base.frameObj.transform.localPosition = new Vector3(0f, 0f, -2000f);
    }

    public void AddGoldHandHistory(byte nType, uint uiMoney, byte ucMulitple)
    {
        string critSpriteName = "GetGoldProbability%d";
        GameObject historyInfoObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GoldHandInfo, null);
        m_uiGoldHandInfo = historyInfoObj.GetComponent<UI_GetGoldInfoUI>();
        historyInfoObj.transform.parent = this.m_GetGoldHandInfo.m_Panel_history.transform;
        historyInfoObj.transform.localScale = Vector3.one;
        this.m_nGoldHandHistoryNum++;
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        int needDiamonds = 0;
        // The shared count has already been raised by GetGold_ReceiveEvent, so the remainder is
        // the index of the use just made, with 0 meaning the last one; with 10 per turn and a
        // count of 20 this gives 10.
        int timeID = this.nGoldHandCount % this.m_nOneGoldhandMaxNum;
        if (timeID == 0)
        {
            timeID = this.m_nOneGoldhandMaxNum;
        }
        if (nType == 0)
        {
            needDiamonds = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_NeedDiamonds;
            m_uiGoldHandInfo.m_Sprite_hiscrit.gameObject.SetActive(true);
            if (this.m_nGoldHandTurnNumNew > this.m_nGoldHandTurnNumOld)
            {
                this.m_nGoldHandTurnNumOld = this.m_nGoldHandTurnNumNew;
            }
        }
        else
        {
            needDiamonds = this.m_nOneTurnGoldhandMaxNeedDiamonds;
            // For a full turn the multiplier is derived from the gold received by integer
            // division, e.g. 1500 / 750 = 2.
            ucMulitple = (byte)(uiMoney / this.m_nOneTurnGoldhandMaxGetMoney);
        }
        // The "%d" marker is swapped by plain string replacement, not by formatting.
        critSpriteName = critSpriteName.Replace("%d", ucMulitple.ToString());
        m_uiGoldHandInfo.m_Sprite_hiscrit.spriteName = critSpriteName;
        m_uiGoldHandInfo.m_Label_hiscrits.text = "";
        // If the text lookup reports an error, the label stays empty and no floating crit number
        // is shown.
        string critTextKey = "LordRankExpAddCrit" + ucMulitple.ToString();
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName(critTextKey);
        if (!element.GetError())
        {
            m_uiGoldHandInfo.m_Label_hiscrits.text = element.m_Name;
            UINumber.CreatUINumberCritEx(this.m_GetGoldHandInfo.m_Sprite_showtext.transform, element.m_Name);
        }
        this.m_GetGoldHandInfo.m_Sprite_crit.spriteName = critSpriteName;
        m_uiGoldHandInfo.m_Label_hisdiamon.text = needDiamonds.ToString();
        m_uiGoldHandInfo.m_Label_hisgold.text = uiMoney.ToString();
        historyInfoObj.SetActive(true);
        // Keys stay unique because the counter and the dictionary are only reset together in
        // Close; Add would throw on a repeated key.
        this.m_GetGoldHandHistoryInfos.Add(this.m_nGoldHandHistoryNum, historyInfoObj);
        this.InfoSort();
    }

    /// <summary>
    /// Destroys the row objects before emptying the dictionary; the row counter is reset separately
    /// by Close.
    /// </summary>
    public void ClearGoldHandHistoryInfos()
    {
        foreach (GameObject historyInfoObj in this.m_GetGoldHandHistoryInfos.Values)
        {
            Object.Destroy(historyInfoObj);
        }
        this.m_GetGoldHandHistoryInfos.Clear();
    }

    public void Close(GameObject go)
    {
        this.DeActive();
        this.m_nGoldHandHistoryNum = 0;
        this.ClearGoldHandHistoryInfos();
    }

    public void Creat()
    {
        // Component lookups happen only on first creation; every call still reloads table values
        // and refreshes the display.
        if (!base.BeCreate)
        {
            this.mUI_GetGoldHand = base.FrameObj;
            this.m_GetGoldHandInfo = this.mUI_GetGoldHand.GetComponent<UI_GetGoldHandUI>();
            this.nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        }
        this.InitGoldHandValue();
        this.Show(1);
        this.PlayEffect(0);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void GetGold_ReceiveEvent(S2CMsgUseHandGoldRet msg)
    {
        S2CMsgUseHandGoldRet.RetType ucRet = (S2CMsgUseHandGoldRet.RetType) msg.m_ucRet;
        // Replies other than success change nothing.
        if (ucRet == S2CMsgUseHandGoldRet.RetType.Ret_Success)
        {
            if (msg.m_ucUseTyp == 0)
            {
                SystemGlobal.m_activity.m_ucHandGoldCount = (byte)(SystemGlobal.m_activity.m_ucHandGoldCount + 1);
                // Adding a full turn leaves count modulo turn size unchanged, so only the single
                // use refreshes the progress bar.
                this.Show(1);
                this.PlayEffect(0);
            }
            else if (1 == msg.m_ucUseTyp)
            {
                SystemGlobal.m_activity.m_ucHandGoldCount = (byte)(SystemGlobal.m_activity.m_ucHandGoldCount + this.m_nOneGoldhandMaxNum);
                this.Show(1);
            }
            // Runs after the count was raised and Show ran, so the history row and the turn
            // numbers use the new count.
            this.AddGoldHandHistory(msg.m_ucUseTyp, msg.m_uiMoneyNum, msg.m_ucMulitple);
            TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            int[] type = new int[] { 4 };
            // Task type 4 gets the new total use count as its goal value; the task list is only
            // re-sorted when that frame is active.
            int[] goalValue = new int[] { SystemGlobal.m_activity.m_ucHandGoldCount };
            taskFrame.RefreshTask(type, goalValue, false);
            if (taskFrame.Actived)
            {
                taskFrame.TaskSort();
            }
        }
    }

    public void InfoSort()
    {
        int rowIndex = 0;
        // Up to three rows are laid out top down at y 18, -22 and -62.
        if (this.m_nGoldHandHistoryNum <= 3)
        {
            foreach (KeyValuePair<int, GameObject> pair in this.m_GetGoldHandHistoryInfos)
            {
                pair.Value.transform.localPosition = new Vector3(3f, 18f - (rowIndex * 40), 0f);
                rowIndex++;
            }
        }
        else
        {
            foreach (KeyValuePair<int, GameObject> historyInfo in this.m_GetGoldHandHistoryInfos)
            {
                // With more rows, y = (N - i - 2) * 40 - 12; for N = 5 the first row is at 108 and
                // the fifth at -52, each 40 apart.
                historyInfo.Value.transform.localPosition = new Vector3(3f, (this.m_nGoldHandHistoryNum - rowIndex - 2) * 40 - 12, 0f);
                rowIndex++;
            }
        }
    }

    public void InitGoldHandValue()
    {
        int turnNeedDiamonds = 0;
        int turnGetMoney = 0;
        int turnTimes = 0;
        Dictionary<int, CData_GetGold_Element> all = CData_GetGold.GetInstance().GetAll();
        // Sums every row: its diamond cost, its minimum gold and one for the row count, giving a
        // full turn's cost, gold and size.
        foreach (CData_GetGold_Element element in all.Values)
        {
            turnNeedDiamonds += element.m_NeedDiamonds;
            turnGetMoney += element.m_GetGoldMin;
            turnTimes++;
        }
        if (turnNeedDiamonds != 0)
        {
            this.m_nOneTurnGoldhandMaxNeedDiamonds = turnNeedDiamonds;
        }
        if (turnGetMoney != 0)
        {
            this.m_nOneTurnGoldhandMaxGetMoney = turnGetMoney;
        }
        // Keeping the default on an empty table also keeps the divisions by the turn size from
        // using zero.
        if (turnTimes != 0)
        {
            this.m_nOneGoldhandMaxNum = turnTimes;
        }
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        // Turns are numbered from 1, e.g. count 13 with 10 per turn gives turn 2.
        int turnNum = (this.nGoldHandCount / this.m_nOneGoldhandMaxNum) + 1;
        this.m_nGoldHandTurnNumOld = turnNum;
    }

    public static GoldHand Instance()
    {
        if (goldhand == null)
        {
            // Created lazily on first call with the gold-hand frame and prefab.
            goldhand = new GoldHand(FrameID.FRAME_GOLDHAND, Enum_PrefabName.UI_GetGoldHandEx, eUIPrioType.Prio_Default);
        }
        return goldhand;
    }

    public void OnBtnGetOneTime(GameObject go)
    {
        // The cap on total uses comes from the player's VIP row.
        int maxTimes = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime;
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        // Cost of the next use comes from its one-based position within the current turn, e.g.
        // count 13 with 10 per turn gives row 4.
        int timeID = (this.nGoldHandCount % this.m_nOneGoldhandMaxNum) + 1;
        if (timeID > this.m_nOneGoldhandMaxNum)
        {
            timeID = 1;
        }
        int needDiamonds = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_NeedDiamonds;
        // Diamonds are checked before the use cap, so a player short of both sees only the
        // recharge prompt.
        if (UnitySystemConf.SystemData.m_uiDamond < needDiamonds)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
        }
        else if (this.nGoldHandCount >= maxTimes)
        {
            // At the cap, players below nVIPMax get the VIP prompt and those exactly at nVIPMax
            // get the full-count tip; any other level shows nothing.
            if (UnitySystemConf.SystemData.m_ucVipLv < this.nVIPMax)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP, true, eUIPrioType.Prio_Default);
            }
            else if (this.nVIPMax == UnitySystemConf.SystemData.m_ucVipLv)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full, 0, null);
            }
        }
        else
        {
            C2SMsgUseHandGoldReq cmd = new C2SMsgUseHandGoldReq {
                m_ucUseTyp = 0
            };
            object[] parameters = new object[] { cmd };
            AppInvoker.CallServer(0x462, parameters);
        }
    }

    public void OnBtnGetOneTurn(GameObject go)
    {
        int maxTimes = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime;
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        int timeID = (this.nGoldHandCount % this.m_nOneGoldhandMaxNum) + 1;
        if (timeID > this.m_nOneGoldhandMaxNum)
        {
            timeID = 1;
        }
        // A full turn costs the summed diamonds of all table rows.
        int needDiamonds = this.m_nOneTurnGoldhandMaxNeedDiamonds;
        if (UnitySystemConf.SystemData.m_uiDamond < needDiamonds)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
        }
        else if (this.nGoldHandCount >= maxTimes)
        {
            if (UnitySystemConf.SystemData.m_ucVipLv < this.nVIPMax)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP, true, eUIPrioType.Prio_Default);
            }
            else if (this.nVIPMax == UnitySystemConf.SystemData.m_ucVipLv)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full, 0, null);
            }
        }
        else if (this.nGoldHandCount > (maxTimes - this.m_nOneGoldhandMaxNum))
        {
            if (UnitySystemConf.SystemData.m_ucVipLv < this.nVIPMax)
            {
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP, true, eUIPrioType.Prio_Default);
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full, 0, null);
            }
        }
        else
        {
            // Opens a confirmation showing the turn's cost and gold; no request is sent here.
            GetGoldHandConfirm.Instance().Creat(this.m_nOneTurnGoldhandMaxNeedDiamonds, this.m_nOneTurnGoldhandMaxGetMoney);
        }
    }

    public void PlayEffect(int nType)
    {
        // Share of the current turn used so far, e.g. count 13 with 10 per turn gives 0.3.
        float turnProgress = ((float) (this.nGoldHandCount % this.m_nOneGoldhandMaxNum)) / ((float) this.m_nOneGoldhandMaxNum);
        this.m_GetGoldHandInfo.m_ProgressBar_times.value = turnProgress;
    }

    public void SendGetOneTurnMsg()
    {
        // Use type 1 requests a full turn; GetGold_ReceiveEvent adds a whole turn to the count
        // when it succeeds.
        C2SMsgUseHandGoldReq cmd = new C2SMsgUseHandGoldReq {
            m_ucUseTyp = 1
        };
        object[] parameters = new object[] { cmd };
        AppInvoker.CallServer(0x462, parameters);
    }

    public void Show(int id)
    {
        this.m_GetGoldHandInfo.m_Sprite_crit.gameObject.SetActive(false);
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        int maxTimes = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime;
        int turnNum = (this.nGoldHandCount / this.m_nOneGoldhandMaxNum) + 1;
        this.m_nGoldHandTurnNumNew = turnNum;
        this.m_GetGoldHandInfo.m_Label_curturn.text = turnNum.ToString();
        // Shown as remaining over cap, e.g. a cap of 30 and 13 used gives "17/30".
        int leftTimes = maxTimes - this.nGoldHandCount;
        this.m_GetGoldHandInfo.m_Label_totaltimes.text = leftTimes.ToString() + "/" + maxTimes.ToString();
        int timeID = this.nGoldHandCount % this.m_nOneGoldhandMaxNum;
        timeID++;
        if (timeID > this.m_nOneGoldhandMaxNum)
        {
            timeID = 1;
        }
        this.m_GetGoldHandInfo.m_Label_exchgdiamon.text = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_NeedDiamonds.ToString();
        this.m_GetGoldHandInfo.m_Label_exchggold.text = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_GetGoldMin.ToString();
        // Assigning onClick replaces any earlier handler, so repeated Show calls do not stack
        // handlers.
        UIEventListener.Get(this.m_GetGoldHandInfo.m_Button_close).onClick = new UIEventListener.VoidDelegate(this.Close);
        UIEventListener.Get(this.m_GetGoldHandInfo.m_Button_get1time).onClick = new UIEventListener.VoidDelegate(this.OnBtnGetOneTime);
        UIEventListener.Get(this.m_GetGoldHandInfo.m_Button_get1turn).onClick = new UIEventListener.VoidDelegate(this.OnBtnGetOneTurn);
        this.m_GetGoldHandInfo.m_Button_get1turn.SetActive(true);
        // The full-turn button is shown only from VIP level 5; the single-use button sits 260 left
        // of it when both are visible, otherwise 130 left.
        bool canGetOneTurn = UnitySystemConf.SystemData.m_ucVipLv >= 5;
        float x = this.m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.x;
        float y = this.m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.y;
        float z = this.m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.z;
        if (canGetOneTurn)
        {
            this.m_GetGoldHandInfo.m_Button_get1time.transform.localPosition = new Vector3(x - 260f, y, z);
        }
        else
        {
            this.m_GetGoldHandInfo.m_Button_get1time.transform.localPosition = new Vector3(x - 130f, y, z);
        }
        this.m_GetGoldHandInfo.m_Button_get1turn.SetActive(canGetOneTurn);
    }

    public void ShowGoldHandHistory()
    {
    }
}
