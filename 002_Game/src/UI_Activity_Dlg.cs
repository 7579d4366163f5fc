/*
 * Runs a two-tab activity panel: a ranked list of players for the current server-opening rank
 * activity, and a list of achievement steps with claim and go-to buttons. InitView binds the
 * controls once. Each RefreshView calls Init to set the tab labels, reopens whichever tab
 * m_nCurActType names, updates the achievement red dot, then writes the countdown. Opening the
 * rank tab sends a request. ReceiveMsgRank stores the returned players, rank type, value and own
 * rank, then fills the 50 rows that LoadRankUI pre-built, reusing reward slots keyed by rank. The
 * achievement tab rebuilds its rows from the achievement table and the progress held in
 * UnitySystemConf.SystemData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Activity_Dlg : UIBasePanel
{
    /// <summary>
    /// Fetched from FrameObj in InitView and null until then. Only CalTime1s and SetScreenAdapt
    /// check it before use.
    /// </summary>
    public UI_ActivityUI m_UIInfo;

    //当前排行种类
    public int m_nCurAchievementType;
    /// <summary>
    /// Written by GetEndTime, CalTime1s and ReceiveMsgRank, so Init and the reward lookups use
    /// whichever of these ran last. It selects the rows in the activity rank table and builds the
    /// label keys.
    /// </summary>
    public int m_nCurRankType;
    /// <summary>
    /// The player's own ranked value as sent with the rank data; ShowMyRankInfo prints it.
    /// </summary>
    public UInt32 m_uiCurRankValue;

    /// <summary>
    /// Achievement rows cloned by ShowAchievement. ClearUI destroys and empties them.
    /// </summary>
    public List<GameObject> m_ActInfoList = new List<GameObject>();
    /// <summary>
    /// Filled once by LoadRankUI with 50 rows; entry i displays rank i + 1.
    /// </summary>
    public List<GameObject> m_RankInfoList = new List<GameObject>();
    /// <summary>
    /// Pooled reward icons keyed as rank * 100 + group + slot, where group is 10 for the first
    /// reward set and 20 for the second, and slot is 0 to 3. For example, rank 12, second set, slot
    /// 2 gives 1222. ShowItemEx rebuilds the same key to find the icon.
    /// </summary>
    public Dictionary<int, GameObject> m_dicRankRewardItemInfos = new Dictionary<int, GameObject>();

    /// <summary>
    /// Selects the tab that ShowUI reopens. DeActive and ActiveComplete reset it to the rank tab,
    /// and ShowRankList stops when it changes.
    /// </summary>
    public int m_nCurActType = (int)Enum_ActivityType.ACTIVITY_RANK;//排行

    /// <summary>
    /// Countdown target. Only GetEndTime assigns it; before that it holds the default DateTime.
    /// </summary>
    DateTime dt_End = new DateTime();
    private float fTimeTemp = 0.0f;

    /// <summary>
    /// Format text whose placeholder receives the countdown string. It stays empty if the InitView
    /// lookup fails, and then CalTime1s leaves the time label untouched.
    /// </summary>
    private string strTimeF = string.Empty;

    /// <summary>
    /// Reward icons created by ShowItem. They are destroyed each time the rank tab is opened.
    /// </summary>
    List<GameObject> ItemList = new List<GameObject>();
    /// <summary>
    /// Keyed by rank position starting at 1, as RefRankList looks up nIndex + 1. ReceiveMsgRank
    /// replaces it as a whole.
    /// </summary>
    public Dictionary<int, UnitySystemConf.SystemData.PlayerActivityRankInfo> m_PlayerInfos = new Dictionary<int, UnitySystemConf.SystemData.PlayerActivityRankInfo>();
    /// <summary>
    /// Held true while ShowRankList is building rows, so a run that starts during another skips the
    /// build.
    /// </summary>
    private bool bLoading = false;

    //为了适配IPhoneX
    bool bInitScreenAdapt = false;
    /// <summary>
    /// These anchor positions are captured on the first adapting call. Later calls then add the
    /// offsets to the original layout instead of piling them up.
    /// </summary>
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

    /// <summary>
    /// All setup is left to the base panel; controls are bound later in InitView.
    /// </summary>
    public UI_Activity_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        // The resource bar is hidden while this panel is open; DeActive shows it again.
        base.Active(arg);

        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    //活跃界面关闭
    public override void DeActive()
    {
        // Resetting the tab here makes the next opening start on the rank list.
        base.DeActive();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);

        m_nCurActType = (int)Enum_ActivityType.ACTIVITY_RANK;
    }

    //界面显示完成调用
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        m_nCurActType = (int)Enum_ActivityType.ACTIVITY_RANK;

        // The player's own rank row stays hidden until ReceiveMsgRank delivers data.
        m_UIInfo.m_GameObject_ActivityAMy.SetActive(false);

        int nServerOpendayNums = CTools.Instance().GetOpenServerDayNums();

        // Stores the day count globally so other code reading SystemData sees the current value.
        UnitySystemConf.SystemData.m_iOpenServerDayNum = nServerOpendayNums;

        // Hides every pooled reward slot. RefRewardItemInfo re-activates only the slots that the
        // latest rank data fills, so slots for ranks without rewards stay hidden.
        foreach (GameObject item in m_dicRankRewardItemInfos.Values)
        {
            item.SetActive(false);
        }
    }

    public void SendGetActiveMsg()
    {
        // The request carries no fields and is passed to the server call inside an object array
        // under a fixed message id.
        C2SMsgReqActivityRankGetActive reqMsgData = new C2SMsgReqActivityRankGetActive();
        object[] parameter = new object[] { reqMsgData };
        AppInvoker.CallServer(1380, parameter);
    }

    public override void RefreshView()
    {
        // The open tab is rebuilt before the base refresh. The countdown is written last, from
        // whatever dt_End holds.
        ShowUI();

        base.RefreshView();

        CalTime1s();
    }

    public override void Update()
    {
        base.Update();
    }

    //计算时间
    public void CalTime1s()
    {
        // CTools turns the remaining time until dt_End into display text. The same text goes to
        // the panel label and to the city main panel's rank button.
        string strTime = CTools.Instance().GetCountDownText(dt_End);

        if (null != m_UIInfo && !string.IsNullOrEmpty(strTimeF))
        {
            m_UIInfo.m_Label_ActivityTime.text = string.Format(strTimeF, strTime);
        }

        //刷新右侧按钮时间
        if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
        {
            // This runs only while the city main panel is active. The rank type is re-read, and
            // the rank button is shown only when the type is non-zero.
            m_nCurRankType = StaticMethod.GetOpenServerRankActType();

            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefActiveRankTime(strTime);
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).SetActiveRankBtn(m_nCurRankType == 0 ? false : true);
        }
    }

    /// <summary>
    /// 为了刘海屏，按钮适配
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        // Returns while InitView has not yet run.
        if (null == m_UIInfo) return;

        var screenAdapt = GUIRoot.Instance.GetScreenAdapt();

        // With the camera FOV approach and no full-screen mode, the anchors keep their authored
        // positions.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov) return;

        if (!bInitScreenAdapt)
        {
            // The flag is set before capturing, so the stored positions are always the ones seen
            // on the first adapting call.
            bInitScreenAdapt = true;

            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;

            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;

            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        // Each anchor moves outward along the axes it touches. With deltaX 40 and deltaY 30,
        // TopLeft shifts by (-40, 30) and BottomRight by (40, -30). Top and Bottom move only
        // vertically, and Left and Right only horizontally.
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);

        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);

        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0, 0);
    }

    #region Init UI
    //初始化UI控件等
    protected override void InitView()
    {
        base.InitView();

        // The prefab root must carry UI_ActivityUI; every later control access goes through it.
        m_UIInfo = FrameObj.GetComponent<UI_ActivityUI>();

        //关闭界面
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_Activity_OnClick_Button_Close;

        //活跃
        UIEventListener.Get(m_UIInfo.m_Button_Activity1.gameObject).onClick = UI_Activity_OnClick_Button_Activity1;
        //成就
        UIEventListener.Get(m_UIInfo.m_Button_Activity2.gameObject).onClick = UI_Activity_OnClick_Button_Activity2;

        UIEventListener.Get(m_UIInfo.m_Button_Goto.gameObject).onClick = UI_Activity_OnClick_Button_Goto;

        UIEventListener.Get(m_UIInfo.m_Button_Get.gameObject).onClick = UI_Activity_OnClick_Button_Get;

        // Called after m_UIInfo is assigned, because SetScreenAdapt returns early while it is
        // null.
        SetScreenAdapt();

        //初始化活跃文本
        var v = CData_AttributeName.GetInstance().GetValue_ByIndex("ActivityTime");

        // On a lookup error strTimeF stays empty, which turns off the countdown label text.
        if (!v.GetError())
        {
            strTimeF = v.m_Name;
        }
    }

    void UI_Activity_OnClick_Button_Goto(GameObject go)
    {

    }

    void UI_Activity_OnClick_Button_Get(GameObject go)
    {

    }

    //活动
    void UI_Activity_OnClick_Button_Close(GameObject go)
    {
        // Closing goes through DeActive, so the resource bar is restored and the tab reset.
        DeActive();
    }

    //初始化
    public void Init()
    {
        //初始化成就活动
        m_nCurAchievementType = StaticMethod.GetOpenServerActType();

        //初始化Tag
        string strAttriName = "Activity_Button_Rank_" + m_nCurRankType;
        m_UIInfo.m_Label_Activity1.text = DataHelper.GetValue_ByIndex_AttributeName(strAttriName).m_Name;
        strAttriName = "Activity_Button_Ach_" + m_nCurAchievementType;
        m_UIInfo.m_Label_Activity2.text = DataHelper.GetValue_ByIndex_AttributeName(strAttriName).m_Name;
        strAttriName = "ActivityALevelTitle_Rank_" + m_nCurRankType;
        m_UIInfo.m_Label_ActivityALevelTitle.text = DataHelper.GetValue_ByIndex_AttributeName(strAttriName).m_Name;
    }

    //计算活动时间
    public void GetEndTime()
    {
        // The rank type is refreshed first, so the end time matches the current activity.
        m_nCurRankType = StaticMethod.GetOpenServerRankActType();

        // Takes the table entry whose rank range starts at 1. Its m_ActivityTimeEnd, together with
        // the server open time, gives dt_End. On a lookup error dt_End keeps its previous value.
        CData_ActivityRank_Element element = CData_ActivityRank.GetInstance().GetValue_ByTypeAndRankFront(m_nCurRankType, 1);

        if (!element.GetError())
        {
            dt_End = CTools.Instance().CalTimeEnd(UnitySystemConf.SystemData.m_uiOpenServerTime, element.m_ActivityTimeEnd);
        }
    }

    //切换界面
    void UI_Activity_OnClick_Button_Activity1(GameObject go)
    {
        // Removes the reward icons ShowItem created for the previous rank display before this tab
        // reloads.
        for (int i = 0; i < ItemList.Count; i++)
        {
            GameObject.Destroy(ItemList[i]);
        }

        ItemList.Clear();

        m_nCurActType = (int)Enum_ActivityType.ACTIVITY_RANK;
        // Only one of the two drag areas and one highlight background is active at a time; the
        // second tab handler mirrors these four calls.
        m_UIInfo.m_DragBox_ActivityA.SetActive(true);
        m_UIInfo.m_DragBox_ActivityB.SetActive(false);
        m_UIInfo.m_Background_OnActivity1.gameObject.SetActive(true);
        m_UIInfo.m_Background_OnActivity2.gameObject.SetActive(false);

        //初始化标题——活跃标题
        m_UIInfo.m_Label_ActivityTitle.text = DataHelper.GetValue_ByIndex_AttributeName("Activity_Rank_" + m_nCurRankType).m_Name;

        //刷新标签
        RefState(go);

        // Returns the rank list to its top, if a scroll view is present.
        UIScrollView scrollView = m_UIInfo.m_Panel_ActivityA.GetComponent<UIScrollView>();

        if (null != scrollView)
        {
            scrollView.ResetPosition();
        }

        // Requests rank data each time the tab opens. The rows refresh only when the rank data
        // arrives.
        SendGetActiveMsg();
    }

    void UI_Activity_OnClick_Button_Activity2(GameObject go)
    {
        m_nCurActType = (int)Enum_ActivityType.ACTIVITY_ACHIEVENMENT;
        m_UIInfo.m_DragBox_ActivityA.SetActive(false);
        m_UIInfo.m_DragBox_ActivityB.SetActive(true);
        m_UIInfo.m_Background_OnActivity1.gameObject.SetActive(false);
        m_UIInfo.m_Background_OnActivity2.gameObject.SetActive(true);

        //刷新标签
        RefState(go);

        // The achievement rows are rebuilt before the title is set.
        ShowAchievement(m_nCurAchievementType);

        //初始化标题—— "目标任务"
        m_UIInfo.m_Label_ActivityTitle.text = DataHelper.GetValue_ByIndex_AttributeName("Activity_Ach_" + m_nCurAchievementType).m_Name;

        UIScrollView scrollView = m_UIInfo.m_Panel_ActivityB.GetComponent<UIScrollView>();

        if (null != scrollView)
        {
            scrollView.ResetPosition();
        }
    }

    //是否有已完成的成就
    public bool IsHasAchieveComplete()
    {
        bool ret = false;

        // Progress entries are indexed by type minus 1, so type i reads achievesInfo[i - 1]. Only
        // the two listed types are checked, and of those only the current achievement type.
        for (int i = 1; i <= UnitySystemConf.SystemData.achievesInfo.Length; i++)
        {
            switch (i)
            {
                case (int)AchievementFrame.AchType.TianTi_op:
                case (int)AchievementFrame.AchType.Ectype_op:
                    {
                        if (i != m_nCurAchievementType) continue;

                        var achievesInfo = UnitySystemConf.SystemData.achievesInfo[i - 1];

                        // Table indexes start at 1, so ucIndex + 1 is the step the player is on.
                        // For example, ucIndex 2 looks up step 3. With uiNowNum 50, m_Value 40 and
                        // ucIsReceive 0, the red dot shows.
                        var element = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(i, achievesInfo.ucIndex + 1);

                        if (element.GetError()) continue;

                        if (achievesInfo.uiNowNum >= element.m_Value && achievesInfo.ucIsReceive != 1)
                        {
                            ret = true;
                            break;
                        }
                    }
                    break;

                default: continue;
            }
        }

        return ret;
    }

    //刷新标签
    void RefState(GameObject go)
    {
        UIButton btn = m_UIInfo.m_Button_Activity1.GetComponent<UIButton>();
        if (null != btn)
        {
            // The button for the tab just opened is disabled, marking it as current. Passing any
            // other object enables both buttons.
            btn.isEnabled = go != (m_UIInfo.m_Button_Activity1.gameObject);
        }

        btn = m_UIInfo.m_Button_Activity2.GetComponent<UIButton>();
        if (null != btn)
        {
            btn.isEnabled = go != (m_UIInfo.m_Button_Activity2.gameObject);
        }
    }

    //展示活跃
    void ShowUI()
    {
        // Init runs first so the labels and achievement type are current before either tab handler
        // uses them.
        Init();

        if (m_nCurActType == (int)Enum_ActivityType.ACTIVITY_RANK)
        {
            UI_Activity_OnClick_Button_Activity1(m_UIInfo.m_Button_Activity1);
        }
        else if (m_nCurActType == (int)Enum_ActivityType.ACTIVITY_ACHIEVENMENT)
        {
            UI_Activity_OnClick_Button_Activity2(m_UIInfo.m_Button_Activity2);
        }

        // The red dot is re-evaluated after the tab is rebuilt, because AddUIListInfo may have
        // advanced the stored progress.
        RefAchRed();
    }

    //刷新成就红点
    public void RefAchRed()
    {
        m_UIInfo.m_Sprite_ActivityPoint.gameObject.SetActive(IsHasAchieveComplete());
    }

    public bool IsHasGot(int type, int nSlkID)
    {
        // A zero-based step counts as claimed when it lies below ucIndex. With ucIndex 3, steps 0
        // to 2 are claimed. The type must be at least 1 and within the progress array.
        UnitySystemConf.SystemData.AchievesInfo info = UnitySystemConf.SystemData.achievesInfo[type - 1];
        bool nRet = nSlkID < info.ucIndex;
        return nRet;
    }

    void AddUIListInfo(GameObject go, CData_Achievement_Element info)
    {
        // Each row clone must carry the row component; it is used without a null check.
        var component = go.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityB>();

        int nType = info.m_Type;
        // Converts the table's 1-based index to the zero-based step compared against ucIndex.
        int nSlkID = info.m_Index - 1;
        // Achievement data for this type is prepared before the stored progress is read.
        AchievementFrame.ClientSetAchieveData(nType);

        var achievesInfo = UnitySystemConf.SystemData.achievesInfo[nType - 1];

        var dicValues = CData_Achievement.GetInstance().GetValue_ByType(nType);

        var tempData = info;
        int nValuesNum = dicValues.Count;

        // If the current step was already received and a later step exists, progress moves on to
        // the next step as unreceived. Both the local copy and the stored entry are updated. With
        // 5 steps and ucIndex 2 received, ucIndex becomes 3. On the last step the index stays, and
        // the check further down marks the row complete.
        if (achievesInfo.ucIsReceive == 1 && achievesInfo.ucIndex + 1 < nValuesNum)
        {
            achievesInfo.ucIsReceive = 0;
            achievesInfo.ucIndex++;

            UnitySystemConf.SystemData.achievesInfo[nType - 1].ucIsReceive = 0;
            UnitySystemConf.SystemData.achievesInfo[nType - 1].ucIndex++;
        }

        component.m_Label_ActivityBPass.text = tempData.m_Describe;

        // The claim button needs this row to be the current step and the progress to have reached
        // its target value.
        bool bIsGetGift = (achievesInfo.ucIndex == nSlkID && !(achievesInfo.uiNowNum < tempData.m_Value));

        bool bIsGoto = (achievesInfo.ucIndex != nSlkID && !(achievesInfo.uiNowNum < tempData.m_Value));
        bool bIsComplele = (nSlkID < achievesInfo.ucIndex);

        component.m_Button_Get.SetActive(bIsGetGift);
        component.m_Sprite_Complete.gameObject.SetActive(bIsComplele);
        // Go-to appears for every row that is neither claimed nor claimable, both later steps and
        // the current step before its target is reached.
        component.m_Button_Goto.SetActive(!bIsComplele && !bIsGetGift);

        if (achievesInfo.ucIsReceive == 1 && achievesInfo.ucIndex + 1 >= nValuesNum)
        {
            component.m_Button_Get.SetActive(false);
            component.m_Sprite_Complete.gameObject.SetActive(true);
        }

        // Both handlers act on m_nCurAchievementType, not on the row that was clicked.
        UIEventListener.Get(component.m_Button_Get).onClick = OnBtnGet;
        UIEventListener.Get(component.m_Button_Goto).onClick = OnBtnGoto;

        // Rewards are keyed by item id. An item id already present from an earlier slot is skipped
        // rather than summed, and key 0 entries are skipped when the icons are drawn.
        Dictionary<int, int> dicRewards = new Dictionary<int, int>();
        if (tempData.m_RewardDiamond > 0)
        {
            dicRewards.Add(50, tempData.m_RewardDiamond);
        }
        dicRewards.Add(tempData.m_RewardItem, tempData.m_RewardItemNum);
        if (!dicRewards.ContainsKey(tempData.m_RewardItem2))
        {
            dicRewards.Add(tempData.m_RewardItem2, tempData.m_RewardItemNum2);
        }
        if (!dicRewards.ContainsKey(tempData.m_RewardItem3))
        {
            dicRewards.Add(tempData.m_RewardItem3, tempData.m_RewardItemNum3);
        }
        if (!dicRewards.ContainsKey(tempData.m_RewardItem4))
        {
            dicRewards.Add(tempData.m_RewardItem4, tempData.m_RewardItemNum4);
        }


        int nIndex = 0;
        foreach (KeyValuePair<int, int> item in dicRewards)
        {
            if (item.Key == 0)
            {
                continue;
            }

            GameObject itemIconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            itemIconObj.transform.parent = component.m_GameObject_ActivityBItemPos.transform;
            float scale = 0.9f;
            itemIconObj.transform.localScale = new Vector3(scale, scale, scale);
            // Each drawn icon sits 100 units further right than the previous one. The third icon
            // is offset by 200.
            itemIconObj.transform.localPosition = new Vector3(itemIconObj.transform.position.x + 100 * nIndex, itemIconObj.transform.position.y, 0);
            itemIconObj.SetActive(true);

            itemIconObj.AddComponent<UIEquipPro>().SetItemPro(item.Key);
            itemIconObj.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
            UIEventListener.Get(itemIconObj).onPress = IconPress;
            // The icon prefab must have a child named "m_name" with a UILabel, which receives the
            // item name.
            UILabel uiLabel = itemIconObj.transform.FindChild("m_name").GetComponent<UILabel>();
            uiLabel.text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;

            nIndex++;
        }
    }

    public void OnBtnGoto(GameObject go)
    {
        // The panel navigates first, then closes itself.
        Goto(m_nCurAchievementType);

        DeActive();
    }

    public void Goto(int nType)
    {
        // Types other than the two listed do nothing, although the panel still closes in
        // OnBtnGoto.
        switch ((AchievementFrame.AchType)nType)
        {
            case AchievementFrame.AchType.TianTi_op:
                UI_CityMainLogic.Instance().ShowFightPlace();
                break;
            case AchievementFrame.AchType.Ectype_op:
                UI_CityMainLogic.Instance().OpenMissionScreen(null);
                break;
            default:
                break;
        }
    }

    public void OnBtnGet(GameObject go)
    {
        // The current achievement type is narrowed to a byte for the award call.
        Mgr.RPC.Remote.achieveAward((byte)m_nCurAchievementType);
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // The pressed object must carry UIEquipPro, which AddUIListInfo attaches. Releasing
            // the press closes the tip.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    void ClearUI()
    {
        // Only achievement rows are tracked here; rank rows and reward icons are kept in other
        // lists.
        foreach (GameObject item in m_ActInfoList)
        {
            GameObject.Destroy(item);
        }
        m_ActInfoList.Clear();
    }

    void ShowAchievement(int type)
    {
        // Achievement data is prepared, and the old rows cleared, before the new rows are laid
        // out.
        AchievementFrame.ClientSetAchieveData(type);
        ClearUI();
        Dictionary<int, CData_Achievement_Element> values = CData_Achievement.GetInstance().GetValue_ByType(type);

        int nIndex = 0;
        // The claimed boundary is captured before any row is built, because AddUIListInfo can
        // advance ucIndex during the first pass. With no table entries the progress array is not
        // read.
        int nGotIndex = values.Count > 0 ? UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex : 0;
        foreach (var item in values)
        {
            // The rows are built in two passes: steps not yet claimed come first, then claimed
            // ones, each 85 units below the last. Building a row can move the index past a claimed
            // step, which then stays in the first group: the second pass takes the steps below the
            // index as it was before the first.
            if (IsHasGot(item.Value.m_Type, item.Value.m_Index - 1))
            {
                continue;
            }

            GameObject go = GameObject.Instantiate(m_UIInfo.m_GameObject_ActivityBxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_GameObject_ActivityBPos.transform;
            go.transform.localScale = Vector3.one;
            // Rows stack downward at 85-unit spacing, with the first row at 0.
            go.transform.localPosition = new Vector3(0, nIndex * -85, 0);
            if (!go.activeSelf) go.SetActive(true);
            AddUIListInfo(go,item.Value);
            nIndex++;
            m_ActInfoList.Add(go);
        }

        foreach (var item in values)
        {
            // The second pass adds only steps below the captured boundary, so with nGotIndex 2
            // only steps 0 and 1 are appended.
            if (item.Value.m_Index - 1 >= nGotIndex)
            {
                continue;
            }

            GameObject go = GameObject.Instantiate(m_UIInfo.m_GameObject_ActivityBxx.gameObject) as GameObject;
            go.transform.parent = m_UIInfo.m_GameObject_ActivityBPos.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, nIndex * -85, 0);
            if (!go.activeSelf) go.SetActive(true);
            AddUIListInfo(go,item.Value);
            nIndex++;
            m_ActInfoList.Add(go);
        }

    }

    public void ReceiveMsgRank(Packet stPacket)
    {
        // The packet is unpacked into the rank response type.
        var protocalData = (S2CMsgResActivityRankGetRankData)PackUtil.Unpack(typeof(S2CMsgResActivityRankGetRankData), stPacket);

        // The player dictionary, rank type and own value are replaced wholesale by the server
        // data.
        m_PlayerInfos = protocalData.m_vecRankData;
        m_nCurRankType = protocalData.m_ucRankType;
        m_uiCurRankValue = protocalData.m_uiValue;

        // Stored globally; ShowMyRankInfo reads the player's own rank from here.
        UnitySystemConf.SystemData.m_iRankTempNO = protocalData.m_ucRank;

        m_UIInfo.m_GameObject_ActivityAMy.SetActive(true);

        // Refreshes only the rows that LoadRankUI has already created.
        RefRankList();
    }

    public void LoadRankUI()
    {
        // Rows are built only while the list is empty, so repeated calls reuse them.
        if (m_RankInfoList.Count == 0)
        {
            // A single temporary icon carrying UIEquipPro serves as the template for every reward
            // slot, so each clone has the component. It is destroyed once all rows are built.
            GameObject itemIconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            itemIconObj.AddComponent<UIEquipPro>();

            for (int nIndex = 1; nIndex <= 50; nIndex++)
            {
                GameObject go = GameObject.Instantiate(m_UIInfo.m_GameObject_ActivityAxx.gameObject) as GameObject;
                go.transform.parent = m_UIInfo.m_GameObject_ActivityAPos.transform;
                go.transform.localScale = Vector3.one;
                // Row nIndex sits at -85 * nIndex, so rank 1 is at -85.
                go.transform.localPosition = new Vector3(0, nIndex * -85, 0);
                m_RankInfoList.Add(go);

                UI_ActivityUI.UI_ActivityGameObject_ActivityA component = go.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityA>();
                if (null != component)
                {
                    component.m_Label_ActivityARank.text = nIndex.ToString();

                    string strNo = "No00" + nIndex;
                    // Ranks 1 to 3 show the sprite named from the rank number, for example "No002"
                    // for rank 2. Higher ranks show the number label instead.
                    component.m_Sprite_ActivityARankOne.spriteName = strNo;
                    component.m_Sprite_ActivityARankOne.gameObject.SetActive(nIndex > 0 && nIndex < 4);
                    component.m_Label_ActivityARank.gameObject.SetActive(nIndex >= 4);

                    InitRankRewardItem(itemIconObj, component.m_GameObject_ActivityAItemPos, component.m_GameObject_ActivityAItemBigPos, nIndex);
                }
            }

            GameObject.Destroy(itemIconObj);

        }
    }

    private void InitRankRewardItem(GameObject itemObj, GameObject pos1, GameObject pos2,int nRankIndex)
    {
        // Each group holds four slots 100 units apart. Slots keyed group 10 go under pos1 and
        // group 20 under pos2. A key that already exists keeps its first icon; the new clone stays
        // in the scene but is not tracked.
        Vector3 vec3Move = new Vector3(100, 0, 0);

        for (int i = 0; i < 4;i++ )
        {
            Vector3 vec3Pos = vec3Move * i;

            GameObject go = GameObject.Instantiate(itemObj) as GameObject;
            go.transform.parent = pos1.transform;
            go.transform.localPosition = vec3Pos;
            go.transform.localScale = Vector3.one;

            int nKey = nRankIndex * 100 + 10 + i;
            if(!m_dicRankRewardItemInfos.ContainsKey(nKey))
            {
                m_dicRankRewardItemInfos.Add(nKey,go);
            }
        }

        for (int i = 0; i < 4; i++)
        {
            Vector3 vec3Pos = vec3Move * i;

            GameObject go = GameObject.Instantiate(itemObj) as GameObject;
            go.transform.parent = pos2.transform;
            go.transform.localPosition = vec3Pos;
            go.transform.localScale = Vector3.one;

            int nKey = nRankIndex * 100 + 20 + i;
            if (!m_dicRankRewardItemInfos.ContainsKey(nKey))
            {
                m_dicRankRewardItemInfos.Add(nKey, go);
            }
        }
    }

    private void RefRewardItemInfo(GameObject go, int itemId, int itemNum)
    {
        UIEquipPro component = go.GetComponent<UIEquipPro>();
        component.SetItemPro(itemId);
        // The count is shown only when it is above zero. The press handler keeps this slot's
        // itemId for the tip and replaces any earlier handler.
        component.ShowNum(itemNum, itemNum > 0);
        go.SetActive(true);

        UIEventListener.Get(go).onPress = (o, press) =>
        {
            if (press)
            {
                ShowTip.Instance.Start(itemId, DescTipType.Item, go.transform);
            }
            else
            {
                ShowTip.Instance.Close();
            }
        };
    }

    void RefRankList()
    {
        // The player's own row is refreshed before the list rows.
        ShowMyRankInfo();

        for (int nIndex = 0; nIndex < m_RankInfoList.Count;nIndex++ )
        {
            int nRankValue = nIndex + 1;

            // A row is shown only if a player holds that rank. For example, with 30 ranked
            // players, rows 31 to 50 are hidden.
            if (m_PlayerInfos.ContainsKey(nRankValue))
            {
                m_RankInfoList[nIndex].SetActive(true);

                RefRankInfoEx(m_RankInfoList[nIndex], m_PlayerInfos[nRankValue],nRankValue);
            }
            else
            {
                m_RankInfoList[nIndex].SetActive(false);
            }
        }
    }

    public IEnumerator ShowRankList()
    {
        // The loop body runs once per call. After a full pass bLoading is still true, so the loop
        // ends.
        while (!bLoading)
        {
            bLoading = true;

            // ClearUI removes achievement rows only; rows built here are parented to the rank
            // container and are not added to a list.
            ClearUI();

            //显示自己的数据
            ShowMyRankInfo();

            int nIndex = 0;

            foreach (KeyValuePair<int, UnitySystemConf.SystemData.PlayerActivityRankInfo> item in m_PlayerInfos)
            {
                // Leaving the rank tab stops the build and clears the flag so a later call can
                // start again.
                if (m_nCurActType != (int)Enum_ActivityType.ACTIVITY_RANK)
                {
                    bLoading = false;
                    yield break;
                }

                GameObject go = GameObject.Instantiate(m_UIInfo.m_GameObject_ActivityAxx.gameObject) as GameObject;
                go.transform.parent = m_UIInfo.m_GameObject_ActivityAPos.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(0, nIndex * -85, 0);
                if (!go.activeSelf) go.SetActive(true);
                nIndex++;

                RefRankInfo(go, item.Value, nIndex);
                // Each row waits 0.01 seconds before the next one is built.
                yield return new WaitForSeconds(0.01f);
            }
        }

        bLoading = false;

        yield return null;
    }

    /// <summary>
    /// Fills a pre-built row. Its rank label and sprite were already set by LoadRankUI, and its
    /// rewards reuse the pooled slots.
    /// </summary>
    private void RefRankInfoEx(GameObject go ,UnitySystemConf.SystemData.PlayerActivityRankInfo info, int nRankIndex)
    {
        UI_ActivityUI.UI_ActivityGameObject_ActivityA component = go.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityA>();
        if (null != component)
        {
            component.m_Label_ActivityAName.text = info.m_strName;
            component.m_Label_ActivityALevel.text = info.m_uiValue.ToString();

            component.m_GameObject_ActivityAItemPos.SetActive(true);
            component.m_GameObject_ActivityAItemBigPos.SetActive(true);

            ShowRankRewardEx(nRankIndex);
        }
    }

    /// <summary>
    /// Fills a newly cloned row completely, including the rank label and sprite. Its reward icons
    /// are created fresh through ShowRankReward.
    /// </summary>
    void RefRankInfo(GameObject go, UnitySystemConf.SystemData.PlayerActivityRankInfo info, int nRankIndex)
    {
        UI_ActivityUI.UI_ActivityGameObject_ActivityA component = go.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityA>();
        if (null != component)
        {
            component.m_Label_ActivityAName.text = info.m_strName;
            component.m_Label_ActivityALevel.text = info.m_uiValue.ToString();

            component.m_Label_ActivityARank.text = (nRankIndex).ToString();
            string strNo = "No00" + nRankIndex;
            component.m_Sprite_ActivityARankOne.spriteName = strNo;
            component.m_Sprite_ActivityARankOne.gameObject.SetActive(nRankIndex > 0 && nRankIndex < 4);
            component.m_Label_ActivityARank.gameObject.SetActive(nRankIndex >= 4);

            ShowRankReward(component.m_GameObject_ActivityAItemPos, component.m_GameObject_ActivityAItemBigPos, nRankIndex);
        }
    }

    void ShowItem(GameObject parent, Dictionary<int, int> itemInfos, Vector3 posMove)
    {
        int nIndex = 0;

        foreach (KeyValuePair<int, int> item in itemInfos)
        {
            if (item.Key == 0)
            {
                continue;
            }

            // The offset grows only for drawn entries, so a skipped key 0 leaves no gap.
            Vector3 vec3Pos = posMove * nIndex;

            GameObject itemObj = StaticMethod.CreateItemIcon(item.Key, item.Value, parent, vec3Pos);
            ItemList.Add(itemObj);

            nIndex++;
        }
    }

    void ShowRankRewardEx(int nRankIndex)
    {
        // Uses the first table entry whose m_RankFront to m_RankAfter range contains the rank; an
        // entry for 4 to 10 covers rank 7. A rank outside every range leaves its slots unchanged.
        Dictionary<int, CData_ActivityRank_Element> values = CData_ActivityRank.GetInstance().GetValue_ByType(m_nCurRankType);

        foreach (KeyValuePair<int, CData_ActivityRank_Element> data in values)
        {
            if (nRankIndex >= data.Value.m_RankFront && nRankIndex <= data.Value.m_RankAfter)
            {
                Dictionary<int, int> dicRewardItem1 = new Dictionary<int, int>();
                if (data.Value.m_RewardDiamond1 > 0)
                {
                    dicRewardItem1.Add(50, data.Value.m_RewardDiamond1);
                }

                if (data.Value.m_RewardMoney1 > 0)
                {
                    dicRewardItem1.Add(51, data.Value.m_RewardMoney1);
                }

                dicRewardItem1.Add(data.Value.m_RewardItem11, data.Value.m_RewardItemNum11);
                if (!dicRewardItem1.ContainsKey(data.Value.m_RewardItem12))
                {
                    dicRewardItem1.Add(data.Value.m_RewardItem12, data.Value.m_RewardItemNum12);
                }

                // The first reward set fills the slots of group 10; the second set below fills
                // group 20.
                ShowItemEx(dicRewardItem1,nRankIndex,10);

                Dictionary<int, int> dicRewardItem2 = new Dictionary<int, int>();
                if (data.Value.m_RewardDiamond2 > 0)
                {
                    dicRewardItem2.Add(50, data.Value.m_RewardDiamond2);
                }

                if (data.Value.m_RewardMoney2 > 0)
                {
                    dicRewardItem2.Add(51, data.Value.m_RewardMoney2);
                }

                dicRewardItem2.Add(data.Value.m_RewardItem21, data.Value.m_RewardItemNum21);
                if (!dicRewardItem2.ContainsKey(data.Value.m_RewardItem22))
                {
                    dicRewardItem2.Add(data.Value.m_RewardItem22, data.Value.m_RewardItemNum22);
                }

                ShowItemEx(dicRewardItem2,nRankIndex,20);

                break;
            }
        }
    }

    void ShowItemEx(Dictionary<int, int> itemInfos, int nRankIndex,int Pos)
    {
        int nIndex = 0;
        foreach (KeyValuePair<int, int> item in itemInfos)
        {
            if (item.Key == 0)
            {
                continue;
            }

            // The slot counts only drawn items. For example, the third non-zero item for rank 7 in
            // group 20 uses key 722. A key with no pooled slot is skipped.
            int nKey = nRankIndex * 100 + Pos + nIndex;
            if(m_dicRankRewardItemInfos.ContainsKey(nKey))
            {
                RefRewardItemInfo(m_dicRankRewardItemInfos[nKey], item.Key, item.Value);
            }           

            nIndex++;
        }
    }

    void ShowRankReward(GameObject pos1 ,GameObject pos2,int nRankIndex)
    {
        // Same range lookup as ShowRankRewardEx. Here each call creates new icons, which are
        // tracked in ItemList.
        Dictionary<int, CData_ActivityRank_Element> values = CData_ActivityRank.GetInstance().GetValue_ByType(m_nCurRankType);

        foreach (KeyValuePair<int, CData_ActivityRank_Element> data in values)
        {
            if (nRankIndex >= data.Value.m_RankFront && nRankIndex <= data.Value.m_RankAfter)
            {
                Dictionary<int, int> dicRewardItem1 = new Dictionary<int, int>();
                if(data.Value.m_RewardDiamond1 > 0)
                {
                    dicRewardItem1.Add(50, data.Value.m_RewardDiamond1);
                }

                if (data.Value.m_RewardMoney1 > 0)
                {
                    dicRewardItem1.Add(51, data.Value.m_RewardMoney1);
                }

                dicRewardItem1.Add(data.Value.m_RewardItem11, data.Value.m_RewardItemNum11);
                if(!dicRewardItem1.ContainsKey(data.Value.m_RewardItem12))
                {
                    dicRewardItem1.Add(data.Value.m_RewardItem12, data.Value.m_RewardItemNum12);
                }
   
                ShowItem(pos1, dicRewardItem1, new Vector3(100, 0, 0));

                Dictionary<int, int> dicRewardItem2 = new Dictionary<int, int>();
                if(data.Value.m_RewardDiamond2 > 0)
                {
                    dicRewardItem2.Add(50, data.Value.m_RewardDiamond2);
                }

                if (data.Value.m_RewardMoney2 > 0)
                {
                    dicRewardItem2.Add(51, data.Value.m_RewardMoney2);
                }

                dicRewardItem2.Add(data.Value.m_RewardItem21, data.Value.m_RewardItemNum21);
                if (!dicRewardItem2.ContainsKey(data.Value.m_RewardItem22))
                {
                    dicRewardItem2.Add(data.Value.m_RewardItem22, data.Value.m_RewardItemNum22);
                }
                
                ShowItem(pos2, dicRewardItem2, new Vector3(100, 0, 0));

                break;
            }
        }
    }

    //显示自己
    void ShowMyRankInfo()
    {
        //显示自己
        m_UIInfo.m_Label_ActivityANameMy.text = UnitySystemConf.SystemData.m_strName;

        string strRankTemp = string.Empty;
        // A stored rank of 0 means the player is unranked. The label then takes the "RankName3"
        // text and the reward positions are hidden.
        if (UnitySystemConf.SystemData.m_iRankTempNO != 0)
        {
            strRankTemp = UnitySystemConf.SystemData.m_iRankTempNO.ToString();

            // Each call adds new icons under the player's reward positions through ShowRankReward.
            ShowRankReward(m_UIInfo.m_GameObject_ActivityAItemMyPos, m_UIInfo.m_GameObject_ActivityAItemMyBigPos, UnitySystemConf.SystemData.m_iRankTempNO);
            m_UIInfo.m_GameObject_ActivityAItemMyPos.SetActive(true);
            m_UIInfo.m_GameObject_ActivityAItemMyBigPos.SetActive(true);
        }
        else
        {
            strRankTemp = CData_AttributeName.GetInstance().GetValue_ByIndex("RankName3").m_Name;
            m_UIInfo.m_GameObject_ActivityAItemMyPos.SetActive(false);
            m_UIInfo.m_GameObject_ActivityAItemMyBigPos.SetActive(false);
        }

        string strNo = "No00" + UnitySystemConf.SystemData.m_iRankTempNO;
        m_UIInfo.m_Sprite_ActivityARankMyOne.spriteName = strNo;
        // The sprite shows for ranks 1 to 3. The label shows for rank 0 or 4 and above, so exactly
        // one of the two is visible.
        m_UIInfo.m_Sprite_ActivityARankMyOne.gameObject.SetActive(UnitySystemConf.SystemData.m_iRankTempNO > 0 && UnitySystemConf.SystemData.m_iRankTempNO < 4);
        m_UIInfo.m_Label_ActivityARankMy.gameObject.SetActive(UnitySystemConf.SystemData.m_iRankTempNO >= 4 || UnitySystemConf.SystemData.m_iRankTempNO == 0);
        m_UIInfo.m_Label_ActivityARankMy.text = strRankTemp;

        // m_uiCurRankValue comes from the latest ReceiveMsgRank and is 0 before any data arrives.
        m_UIInfo.m_Label_ActivityALevelMy.text = m_uiCurRankValue.ToString();
    }
    #endregion
}
