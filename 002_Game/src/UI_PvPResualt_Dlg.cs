/*
 * Shows a PvP match result. Active stores the win flag from its argument. ActiveComplete plays the
 * scale tween, shows either the victory or the lose panel, and on a win lists reward icons from
 * the arena settings for the stored ladder rank. The first win of the day takes the first-win
 * rewards and then marks the daily flag. Closing the dialog loads the main city scene, and when
 * the current world-map pass resolves to a PvP ectype, the callback opens the ladder frame.
 * Anchors adapt the same way as in the other dialogs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_PvPResualt_Dlg : UIBasePanel
{
    #region PVPRetult声明
    public UI_PvPResualtUI m_UIInfo = null;

    public UI_PvPResualt_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Normal) :
        base(id, resName, impower)
    {
    }
    #endregion
    #region PVP结果数据储存
    /// <summary>
    /// A null argument to Active leaves this at the previous activation's value.
    /// </summary>
    bool m_bWin = false;
    public bool GetPVPRet()
    {
        return m_bWin;
    }
    #endregion
    public bool bPop = false;
    /// <summary>
    /// A non-null arg must be a boxed bool, or the cast throws InvalidCastException. bPop is set on
    /// every activation and is not reset by any code here.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg != null)
            m_bWin = (bool)arg;
        bPop = true;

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
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
    }
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3;
    Vector3 m_TopLeftVec3;
    Vector3 m_TopRightVec3;
    Vector3 m_BottomVec3;
    Vector3 m_BottomLeftVec3;
    Vector3 m_BottomRightVec3;
    Vector3 m_LeftVec3;
    Vector3 m_RightVec3;
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        // Before InitView binds m_UIInfo this returns without caching the anchor positions.
        if (m_UIInfo == null) { return; }

        ScreenAdapt cSA = GUIRoot.Instance.GetScreenAdapt();
        // When the layout is not full screen and camera FOV is in use, the anchors are neither
        // cached nor moved.
        if (false == cSA.m_bUseFullScreen && true == cSA.m_bUseCameraFov) { return; }
        // The positions are cached once, so later calls add the deltas to the original positions
        // and never stack them.
        if (false == bInitScreenAdapt)
        {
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

        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-cSA.m_fAdaptDeltaX, cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(cSA.m_fAdaptDeltaX, cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-cSA.m_fAdaptDeltaX, -cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(cSA.m_fAdaptDeltaX, -cSA.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-cSA.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(cSA.m_fAdaptDeltaX, 0, 0);
    }

    /// <summary>
    /// 初始化布局
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PvPResualtUI>();

        // FrameObj must carry UI_PvPResualtUI, or m_UIInfo is null and this line throws.
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PvPResualt_OnClick_Button_Close;
        SetScreenAdapt();
    }

    /// <summary>
    /// The dialog is closed before the scene load starts, and OnSwitchComplete runs once loading
    /// finishes.
    /// </summary>
    void UI_PvPResualt_OnClick_Button_Close(GameObject go)
    {
        DeActive();
        // PVP结算完成之后回城
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, OnSwitchComplete);
    }
    public void OnSwitchComplete(SceneType type)
    {
        // The current pass ID selects an ectype config, and its m_EctypeDifficulty value is cast
        // to EctypeType to decide whether the ladder frame should reopen.
        CData_EctypeCfg_Element EctypeConfig = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        EctypeType EctypeTypeID = (EctypeType)EctypeConfig.m_EctypeDifficulty;
        if (EctypeTypeID == EctypeType.PVP)
        {
            Mgr.UI.Active(FrameID.UI_PVPLadding, null);
        }
    }


    #region  PVP数据分析处理

    /// <summary>
    /// 处理PVP结果表现
    /// </summary>
    private void ShowUI()
    {
        //播放动画
        TweenScale contenttween = FrameObj.GetComponent<TweenScale>();
        // The tween is optional. Resetting it before playing makes the scale animation replay from
        // its start on each activation.
        if (contenttween != null)
        {
            contenttween.ResetToBeginning();
            contenttween.PlayForward();
        }
        //胜利 弹层
        m_UIInfo.m_Vectory.SetActive(m_bWin);
        m_UIInfo.m_Lose.SetActive(!m_bWin);
        //胜利奖励界面
        if (m_bWin)
        {
            ShowWinReward();
        }
    }
    #endregion
    #region 奖励显示
    /// <summary>
    /// Holds the icons that ShowItem creates. ShowWinReward destroys and clears them before it
    /// builds new ones.
    /// </summary>
    List<GameObject> ItemList = new List<GameObject>();
    private void ShowWinReward()
    {
        foreach (var item in ItemList)
        {
            Object.Destroy(item);
        }
        ItemList.Clear();
        //首次判断
        bool IsFirst = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0;
        //需要获得数据的信息

        Dictionary<int, int> aItemInfos = new Dictionary<int, int>();
        // IsFirst is read before this lookup, and the reward row comes from the temporary ladder
        // index.
        CData_PVPArenaSetting_Element data = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        // Returning here shows no icons and also skips the daily flag update at the end, so the
        // first-win reward stays pending.
        if (data.GetError())
        {
            return;
        }
        // Slot 1 is added unchecked. Slots 2 and 3 are added only when their ID is not already a
        // key and their count is nonzero. For example, (101, 5), (101, 3), (0, 0) yields just
        // 101→5: slot 2 is a duplicate key, and slot 3 has a zero count.
        if (IsFirst)
        {
            aItemInfos.Add(data.m_FirstWinItemID1, data.m_FirstWinItemNum1);
            if (!aItemInfos.ContainsKey(data.m_FirstWinItemID2) && data.m_FirstWinItemNum2 != 0)
            {
                aItemInfos.Add(data.m_FirstWinItemID2, data.m_FirstWinItemNum2);
            }
            if (!aItemInfos.ContainsKey(data.m_FirstWinItemID3) && data.m_FirstWinItemNum3 != 0)
            {
                aItemInfos.Add(data.m_FirstWinItemID3, data.m_FirstWinItemNum3);
            }
        }
        else
        {
            // The per-game branch uses the same checks on its three slots. An ID of 0 can enter
            // through slot 1, and ShowItem skips that key.
            aItemInfos.Add(data.m_PerGameRewardID1, data.m_PerGameRewardNum1);
            if (!aItemInfos.ContainsKey(data.m_PerGameRewardID2) && data.m_PerGameRewardNum2 != 0)
            {
                aItemInfos.Add(data.m_PerGameRewardID2, data.m_PerGameRewardNum2);
            }
            if (!aItemInfos.ContainsKey(data.m_PerGameRewardID3) && data.m_PerGameRewardNum3 != 0)
            {
                aItemInfos.Add(data.m_PerGameRewardID3, data.m_PerGameRewardNum3);
            }
        }
        //显示奖励
        ShowItem(m_UIInfo.m_ItemPos, aItemInfos, new Vector3(100,0,0));
        //更新每日
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0)
            UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily = 1;
    }
    /// <summary>
    /// 奖励是动态创建的 所以需要一个列表存储
    /// </summary>
    /// <param name="parent">父控件</param>
    /// <param name="itemInfos">物品信息</param>
    /// <param name="posMove">间距</param>
    private void ShowItem(GameObject parent,Dictionary<int,int> itemInfos,Vector3 posMove)
    {
        // The position index advances only for icons that are actually created, so a skipped key 0
        // leaves no gap. With posMove (100, 0, 0) and keys {0, 101, 205} in that order, 101 sits
        // at x 0 and 205 at x 100.
        int num = 0;
        foreach (var item in itemInfos)
        {
            if (item.Key == 0)
                continue;
            Vector3 pos = posMove * num;
            // Each created icon is recorded so that the next ShowWinReward destroys it.
            GameObject go = StaticMethod.CreateItemIcon(item.Key, item.Value, parent, pos);
            //记录下来 下次显示前销毁
            ItemList.Add(go);
            num++;
        }
    }
    #endregion
}
