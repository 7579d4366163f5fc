/*
 * A popup panel that shows the rewards for one daily-task activity tier or one union progress
 * tier, and lets the player claim them. Active stores the tier index and kind from a TaskData
 * argument, and ActiveComplete then calls Creat, which binds the buttons and branches to ShowUI or
 * SetUnionPrize. Both branches fill the title and text labels, call InitItemInfos to turn a
 * present entry into up to five item icons, and enable the confirm button only when the reward can
 * be claimed. OnBtnConfirm sends the matching claim request to the server and closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class TaskDailyAward : UIBasePanel
{
    public enum AwardType
    {
        AT_TASK,
        AT_UNION
    }
	/// <summary>
	/// Set by the constructor, so it points to the most recently constructed panel, not only to one
	/// made by Instance.
	/// </summary>
	public static TaskDailyAward taskDailyAward = null;
	
	 private int m_nCurTaskDailyAwardID = 0;
    public AwardType aType = AwardType.AT_TASK;
    private UI_TaskDailyAwardUI m_GetTaskDailyAwardInfo = null;
    public GameObject mUI_GetTaskDailyAward;
    private int m_nIndex = 0;

    /// <summary>
    /// Maps item ID to count for the current reward; keys are unique, so when a present entry
    /// repeats an ID only the first count is kept.
    /// </summary>
    public Dictionary<int, int> m_ItemInfos = new Dictionary<int, int>();
    /// <summary>
    /// Maps each spawned icon object to its item ID, so the next InitItemInfos call can destroy the
    /// old icons.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();
    
    public TaskDailyAward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        taskDailyAward = this;
    }

    public override void Active(System.Object arg)
    {
        // Unboxes the argument, so anything other than a boxed TaskData throws here.
        TaskData data = (TaskData) arg;
        m_nIndex = data.index;
        aType = data.aType;
        // Stored here so that Creat, run from ActiveComplete, knows which tier to show and which
        // branch to take.
        base.Active(arg);
    }


    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }

	public static TaskDailyAward Instance()
	{
		if(taskDailyAward == null)
		{
			taskDailyAward = new TaskDailyAward(FrameID.FRAME_TASKDAILYAWARD,Enum_PrefabName.UI_TaskDailyAward,eUIPrioType.Prio_Default);
		}
        return taskDailyAward;
	}
	
	public void Creat()
    {
		// The frame object and its component are fetched only on first creation, while the button
		// handlers are rebound every time.
		if (!BeCreate)
        {
            mUI_GetTaskDailyAward = FrameObj;
            m_GetTaskDailyAwardInfo = mUI_GetTaskDailyAward.GetComponent<UI_TaskDailyAwardUI>();
        }
        UIEventListener.Get(m_GetTaskDailyAwardInfo.m_Button_Confirm).bPlayBtnMusic = false;
        UIEventListener.Get(m_GetTaskDailyAwardInfo.m_Button_Confirm).onClick = OnBtnConfirm;
        UIEventListener.Get(m_GetTaskDailyAwardInfo.m_Button_Close).onClick = Close;
        // Hidden by default; only ShowUI turns it back on, and only when union info exists.
        m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.gameObject.SetActive(false);

	    if (aType == AwardType.AT_TASK)
	    {
            ShowUI(m_nIndex);
        }
        else if (aType == AwardType.AT_UNION)
	    {
            SetUnionPrize(m_nIndex);
        }
      
	}

    public override void DeActive()
    {
         base.DeActive();
       
    }
    void SetUnionPrize(int Index)
    {
        int nExp = 0;
        // If the union level row is missing, nExp stays 0, no items are rebuilt, and the button
        // check compares progress against 0.
        CData_UnionExp_Element SpEexp = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (!SpEexp.GetError())
        {
            // Index selects one tier from the two parallel arrays, the progress needed and the
            // reward present.
            nExp = SpEexp.m_AddExpProgress[Index];
            InitItemInfos(SpEexp.m_ProgressReward[Index]);
        }

        CData_AttributeName_Element Titile = DataHelper.GetValue_ByIndex_AttributeName("UnionAddExpProgressTitle");
        if (!Titile.GetError())
        {
            m_GetTaskDailyAwardInfo.m_Label_Title.text = Titile.m_Name;
        }
        CData_AttributeName_Element txt = DataHelper.GetValue_ByIndex_AttributeName("UnionAddExpProgressCue");
        if(!txt.GetError())
        {
            string strShow = string.Format(txt.m_Name, nExp);
            m_GetTaskDailyAwardInfo.m_Label_text.text = strShow;
        }
        UIButton btnConfirm = m_GetTaskDailyAwardInfo.m_Button_Confirm.gameObject.GetComponent<UIButton>();
        if (btnConfirm != null)
        {
            btnConfirm.isEnabled = UnitySystemConf.SystemData.m_UnionInfo.m_usProgress >= nExp;            
        }        
    }
    public void ShowUI(int nNums)
    {
        m_nCurTaskDailyAwardID = nNums;
        int nFinish = SystemGlobal.m_activity.m_ucCompleteTaskCount;
        // Sunday (0) becomes 7, so Monday to Sunday map to 1 to 7. Tiers below 4 use week 0, so
        // they get the same row on any day. For example, tier 5 on a Sunday looks up (7, 5), and
        // tier 2 looks up (0, 2).
        int n = (int)DateTime.Now.DayOfWeek;
        if (n == 0) n = 7;
        if (nNums < 4) n = 0;
        CData_DailyTask_Element SpEntry = CData_DailyTask.GetInstance().GetValue_ByWeekNeedAndNums(n, nNums);
        // With no row, the items and the button keep whatever they showed before.
        if (SpEntry.GetError())
            return;
        InitItemInfos(SpEntry.m_ItemId);
      
        CData_AttributeName_Element task1 = CData_AttributeName.GetInstance().GetValue_ByIndex("taskdailyunionreward");
        if (!task1.GetError())
        {
            if (UnitySystemConf.SystemData.m_UnionInfo != null)
            {
                m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.gameObject.SetActive(true);
                m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.text = string.Format(task1.m_Name, SpEntry.m_UnionExp, SpEntry.m_UnionMoney62);
            }
            else
            {
                m_GetTaskDailyAwardInfo.m_Label_taskdailyunionreward.gameObject.SetActive(false);
            }
        }
        CData_AttributeName_Element task = DataHelper.GetValue_ByIndex_AttributeName("UITaskDaily1");
        if (!task.GetError())
        {
            m_GetTaskDailyAwardInfo.m_Label_Title.text = task.m_Name;
        }
        CData_AttributeName_Element task2 = DataHelper.GetValue_ByIndex_AttributeName("UITaskDaily2");
        m_GetTaskDailyAwardInfo.m_Label_text.text = SystemTextManager.ModifyString(task2.m_Name, "%d", SpEntry.m_Schedule);
        
        // Bit nNums of the award flag byte disables the button when set. The button is enabled
        // only if the finished count reaches m_Schedule and that bit is clear; for example, a
        // schedule of 3 with 4 tasks finished and a clear bit enables it.
        bool bFlag = CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, (ulong)nNums);
        bool bState = false;
        bool bCanGet = SpEntry.m_Schedule <= nFinish;
        bState = bCanGet && !bFlag;

        UIButton btnConfirm = m_GetTaskDailyAwardInfo.m_Button_Confirm.gameObject.GetComponent<UIButton>();
        if (btnConfirm != null)
        {
            btnConfirm.isEnabled = bState;
        }							
    }
    public void OnBtnConfirm(GameObject go)
    {
        if (aType == AwardType.AT_TASK)
        {
            C2SMsgReceiveTaskActivityAward_Req Msg = new C2SMsgReceiveTaskActivityAward_Req();
            // The task branch sends the ID stored by ShowUI, and the union branch sends m_nIndex;
            // both are narrowed to a byte.
            Msg.m_ucAwardID = (byte)m_nCurTaskDailyAwardID;


            AppInvoker.CallServer((int)MessageKind.ID_C2S_RECTASKACTYVITY_AWARD_REQ, Msg);
        }
        else
        {
            CSMsgRequireGetGroupPrayReward msg = new CSMsgRequireGetGroupPrayReward();
            msg.m_ucRewardType = (byte)m_nIndex;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_PRAY_REWARD, msg);
        }

        // The panel closes right after sending, without waiting for a reply.
        Close(null);
    }

    public void InitItemInfos(int nItemID)
    {
        CData_Present_Element SpEntry = CData_Present.GetInstance().GetValue_ByItemId(nItemID);
        // On a lookup error, the previous items and icons stay in place.
        if (SpEntry.GetError())
            return;

        m_ItemInfos.Clear();
        // The first slot is added without a check; later slots skip IDs already present, so the
        // empty ID 0 appears at most once.
        m_ItemInfos.Add(SpEntry.m_ItemID1, SpEntry.m_ItemNums1);


        if (!m_ItemInfos.ContainsKey(SpEntry.m_ItemID2))
        {
            m_ItemInfos.Add(SpEntry.m_ItemID2, SpEntry.m_ItemNums2);
        }

        if (!m_ItemInfos.ContainsKey(SpEntry.m_ItemID3))
        {
            m_ItemInfos.Add(SpEntry.m_ItemID3, SpEntry.m_ItemNums3);
        }

        if (!m_ItemInfos.ContainsKey(SpEntry.m_ItemID4))
        {
            m_ItemInfos.Add(SpEntry.m_ItemID4, SpEntry.m_ItemNums4);
        }

        if (!m_ItemInfos.ContainsKey(SpEntry.m_ItemID5))
        {
            m_ItemInfos.Add(SpEntry.m_ItemID5, SpEntry.m_ItemNums5);
        }

        foreach (GameObject i in m_ItemUIInfos.Keys)
        {
            UnityEngine.Object.Destroy(i);
        }
        m_ItemUIInfos.Clear();

        float fScale = 1.0f;
        float fWidth = 100.0f * fScale;
        float fOffset = 20.0f;
        int nNumber = m_ItemInfos.Count;
        // ID 0 marks an empty slot, so it is left out of the count and skipped in the loop below.
        if (m_ItemInfos.ContainsKey(0))
        {
            nNumber--;
        }
        // Integer division happens before scaling. For 3 items, -3/2 is -1 and (3-1)/2 is 1, so
        // col = -100 - 20 = -120, and the icons land at -120, 0 and 120.
        float col = -nNumber / 2 * fWidth - ((nNumber - 1) / 2) * fOffset;

        int nIndex = 0;
        foreach (int nItemId in m_ItemInfos.Keys)
        {
            if (nItemId == 0)
                continue;
            // At most five icons are placed; nIndex counts only the icons actually placed.
            if (nIndex >= 5)
                break;
            GameObject go = (GameObject)UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            go.transform.parent = m_GetTaskDailyAwardInfo.m_GameObject_ItemPos.transform;
            go.transform.localScale = new Vector3(fScale, fScale, fScale);
            // Each icon steps 120 units, the width plus the offset, from the start column.
            go.transform.localPosition = new Vector3(col + (fWidth + fOffset) * nIndex, 0.0f);
            go.SetActive(true);
            m_ItemUIInfos.Add(go, nItemId);

            // IconPress later reads the item ID back from this component's m_ItemPro.
            go.AddComponent<UIEquipPro>().SetItemPro(nItemId);
			go.GetComponent<UIEquipPro>().ShowNum(m_ItemInfos[nItemId], true);
            go.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(nItemId).m_ItemName;
            go.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(nItemId).m_Quality.ToString();

            UIEventListener.Get(go).onPress = IconPress;

            go.transform.FindChild("m_name").gameObject.SetActive(true);
            go.transform.FindChild("qualityeffect").gameObject.SetActive(true);
			nIndex++;
        }
    }

    /// <summary>
    /// Pressing shows the item tip anchored to the icon, and releasing closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true); ;
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    /// <summary>
    /// Also bound as the close button handler. It closes any open tip so that no tip outlives the
    /// panel.
    /// </summary>
    public void Close(GameObject go)
    {
        DeActive();
        ShowTip.Instance.Close();
    }
	

    /// <summary>
    /// The argument Active expects: the tier index and which reward kind to show.
    /// </summary>
    public struct TaskData
    {
        public int index;
        public AwardType aType;
    }
}
