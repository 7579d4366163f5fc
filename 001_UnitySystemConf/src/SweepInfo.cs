/*
 * Shows the results of a sweep one round at a time. Active stores the SweepWrap, and
 * ActiveComplete calls Create, which updates task progress, binds the UI and starts the timer.
 * Update then adds one reward box every m_DelayTm seconds through AddSweepAward, which grants that
 * round's gold or items and fills icons through CreateSweepItem, and after the third box scrolls
 * each new box into view. Closing runs GetAllMoney first, so rounds not yet shown are still
 * rewarded, then destroys the boxes and resets the state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 扫荡关卡信息界面
/// </summary>

class SweepInfo : UIBasePanel
{
    public GameObject m_SweepInfo;
    public UI_EctypeSweepInfoUI m_uiSweepInfo;
    /// <summary>
    /// True while Update is adding boxes; Create sets it, and it is cleared after the last box or
    /// on close.
    /// </summary>
    private bool m_bCreateSweep = false;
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
    /// Seconds since the last box was added; Update compares it with m_DelayTm.
    /// </summary>
    private float m_dateTime = 0;
    /// <summary>
    /// Vertical spacing between boxes and the distance scrolled for each new box: with
    /// m_sweepPoint.y at 0, box 2 sits at y = -300.
    /// </summary>
    private int m_OFFSET = 150;
    /// <summary>
    /// Number of boxes added so far, which is also the index of the next round; GetAllMoney starts
    /// from it so shown rounds are not rewarded twice.
    /// </summary>
    private int m_SweepCount = 0;
    private SweepWrap   m_SweepWrap;
    /// <summary>
    /// Seconds between boxes.
    /// </summary>
    private float m_DelayTm = 1.0f;
    /// <summary>
    /// Icon slots of the box being built; InitSweepItem fills it and CreateSweepItem empties it.
    /// </summary>
    private List<GameObject> m_lItemPos = new List<GameObject>();


    private int m_MoveNum = 0;
    private float m_CenterPointy = 0.0f;
    private bool m_bIsChecked = false;

    /// <summary>
    /// Local position of the first box, read on every Init.
    /// </summary>
    private Vector3 m_sweepPoint;

    /// <summary>
    /// List panel position taken on the first Init only, so later openings can scroll back to it.
    /// </summary>
    private Vector3 m_fListPanelOriPos = Vector3.zero;
    private bool m_bFirstInit = true;      //是否是第一次初始化界面
    /// <summary>
    /// Limits scroll steps to at most one per 0.01 seconds.
    /// </summary>
    private float m_curPlayTm = 0;

    private float m_fMovedis = 0f;          //已滚动的距离
    private bool m_bIsNeedRoolBack = false; //是否清除滚动的偏移值

    private int m_needItemID = 0;           //需要Item的信息ID
    private int m_needItemNum = 0;          //需要Item的数量

    public bool GetItemFlag = false;        //扫荡获得道具标识组件
    public bool HaveGuideTalk = false;
    
	/// <summary>
	/// Box objects keyed by round index, kept so CloseSweepInfo can destroy them.
	/// </summary>
	public Dictionary<int,  GameObject> m_sweepAward = new Dictionary<int,  GameObject>();

    /// <summary>
    /// 全部有关数据放在Active里，如果直接放在Init也就是Awake里，那么此时传进来的action就会为空，原因是实例化先于Widnowns创建
    /// </summary>
    public SweepInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// Only when both values are non-zero does CreateSweepItem show the needed-item marker and
    /// counts.
    /// </summary>
    public void SetNeedItem(int itemID,int itemNum)
    {
        m_needItemID = itemID;
        m_needItemNum = itemNum;
    }

    public void ClearNeedItemInfo()
    {
        m_needItemNum = 0;
        m_needItemID = 0;
    }

    /// <summary>
    /// arg must be a SweepWrap, or the cast throws; it is stored before base activation goes on.
    /// </summary>
    public override void Active(object arg)
    {
        m_SweepWrap = (SweepWrap)arg;

        base.Active(arg);
    }
    /// <summary>
    /// Building starts only after the base panel has finished activating.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        Create();
    }

    /// <summary>
    /// Returns false when FrameObj is not there; otherwise puts the frame under the UI root at unit
    /// scale and hooks up the close button.
    /// </summary>
    public bool Init()
    {

        m_SweepInfo = this.FrameObj;
 
        if (m_SweepInfo == null)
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

    /// <summary>
    /// Deactivation goes through CloseSweepInfo so rewards not yet shown are still granted.
    /// </summary>
    public override void DeActive()
    {
        CloseSweepInfo(null);
    }

    /// <summary>
    /// Grants rounds from m_SweepCount to the end, which are those not yet shown: with 5 rounds and
    /// 2 shown, rounds 2–4 are granted, adding the coin reward 3 times. A config error stops the
    /// rest.
    /// </summary>
    public void GetAllMoney()
    {
        for (int i = m_SweepCount; i < m_SweepWrap.sweepAward.Length; i++)
        {
            CData_EctypeCfg_Element data = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
            if (data.GetError())
            {
                return;
            }

            // Difficulty 26 grants only entries with item ID 63 to the bag; any other difficulty
            // adds the stage coin reward to gold and updates the resource bar.
            if (data.m_EctypeDifficulty != 26)
            {
                UnitySystemConf.SystemData.m_uiGold += data.m_CoinReward;
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
            }
            else
            {
                for (int j = 0; j < m_SweepWrap.sweepAward[i].vecAwardItem.Count; j++)
                {
                    if (m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemID == 63)
                    {
                        AwardItemInfo sweepInfo = new AwardItemInfo();
                        sweepInfo.uiItemID = m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemID;
                        sweepInfo.uiItemNum = m_SweepWrap.sweepAward[i].vecAwardItem[j].m_uiItemNum;
                        BagMgr.GetInstance().AddItem(sweepInfo, true);
                    }
                }
            }
        }
    }

    public void CloseSweepInfo(GameObject go)
    {
        // Must run before the reset below, which clears m_SweepWrap and m_SweepCount.
        GetAllMoney();

        base.DeActive();
        
        m_bCreateSweep = false;
      
#region 销毁reward

        // Keys run from 0 without gaps, so going up to Count reaches every stored box.
        for (int i = 0; i < m_sweepAward.Count; i++)
        {
            if (m_sweepAward.ContainsKey(i))
                UnityEngine.Object.Destroy(m_sweepAward[i]);
            if (m_SweepCount > 0)
                m_SweepCount--;
        }

#endregion

        m_sweepAward.Clear();
        m_SweepWrap = null;
        m_bIsChecked = false;
        m_SweepCount = 0;

        GetItemFlag = false;

        m_dateTime = 0;

        //如果扫荡的Panel是直接从副本界面反序点击打开的，那么有对话
        if (HaveGuideTalk)
        {
            // The guide talk opens only when IsDarkHuntingOpen returns true, and the flag is then
            // cleared so it opens only once.
            bool isHaveErrorCode = GameUtility.GetInstance().IsDarkHuntingOpen();
            if (isHaveErrorCode)
            {
                Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null);
                HaveGuideTalk = false;
            }
        }

    }


    // 所有信息数据2创建
    public void Create()
    {
        
#region 刷新任务进度
        {
            // Task progress goes up by the number of rounds before any UI is built; stages whose
            // ability type is 2 also count toward WustAccumulative.
            CData_EctypeStoryCfg_Element TempData = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
            if (!TempData.GetError())
            {
                TaskFrame StateFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (StateFrame != null)
                {
                    if (TempData.m_EctypeAbility == 2)              //副本主将类型
                    {
                        StateFrame.RefreshTask(new int[] { (int)TaskStateType.WustAccumulative }, new int[] { m_SweepWrap.sweepAward.Length }, true);
                    }
                    StateFrame.RefreshTask(new int[] { (int)TaskStateType.EctypeCompleteTime }, new int[] { m_SweepWrap.sweepAward.Length }, true);
                }
            }
        }

#endregion

        // If Init fails, the timer is not started and no boxes are added.
        if (!Init())
        {
            return;
        }        

        m_SweepInfo.SetActive(true);
        m_uiSweepInfo.m_GameObject_ItemDec.SetActive(false);
        m_bCreateSweep = true;

		bool errFlag = true;
        // Starting at m_DelayTm means the first Update with a positive frame time passes the delay
        // and adds box 0 at once.
        m_dateTime = m_DelayTm;

        // errFlag stays true when no GuideTalk panel exists; otherwise that panel's own flag is
        // used.
        var panel = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        if (panel != null)
        {
            errFlag = panel.m_IsHaveGuildTalk;
        }


        errFlag &= GameUtility.GetInstance().IsDarkHuntingOpen();
        //有引导对话而且处于未开放状态
        if (errFlag)
        {
            Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null);
        }
    }

    /// <summary>
    /// Adds five slots; CreateSweepItem clears them after each box.
    /// </summary>
    public void InitSweepItem(UI_SweepInfoUI si)
    {
        m_lItemPos.Add(si.m_GameObject_ItemPos1);
        m_lItemPos.Add(si.m_GameObject_ItemPos2);
        m_lItemPos.Add(si.m_GameObject_ItemPos3);
        m_lItemPos.Add(si.m_GameObject_ItemPos4);
        m_lItemPos.Add(si.m_GameObject_ItemPos5);
    }

    /// <summary>
    /// Builds the box for round m_SweepCount. A real round gets its label, rewards and icons, and
    /// the box at index Length shows only the finish marker. The box is stored and the counter
    /// moves on in both cases.
    /// </summary>
    public void AddSweepAward()
    {
        GameObject sweepInfoObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SweepInfo, null);

        UI_SweepInfoUI si = sweepInfoObj.GetComponent<UI_SweepInfoUI>();

        // The check comes after GetComponent, so a null sweepInfoObj has already thrown above.
        if (sweepInfoObj == null)
        {
            return;
        }

        // Set the paren and size of Object
        sweepInfoObj.transform.parent = m_uiSweepInfo.m_GameObject_SweepListPanel.transform;
        sweepInfoObj.transform.localScale = Vector3.one;
        sweepInfoObj.transform.localPosition = new Vector3(m_sweepPoint.x, m_sweepPoint.y - m_OFFSET * m_SweepCount, 0);

         // Only one of the two children shows: the round list for a real round, the finish marker
         // for the extra last box.
         si.m_GameObject_SweepList.SetActive(m_SweepCount < m_SweepWrap.sweepAward.Length);

         si.m_GameObject_SweepFinishNew.SetActive(m_SweepCount == m_SweepWrap.sweepAward.Length);

		if (m_SweepCount < m_SweepWrap.sweepAward.Length)
		{
			InitSweepItem(si);

			string strSweepTimes = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameSweep10").m_Name;
			// Round numbers shown start at 1, so count 0 shows "1".
			strSweepTimes = strSweepTimes.Replace("%d", (m_SweepCount + 1).ToString());
			si.m_Label_SweepRound.text = strSweepTimes;

            CData_EctypeCfg_Element data = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID);
            // On a config error this returns before the box is stored or the counter moves on.
            if (data.GetError())
            {
                return;
            }

		    // Gold is granted here as each round is shown, and coin (51) and experience (57)
		    // entries are put at the front of the round's own list so they appear as icons.
		    if (data.m_EctypeDifficulty != 26)
		    {
		        UnitySystemConf.SystemData.m_uiGold += CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_CoinReward;
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();

                AwardItemInfoWrap coinAward;
                coinAward = new AwardItemInfoWrap();
                coinAward.m_uiItemID = 51;
                coinAward.m_uiItemNum = (UInt32)CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_CoinReward;

                AwardItemInfoWrap expAward;
                expAward = new AwardItemInfoWrap();
                expAward.m_uiItemID = 57;
                expAward.m_uiItemNum = (UInt32)CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_SweepWrap.m_uiPassID).m_ExpAward;

		        if(coinAward.m_uiItemNum > 0)
		        {
                    m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Insert(0, coinAward);
            	}

		        if(expAward.m_uiItemNum > 0)
		        {
                    // Experience goes right after the gold entry, or first when no gold entry was
                    // inserted.
                    m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Insert(coinAward.m_uiItemNum > 0 ? 1 : 0, expAward);
		        }
		    }
		    else
		    {
		        for (int j = 0; j < m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem.Count; j++)
		        {
		            if (m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem[j].m_uiItemID == 63)
		            {
		                AwardItemInfo sweepInfo = new AwardItemInfo();
		                sweepInfo.uiItemID = m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem[j].m_uiItemID;
		                sweepInfo.uiItemNum = m_SweepWrap.sweepAward[m_SweepCount].vecAwardItem[j].m_uiItemNum;
		                BagMgr.GetInstance().AddItem(sweepInfo, true);
		            }
		        }
		    }

            //创建奖励道具的同时，如果道具有所属，那么创建道具的位置会有变化
            si.m_Label_text3.gameObject.SetActive(!CreateSweepItem(m_SweepCount));
        
            // The finish section is turned on with every real round.
            m_uiSweepInfo.m_GameObject_SweepFinish.SetActive(true);
		}

        // If a box is already stored under this index, that first box is kept.
        if (!m_sweepAward.ContainsKey(m_SweepCount))
        {
            m_sweepAward.Add(m_SweepCount, sweepInfoObj);
        }

        sweepInfoObj.SetActive(true);
	    ++m_SweepCount;
    }

    /// <summary>
    /// Returns false and clears the slots when the round has no award items. Otherwise it places
    /// one icon per item, up to the slots available: 7 items with 5 slots give 5 icons.
    /// </summary>
    public bool CreateSweepItem(int nItem)
    {
        if (nItem > m_SweepWrap.sweepAward.Length || m_SweepWrap.sweepAward[nItem].vecAwardItem.Count == 0)
        {
            m_lItemPos.Clear();
            return false;
        }

        for (int i = 0; i < m_SweepWrap.sweepAward[nItem].vecAwardItem.Count && m_lItemPos.Count > i; i++)
        {
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);

            item.transform.parent = m_lItemPos[i].transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(0, 0, 0);

            //获取碎片Id，然后设置碎片属性和数量
            int nItemID = (int)m_SweepWrap.sweepAward[nItem].vecAwardItem[i].m_uiItemID;
            int nItemNum = (int)m_SweepWrap.sweepAward[nItem].vecAwardItem[i].m_uiItemNum;
            // The UIEquipPro added here is the one IconPress reads on press.
            item.AddComponent<UIEquipPro>().SetItemPro(nItemID);
            item.GetComponent<UIEquipPro>().ShowNum(nItemNum);

            UIEventListener.Get(item).onPress = IconPress;

            item.SetActive(true);

            UI_ItemIconUI iconScript = item.GetComponent<UI_ItemIconUI>();

            //如果传递进来的物品是需求物品，那么将标签打开/ 同时用于扫荡截止信息
            if (m_needItemID != 0 && m_needItemNum != 0)
            {
                if (nItemID == m_needItemID)
                {
                    iconScript.m_Sprite_WipePoint.gameObject.SetActive(true);

                    //如果是需求Item的时候，那么有Active信息截止标签
                    m_uiSweepInfo.m_GameObject_ItemDec.SetActive(true);
                }

                // When a needed item is set, these labels are written for every icon, whether or
                // not that icon matches the needed item.
                m_uiSweepInfo.m_Label_ItemNum1.text = m_needItemNum.ToString();

                int nBagItemNum = StaticMethod.GetItemNumInBag(m_needItemID);

                m_uiSweepInfo.m_Label_ItemNowNum1.text = nBagItemNum.ToString();
            }
        }

        m_lItemPos.Clear();

        return true;
    }


    /// <summary>
    /// Press shows the tip for the icon's item, and release closes it.
    /// </summary>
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

    public override void Update()
    {
        if (!m_bCreateSweep)
        {
            return;
        }

        m_dateTime += Time.deltaTime;

        m_curPlayTm += Time.deltaTime;

        // 创建至最后一个第一张框为止
        if (m_dateTime > m_DelayTm && m_SweepWrap.sweepAward.Length >= m_SweepCount) 
        {
            // Each new box starts a fresh scroll of up to m_OFFSET + 10.
            m_fMovedis = 0;

            // 第一个框创建时，将移动到底部
            if (m_SweepCount == 0)
            {
                // The first box brings the list back to where it was on the first Init.
                float offsetDis = m_fListPanelOriPos.y - m_uiSweepInfo.m_GameObject_SweepListPanel.transform.localPosition.y;

                m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, offsetDis, 0f));
            }

            AddSweepAward();

            m_dateTime = 0;
        }
        else if (m_dateTime > m_DelayTm && m_SweepWrap.sweepAward.Length <= m_SweepCount)//当创建完最后一个框后，除去时间后，再停止滚动
        {
            m_bCreateSweep = false;
            GetItemFlag = false;

            if (HaveGuideTalk)
            {
                bool errFlag = GameUtility.GetInstance().IsDarkHuntingOpen();
                //有引导对话而且处于未开放状态
                if (errFlag)
                {
                    Mgr.UI.Active(FrameID.FRAME_GUIDETALK, null);
                    HaveGuideTalk = false;
                }
            }
        }
        else
        {
            //实现在创建过程中缓慢向上移动新建的奖励框
            if (m_dateTime > 0 && m_dateTime < m_DelayTm && m_curPlayTm >= 0.01f && m_SweepCount > 3 && m_fMovedis < m_OFFSET + 10)
            {
                m_curPlayTm = 0f;

                int nPlayTmParam = 0;


                // 150 * 3 / 4 is 112 in integer math; below that the list moves at 750 units per
                // second, and after it at 300.
                if (m_OFFSET * 3 / 4 > m_fMovedis)      //当已完成的移动距离没到奖励框宽度的四分之三时，速度为5倍
                {
                    nPlayTmParam = 5;
                }
                else
                {
                    nPlayTmParam = 2;
                }

                float moveDis = m_OFFSET * Time.deltaTime * nPlayTmParam;   //移动距离
                // The last step is clamped so the total is exactly 160, and the pull-back is
                // flagged.
                if (m_fMovedis + moveDis >= m_OFFSET + 10)  //该帧移动后超过了总移动距离，则启用滚动类的抖动
                {
                    m_bIsNeedRoolBack = true;
                    moveDis = m_OFFSET + 10 - m_fMovedis;
                }

                m_fMovedis += moveDis;
                m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, moveDis, 0f));
                return;
            }

            // Pulling back 10 leaves a net move of 150, one box spacing, which gives a small
            // overshoot before the list settles.
            if (m_bIsNeedRoolBack)                       //抖动平滑曲线
            {
                m_bIsNeedRoolBack = false;
                m_uiSweepInfo.m_GameObject_SweepListPanel.GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, - 10f, 0f));
            }
        }
    }
}
