/*
 * A UI panel that plays back a dungeon sweep result round by round. Active stores the SweepWrap
 * argument, and ActiveComplete calls Create, which updates task progress, binds the prefab through
 * Init and sets m_bCreateSweep so that Update starts running. Every m_DelayTm seconds, Update
 * calls AddSweepAward to add one round's row, paying that round's rewards, and after the last
 * round it adds one finish row; between rows the list scrolls up once more than three rows exist.
 * Closing through the button or DeActive pays the rounds not yet shown, destroys the rows and
 * resets the counters so the panel can be reused.
 */
using System.Collections.Generic;
using UnityEngine;

internal class SweepInfo : UIBasePanel
{
    
    /// <summary>
    /// Vertical spacing between rows, in UI units; also the distance the list scrolls for each new
    /// row.
    /// </summary>
    private int m_OFFSET = 150;
    /// <summary>
    /// Seconds between rows.
    /// </summary>
    private float m_DelayTm = 1f;
    public GameObject m_SweepInfo;
    public UI_EctypeSweepInfoUI m_uiSweepInfo;
    private bool m_bCreateSweep;
    private float m_dateTime;
    /// <summary>
    /// Number of rows added so far, which is also the index of the next round; equals
    /// sweepAward.Length when the finish row is next.
    /// </summary>
    private int m_SweepCount;
    private SweepWrap m_SweepWrap;
    private int m_MoveNum;
    private float m_CenterPointy;
    private bool m_bIsChecked;
    private Vector3 m_sweepPoint;
    /// <summary>
    /// Icon slots of the row being built; InitSweepItem fills it and CreateSweepItem empties it.
    /// </summary>
    private List<GameObject> m_lItemPos = new List<GameObject>();
    private float m_curPlayTm;
    public bool GetItemFlag = false;
    public bool HaveGuideTalk = false;
    /// <summary>
    /// The list panel's position, captured on the first Init only; used to scroll back to the top
    /// when a sweep starts.
    /// </summary>
    private Vector3 m_fListPanelOriPos = Vector3.zero;
    private bool m_bFirstInit = true;
    /// <summary>
    /// Distance scrolled since the last row was added, capped at m_OFFSET + 10.
    /// </summary>
    private float m_fMovedis;
    /// <summary>
    /// Set when the scroll overshoots by 10, so that Update moves back by 10 once.
    /// </summary>
    private bool m_bIsNeedRoolBack = false;
    /// <summary>
    /// Item to highlight among the awards; 0 disables highlighting.
    /// </summary>
    private int m_needItemID = 0;
    private int m_needItemNum = 0;

    /// <summary>
    /// Row objects keyed by round index.
    /// </summary>
    public Dictionary<int, GameObject> m_sweepAward = new Dictionary<int, GameObject>();

