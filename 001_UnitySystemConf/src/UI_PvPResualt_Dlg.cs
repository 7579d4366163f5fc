/*
 * Drives the PVP result panel. Active records a win flag, and after activation completes ShowUI
 * plays the pop-in tween, shows the victory or defeat group and, on a win, lays out reward icons
 * taken from the ladder settings table. A win also sets the local daily first-win marker, so later
 * wins show per-game rewards. Closing loads the main city scene and reopens the PVP ladder frame
 * when the current pass is a PVP stage. SetScreenAdapt pushes the edge anchors outward by the
 * screen adapter's deltas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_PvPResualt_Dlg : UIBasePanel
{
	#region UI Define

	public UI_PvPResualtUI m_UIInfo;

	#endregion




	#region private var	
	bool m_bWin = false;
	public bool bPop = false;
	#endregion


	#region Init Func	

	public UI_PvPResualt_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}

	/// <summary>
	/// A null argument keeps m_bWin from the previous activation. A non-null argument must be a
	/// boxed bool, since the cast throws for any other type.
	/// </summary>
	public override void Active(object arg)
	{
        if (arg != null)
        {
            m_bWin = (bool)arg;
        }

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


    #endregion

    #region Update Refresh	
    public override void RefreshView()
	{
        base.RefreshView();
	}

    public override void Update()
    {
        base.Update();
    }
    #endregion
    #region Function Category	

    /// <summary>
    /// Lets the designed anchor positions be captured only once, so each later call adds the deltas
    /// to those stored bases rather than to the current positions.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3;
    Vector3 m_TopLeftVec3;
    Vector3 m_TopRightVec3;
    Vector3 m_BottomVec3;
    Vector3 m_BottomLeftVec3;
    Vector3 m_BottomRightVec3;
    Vector3 m_LeftVec3;
    Vector3 m_RightVec3;

    //屏幕适配
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        if (null == m_UIInfo)
        {
            return;
        }

        ScreenAdapt ScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Skips adaptation when the panel is not full-screen and the camera FOV is in use, leaving
        // the anchors at their prefab positions.
        if (false == ScreenAdapt.m_bUseFullScreen && ScreenAdapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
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

        // Example: Top stored at (0, 300, 0) with m_fAdaptDeltaY 20 becomes (0, 320, 0), and a
        // second call still gives 320. Sides move by DeltaX, top and bottom by DeltaY, corners by
        // both.
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-ScreenAdapt.m_fAdaptDeltaX, ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(ScreenAdapt.m_fAdaptDeltaX, ScreenAdapt.m_fAdaptDeltaY, 0);

        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-ScreenAdapt.m_fAdaptDeltaX, -ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(ScreenAdapt.m_fAdaptDeltaX, -ScreenAdapt.m_fAdaptDeltaY, 0);

        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-ScreenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(ScreenAdapt.m_fAdaptDeltaX, 0, 0);
    }
    /// <summary>
    /// m_UIInfo must be assigned before SetScreenAdapt, which returns early while it is null.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_PvPResualtUI>();

        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PvPResualt_OnClick_Button_Close;

        SetScreenAdapt();
    }
    public bool GetPVPRet()
    {
        return m_bWin;
    }
    void UI_PvPResualt_OnClick_Button_Close(GameObject go)
    {
        DeActive();
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, OnSwitchComplete);
    }

    /// <summary>
    /// Reopens the ladder frame only when the config row for the world map's current pass ID has a
    /// difficulty equal to EctypeType.PVP.
    /// </summary>
    public  void OnSwitchComplete(SceneType type)
    {
        //PVP关卡  直接打开pvp界面
        CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        EctypeType ectypeType = (EctypeType)element.m_EctypeDifficulty;
        if (ectypeType == EctypeType.PVP)
        {
            Mgr.UI.Active(FrameID.UI_PVPLadding);
        }
    }
    void ShowUI()
    {
        //界面弹出动画
        TweenScale ts = FrameObj.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }

        //胜利
        m_UIInfo.m_Vectory.SetActive(m_bWin);
        //失败
        m_UIInfo.m_Lose.SetActive(!m_bWin);

        if (m_bWin)
        {
            ShowWinReward();
        }
    }
    private List<GameObject> ItemList = new List<GameObject>();
    private void ShowWinReward()
    {
        // Destroys the icons from the previous showing so repeated wins don't stack.
        foreach (GameObject oldIcon in ItemList)
        {
            GameObject.Destroy(oldIcon);
        }
        ItemList.Clear();

        bool bisFirstWin = false;
        // A value of 0 selects the first-win reward columns; any other value selects the per-game
        // columns.
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0)
        {
            bisFirstWin = true;
        }
        else
        {
            bisFirstWin = false;
        }

        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        // An unknown ladder index shows no icons and leaves m_uiFirstWinDaily unchanged.
        if (element.GetError())
        {
            return;
        }
        Dictionary<int, int> info = new Dictionary<int, int>();
        if (bisFirstWin)
        {

            // Slot 1 is always added, even with a count of 0. Slots 2 and 3 are skipped when their
            // count is 0 or their ID repeats an earlier key. Example: IDs 101, 101, 205 with
            // counts 5, 2, 0 give only {101: 5}.
            info.Add(element.m_FirstWinItemID1, element.m_FirstWinItemNum1);
            if (!info.ContainsKey(element.m_FirstWinItemID2) && element.m_FirstWinItemNum2 != 0)
            {
                info.Add(element.m_FirstWinItemID2, element.m_FirstWinItemNum2);
            }
            if (!info.ContainsKey(element.m_FirstWinItemID3) && element.m_FirstWinItemNum3 != 0)
            {
                info.Add(element.m_FirstWinItemID3, element.m_FirstWinItemNum3);
            }

        }
        else
        {
            info.Add(element.m_PerGameRewardID1, element.m_PerGameRewardNum1);
            if (!info.ContainsKey(element.m_PerGameRewardID2) && element.m_PerGameRewardNum2 != 0)
            {
                info.Add(element.m_PerGameRewardID2, element.m_PerGameRewardNum2);
            }
            if (!info.ContainsKey(element.m_PerGameRewardID3) && element.m_PerGameRewardNum3 != 0)
            {
                info.Add(element.m_PerGameRewardID3, element.m_PerGameRewardNum3);
            }
        }
        ShowItem(m_UIInfo.m_ItemPos, info, new UnityEngine.Vector3(100, 0, 0));

        // Only this local copy is changed, so later wins in the session read the per-game rewards.
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0)
        {
            UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily = 1;
        }
    }

    /// <summary>
    /// Entries with key 0 are skipped without advancing pox, so no gap is left: with posMove (100,
    /// 0, 0), {0: 1, 205: 2} puts 205 at x = 0. Placement follows the dictionary's enumeration
    /// order, and every icon is recorded in ItemList for the next cleanup.
    /// </summary>
    void ShowItem(GameObject parent, Dictionary<int, int> itemInfos, UnityEngine.Vector3 posMove)
    {
        int pox = 0;
        foreach (KeyValuePair<int, int> keyValue in itemInfos)
        {
            if (keyValue.Key != 0)
            {
                Vector3 pos = posMove * pox;
                GameObject itemIcon = StaticMethod.CreateItemIcon(keyValue.Key, keyValue.Value, parent, pos);
                ItemList.Add(itemIcon);
                pox++;
            }
        }
    }

    #endregion
}
