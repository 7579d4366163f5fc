/*
 * Drives a singleton full-screen UI panel for a staged activity map on which a hero walks past
 * three monster points and a chest per map. Progress comes from
 * SystemGlobal.m_activity.m_NowProgress; every three stages form one map, and the map and road
 * group are picked by dividing progress by three. Opening the panel loads an atlas and then calls
 * Create, which binds buttons once, places the points from config tables, builds monsters through
 * MonMgr and calls Show to refresh buttons and labels. Map changes run through a two-group alpha
 * curtain whose finish callbacks rebuild the map (dark) and then move the hero and refresh the
 * panel (bright). Sweep, restart and chest requests go to the server through
 * AppInvoker.CallServer, and the matching success handlers update the local state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using System.IO;

/*
实 体：活动副本-春日狩猎
-------------------------------------------------------
*/

class SpringHunting : UIBasePanel
{

    /// <summary>
    /// Component holding every widget reference; it is filled in InitView, and most methods return
    /// early or skip work while it is null.
    /// </summary>
    public UI_ActSpringHuntingUI m_uiActSpringHunting = null;
    /// <summary>
    /// Root object of the panel, taken from FrameObj in InitView and re-parented under the UI root
    /// on the first Create.
    /// </summary>
    public GameObject m_actSpringHunting = null;