    public SweepInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }


    public bool CreateFlag
    {
        get
        {
            return m_bCreateSweep;
        }
        set
        {
            m_bCreateSweep = value;
        }
    }


    /// <summary>
    /// Must be set before the rows are built, because CreateSweepItem reads these values while
    /// creating icons.
    /// </summary>
    public void SetNeedItem(int itemID, int itemNum)
    {
        m_needItemID = itemID;
        m_needItemNum = itemNum;
    }

    public void ClearNeedItemInfo()
    {
        m_needItemNum = 0;
        m_needItemID = 0;
    }

    public override void Active(object arg)
    {
        // The argument must be a SweepWrap; Create, which is called from ActiveComplete, reads it.
        m_SweepWrap = (SweepWrap)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        //查找控件
        Create();
    }



    public bool Init()
    {
        // The panel's frame object; when it is missing, Init returns false and Create stops.
        m_SweepInfo = FrameObj;
        if (!m_SweepInfo)
        {
            return false;
        }
        m_SweepInfo.transform.parent = Mgr.UI.Root.transform;
        m_SweepInfo.transform.localScale = Vector3.one;
        m_uiSweepInfo = m_SweepInfo.GetComponent<UI_EctypeSweepInfoUI>();

        m_uiSweepInfo.m_GameObject_SweepListPanel.SetActive(true);
        UIEventListener.Get(m_uiSweepInfo.m_Button_Close).onClick = CloseSweepInfo;
        m_sweepPoint = m_uiSweepInfo.m_GameObject_SweepPoint.transform.localPosition;
        if (m_bFirstInit)
        {
            m_bFirstInit = false;
            m_fListPanelOriPos = m_uiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition;
        }
        return true;
    }

    public override void DeActive()
    {
        CloseSweepInfo(null);
    }

    /// <summary>
    /// Pays the rounds from m_SweepCount to the end that were not shown, so closing early still
    /// grants them; with 5 rounds and 2 rows shown, rounds 2, 3 and 4 are paid. At difficulty 26
    /// only items with ID 63 go to the bag; any other difficulty adds the coin reward to gold for
    /// each round. After playback ends, m_SweepCount is Length + 1 and the loop does nothing.
    /// </summary>
    public void GetAllMoney()
    {
        for (int i = m_SweepCount; i < m_SweepWrap.sweepAward.Length; i++)
        {
            CData_EctypeCfg_Element eown = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
            if (eown.GetError() == true)
            {
                return;
            }
            if (eown.m_EctypeDifficulty != 26)
            {
                UnitySystemConf.SystemData.m_uiGold += eown.m_CoinReward; //没有数据表中的奖励
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
            }
            else
            {
                for (int j = 0; j < m_SweepWrap.sweepAward[i].vecAwardItem.Count; j++)
                {
                    if (m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemID == 63u)
                    {
                        AwardItemInfo tempItemInfo = new AwardItemInfo();
                        tempItemInfo.uiItemID = m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemID;
                        tempItemInfo.uiItemNum = m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemNum;
                        BagMgr.GetInstance().AddItem(tempItemInfo, true);
                    }
                }
            }
        }
    }

    //重置界面
    public void CloseSweepInfo(GameObject go)
    {
        // Runs before m_SweepCount is reset below, because it starts counting from that value.
        GetAllMoney();
        base.DeActive();
        m_bCreateSweep = false;
        for (int ii = 0; ii < m_sweepAward.Count; ii++)
        {
            if (m_sweepAward.ContainsKey(ii))
            {
                GameObject.Destroy(m_sweepAward[ii]);
            }
            if (m_SweepCount > 0)
            {
                m_SweepCount--;
            }
        }
        m_sweepAward.Clear();
        m_SweepWrap = null;
        m_bIsChecked = false;
        m_SweepCount = 0;
        GetItemFlag = false;
        m_dateTime = 0;
        // A pending guide talk is shown on close when DarkHunting is open, and then the flag is
        // cleared.
        if (HaveGuideTalk && GameUtility.GetInstance().IsDarkHuntingOpen())
        {
            Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null, true);
            HaveGuideTalk = false;
        }
    }



    public void Create()
    {
        // Task progress gets the round count under key 14, and also under key 15 when
        // m_EctypeAbility is 2; this is skipped if the story config lookup fails or no task frame
        // exists.
        CData_EctypeStoryCfg_Element ownElement = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
        if (!ownElement.GetError())
        {
            TaskFrame taskFrame = (Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame);

            if (null != taskFrame)
            {
                if (ownElement.m_EctypeAbility == 2)
                {
                    taskFrame.RefreshTask(new int[] { 15 }, new int[] { m_SweepWrap.sweepAward.Length });
                }
                taskFrame.RefreshTask(new int[] { 14 }, new int[] { m_SweepWrap.sweepAward.Length });
            }
        }

        if (!Init()) return;

        m_SweepInfo.SetActive(true);
        m_uiSweepInfo.m_GameObject_ItemDec.SetActive(false);
        m_bCreateSweep = true;
        bool flag = true;
        // Starting at m_DelayTm makes the first Update pass the delay, so the first row appears on
        // the first frame.
        m_dateTime = m_DelayTm;
        GuideTalk guideTalk = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        if (null != guideTalk)
        {
            flag = guideTalk.m_IsHaveGuildTalk;
        }
        flag &= GameUtility.GetInstance().IsDarkHuntingOpen();

        // The flag stays true when no guide-talk panel exists. Playback is not stopped here,
        // because m_bCreateSweep is already true.
        if (flag)
        {
            Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null, true);
            return;
        }
    }

    public void InitSweepItem(UI_SweepInfoUI si)
    {
        // Five icon slots in order; award i goes into slot i.
        m_lItemPos.Add(si.m_GameObject_ItemPos1);
        m_lItemPos.Add(si.m_GameObject_ItemPos2);
        m_lItemPos.Add(si.m_GameObject_ItemPos3);
        m_lItemPos.Add(si.m_GameObject_ItemPos4);
        m_lItemPos.Add(si.m_GameObject_ItemPos5);
    }


    //增加玩家在关卡中的扫荡背景
    public void AddSweepAward()
    {
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SweepInfo);
        UI_SweepInfoUI si = go.GetComponent<UI_SweepInfoUI>();

        if (!go)
        {
            return;
        }
        go.transform.parent = m_uiSweepInfo.m_GameObject_SweepListPanel.transform;
        go.transform.localScale = Vector3.one;
        // Each row sits m_OFFSET * m_SweepCount below the sweep point, e.g. the third row (count
        // 2) is 300 units down.
        go.transform.localPosition = new Vector3(m_sweepPoint.x, m_sweepPoint.y - m_OFFSET * m_SweepCount, 0);
        // Rows with count < Length show round content; the row at count == Length shows only the
        // finish marker.
        si.m_GameObject_SweepList.SetActive(m_SweepCount < m_SweepWrap.sweepAward.Length);
        si.m_GameObject_SweepFinishNew.SetActive(m_SweepCount == m_SweepWrap.sweepAward.Length);
        if (m_SweepCount < m_SweepWrap.sweepAward.Length)
        {
            InitSweepItem(si);
            // The round label is localized text with "%d" replaced by the 1-based round number.
            string sweepRoundStr = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameSweep10").m_Name.Replace("%d", (m_SweepCount + 1).ToString());
            si.m_Label_SweepRound.text = sweepRoundStr;
            CData_EctypeCfg_Element eown = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);

            if (eown.GetError() == true)
            {
                return;
            }
            if (eown.m_EctypeDifficulty != 26)
            {
                // Gold is granted here as each round is shown, which is why GetAllMoney starts
                // from m_SweepCount.
                UnitySystemConf.SystemData.m_uiGold += CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_CoinReward; //没有数据表中的奖励
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
                // Coins (ID 51) and experience (ID 57) are wrapped as award entries so they appear
                // as icons.
                AwardItemInfoWrap money = new AwardItemInfoWrap();
                money.m_uiItemID = 51;
                money.m_uiItemNum = (uint)CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_CoinReward;
                AwardItemInfoWrap exp = new AwardItemInfoWrap();
                exp.m_uiItemID = 57;
                exp.m_uiItemNum = (uint)CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_ExpAward;
                if (money.m_uiItemNum > 0)
                {
                    // Coins go in slot 0 and experience in slot 1, so they fill the first icon
                    // positions. This changes the shared award list, and if there are no coins,
                    // experience becomes slot 0.
                    m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Insert(0, money);
                }
                if (exp.m_uiItemNum > 0)
                {
                    m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Insert(money.m_uiItemNum > 0 ? 1 : 0, exp);
                }
            }
            else
            {
                // At difficulty 26, only items with ID 63 are added to the bag here.
                for (int j = 0; j < m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Count; j++)
                {
                    if (m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem[j].m_uiItemID == 63u)
                    {
                        AwardItemInfo tempItemInfo = new AwardItemInfo();
                        tempItemInfo.uiItemID = m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem[j].m_uiItemID;
                        tempItemInfo.uiItemNum = m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem[j].m_uiItemNum;
                        BagMgr.GetInstance().AddItem(tempItemInfo, true);
                    }
                }
            }
            // The Text3 label shows when the round has no awards, that is, when CreateSweepItem
            // returns false.
            si.m_Label_text3.gameObject.SetActive(!CreateSweepItem(m_SweepCount));
            m_uiSweepInfo.m_GameObject_SweepFinish.SetActive(true);
        }
        // Each round index records one row; the count then advances so that the next row goes
        // lower and handles the next round.
        if (!m_sweepAward.ContainsKey(m_SweepCount))
        {
            m_sweepAward.Add(m_SweepCount, go);
        }
        go.SetActive(true);
        m_SweepCount++;
    }

    public bool CreateSweepItem(int nItem)
    {


        // A round with no awards clears the slots and returns false. Otherwise one icon is made
        // per award, up to the slot count, so 7 awards give 5 icons.
        if (nItem > m_SweepWrap.sweepAward.Length || m_SweepWrap.sweepAward[nItem].vecAwardItem.Count == 0)
        {

            m_lItemPos.Clear();
            return false;
        }



        for (int i = 0; i < m_SweepWrap.sweepAward[nItem].vecAwardItem.Count && m_lItemPos.Count > i; ++i)
        {

            GameObject goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            goItem.transform.parent = m_lItemPos[i].transform;
            goItem.transform.localScale = Vector3.one;
            goItem.transform.localPosition = new Vector3(0, 0, 0);
            int uiCfgID = (int)m_SweepWrap.sweepAward[nItem].vecAwardItem[i].m_uiItemID;
            int uiItemNum = (int)m_SweepWrap.sweepAward[nItem].vecAwardItem[i].m_uiItemNum; //取的相同随机值也相同         
            goItem.AddComponent<UIEquipPro>().SetItemPro(uiCfgID);
            goItem.GetComponent<UIEquipPro>().ShowNum(uiItemNum);
            UIEventListener.Get(goItem).onPress = IconPress;
            goItem.SetActive(true);
            // When a needed item is set, a matching icon gets the wipe-point marker and the
            // description panel appears; the needed count and the current bag count are written
            // for each icon created.
            if (m_needItemID != 0 && m_needItemNum != 0)
            {
                if (uiCfgID == m_needItemID)
                {
                    goItem.GetComponent<UI_ItemIconUI>().m_Sprite_WipePoint.gameObject.SetActive(true);
                    m_uiSweepInfo.m_GameObject_ItemDec.SetActive(true);
                }
                m_uiSweepInfo.m_Label_ItemNum1.text = m_needItemNum.ToString();
                m_uiSweepInfo.m_Label_ItemNowNum1.text = StaticMethod.GetItemNumInBag(m_needItemID).ToString();
            }
        }
        m_lItemPos.Clear();
        return true;
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // Shows the item tip while the icon is held and closes it on release.
        if (bIsPress == true)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }


    }


    //动画
    public override void Update()
    {
        if (m_bCreateSweep == false)
        {
            return;
        }
        m_dateTime += Time.deltaTime;
        m_curPlayTm += Time.deltaTime;
        // The >= allows one extra pass when count == Length, which adds the finish row; after that
        // count exceeds Length and the next branch ends playback. Before the first row, the list
        // is scrolled back to its original position.
        if (m_dateTime > m_DelayTm && m_SweepWrap.sweepAward.Length >= m_SweepCount)
        {
            m_fMovedis = 0;
            if (0 == m_SweepCount)
            {
                float yOffSet = m_fListPanelOriPos.y - m_uiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition.y;
                m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, yOffSet, 0));
            }
            AddSweepAward();
            m_dateTime = 0;
        }
        else if (m_dateTime > m_DelayTm && m_SweepWrap.sweepAward.Length <= m_SweepCount) //扫荡结束
        {
            // Playback ends once the delay passes after the finish row; a pending guide talk is
            // shown.
            m_bCreateSweep = false;
            GetItemFlag = false;
            if (HaveGuideTalk && GameUtility.GetInstance().IsDarkHuntingOpen())
            {
                Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null, true);
                HaveGuideTalk = false;
            }
        }
        else if (m_dateTime > 0 && m_dateTime < m_DelayTm && m_curPlayTm >= 0.01 && m_SweepCount > 3 && m_fMovedis < m_OFFSET + 10)
        {
            // Between rows, once more than 3 exist, the list scrolls up at most every 0.01 s: 5 ×
            // m_OFFSET per second until 112 units (150 × 3 / 4 in integer math), then 2 ×
            // m_OFFSET. At 60 fps the first step is about 150 × 0.0167 × 5 ≈ 12.5.
            m_curPlayTm = 0;
            int offsetNow = 0;
            if ((m_OFFSET * 3 / 4) > m_fMovedis)
            {
                offsetNow = 5;
            }
            else
            {
                offsetNow = 2;
            }
            float offsetmove = m_OFFSET * Time.deltaTime * offsetNow;
            // Clamps the total to exactly m_OFFSET + 10 = 160 and arms the rollback.
            if ((m_fMovedis + offsetmove) >= m_OFFSET + 10)
            {
                m_bIsNeedRoolBack = true;
                offsetmove = ((m_OFFSET + 10) - m_fMovedis);
            }
            m_fMovedis += offsetmove;
            m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, offsetmove, 0));
        }
        else if (m_bIsNeedRoolBack)
        {
            m_bIsNeedRoolBack = false;
            // Moves back by the 10-unit overshoot, so the net scroll per row is 150, matching the
            // row spacing.
            m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, -10, 0));
        }
    }





}
