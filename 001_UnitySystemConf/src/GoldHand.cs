using System.Collections.Generic;
using UnityEngine;

internal class GoldHand : UIBasePanel
{
    private int m_nOneGoldhandMaxNum = 10;
    private int m_nGoldHandHistoryNum;
    private int m_nGoldHandTurnNumOld;
    private int m_nGoldHandTurnNumNew;
    private int m_nOneTurnGoldhandMaxNeedDiamonds = 750;
    private int m_nOneTurnGoldhandMaxGetMoney = 750;
    private int nVIPMax = 12;
    public static GoldHand goldhand;
    private UI_GetGoldHandUI m_GetGoldHandInfo;
    private static UI_GetGoldInfoUI m_uiGoldHandInfo;
    public Dictionary<int, GameObject> m_GetGoldHandHistoryInfos = new Dictionary<int, GameObject>();
    public GameObject mUI_GetGoldHand;
    public int nGoldHandCount;

    public GoldHand(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // The latest instance built becomes the shared one that Instance() returns.
        goldhand = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        this.Creat();
        base.ActiveComplete();
        base.frameObj.transform.localPosition = new Vector3(0f, 0f, -2000f);
    }

    public void AddGoldHandHistory(byte nType, uint uiMoney, byte ucMulitple)
    {
        string str = "GetGoldProbability%d";
        GameObject obj2 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GoldHandInfo, null);
        m_uiGoldHandInfo = obj2.GetComponent<UI_GetGoldInfoUI>();
        obj2.transform.parent = this.m_GetGoldHandInfo.m_Panel_history.transform;
        obj2.transform.localScale = Vector3.one;
        this.m_nGoldHandHistoryNum++;
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        int num = 0;
        // Count was already advanced by the success handler, so count % max gives the slot just
        // used; a remainder of 0 means the last slot of a round. With max 10, count 10 gives slot
        // 10, and count 11 gives slot 1.
        int timeID = this.nGoldHandCount % this.m_nOneGoldhandMaxNum;
        if (timeID == 0)
        {
            timeID = this.m_nOneGoldhandMaxNum;
        }
        if (nType == 0)
        {
            num = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_NeedDiamonds;
            m_uiGoldHandInfo.m_Sprite_hiscrit.gameObject.SetActive(true);
            // Advances the stored round only for single uses. A whole-round result leaves the old
            // round number unchanged.
            if (this.m_nGoldHandTurnNumNew > this.m_nGoldHandTurnNumOld)
            {
                this.m_nGoldHandTurnNumOld = this.m_nGoldHandTurnNumNew;
            }
        }
        else
        {
            num = this.m_nOneTurnGoldhandMaxNeedDiamonds;
            // For a whole round the multiplier is derived, not taken from the message: total gold
            // over the round's base gold, truncated to a byte. With base 750, receiving 1500 gives
            // multiplier 2, and 700 gives 0.
            ucMulitple = (byte)(uiMoney / this.m_nOneTurnGoldhandMaxGetMoney);
        }
        // The multiplier picks both the history sprite and the crit sprite by name, so every
        // multiplier the server can send needs a sprite with that number.
        str = str.Replace("%d", ucMulitple.ToString());
        m_uiGoldHandInfo.m_Sprite_hiscrit.spriteName = str;
        m_uiGoldHandInfo.m_Label_hiscrits.text = "";
        string str2 = "LordRankExpAddCrit" + ucMulitple.ToString();
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName(str2);
        if (!element.GetError())
        {
            m_uiGoldHandInfo.m_Label_hiscrits.text = element.m_Name;
            UINumber.CreatUINumberCritEx(this.m_GetGoldHandInfo.m_Sprite_showtext.transform, element.m_Name);
        }
        this.m_GetGoldHandInfo.m_Sprite_crit.spriteName = str;
        m_uiGoldHandInfo.m_Label_hisdiamon.text = num.ToString();
        m_uiGoldHandInfo.m_Label_hisgold.text = uiMoney.ToString();
        obj2.SetActive(true);
        // History keys come from a counter that resets to 0 in Close. Clearing the dictionary in
        // the same call keeps Add from meeting a duplicate key.
        this.m_GetGoldHandHistoryInfos.Add(this.m_nGoldHandHistoryNum, obj2);
        this.InfoSort();
    }

    public void ClearGoldHandHistoryInfos()
    {
        foreach (GameObject obj2 in this.m_GetGoldHandHistoryInfos.Values)
        {
            Object.Destroy(obj2);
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
        if (!base.BeCreate)
        {
            this.mUI_GetGoldHand = base.FrameObj;
            this.m_GetGoldHandInfo = this.mUI_GetGoldHand.GetComponent<UI_GetGoldHandUI>();
            // The highest VIP level is taken as the table row count minus one, which assumes
            // levels run from 0 with no gaps.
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

    public void GetGold_ReceiveEvent(S2CMsgUseHandGoldRet temp)
    {
        S2CMsgUseHandGoldRet.RetType ucRet = (S2CMsgUseHandGoldRet.RetType) temp.m_ucRet;
        if (ucRet == S2CMsgUseHandGoldRet.RetType.Ret_Success)
        {
            if (temp.m_ucUseTyp == 0)
            {
                // The use count is a byte, so it wraps past 255.
                SystemGlobal.m_activity.m_ucHandGoldCount = (byte)(SystemGlobal.m_activity.m_ucHandGoldCount + 1);
                this.Show(1);
                this.PlayEffect(0);
            }
            else if (1 == temp.m_ucUseTyp)
            {
                // A whole round adds one full round of uses at once. No progress effect is played
                // on this path, so the bar keeps its last value.
                SystemGlobal.m_activity.m_ucHandGoldCount = (byte)(SystemGlobal.m_activity.m_ucHandGoldCount + this.m_nOneGoldhandMaxNum);
                this.Show(1);
            }
            // Runs after the count update, since AddGoldHandHistory reads the new count to find
            // the slot just used.
            this.AddGoldHandHistory(temp.m_ucUseTyp, temp.m_uiMoneyNum, temp.m_ucMulitple);
            TaskFrame uI = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            // Task type 4 is refreshed with the total use count as its goal value.
            int[] type = new int[] { 4 };
            int[] goalValue = new int[] { SystemGlobal.m_activity.m_ucHandGoldCount };
            uI.RefreshTask(type, goalValue, false);
            if (uI.Actived)
            {
                uI.TaskSort();
            }
        }
    }

    public void InfoSort()
    {
        int num = 0;
        if (this.m_nGoldHandHistoryNum <= 3)
        {
            foreach (KeyValuePair<int, GameObject> pair in this.m_GetGoldHandHistoryInfos)
            {
                // With at most three entries, rows start at y = 18 and step down 40 each.
                pair.Value.transform.localPosition = new Vector3(3f, 18f - (num * 40), 0f);
                num++;
            }
        }
        else
        {
            foreach (KeyValuePair<int, GameObject> pair2 in this.m_GetGoldHandHistoryInfos)
            {
                // Past three entries, rows are laid out from the running count, so the first entry
                // sits highest and newer ones step down 40 units each. With 5 entries the rows sit
                // at y = 108, 68, 28, -12 and -52.
                pair2.Value.transform.localPosition = new Vector3(3f, (this.m_nGoldHandHistoryNum - num - 2) * 40 - 12, 0f);
                num++;
            }
        }
    }

    public void InitGoldHandValue()
    {
        int num = 0;
        int num2 = 0;
        int num3 = 0;
        Dictionary<int, CData_GetGold_Element> all = CData_GetGold.GetInstance().GetAll();
        foreach (CData_GetGold_Element element in all.Values)
        {
            num += element.m_NeedDiamonds;
            num2 += element.m_GetGoldMin;
            num3++;
        }
        // A zero sum means the table gave nothing, so the field defaults (750 diamonds, 750 gold,
        // 10 uses) are kept. This also keeps the modulo and division below from dividing by zero.
        if (num != 0)
        {
            this.m_nOneTurnGoldhandMaxNeedDiamonds = num;
        }
        if (num2 != 0)
        {
            this.m_nOneTurnGoldhandMaxGetMoney = num2;
        }
        if (num3 != 0)
        {
            this.m_nOneGoldhandMaxNum = num3;
        }
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        // The round is 1-based, and a finished round already counts as the next one. With 10 uses
        // per round, count 10 gives round 2.
        int num4 = (this.nGoldHandCount / this.m_nOneGoldhandMaxNum) + 1;
        this.m_nGoldHandTurnNumOld = num4;
    }

    public static GoldHand Instance()
    {
        if (goldhand == null)
        {
            goldhand = new GoldHand(FrameID.FRAME_GOLDHAND, Enum_PrefabName.UI_GetGoldHandEx, eUIPrioType.Prio_Default);
        }
        return goldhand;
    }

    public void OnBtnGetOneTime(GameObject go)
    {
        int num = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime;
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        // The next use is slot (count % max) + 1, which runs from 1 to max. The check below only
        // matters if max is ever zero.
        int timeID = (this.nGoldHandCount % this.m_nOneGoldhandMaxNum) + 1;
        if (timeID > this.m_nOneGoldhandMaxNum)
        {
            timeID = 1;
        }
        int num3 = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_NeedDiamonds;
        if (UnitySystemConf.SystemData.m_uiDamond < num3)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
        }
        else if (this.nGoldHandCount >= num)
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
        int num = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime;
        this.nGoldHandCount = SystemGlobal.m_activity.m_ucHandGoldCount;
        int timeID = (this.nGoldHandCount % this.m_nOneGoldhandMaxNum) + 1;
        if (timeID > this.m_nOneGoldhandMaxNum)
        {
            timeID = 1;
        }
        // A whole round costs the sum of every slot's diamond price, no matter how far into the
        // current round the player is.
        int num3 = this.m_nOneTurnGoldhandMaxNeedDiamonds;
        if (UnitySystemConf.SystemData.m_uiDamond < num3)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
        }
        else if (this.nGoldHandCount >= num)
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
        else if (this.nGoldHandCount > (num - this.m_nOneGoldhandMaxNum))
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
            // A whole round only asks for confirmation at this point. The request goes out through
            // SendGetOneTurnMsg.
            GetGoldHandConfirm.Instance().Creat(this.m_nOneTurnGoldhandMaxNeedDiamonds, this.m_nOneTurnGoldhandMaxGetMoney);
        }
    }

    public void PlayEffect(int nType)
    {
        // Shows how far into the current round the player is. A finished round reads 0, not full.
        float num = ((float) (this.nGoldHandCount % this.m_nOneGoldhandMaxNum)) / ((float) this.m_nOneGoldhandMaxNum);
        this.m_GetGoldHandInfo.m_ProgressBar_times.value = num;
    }

    public void SendGetOneTurnMsg()
    {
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
        int num = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime;
        int num2 = (this.nGoldHandCount / this.m_nOneGoldhandMaxNum) + 1;
        this.m_nGoldHandTurnNumNew = num2;
        this.m_GetGoldHandInfo.m_Label_curturn.text = num2.ToString();
        // The label shows remaining uses over the limit. It goes negative if the count ever goes
        // past the limit.
        int num3 = num - this.nGoldHandCount;
        this.m_GetGoldHandInfo.m_Label_totaltimes.text = num3.ToString() + "/" + num.ToString();
        int timeID = this.nGoldHandCount % this.m_nOneGoldhandMaxNum;
        timeID++;
        if (timeID > this.m_nOneGoldhandMaxNum)
        {
            timeID = 1;
        }
        this.m_GetGoldHandInfo.m_Label_exchgdiamon.text = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_NeedDiamonds.ToString();
        this.m_GetGoldHandInfo.m_Label_exchggold.text = CData_GetGold.GetInstance().GetValue_ByTime(timeID).m_GetGoldMin.ToString();
        // Handlers are replaced rather than added, so calling Show again does not stack click
        // callbacks.
        UIEventListener.Get(this.m_GetGoldHandInfo.m_Button_close).onClick = new UIEventListener.VoidDelegate(this.Close);
        UIEventListener.Get(this.m_GetGoldHandInfo.m_Button_get1time).onClick = new UIEventListener.VoidDelegate(this.OnBtnGetOneTime);
        UIEventListener.Get(this.m_GetGoldHandInfo.m_Button_get1turn).onClick = new UIEventListener.VoidDelegate(this.OnBtnGetOneTurn);
        this.m_GetGoldHandInfo.m_Button_get1turn.SetActive(true);
        // Only VIP 5 and above see the whole-round button. For them the single-use button moves
        // further left to make room for it.
        bool flag = UnitySystemConf.SystemData.m_ucVipLv >= 5;
        float x = this.m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.x;
        float y = this.m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.y;
        float z = this.m_GetGoldHandInfo.m_Button_get1turn.transform.localPosition.z;
        if (flag)
        {
            this.m_GetGoldHandInfo.m_Button_get1time.transform.localPosition = new Vector3(x - 260f, y, z);
        }
        else
        {
            this.m_GetGoldHandInfo.m_Button_get1time.transform.localPosition = new Vector3(x - 130f, y, z);
        }
        this.m_GetGoldHandInfo.m_Button_get1turn.SetActive(flag);
    }

    public void ShowGoldHandHistory()
    {
    }
}