    //UI的Z坐标
    private int modelZ = 0;
    /// <summary>
    /// Gives the other panels and callbacks in this class access to the single MonMgr that owns
    /// monster and hero state for the current map.
    /// </summary>
    public MonMgr GetMonMgr
    {
        get { return m_MonMgr; }
    }
    /// <summary>
    /// Set when a chest award request is sent in OpenChest and cleared again in OnChestGet when the
    /// map moves on.
    /// </summary>
    public bool GetChestFlag = false;
    /// <summary>
    /// Set to the curtain sprite by InitBattleEff and InitChestEff; the effect load callbacks do
    /// nothing while it is unset.
    /// </summary>
    public UIWidget effectPosobj=null;
    public GameObject battleEff  = null;
    public GameObject chestEff = null;
    /// <summary>
    /// Reset confirmation dialog taken from the prefab pool; the confirm and cancel handlers hide
    /// it again.
    /// </summary>
    public GameObject m_goCrusadeConfirm = null;//扫荡确认对话框
    /// <summary>
    /// Reward icon for yesterday's progress, created at most once by Show and afterwards only shown
    /// or hidden.
    /// </summary>
    private GameObject m_goCrusadeReward = null;
    /// <summary>
    /// Passed to Create once the atlas has loaded; Create sets it back to false so the next open
    /// skips the intro tween unless a caller sets it again.
    /// </summary>
    public bool bIsNeedPlayAnim = false;
    /// <summary>
    /// Guards the one-time setup in Create so button handlers, curtain callbacks, point name
    /// objects and effects are not set up twice.
    /// </summary>
    private bool bInitComplete = false;//是否初始化完成
    /// <summary>
    /// Filled by Show from the parameter table; until Show has run it is 0, so IsNeedSweep and
    /// CanReset depend on Show having run at least once.
    /// </summary>
    private int m_icanSweepMinuse = 0;      //可以扫荡的时候要对的关卡数
    /// <summary>
    /// Lazy singleton access; the constructor also stores itself here, so any instance built
    /// directly replaces the one returned.
    /// </summary>
    public static SpringHunting GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new SpringHunting(FrameID.FRAME_SPRINGHUNTING, Enum_PrefabName.UI_ActSpringHunting, eUIPrioType.Prio_Default);
        }

        return m_Instance;
    }


    /// <summary>
    /// Minimum length every coordinate array read by InitAllPoint must have, so that indexes 0 and
    /// 1 (x and y) exist.
    /// </summary>
    private int m_Num = 2;//最多路径数
    private MonMgr m_MonMgr = new MonMgr();
    private static SpringHunting m_Instance = null;
    public List<GameObject> m_lBattlePointName = new List<GameObject>();//怪物点的名字表
 

    /// <summary>
    /// Resource names handed to ResourceManager.AddTaskLoad; the loaded objects become the battle
    /// and chest click effects.
    /// </summary>
    public String _keepBattleEff = "common_ui_SpringHunting_BattleOn";
    public String _keepChestEff = "common_ui_SpringHunting_ChestOn";
    /// <summary>
    /// VIP level threshold: at or above it Show reads the NoFreeProgress parameter, reset becomes
    /// possible and the red point also counts an unused restart.
    /// </summary>
    public byte   VIP8 = 8;
    /// <summary>
    /// Makes SetScreenAdapt capture the original Top position only once, so the adapt offset is
    /// always added to that base and never piles up.
    /// </summary>
    private bool bInitScreenAdapt = false;          //是否初始化屏幕自适应
    private Vector3 m_GameObject_TopVec3 = new Vector3();//Top四个角
    /// <summary>
    /// Player level needed before IsNeedRedPointShow can return true.
    /// </summary>
    private int m_iSpringHuntingOpenLV = 25;
    /// <summary>
    /// Registers the panel as the singleton and marks it as a history-tracked, full-screen UI.
    /// </summary>
    public SpringHunting(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
        bHistory = true;
        bFullScreenUI =true;
    }
    protected override void ActiveComplete()
    {
        // The frame stays hidden until the dynamic atlas for the road map is ready;
        // OnLoadImgComplete shows it again and builds the content.
        base.ActiveComplete();
        FrameObj.SetActive(false);
        UIDyAtlas.Instance.SetAtlas(m_uiActSpringHunting.m_RoadMap, Enum_PrefabName.UI_Atlas_ActSpringHunting, "", OnLoadImgComplete);
        // Records that the current view came from this activity; DeActive sets it back to none.
        BetterMain.m_viewFrom = ViewFrom.springhunt;
    }

    //加载之后再创建
    private void OnLoadImgComplete()
    {
        // Called by UIDyAtlas once the road map atlas is set, so Create always runs with the map
        // sprites available.
        FrameObj.SetActive(true);
        Create(bIsNeedPlayAnim);
    }

    public override void DeActive()
    {
        // The atlas is released only when the panel was active, which pairs the release with the
        // SetAtlas call made in ActiveComplete.
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_ActSpringHunting, null, true);
        }
        base.DeActive();
        BetterMain.m_viewFrom = ViewFrom.none;
        // Monster objects are released on close and rebuilt by the next Create.
        m_MonMgr.Release();
        Mgr.UI.GCMemory();
    } 
	/// <summary>
	/// Moves the three monster points, the chest point and the six player path nodes to the
	/// coordinates of the road group that the map config row with this ID refers to. If a row is
	/// missing or any array has fewer than m_Num entries it returns without touching the points,
	/// which keep their previous positions. Every point uses modelZ as its z value.
	/// </summary>
	public void InitAllPoint(int mapID)
	{
		CData_SpringHuntingMapCfg_Element tabSpringHuntingMapCfg = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(mapID);//更新对应的资源地图信息
		if (tabSpringHuntingMapCfg.GetError() == false)
		{
			if (tabSpringHuntingMapCfg.m_MonFaceTo1.Length < m_Num || tabSpringHuntingMapCfg.m_MonFaceTo1.Length < m_Num || tabSpringHuntingMapCfg.m_MonFaceTo1.Length < m_Num || tabSpringHuntingMapCfg.m_ChestFaceTo.Length < m_Num)
			{
				return;
			}
		
		
			// The map row only names a road group; the actual coordinates live in the road group
			// table.
			CData_SpringHuntingRoadGroup_Element tabSpringHuntingRoadGroup = CData_SpringHuntingRoadGroup.GetInstance().GetValue_ByID(tabSpringHuntingMapCfg.m_RoadGroup);//更新坐标
			if (tabSpringHuntingRoadGroup.GetError() == false)
			{
                if (tabSpringHuntingRoadGroup.m_MonsterPos1.Length < m_Num || tabSpringHuntingRoadGroup.m_MonsterPos2.Length < m_Num || tabSpringHuntingRoadGroup.m_MonsterPos3.Length < m_Num || tabSpringHuntingRoadGroup.m_ChestPos.Length < m_Num || tabSpringHuntingRoadGroup.m_PlayerNode0.Length < m_Num ||
                    tabSpringHuntingRoadGroup.m_PlayerNode1.Length < m_Num || tabSpringHuntingRoadGroup.m_PlayerNode2.Length < m_Num || tabSpringHuntingRoadGroup.m_PlayerNode3.Length < m_Num || tabSpringHuntingRoadGroup.m_PlayerNode4.Length < m_Num ||
                    tabSpringHuntingRoadGroup.m_PlayerNode5.Length < m_Num)
				{
					return;
				}

				/*****************更新对象位置***********************/
				var vector_mon1 = new Vector3(tabSpringHuntingRoadGroup.m_MonsterPos1[0], tabSpringHuntingRoadGroup.m_MonsterPos1[1], modelZ);
				var vector_mon2 = new Vector3(tabSpringHuntingRoadGroup.m_MonsterPos2[0], tabSpringHuntingRoadGroup.m_MonsterPos2[1], modelZ);
				var vector_mon3 = new Vector3(tabSpringHuntingRoadGroup.m_MonsterPos3[0], tabSpringHuntingRoadGroup.m_MonsterPos3[1], modelZ);
				var vector_chest = new Vector3(tabSpringHuntingRoadGroup.m_ChestPos[0], tabSpringHuntingRoadGroup.m_ChestPos[1], modelZ);

				m_uiActSpringHunting.m_MonsterPos1.transform.localPosition = vector_mon1;
				m_uiActSpringHunting.m_MonsterPos2.transform.localPosition = vector_mon2;
				m_uiActSpringHunting.m_MonsterPos3.transform.localPosition = vector_mon3;
				m_uiActSpringHunting.m_ChestPos.transform.localPosition = vector_chest;

			
				// Player nodes 0 to 5 are the waypoints of the hero's walk; they are positioned
				// the same way as the monster points.
				var vector_PlayerNode0 = new Vector3(tabSpringHuntingRoadGroup.m_PlayerNode0[0], tabSpringHuntingRoadGroup.m_PlayerNode0[1], modelZ);
				var vector_PlayerNode1 = new Vector3(tabSpringHuntingRoadGroup.m_PlayerNode1[0], tabSpringHuntingRoadGroup.m_PlayerNode1[1], modelZ);
				var vector_PlayerNode2 = new Vector3(tabSpringHuntingRoadGroup.m_PlayerNode2[0], tabSpringHuntingRoadGroup.m_PlayerNode2[1], modelZ);
				var vector_PlayerNode3 = new Vector3(tabSpringHuntingRoadGroup.m_PlayerNode3[0], tabSpringHuntingRoadGroup.m_PlayerNode3[1], modelZ);
				var vector_PlayerNode4 = new Vector3(tabSpringHuntingRoadGroup.m_PlayerNode4[0], tabSpringHuntingRoadGroup.m_PlayerNode4[1], modelZ);
				var vector_PlayerNode5 = new Vector3(tabSpringHuntingRoadGroup.m_PlayerNode5[0], tabSpringHuntingRoadGroup.m_PlayerNode5[1], modelZ);

				m_uiActSpringHunting.m_PlayerNode0.transform.localPosition = vector_PlayerNode0;
                m_uiActSpringHunting.m_PlayerNode1.transform.localPosition = vector_PlayerNode1;
                m_uiActSpringHunting.m_PlayerNode2.transform.localPosition = vector_PlayerNode2;
				m_uiActSpringHunting.m_PlayerNode3.transform.localPosition = vector_PlayerNode3;
				m_uiActSpringHunting.m_PlayerNode4.transform.localPosition = vector_PlayerNode4;
				m_uiActSpringHunting.m_PlayerNode5.transform.localPosition = vector_PlayerNode5;
			}
		}
	}

	/// <summary>
	/// Runs when the view is built: it caches the widget component and sets up the multiplier
	/// description label for activity ID 2.
	/// </summary>
	protected override void InitView()
    {
        m_actSpringHunting = FrameObj;

        if (null == m_actSpringHunting)
        {
            return;
        }
        // Every later method reads widgets through this reference, so nothing below works when
        // FrameObj is null.
        m_uiActSpringHunting = m_actSpringHunting.GetComponent<UI_ActSpringHuntingUI>();

        // The double label is shown only when today's weekday appears in the row's m_Week list and
        // the multiplier is not 1; for example with m_Week {6, 7}, today 6 and multiple 2 it is
        // shown, while multiple 1 hides it every day.
        int todaywk = GameUtility.GetInstance().GetWeekDayToday();
        CData_ActiveDouble_Element activeTabDouble = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(2);  //春季狩猎活动
        if (activeTabDouble.GetError() == false)
        {
            m_uiActSpringHunting.m_Label_DoubleMarkDec.text = activeTabDouble.m_ActiveDes;
            bool isDoubleWK = false;
            if (activeTabDouble.GetError() == false)
            {
                for (int i = 0; i < activeTabDouble.m_Week.Length; i++)
                {
                    isDoubleWK = isDoubleWK || (activeTabDouble.m_Week[i] == todaywk && !(activeTabDouble.m_Multiple == 1));
                }
            }
            m_uiActSpringHunting.m_Label_DoubleMarkDec.gameObject.SetActive(isDoubleWK);
        }
    }

    /// <summary>
    /// Builds or rebuilds the map content every time the panel opens. The one-time block binds the
    /// buttons, curtain callbacks, point name objects, effect loads and screen adaptation; after
    /// it, monsters are recreated for the map chosen by whether a chest is ready to open.
    /// </summary>
    public void Create(bool bPlayAnim = true)
    {
        bIsNeedPlayAnim = false;//开启界面之后，恢复为false
        if (!bInitComplete)
        {
            bInitComplete = true;
            // Re-parented under the UI root with unit scale, so local positions of the points are
            // read in that space.
            m_actSpringHunting.transform.parent = Mgr.UI.Root.transform;
            m_actSpringHunting.transform.localScale = Vector3.one;

            //绑定点击事件
            UIEventListener.Get(m_uiActSpringHunting.m_Button_close).bPlayBtnMusic = false;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_close).onClick = CloseSprintHunting;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Help).onClick = ShowReadme;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Chest).onClick = OpenChest;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Battle).onClick = OpenBattleInfo;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Shop).onClick = OpenSpringHuntingShop;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Reward).onClick = OpenReward;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_RankView).onClick = OpenRewardView;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Sweep).onClick = OpenSweep;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Reset).onClick = ShowCrusadeConfirm;
  
            // These setup calls must stay inside the one-time block: InitBattlePointName appends
            // to m_lBattlePointName and the effect loads create new effect objects each time.
            InitMapCurtainAnim();
            InitBattlePointName();
   
            InitBattleEff();
            InitChestEff();


            SetScreenAdapt();
           
        }
        // Old monsters are released before a new set is created for the map below.
        m_MonMgr.Release();

        // When a chest is ready to open the current map is kept (bNextRoad false); otherwise
        // GetMapID may advance to the next map.
        InitAllPoint(GetMapID(!m_MonMgr.IsReadyToOpenChest()));
        m_MonMgr.Create(GetMapID(!m_MonMgr.IsReadyToOpenChest()), bPlayAnim);
        // Show must run after MonMgr.Create because ShowBattlePointName reads monster visibility
        // from it.
        Show();
        m_actSpringHunting.SetActive(true);
        if (bPlayAnim)
        {
            PlayAnim();
        }


        // Switches the resource bar to this activity's currency; CloseSprintHunting switches it
        // back to CT_NULL.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_SpringHunt);

        //appstore审核将帮助按钮隐藏
        m_uiActSpringHunting.m_Button_Help.SetActive(!InitServerConfig.bIosReview);  
    }

    /// <summary>
    /// Sends a sweep request only when IsNeedSweep holds, first flagging the sweep panel, if one
    /// exists, that a sweep is starting.
    /// </summary>
    public void OpenSweep(GameObject go)
    {
        if (!IsNeedSweep())    //不需要扫荡
        {
            return;
        }
        SpringHuntingSweep sweep = Mgr.UI.GetPanel<SpringHuntingSweep>(FrameID.FRAME_SPRINGHUNTINGSWEEP);
        if (sweep != null)
        {
            sweep.springHuntingSweepStart = true;
        }
        CSMsgReqCrusadeSweep msg = new CSMsgReqCrusadeSweep();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CRUSADE_SWEEP, param);
    }

    //是否是最后一关
    public bool IsLastSpringHuntingEctype()
    {
        // The last stage is reached when the table has no row for progress + 1.
        int nextID = SystemGlobal.m_activity.m_NowProgress + 1;
        CData_EctypeCrusade_Element temp = CData_EctypeCrusade.GetInstance().GetValue_ByID(nextID);
        if (temp.GetError())
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Handles a received chest: at the end of the activity it hides both click effects and all
    /// monsters; otherwise it clears GetChestFlag, marks a map change in MonMgr and sends the hero
    /// on to the next destination.
    /// </summary>
    public void OnChestGet()
    {
        //检测最后是否返回true
        bool bIsSpringedEnd = m_MonMgr.IsSpringHuntingEnd();
        m_uiActSpringHunting.m_SpringEnd.SetActive(bIsSpringedEnd);
        if (bIsSpringedEnd)
        {
            SetBattleEffVisible(false);
            SetChestEffVisible(false);
            GetMonMgr.ShowAllMon(false);
        }
        else
        {
            GetChestFlag = false;
            GetMonMgr.ChangeMapFlag = true;
            GetMonMgr.ShowAllMon(false);
            GetMonMgr.GoToNextDst();

        }
    }

    /// <summary>
    /// Sends the restart request only when CanReset passes; CrusadeRestartSucceed applies the
    /// result locally.
    /// </summary>
    public void OpenReset(GameObject go)
    {
        if (!CanReset())
        {
            return;
        }
        CSMsgRequestCrusadeRestart msg = new CSMsgRequestCrusadeRestart();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CRUSADE_RESTART, param);
    }
    /// <summary>
    /// 是否需要扫荡
    /// </summary>
    /// <returns></returns>
    public bool IsNeedSweep()
    {
        // A sweep is offered only before any stage is fought today (progress 0) and only when the
        // best progress is beyond the sweep offset; for example a best of 20 with an offset of 5
        // qualifies, while a best of 5 does not.
        bool b = (SystemGlobal.m_activity.m_HistoryMaxProgress > m_icanSweepMinuse);
        b &= SystemGlobal.m_activity.m_NowProgress == 0;
        return b;
    }

    /// <summary>
    /// 是否满足可以重置的条件/
    /// 是否是vip8
    /// </summary>
    /// <returns></returns>
    public bool CanReset()
    {
        // Reset needs VIP level 8 or above, no restart used yet, and no sweep pending, since a
        // sweep at progress 0 comes first.
        if (UnitySystemConf.SystemData.m_ucVipLv < VIP8)//是否是vip8级
        {
            return false;
        }

        if (SystemGlobal.m_activity.m_ucCrusadeRestartNum > 0)
        {
            return false;
        }

        if (IsNeedSweep())
        {
            return false;
        }

        return true;
    }



    /// <summary>
    /// Takes a confirmation dialog from the prefab pool under the GUI root and fills its two texts
    /// from the attribute name table; if either text is missing it returns without binding the
    /// buttons.
    /// </summary>
    public void ShowCrusadeConfirm(GameObject go)
    {
        m_goCrusadeConfirm = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MessageConfirm, GUIRoot.Instance.gameObject);

        if (m_goCrusadeConfirm)
        {
            UI_MessageConfirmUI uimsgconfirm = m_goCrusadeConfirm.GetComponent<UI_MessageConfirmUI>();
            if (uimsgconfirm)
            {
                CData_AttributeName_Element temp = DataHelper.GetValue_ByIndex_AttributeName("ResetConfirmText");
                if (temp.GetError())
                {
                    return;
                }

                CData_AttributeName_Element nowtemp = DataHelper.GetValue_ByIndex_AttributeName("Confirm");
                if (nowtemp.GetError())
                {
                    return;
                }

                uimsgconfirm.m_Label_MessageConfirmText.text = temp.m_Name;
                uimsgconfirm.m_Label_BuyDiamond.text = nowtemp.m_Name;                
                // The dialog's buy button is reused as the confirm button for the reset.
                UIEventListener.Get(uimsgconfirm.m_Button_BuyDiamond).onClick = OnResetConfirmClicked;
                UIEventListener.Get(uimsgconfirm.m_Button_BuyCancel).onClick = OnResetCancelClicked;
            }
        }
    }

    public void OnResetConfirmClicked(GameObject go)
    {
        // OpenReset checks CanReset again, so a confirm clicked after the state changed sends
        // nothing.
        OpenReset(null);
        m_goCrusadeConfirm.SetActive(false);
    }

    public void OnResetCancelClicked(GameObject go)
    {
        m_goCrusadeConfirm.SetActive(false);
    }

    /// <summary>
    /// Applies a successful restart to local state: progress and award flag back to 0, every hurt
    /// value in m_vecHurtBlood and every hero's m_uiBossTowerHurtHP cleared, so the cached state
    /// matches a fresh run.
    /// </summary>
    public void CrusadeRestartSucceed()
    {
        SystemGlobal.m_activity.m_NowProgress = 0;
        SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag = 0;
        for (int i = 0; i < SystemGlobal.m_activity.m_vecHurtBlood.Count; ++i)
        {
            SystemGlobal.m_activity.m_vecHurtBlood[i] = 0; 
        }
        foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroKeyInfo> _k in UnitySystemConf.SystemData.m_heroInfos)
        {
		_k.Value.m_uiBossTowerHurtHP = 0;
        }


        // The sweep button is shown here, but ShowSweepText below sets it again from IsNeedSweep.
        m_uiActSpringHunting.m_Button_Reset.SetActive(false);
        m_uiActSpringHunting.m_Button_Sweep.SetActive(true);
        // The curtain animation rebuilds the map for progress 0 through OnScreenToDark and
        // OnScreenToBright.
        PlayMapCurtainAnim();
        SetSpringEndState();
        ShowSweepText();
    }

    /// <summary>
    /// Fills the sweep label with the stage count a sweep reaches, best progress minus the offset;
    /// for example 20 - 5 gives 15.
    /// </summary>
    public void ShowSweepText()
    {
        CData_AttributeName_Element tempName = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingSweepTo");
        if (!tempName.GetError())
        {
            string title = string.Format(tempName.m_Name, SystemGlobal.m_activity.m_HistoryMaxProgress - m_icanSweepMinuse);

            m_uiActSpringHunting.m_Label_Sweep.text = title;
        }
        //根据扫荡条件控制按钮隐藏
        m_uiActSpringHunting.m_Button_Sweep.SetActive(IsNeedSweep());
    }

    //设置屏幕自适应
    public override void SetScreenAdapt()
    {
        // Moves the Top group down or up by the screen adapt delta, except when full-screen
        // adaptation is off and the camera FOV mode is in use.
        if (m_uiActSpringHunting == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)           //如果不使用自适应且设置为采用摄像机
        {
            return;
        }
        if (!bInitScreenAdapt)                                                      //如果没有初始化屏幕自适应
        {
            bInitScreenAdapt = true;
            // The base position is captured once, so with an original y of 300 and a delta of 40
            // every call sets y to 340.
            m_GameObject_TopVec3 = m_uiActSpringHunting.m_GameObject_Top.transform.localPosition;
        }

        float x = m_GameObject_TopVec3.x;
        float y = m_GameObject_TopVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = m_GameObject_TopVec3.z;
        m_uiActSpringHunting.m_GameObject_Top.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    ///         1、根据关卡进度/3决定显示的地图
    ///         2、需要下一条路且不是最后一关时显示下一张地图
    /// </summary>
    public int GetMapID(bool bNextRoad = true)
    {

        int iMapID = 0;

        int iYuShu = bNextRoad ? 1 : 0;
        iYuShu = IsLastSpringHuntingEctype() ? 0 : iYuShu;
        iMapID = (SystemGlobal.m_activity.m_NowProgress) / 3 + iYuShu;

        return iMapID;
    }
    /// <summary>
    /// Returns the road group of the map at progress / 3, plus 1 when the chest of this road has
    /// not been taken; for example progress 3 with the chest not taken reads map 2. Falls back to
    /// road group 1 when that map row is missing.
    /// </summary>
    public int GetRoadGroup()
    {
        int iRoadGroup = 0;

        int iYuShu = m_MonMgr.IsThisRoadChestGet() ? 0 : 1;
        iRoadGroup = (SystemGlobal.m_activity.m_NowProgress) / 3 + iYuShu;

        CData_SpringHuntingMapCfg_Element _tabSpringHuntingMapCfg = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(iRoadGroup);//更新坐标
        if (_tabSpringHuntingMapCfg.GetError())
        {
            return 1;
        }

        return _tabSpringHuntingMapCfg.m_RoadGroup;
    }
    //进入界面的时候，（切换战斗或宝箱界面），切换地图
    //设置地图切换动画
    public void InitMapCurtainAnim()
    {
        // Hooks the curtain tweens by group: group 0 finishing calls OnScreenToDark and group 1
        // finishing calls OnScreenToBright. It is called only inside the one-time block of Create.
        if (m_uiActSpringHunting)
        {
            TweenAlpha[] alphas = m_uiActSpringHunting.m_Sprite_MapChangeCurtain.GetComponents<TweenAlpha>();
            if (alphas != null)
            {
                foreach (TweenAlpha t in alphas)
                {
                    if (t.tweenGroup == 0)
                    {
                        EventDelegate.Add(t.onFinished, OnScreenToDark);
                    }
                    else if (t.tweenGroup == 1)
                    {
                        EventDelegate.Add(t.onFinished, OnScreenToBright);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the hero walk clip for a road node once, stopping any other clip; the name is built
    /// from the road group and node, e.g. road group 2 and node 3 give SpringHunting_Road2_3.
    /// Nothing plays when no clip has that name.
    /// </summary>
    public void SetRoadAnimRun(int node)
    {
        string aniName = "SpringHunting_Road" + GetRoadGroup() + "_" + node;

        if (!m_uiActSpringHunting)
        {
            return;
        }
        if (m_uiActSpringHunting.m_PlayerPos.animation[aniName])
        {
            // The player object is reset to its local origin before playing, since the clip
            // carries the path positions.
            m_uiActSpringHunting.m_PlayerPos.gameObject.transform.localPosition = Vector3.zero;
            m_uiActSpringHunting.m_PlayerPos.animation[aniName].wrapMode = WrapMode.Once;
            m_uiActSpringHunting.m_PlayerPos.animation.Play(aniName, PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Places the click effect holder on the first monster point and starts loading the battle
    /// effect asynchronously; PlayBattleEff receives the loaded object.
    /// </summary>
    public void InitBattleEff()
    {
        Vector3 pos = m_uiActSpringHunting.m_MonsterPos1.transform.localPosition;
        effectPosobj  = m_uiActSpringHunting.m_Sprite_MapChangeCurtain;
        m_uiActSpringHunting.m_ClickEffPos.transform.localPosition = new Vector3(pos.x, pos.y, modelZ);
        Game.ResourceManager.Instance.AddTaskLoad(_keepBattleEff, PlayBattleEff);
    }
    /// <summary>
    /// Starts the asynchronous load of the chest effect; PlayChestEff receives the loaded object.
    /// </summary>
    public void InitChestEff()
    {
        Vector3 pos = m_uiActSpringHunting.m_ChestPos.transform.localPosition;
        effectPosobj = m_uiActSpringHunting.m_Sprite_MapChangeCurtain;
        m_uiActSpringHunting.m_ClickEffPos.transform.localPosition = new Vector3(pos.x, pos.y, modelZ);
        Game.ResourceManager.Instance.AddTaskLoad(_keepChestEff, PlayChestEff);      
    }

    /// <summary>
    /// Load callback: creates the battle effect, orders its rendering ahead of the road map and
    /// attaches it with zero offset and unit scale under ClickEffOffset, so it moves with the click
    /// effect holder.
    /// </summary>
    void PlayBattleEff(UnityEngine.Object obj)
    {
        if (!effectPosobj)
        {
            return;
        }
        if (obj == null)
            return;
        battleEff = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(battleEff, m_uiActSpringHunting.m_RoadMap);
        battleEff.transform.parent = m_uiActSpringHunting.m_ClickEffOffset.transform;
        battleEff.transform.localPosition = Vector3.zero;
        battleEff.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Same as PlayBattleEff but attaches under ChestClickEffOffset, so it follows the chest effect
    /// holder.
    /// </summary>
    void PlayChestEff(UnityEngine.Object obj)
    {
        if (!effectPosobj)
        {
            return;
        }
        if (obj == null)
            return;
        chestEff = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(chestEff, m_uiActSpringHunting.m_RoadMap);
        chestEff.transform.parent = m_uiActSpringHunting.m_ChestClickEffOffset.transform;
        chestEff.transform.localPosition = Vector3.zero;
        chestEff.transform.localScale = Vector3.one;
    
    }
    //开启动画  箱子触发/战斗触发
    public void PlayMapCurtainAnim()
    {
        if (!m_uiActSpringHunting)
        {
            return;
        }  
        TweenAlpha[] alphas = m_uiActSpringHunting.m_Sprite_MapChangeCurtain.GetComponents<TweenAlpha>();
		if (alphas != null)
		{
            m_uiActSpringHunting.m_Sprite_MapChangeCurtain.gameObject.SetActive(true);
			foreach (TweenAlpha t in alphas)
			{
				t.enabled = true;
			}
		}
    }
    /// <summary>
    /// 动画播放之后触发
    /// 黑幕动画
    /// </summary>
    public void OnScreenToDark()
    {
        // Runs while the screen is dark, so the map can be swapped unseen. The order matters: the
        // road sprite and names are set, the hero goes back to its start, points are placed,
        // monsters are released and re-initialised, and only then are the effects placed on the
        // new points.
        SetRoadMapCurtain(true);       
        ShowBattlePointName();

        m_MonMgr.SetHeroToIntialPos();
        // When the box is taken the current map is kept; otherwise the next one is loaded, and the
        // battle effect is shown only in that case while the chest effect is shown only when the
        // box is taken.
        bool isBoxGotted = m_MonMgr.IsReadyToChangeMap();
        InitAllPoint(GetMapID(!isBoxGotted));  //切地图当前添加怪
        m_MonMgr.Release();
        m_MonMgr.Init(GetMapID(!isBoxGotted), false);  //初始化怪物的位置

        m_MonMgr.ShowAllMon(true);

        GetInstance().SetBattleEffPos();
        GetInstance().SetBattleEffVisible(!isBoxGotted);

        SpringHunting.GetInstance().SetChestEffPos();
        SpringHunting.GetInstance().SetChestEffVisible(isBoxGotted);         
    }
    /// <summary>
    /// 根据地图设置总地图
    /// </summary>
    /// <param name="bNextRoad">是否根据进度查标志战斗获取的地图资源显示 /false为判断是否已领取宝箱并根据进度获取地图资源显示(切书)</param>
    public void SetRoadMapCurtain(bool bNextRoad = false)
    {
        if (!m_uiActSpringHunting)
        {
            return;
        }
        CData_SpringHuntingMapCfg_Element springHuntingMapCfg = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(GetMapID(!IsHaveChestGet()));
        if (springHuntingMapCfg.GetError())
        {
            return;
        }
        m_uiActSpringHunting.m_RoadMap.spriteName = springHuntingMapCfg.m_RoadMapName;
    }

    /// <summary>
    /// Runs once the curtain has faded back: the hero walks to its next destination and the panel
    /// refreshes.
    /// </summary>
    public void OnScreenToBright()
    {
       m_MonMgr.GoToNextDst();
       Show();
    }

    /// <summary>
    /// Requests the rank list for this activity's rank type from the shared rank panel.
    /// </summary>
    public void OpenRewardView(GameObject go)
    {
        byte bPointtype = (byte)CCommonRankList.RankType.RT_SpringHunting;
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(bPointtype, 0);
    }

    /// <summary>
    /// 界面显示动画
    /// </summary>
    public void PlayAnim()
    {
        TweenScale tScale = m_uiActSpringHunting.m_Sprite_bg.GetComponent<TweenScale>();
        if (null != tScale)
        {
            tScale.ResetToBeginning();
            tScale.PlayForward();
        }
        TweenPosition tPost = m_uiActSpringHunting.m_Sprite_bg.GetComponent<TweenPosition>();
        if (null != tPost)
        {
            tPost.ResetToBeginning();
            tPost.PlayForward();
        }
        TweenAlpha tAlpha = m_uiActSpringHunting.m_Sprite_bg.GetComponent<TweenAlpha>();
        if (null != tAlpha)
        {
            tAlpha.ResetToBeginning();
            tAlpha.PlayForward();
        }
        TweenPosition tPost1 = m_uiActSpringHunting.m_Sprite_RaiseBG.GetComponent<TweenPosition>();
        if (null != tPost1)
        {
            tPost1.ResetToBeginning();
            tPost1.PlayForward();
        }
    }
    /// <summary>
    /// 根据关卡进度显示界面
    /// </summary>
    public void Show()
    {
        int iNowProgress = GetNowProgress();
        
        // Progress 0 means nothing has been fought yet, so the row of stage 1 is shown.
        if (iNowProgress == 0)//初出茅庐
        {
            iNowProgress = 1;//显示第一关
        }

        CData_EctypeCrusade_Element temp = CData_EctypeCrusade.GetInstance().GetValue_ByID(iNowProgress);//取当前进度的数据
        if (temp.GetError())
        {
            return;
        }
        //扫荡
        string parameterKey = "FreeProgress";
        // VIP 8 and above read a different parameter key for the sweep offset.
        if (UnitySystemConf.SystemData.m_ucVipLv >= VIP8)//是否是vip8级
        {
            parameterKey = "NoFreeProgress";
        }

        CData_ParameterConfig_Element parameterTmp = CData_ParameterConfig.GetInstance().GetValue_ByIndex(parameterKey);
        if (!parameterTmp.GetError())
        {
            m_icanSweepMinuse = int.Parse(parameterTmp.m_Value);//获取扫荡所需要达到的进度
        }


        // A chest is open when the row has a package and progress / 3 - 1 equals the award flag;
        // for example progress 6 with flag 1 gives 6 / 3 - 1 = 1, so the chest button replaces the
        // battle button.
        bool bIsCanGetChest = temp.m_PackageID != 0 && SystemGlobal.m_activity.m_NowProgress / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag;

        m_uiActSpringHunting.m_Button_Chest.SetActive(bIsCanGetChest);   //获取宝箱按钮
        m_uiActSpringHunting.m_Button_Battle.SetActive(!bIsCanGetChest); //点击战斗按钮


        CData_AttributeName_Element tempName = CData_AttributeName.GetInstance().GetValue_ByIndex("ActSpringHuntingText2");       

        if (tempName.GetError())
        {
            // Without a format string the label shows the bare stage number; with one, a format
            // error is logged rather than thrown.
            m_uiActSpringHunting.m_Label_CurStepNum.text = GetNextProgress().ToString();
        }
        else
        {
            try
            {
                m_uiActSpringHunting.m_Label_CurStepNum.text = string.Format(tempName.m_Name, GetNextProgress());
            }
            catch (Exception ex)
            {
                ILog.Warn(ex.Message);
            }
        }

        // The reward button appears only when there was progress yesterday; RefreshView later
        // hides it once that reward is bought.
        m_uiActSpringHunting.m_Button_Reward.SetActive(!(0 == SystemGlobal.m_activity.m_YesterdayProgress));
        m_uiActSpringHunting.m_Sprite_MapChangeCurtain.gameObject.SetActive(false);//开启的时候黑色背景是关闭的

        //根据扫荡条件控制按钮的显示
        m_uiActSpringHunting.m_Button_Sweep.SetActive(IsNeedSweep());
        m_uiActSpringHunting.m_Button_Reset.SetActive(CanReset());
        
        ShowBattlePointName();

        //已经领奖的奖励道具不显示
        /*********
        昨日通过关卡奖励显示
        */
        if (IsHaveYesterdayReward() && !m_goCrusadeReward)
        {
            // The icon's collider is removed so the icon is only shown and does not take clicks.
            m_goCrusadeReward = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uiActSpringHunting.m_RewardItemPos);
            m_goCrusadeReward.transform.localPosition = Vector3.zero;
            m_goCrusadeReward.transform.localScale = Vector3.one;

            UIEquipPro rewardItem = m_goCrusadeReward.AddComponent<UIEquipPro>();
            BoxCollider collider = m_goCrusadeReward.GetComponent<BoxCollider>();
            if (collider)
            {
                UnityEngine.Object.Destroy(collider);
            }

            if (rewardItem)
            {
                int iYestorPortion = SystemGlobal.m_activity.m_YesterdayProgress;
                // The reward row is looked up by yesterday's progress; if no row matches, Show
                // returns here and the rest of the refresh is skipped for this call.
                CData_EctypeCrusadeReward_Element tempReward = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID(iYestorPortion);
                if (tempReward.GetError())
                {
                    return;
                }

                rewardItem.SetItemPro(tempReward.m_RewardItem);
                rewardItem.ShowNum(tempReward.m_RewardItemNum, true);
            }
        }

        // The icon is hidden once yesterday's reward has been bought, and stays visible otherwise.
        if (m_goCrusadeReward)
        {
            bool isCanGetReward = SystemGlobal.m_activity.m_YesterdayProgress != 0;
            isCanGetReward &= SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0;
            m_goCrusadeReward.SetActive(!isCanGetReward);
        }

       


		//昨日关卡
        m_uiActSpringHunting.m_Label_Reward.text = SystemGlobal.m_activity.m_YesterdayProgress.ToString();

        SetSpringEndState();

        //扫荡关数
        ShowSweepText();

        m_uiActSpringHunting.m_Sprite_AcShopRedPoint.gameObject.SetActive(UIShop.RedPointShow(UIShop.ShopSource.SpringHuntingShop));
    }



    /// <summary>
    /// Shows the end marker when MonMgr reports the activity is finished.
    /// </summary>
    public void SetSpringEndState()
    {
        //检测最后是否返回true
        bool bIsSpringedEnd = m_MonMgr.IsSpringHuntingEnd();
        m_uiActSpringHunting.m_SpringEnd.SetActive(bIsSpringedEnd);


    }
    //今天是否有奖励
    public bool IsHaveYesterdayReward()
    {
        //之前功能，当创建页面检查奖励
        return SystemGlobal.m_activity.m_YesterdayProgress > 0;
    }

    /// <summary>
    /// 关闭按钮响应函数
    /// </summary>
    /// <param name="go"></param>
    public void CloseSprintHunting(GameObject go)
    {
        if (go != null)    //如果为空则不会播放回退声音
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        }

        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, "");
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// 打开宝箱响应函数
    /// </summary>
    /// <param name="go"></param>
    public void OpenChest(GameObject go)
    {
        int iNowProgress = SystemGlobal.m_activity.m_NowProgress;
        if (iNowProgress == 0)//初出茅庐
        {
            iNowProgress = 1;//显示第一关
        }

        CData_EctypeCrusade_Element temp = CData_EctypeCrusade.GetInstance().GetValue_ByID(iNowProgress);
        if (temp.GetError())
        {
            return;
        }

        bool IsCanGetChest = temp.m_PackageID != 0 && SystemGlobal.m_activity.m_NowProgress / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag;
        if (!IsCanGetChest)//还未通关
        {
            return;
        }

        C2SMsgReceiveCrusadeEctypeAward_Req req = new C2SMsgReceiveCrusadeEctypeAward_Req();
        req.m_ucProgressID = SystemGlobal.m_activity.m_NowProgress;

        object[] param = new object[] { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_CRUSADE_AWARD_REQ, param);

        m_uiActSpringHunting.m_Button_Chest.SetActive(false);
        GetChestFlag = true;

    }

    //打开购买界面（战斗按钮）
    public void OpenBattleInfo(GameObject go)
    {
        //这里计算了下战阵
        int totalAbility = Data_HeroProperty.GetData().TotalAbility();
        // Battle is refused when team power is below the next stage's limit (a limit of 0 from a
        // missing row never blocks) or while a sweep is pending; otherwise the battle info panel
        // opens.
        int limit = GetEctypeCapLimitByProgress(GetNextProgress());
        if (totalAbility < limit)
        {
            object[] ob = { limit }; //自己战力太低
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10094, ob);
            return;
        }
        if (IsNeedSweep())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10053, null);
            return;
        }

        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTINGBATTLEINFO, null, true, eUIPrioType.Prio_Default);
    }

    //打开战斗
    public void OpenBattle()
    {
        CData_EctypeCrusade_Element temp = CData_EctypeCrusade.GetInstance().GetValue_ByID(SystemGlobal.m_activity.m_NowProgress + 1);//取当前进度的数据
        if (temp.GetError())
        {
            return;
        }
        EctypePassFrame passFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        passFrame.PassID = temp.m_EctypeID;
        Mgr.Prop.WorldMap.SetPassID(temp.m_EctypeID);
        if (passFrame.OnEnterEctypeClicked(null))
        {
            CloseSprintHunting(null);  //关闭界面  回退至进入战阵界面
        }
        Mgr.UI.DeActive(FrameID.FRAME_WARENTER);
    }

    /// <summary>
    /// Only refreshes the reward button: it is hidden once yesterday had progress and the reward
    /// has been bought.
    /// </summary>
    public override void RefreshView()
    {
        if (!m_uiActSpringHunting)
        {
            return;
        }
        bool isCanGetReward = SystemGlobal.m_activity.m_YesterdayProgress != 0;
        isCanGetReward &= SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0;
        m_uiActSpringHunting.m_Button_Reward.SetActive(!isCanGetReward);
    }

    //响应函数（领取按钮）
    public void OpenReward(GameObject go)
    {
        // Buying yesterday's reward needs at least one stage yesterday and no earlier purchase.
        if (SystemGlobal.m_activity.m_YesterdayProgress < 1 || SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0)
        {
            return;
        }

      
        //打开购买昨日奖励界面
        DisCountBuyConfirmUI.GetInstance().Create();
    }
    /// <summary>
    /// Counts heroes whose m_uiBossTowerHurtHP is not 1000, leaving out the self and captain
    /// fighter slots.
    /// </summary>
    public int StillHaveHerotoFight()
    {
        int iNumCanFight = 0;

        foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroKeyInfo> _k in UnitySystemConf.SystemData.m_heroInfos)
        {
            if (_k.Value.m_uiBossTowerHurtHP != 1000 && _k.Value.m_heroID != (int)FighterIndex.Index_Self && _k.Value.m_heroID != (int)FighterIndex.Index_Captain)
            {
                iNumCanFight++;
            }
        }

        return iNumCanFight;
    }


    /// <summary>
    /// Red point logic: three or more fighting heroes, or at VIP 8+ an unused restart, can turn it
    /// on; it stays off below the open level or after the end. For example two heroes at VIP 8 with
    /// no restart used and level 30 give true.
    /// </summary>
    public bool IsNeedRedPointShow()
    {
        bool bResult = true;

        int iStillHaveHerToFight = StillHaveHerotoFight();
        bResult = iStillHaveHerToFight >= 3 ? true : false;

        if (UnitySystemConf.SystemData.m_ucVipLv >= VIP8)
        {
            bResult |= SystemGlobal.m_activity.m_ucCrusadeRestartNum > 0 ? false : true;
        }

        bResult &= UnitySystemConf.SystemData.m_ucLevel >= m_iSpringHuntingOpenLV;


        bResult &= !m_MonMgr.IsSpringHuntingEnd();

        return bResult;
    }

    //打开春日狩猎商店
    public void OpenSpringHuntingShop(GameObject go)
    {
        // The shop source is set before the shop is activated so it opens on this activity's tab.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.SpringHuntingShop;
        Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed((int)ShopType.BOSS, true);
    }

    public override void Update()
    {
        // MonMgr is ticked only while the frame exists and is active, so monsters do not move
        // while the panel is hidden or loading.
        if (!FrameObj || !FrameObj.activeSelf)
        {
            return;
        }
        base.Update();
        m_MonMgr.Update();


    }
    /// <summary>
    /// 显示帮助
    /// </summary>
    /// <param name="go"></param>
    public void ShowReadme(GameObject go)
    {
        int iType = (int)ReadmeContent.ContentType.type_SpringHunting;
        Mgr.UI.Active(FrameID.FRAME_README, iType, true, eUIPrioType.Prio_Default);
    }

    //将名字显示在怪兽身上 mon 
    public void ShowBattlePointName()
    {
        if (m_lBattlePointName.Count < 3)
        {
            return;
        }

        for (int i = 0; i < 4; i++)
        {
            Dictionary<int, CData_EctypeCrusade_Element> allEctypeNames = CData_EctypeCrusade.GetInstance().GetAll();
            if (allEctypeNames.Count == 0)
            {
                return;
            }
            //如果已全部打完则不显示点名
            m_lBattlePointName[i].SetActive(SystemGlobal.m_activity.m_NowProgress <= allEctypeNames.Count);

            //根据具体位置确定points显示的名称
            UI_Point_AllUI ui_points = m_lBattlePointName[i].GetComponent<UI_Point_AllUI>();
            if (ui_points)
            {
                CData_AttributeName_Element tempName = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingMonIndex");
                if (!tempName.GetError())
                {
                    int iProgress = GetProgressByPos(i);
                    string nextEntry = string.Format(tempName.m_Name, iProgress);

                    if (3 == i)//宝箱名则用另选
                    {
                        CData_AttributeName_Element nextEntryTemp = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingChestBoxName");
                        if (!nextEntryTemp.GetError())
                        {
                            nextEntry = nextEntryTemp.m_Name;
                        }
                    }

                    ui_points.m_SpringHunting_ChestName.SetActive((3 == i));
                    ui_points.m_SpringHunting_Name.SetActive(!(3 == i));
                    ui_points.m_Label_SpringHunting_Name.text = nextEntry;

                    //切图显示怪兽战力
                    string powerEntry = string.Empty;
                    CData_AttributeName_Element tempPower = CData_AttributeName.GetInstance().GetValue_ByIndex("ActSpringEnter");
                    if (!tempPower.GetError())
                    {
                        powerEntry = tempPower.m_Name;
                    }


                    ui_points.m_Label_SpringHunting_PowerLimit.text = powerEntry;

                    //战斗力需计算战阵
                    int totalAbility = Data_HeroProperty.GetData().TotalAbility();
                    int limit = GetEctypeCapLimitByProgress(iProgress);
                    ui_points.m_Label_SpringHunting_PowerNum.text = limit.ToString();
                    // The limit label and its caption appear only while team power is below the
                    // stage's limit.
                    ui_points.m_Label_SpringHunting_PowerNum.gameObject.SetActive(totalAbility < limit);
                    ui_points.m_Label_SpringHunting_PowerLimit.gameObject.SetActive(totalAbility < limit);

                    //阴影显示
                    if (3 != i)
                    {
                        bool isVisible = m_MonMgr.GetMonVisibleByIndex(i);
                        isVisible &= !m_MonMgr.IsSpringHuntingEnd();
                        ui_points.m_Sprite_SpringHunting_Shadow1.gameObject.SetActive(isVisible);
                        ui_points.m_Sprite_SpringHunting_Shadow2.gameObject.SetActive(isVisible);
                        

                    }

                   


                }
            }

        }

    }

    /// <summary>
    /// Reads the power limit of the stage at this progress through its ectype row; returns 0 when
    /// either table lookup fails, which callers treat as no limit.
    /// </summary>
    public int GetEctypeCapLimitByProgress(int progress)
    {
        CData_EctypeCrusade_Element tabEctypeCrusadeElement = CData_EctypeCrusade.GetInstance().GetValue_ByID(progress);
        if (tabEctypeCrusadeElement.GetError())
        {
            return 0;
        }
        //关卡战力
        CData_EctypeCfg_Element tempCap = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(tabEctypeCrusadeElement.m_EctypeID);
        if (tempCap.GetError())
        {
            return 0;
        }
        return tempCap.m_EctypeCapLimit;
    }

    //战斗点击按钮
    public void SetBattleEffPos()
    {
        if (!m_uiActSpringHunting)
        {
            return;
        }
        int listNum = SystemGlobal.m_activity.m_NowProgress;
        UnityEngine.Vector3 tempPos = Vector3.zero;
        switch (listNum % 3)//根据关卡进度决定哪个点出现
        {
            case 0:
                tempPos = m_uiActSpringHunting.m_MonsterPos1.transform.localPosition;
                break;
            case 1:
                tempPos = m_uiActSpringHunting.m_MonsterPos2.transform.localPosition;
                break;
            case 2:
                tempPos = m_uiActSpringHunting.m_MonsterPos3.transform.localPosition;
                break;
            default:
                break;
        }
        m_uiActSpringHunting.m_ClickEffPos.transform.localPosition = new Vector3(tempPos.x, tempPos.y, modelZ);

        m_uiActSpringHunting.m_Button_Battle.transform.localPosition = new Vector3(tempPos.x, tempPos.y, modelZ);

        tempPos = m_uiActSpringHunting.m_ChestPos.transform.localPosition;
        m_uiActSpringHunting.m_Button_Chest.transform.localPosition = new Vector3(tempPos.x, tempPos.y, modelZ);

        m_uiActSpringHunting.m_Button_Battle.SetActive(!m_MonMgr.IsReadyToOpenChest());
        m_uiActSpringHunting.m_Button_Chest.SetActive(m_MonMgr.IsReadyToOpenChest());

    }
    /// <summary>
    /// 只需看结果就行
    /// </summary>
    /// <param name="bVisible"></param>
    public void SetBattleEffVisible(bool bVisible)
    {
        if (!m_uiActSpringHunting)
        {
            return;
        }

        m_uiActSpringHunting.m_ClickEffPos.SetActive(bVisible);
       
    }

    /// <summary>
    /// 只需看结果就行
    /// </summary>
    /// <param name="bVisible"></param>
    public void SetChestEffVisible(bool bVisible)
    {
        if (!m_uiActSpringHunting)
        {
            return;
        }

        m_uiActSpringHunting.m_ChestClickEffPos.SetActive(bVisible);

    }

    //宝箱点击按钮
    public void SetChestEffPos()
    {
        if (!m_uiActSpringHunting)
        {
            return;
        }
        Vector3 tempPos = Vector3.zero;
        tempPos = m_uiActSpringHunting.m_ChestPos.transform.localPosition;
        m_uiActSpringHunting.m_ChestClickEffPos.transform.localPosition = new Vector3(tempPos.x, tempPos.y, modelZ);
    }



    public int GetNowProgress()
    {
        return SystemGlobal.m_activity.m_NowProgress;//当前进度
    }

    /// <summary>
    /// Returns progress + 1 while the table has that stage; at the last stage it returns the
    /// current progress, so labels stop advancing.
    /// </summary>
    public int GetNextProgress()
    {
        CData_EctypeCrusade_Element temp = CData_EctypeCrusade.GetInstance().GetValue_ByID(GetNowProgress() + 1);
        if (temp.GetError())
        {
            return GetNowProgress();
        }
        return SystemGlobal.m_activity.m_NowProgress + 1;
    }

    /// <summary>
    /// A chest is pending when progress is a multiple of three and progress / 3 - 1 equals the
    /// award flag; for example progress 6 with flag 1 is true, progress 7 is false.
    /// </summary>
    public bool IsHaveChestGet()
    {
        if ((GetNowProgress() % 3 == 0) && (SystemGlobal.m_activity.m_NowProgress / 3 - 1 == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获取怪兽点的副本进度
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public int GetProgressByPos(int pos)
    {
        //切换地图后游戏进度 = 下一关卡
        int iProgress = GetNextProgress();
        if (IsHaveChestGet())//有宝箱显示的话游戏进度 = 当前进度
        {
            iProgress = GetNowProgress();     
        }


        switch (iProgress % 3)
        {
            case 0:
                iProgress += pos - 2;
                break;
            case 1:
                iProgress += pos;
                break;
            case 2:
                iProgress += pos - 1;
                break;
        }
        return iProgress;
    }
    /// <summary>
    /// Creates one name object under each monster point and the chest point, in index order 0 to 3,
    /// which ShowBattlePointName relies on. An object that fails to spawn is not added, so the list
    /// can end up shorter than four.
    /// </summary>
    public void InitBattlePointName()
    {
        GameObject parentNull = Mgr.UI.Root.gameObject;
        for (int i = 0; i < 4; ++i)
        {
            switch (i)
            {
                case 0:parentNull = m_uiActSpringHunting.m_MonsterPos1;break;
                case 1:parentNull = m_uiActSpringHunting.m_MonsterPos2;break;
                case 2:parentNull = m_uiActSpringHunting.m_MonsterPos3;break;
                case 3:parentNull = m_uiActSpringHunting.m_ChestPos; break;
                default: break;
            }
            GameObject monPoint = null;
            monPoint = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Point_All, parentNull);
            if (monPoint)
            {
                monPoint.transform.localScale = Vector3.one;
                m_lBattlePointName.Add(monPoint);
            }
        }

    }
}
