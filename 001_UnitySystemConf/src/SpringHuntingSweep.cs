/*
 * Plays back the result of a spring hunting sweep as rows that appear one after another, half a
 * second apart, and adds each row's items to the bag as the row appears. Active stores the sweep
 * response, and ActiveComplete calls Create, which binds the UI and sets m_bCreateSweep. Update
 * then adds rows through AddSweepItem and, once more than three rows exist, scrolls the list up
 * between rows. m_SweepCount and m_ChestCount together index the next sweep entry. Closing grants
 * any items not yet shown, destroys the rows, resets the counters and hands control back to
 * SpringHunting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class SpringHuntingSweep : UIBasePanel
{
    private bool m_bCreateSweep;
    public bool CreateFlag
    {
        set { m_bCreateSweep = value; }
        get { return m_bCreateSweep; }
    }
    public GameObject mgoSweep;
    public UI_EctypeSweepInfoUI muiSweepInfo;
    public List<GameObject> mlSweepItem = new List<GameObject>();
    /// <summary>
    /// Number of round rows shown so far. Added to m_ChestCount, it gives both the index of the
    /// next entry in m_vecSweepInfo and the next row's slot.
    /// </summary>
    private int m_SweepCount;
    private int m_ChestCount;
    /// <summary>
    /// Vertical distance in units between rows; the scroll in Update moves the list this far for
    /// each new row.
    /// </summary>
    private int m_OFFSET = 150;
    private Vector3 m_sweepPoint;
    private float m_curPlayTm;
    /// <summary>
    /// Seconds between two rows.
    /// </summary>
    private float m_DelayTm = 0.5f;
    /// <summary>
    /// Scroll panel position recorded on the first Init only. Each new run scrolls the list back to
    /// it before adding its first row.
    /// </summary>
    private Vector3 m_fListPanelOriPos = Vector3.zero;
    private bool m_bFirstInit = true;
    public bool GetItemFlag = false;
    public float fsweepItemGap = 0.0f;
    /// <summary>
    /// How far the list has scrolled since the last row was added.
    /// </summary>
    private float m_fMovedis = 0;
    private float m_dateTime = 0;
    /// <summary>
    /// Set when the scroll overshoots by 10 units, so Update can move it back and leave a net move
    /// of one row.
    /// </summary>
    private bool m_bIsNeedRoolBack = false;

    private CCSMsgResponseCrusadeSweep mRewardItem;

    public bool springHuntingSweepStart = false;

    public SpringHuntingSweep(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        mRewardItem = (CCSMsgResponseCrusadeSweep)arg;
        // Starting the timer at the delay makes the first row appear on the first Update instead
        // of half a second later.
        m_dateTime = m_DelayTm;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Create();
    }

    /// <summary>
    /// Returns false if the frame or its sweep UI component is missing. In that case Create leaves
    /// m_bCreateSweep false and no rows are played.
    /// </summary>
    public bool Init()
    {
        mgoSweep = FrameObj;
        if (!mgoSweep)
        {
            return false;
        }

        mgoSweep.transform.parent = Mgr.UI.Root.transform;
        mgoSweep.transform.localScale = Vector3.one;

        muiSweepInfo = mgoSweep.GetComponent<UI_EctypeSweepInfoUI>();
        if (!muiSweepInfo)
        {
            return false;
        }

        UIEventListener.Get(muiSweepInfo.m_Button_Close).onClick = CloseSweepInfo;

        m_sweepPoint = muiSweepInfo.m_GameObject_SweepPoint.transform.localPosition;

        muiSweepInfo.m_GameObject_ItemDec.SetActive(false);

        if (m_bFirstInit)
        {
            m_bFirstInit = false;
            m_fListPanelOriPos = muiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition;

        }

        return true;
    }

    public void Create()
    {

        if (!Init())
        {
            return;
        }
        m_bCreateSweep = true;

        mgoSweep.SetActive(true);
    }

    public void AddSweepItem()
    {
        GameObject SweepItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ActSpringHuntingSweep, muiSweepInfo.m_GameObject_SweepListPanel);
        if (!SweepItem) return;
        UI_ActSpringHuntingSweepUI SweepItemUI = SweepItem.GetComponent<UI_ActSpringHuntingSweepUI>();
        if (!SweepItemUI) return;

        SweepItem.transform.localScale = Vector3.one;
        // Each row sits one m_OFFSET lower than the row before it, so the third row (index 2) is
        // 300 units below m_sweepPoint.
        SweepItem.transform.localPosition = new Vector3(m_sweepPoint.x, m_sweepPoint.y - m_OFFSET * (m_SweepCount + m_ChestCount), 0);

        SweepItem.SetActive(true);
        // When the index equals the entry count, this is the closing row, which shows the finish
        // marker instead of an item list.
        SweepItemUI.m_GameObject_SweepList.SetActive((m_SweepCount + m_ChestCount) < mRewardItem.m_vecSweepInfo.Count);
        SweepItemUI.m_GameObject_SweepFinishNew.SetActive((m_SweepCount + m_ChestCount) == mRewardItem.m_vecSweepInfo.Count);
        mlSweepItem.Add(SweepItem);

        // The closing row increments m_SweepCount so the total passes the entry count and Update
        // stops adding rows.
        if ((m_SweepCount + m_ChestCount) >= mRewardItem.m_vecSweepInfo.Count)
        {
            m_SweepCount++;
            return;
        }

        string pLabel = string.Empty;
        if (mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_bIsBox == true)
        {
            pLabel = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingSweepGetChest").m_Name;
        }
        else
        {
            // Round numbers count only non-chest entries: for entries round, chest, round, the
            // labels read round 1, the chest text, then round 2.
            pLabel = DataHelper.GetValue_ByIndex_AttributeName("EctypeSweepRound").m_Name.Replace("%d", (m_SweepCount + 1).ToString());
        }
        SweepItemUI.m_Label_SweepRound.text = pLabel;

        float posY = SweepItemUI.m_GameObject_ItemRewardPos.transform.localPosition.y;
        float posZ = SweepItemUI.m_GameObject_ItemRewardPos.transform.localPosition.z;

        float posX = SweepItemUI.m_GameObject_ItemRewardPos.transform.localPosition.x;
        float next = SweepItemUI.m_GameObject_ItemRewardGap.transform.localPosition.x;

        SweepItemUI.m_SpringCoinReward.SetActive(false);
        SweepItemUI.m_GoldReward.SetActive(false);
        fsweepItemGap = next - posX;
        if (mRewardItem.m_vecSweepInfo.Count > m_SweepCount + m_ChestCount)
        {
            int index = 0;
            // Items are added to the bag as their row appears, so GetAllItem later only needs to
            // cover rows that have not been shown yet.
            foreach (AwardItemInfo awardItemInfo in mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_vecItem)
            {
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, SweepItemUI.m_GameObject_SweepList);
                go.transform.localPosition = new Vector3(posX + fsweepItemGap * index, posY, posZ);

                if (!go) return;
                UIEquipPro pro = go.AddComponent<UIEquipPro>();
                if (pro)
                {
                    pro.SetItemPro((int)awardItemInfo.uiItemID);
                    pro.ShowNum((int)awardItemInfo.uiItemNum, true);
                }

                UIEventListener.Get(go).onPress = IconPress;

                //AddToBag Item
                BagMgr.GetInstance().AddItem(awardItemInfo, true);

                index++;
            }
            // The text3 label is shown only for an entry with no items.
            SweepItemUI.m_Label_text3.gameObject.SetActive(mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_vecItem.Count == 0);
        }


        // The entry's type decides which counter advances, which keeps chests out of the round
        // numbering.
        if (mRewardItem.m_vecSweepInfo[m_SweepCount + m_ChestCount].m_bIsBox)
        {
            m_ChestCount++;
        }
        else
        {
            m_SweepCount++;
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

    /// <summary>
    /// Adds to the bag the items of every entry whose row has not appeared yet, starting at the
    /// next index, so closing early still grants the whole sweep.
    /// </summary>
    public void GetAllItem()
    {
        if ((m_SweepCount + m_ChestCount) < mRewardItem.m_vecSweepInfo.Count)
        {
            for (int i = (m_SweepCount + m_ChestCount); i < mRewardItem.m_vecSweepInfo.Count; i++)
            {
                foreach (AwardItemInfo awardItemInfo in mRewardItem.m_vecSweepInfo[i].m_vecItem)
                {
                    //AddToBag Item
                    BagMgr.GetInstance().AddItem(awardItemInfo, true);
                }
            }
        }
    }

    public void CloseSweepInfo(GameObject go)
    {
        // Remaining items are granted before the counters are reset, because GetAllItem reads the
        // counters to know where to start.
        GetAllItem();
        DeActive();
        springHuntingSweepStart = false;
        m_bCreateSweep = false;
        foreach (GameObject SweepReward in mlSweepItem)
        {
            UnityEngine.Object.Destroy(SweepReward);
        }
        mlSweepItem.Clear();
        // Zeroing the counters and the timer lets the next run start again from the first row.
        m_SweepCount = 0;
        m_ChestCount = 0;
        m_dateTime = 0;
        SpringHunting.GetInstance().PlayMapCurtainAnim();
        SpringHunting.GetInstance().SetSpringEndState();
        SpringHunting.GetInstance().ShowSweepText();
    }

    public override void Update()
    {
        if (!m_bCreateSweep)
        {
            return;
        }

        m_dateTime += Time.deltaTime;
        m_curPlayTm += Time.deltaTime;

        if (m_dateTime > m_DelayTm)
        {
            // The >= admits one row past the last entry, which is the closing row. After it the
            // total exceeds the count, and the else branch ends playback.
            if (mRewardItem.m_vecSweepInfo.Count >= (m_SweepCount + m_ChestCount))
            {
                m_fMovedis = 0f;
                if ((m_SweepCount + m_ChestCount) == 0)
                {
                    // Before the first row, the list is moved back by the distance it has drifted
                    // from its recorded original position.
                    float moveDis = m_fListPanelOriPos.y - muiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition.y;
                    muiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, moveDis, 0f));
                }
                AddSweepItem();
                m_dateTime = 0f;
            }
            else
            {
                m_bCreateSweep = false;
                GetItemFlag = false;
                return;
            }
        }
        else
        {
            // Between rows, once more than three rows exist, the list scrolls up in steps at least
            // 0.01 s apart until it has moved m_OFFSET + 10, which is 160 units.
            if ((m_dateTime > 0) && (m_dateTime < m_DelayTm) && (m_curPlayTm >= 0.01) && ((m_SweepCount + m_ChestCount) > 3) && (m_fMovedis < (m_OFFSET + 10)))
            {
                m_curPlayTm = 0;
                int times = 0;
                // With integer division the threshold is 150 * 3 / 4 = 112. The list scrolls at
                // five times m_OFFSET per second up to that point and at twice m_OFFSET after it,
                // so the motion slows near the end.
                if (m_OFFSET * 3 / 4 > m_fMovedis)
                {
                    times = 5;
                }
                else
                {
                    times = 2;
                }
                float moveddis = m_OFFSET * Time.deltaTime * times;

                // The last step is clamped so the total reaches exactly 160 units, and the 10-unit
                // overshoot is marked for rollback.
                if ((m_fMovedis + moveddis) >= (m_OFFSET + 10))
                {
                    m_bIsNeedRoolBack = true;
                    moveddis = (m_OFFSET + 10) - m_fMovedis;
                }
                m_fMovedis += moveddis;
                muiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, moveddis, 0));
            }
            else
            {
                if (m_bIsNeedRoolBack)
                {
                    m_bIsNeedRoolBack = false;
                    // Moving back 10 units leaves the list shifted by exactly one row, 150 units.
                    muiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, -10, 0));
                }
            }
        }
    }
}
