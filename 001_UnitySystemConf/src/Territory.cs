/*
 * Runs a territory-exploration panel. The panel has a map of territory points, each showing its
 * lock state, countdown and pending-reward count, plus a per-territory explore map and a
 * hero-picking popup. InitView wires the buttons and builds one point prefab per territory from
 * the reward table. Clicking a point sets m_curSelExplore, and later requests, reward lists and
 * timer lookups all key on that 1-based id. The popup fills five seats in m_selectedSeatRemain,
 * and their non-zero hero ids go out with the begin-patrol request. Update calls CalTime1s about
 * once a second to refresh countdowns, progress and the reward button, send a delayed info
 * re-request, and cycle the day/dusk/night backdrop with effects loaded on demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Panel class for the territory screen. It keeps parallel lists indexed by territory id minus one,
/// and the hero-selection state lives in the seat list and two dictionaries that must stay in step.
/// </summary>
internal class Territory : UIBasePanel
{
    /// <summary>
    /// View component fetched from the frame in InitView; until then it is null, and SetScreenAdapt
    /// returns early.
    /// </summary>
    private UI_TerritoryUI m_uiTerritory;
    /// <summary>
    /// Anchors for the five explore points, filled in InitView. CreateTerritoryObj indexes this
    /// list by loop counter, so the territory count must not exceed its five entries.
    /// </summary>
    private List<GameObject> m_territoryPoint = new List<GameObject>();
    /// <summary>
    /// Maps territory id to its point UI. Only the first UI for an id is kept, and
    /// freshTerrPointState walks this map.
    /// </summary>
    private Dictionary<int, UI_TerritoryPointUI> m_lstTerrPntUI = new Dictionary<int, UI_TerritoryPointUI>();
    /// <summary>
    /// Open buttons in territory order; a button's index plus one is the territory id that
    /// OnOpenExplorerButtonClicked selects.
    /// </summary>
    private List<GameObject> m_buttonExplore;
    /// <summary>
    /// Per-point "can explore" markers in territory order, toggled by SetTerritoryObj.
    /// </summary>
    private List<GameObject> m_gbCanExplore = new List<GameObject>();
    /// <summary>
    /// Root objects of the spawned point prefabs, in territory order; ConfigureTerritoryObjState
    /// reads the point UI from each.
    /// </summary>
    private List<GameObject> m_exploreObj = new List<GameObject>();
    /// <summary>
    /// Head prefabs spawned in the hero-picking popup; RemoveAllHeroList destroys them.
    /// </summary>
    private List<GameObject> m_heroList = new List<GameObject>();
    /// <summary>
    /// Maps each clickable head in the popup to its hero id; OnHeroIconClicked looks the clicked
    /// object up here.
    /// </summary>
    private Dictionary<GameObject, int> m_heroIcon = new Dictionary<GameObject, int>();
    /// <summary>
    /// Five seat anchors that selected-hero icons are parented under, index-aligned with
    /// m_selectedSeatRemain.
    /// </summary>
    private List<GameObject> m_selectedPos = new List<GameObject>();
    /// <summary>
    /// Maps hero id to its seat icon. Its Count is the number of heroes chosen, which
    /// RefreshHeroIcon uses to look up the reward row.
    /// </summary>
    private Dictionary<int, GameObject> m_selectedIcon = new Dictionary<int, GameObject>();
    /// <summary>
    /// Reverse of m_selectedIcon (seat icon to hero id), used when a seat icon is clicked to remove
    /// that hero.
    /// </summary>
    private Dictionary<GameObject, int> m_selectedClickIcon = new Dictionary<GameObject, int>();
    /// <summary>
    /// Reward icons currently shown on the explore map, rebuilt by SetReqButtonState and counted by
    /// GetCurRewardNum.
    /// </summary>
    private List<GameObject> m_rewardItem = new List<GameObject>();
    /// <summary>
    /// Selected territory id, 1-based; 0 means none. DeActive and ResetMapConfigure reset it, and
    /// several methods return early on 0.
    /// </summary>
    private int m_curSelExplore = 0;
    /// <summary>
    /// Patrol type: 1 for the one-hour option, 2 for the two-hour option. It picks the power cost
    /// checked on confirm and is sent as the patrol type.
    /// </summary>
    private int m_curSelExploreType = 1;
    /// <summary>
    /// One entry per seat, holding a hero id or 0 for empty. InitView sizes it to seatNum.
    /// </summary>
    private List<int> m_selectedSeatRemain = new List<int>();
    /// <summary>
    /// Number of hero seats; InitView allocates this many entries in m_selectedSeatRemain, matching
    /// the five seat anchors.
    /// </summary>
    private int seatNum = 5;
    /// <summary>
    /// Hero heads shown on the explore map for the territory's current patrol, laid out by
    /// CreateExploreShowHero.
    /// </summary>
    private List<GameObject> m_exploreShowHero = new List<GameObject>();
    /// <summary>
    /// Countdown labels in territory order; CalTime1s iterates them, and their position gives the
    /// territory id.
    /// </summary>
    private List<UILabel> m_lAllExploreTmLabel = new List<UILabel>();
    /// <summary>
    /// "Explore done" markers in territory order, shown by CalTime1s when a patrol is exploring and
    /// over.
    /// </summary>
    private List<GameObject> m_lExploreDone = new List<GameObject>();
    private Dictionary<int, List<GameObject>> m_dicEffect;
    /// <summary>
    /// Reward badge objects and their count labels, appended together in CreateTerritoryObj so both
    /// lists share indices.
    /// </summary>
    private List<GameObject> m_lHeveReward = new List<GameObject>();
    private List<UILabel> m_lAllHeveRewardNum = new List<UILabel>();
    /// <summary>
    /// Background sprites for day, dusk and night, in dayEnum order, so a dayEnum value indexes
    /// them directly.
    /// </summary>
    private List<UISprite> m_daySprite = new List<UISprite>();
    /// <summary>
    /// Depth of the day sprite at init; ChangeDayDepth puts the incoming phase one above it.
    /// </summary>
    private int m_baseDaySpriteDepth;
    /// <summary>
    /// Alpha tweens for the three background sprites, in the same dayEnum order.
    /// </summary>
    private List<TweenAlpha> m_dayAlphaAnim = new List<TweenAlpha>();
    private List<float> m_lReqGap = new List<float>();
    /// <summary>
    /// Counts CalTime1s ticks while the selected territory is exploring; at m_dayChangeAllTm (20)
    /// it resets and ChangeDay runs, so a phase lasts about 20 seconds.
    /// </summary>
    private float m_dayChangeTm = 0.0f;
    private float m_dayChangeAllTm = 20.0f;
    /// <summary>
    /// Effect instances created on demand by the PlayXxxEff callbacks; a live instance is
    /// reactivated instead of reloaded.
    /// </summary>
    private GameObject m_dayEffObj;
    private GameObject m_dayEffObj2;
    private GameObject m_dayEffObj3;
    private GameObject m_duskEffObj;
    private GameObject m_duskEffObj2;
    private GameObject m_duskEffObj3;
    private GameObject m_nightEffObj;
    private GameObject m_nightEffObj2;
    private GameObject m_nightEffObj3;
    /// <summary>
    /// Per-phase lists of spawned effects, used to hide other phases when a fade finishes and to
    /// destroy everything in RemoveAllEffects.
    /// </summary>
    private List<GameObject> m_lDayEffObj = new List<GameObject>();
    private List<GameObject> m_lDuskEffObj = new List<GameObject>();
    private List<GameObject> m_lNightEffObj = new List<GameObject>();
    /// <summary>
    /// Resource names handed to the resource loader for each phase's effects.
    /// </summary>
    private string m_dayEff1 = "common_ui_EffectPosDay1";
    private string m_dayEff2 = "common_ui_EffectPosDay2";
    private string m_dayEff3 = "common_ui_EffectPosDay3";
    private string m_duskEff1 = "common_ui_EffectPosDusk1";
    private string m_duskEff2 = "common_ui_EffectPosDusk2";
    private string m_nightEff1 = "common_ui_EffectPosNight1";
    private string m_nightEff2 = "common_ui_EffectPosNight2";
    private string m_nightEff3 = "common_ui_EffectPosNight3";
    /// <summary>
    /// Set when a countdown reaches its last moment while the map is open. After m_reqDelay
    /// non-refresh ticks (about three seconds), CalTime1s asks for fresh territory info and clears
    /// it.
    /// </summary>
    private bool m_bIsNeedReq = false;
    private float m_reqDelay = 3f;
    private float m_reqCurDelay = 0f;
    /// <summary>
    /// Horizontal step between reward icons and the y offset of their second row, both taken from
    /// two anchor objects in InitView.
    /// </summary>
    private float m_gapx;
    private float m_gapy;
    /// <summary>
    /// Horizontal spacing of hero heads on the explore map; the third head sits at x = 2 * 110 =
    /// 220.
    /// </summary>
    private float m_exploreHeroIconGap = 110f;
    public string m_strNearingCompletion = string.Empty;
    /// <summary>
    /// Current countdown text for the selected territory and the text shown once a patrol has
    /// ended.
    /// </summary>
    private string m_territoryTime;
    private string m_territoryEnd;
    /// <summary>
    /// Reward-section titles: the start title when no heroes are patrolling, the end title when
    /// some are.
    /// </summary>
    private string m_strRewardTitle_TerritoryRewardStart = string.Empty;
    private string m_strRewardTitle_TerritoryRewardEnd = string.Empty;

    /// <summary>
    /// Format template that wraps the remaining-time text. It is static, so every instance shares
    /// the value loaded by the last InitView.
    /// </summary>
    private static string s_strTerritoryTimeFormat = string.Empty;
    /// <summary>
    /// Time.time of the last CalTime1s run from Update, used to throttle it to about once a second.
    /// </summary>
    private float fTimeTemp1s;
    /// <summary>
    /// Point index recorded by GetGuideComponent so the next OnOpenExplorerButtonClicked opens that
    /// point whatever object was clicked; -1 means none.
    /// </summary>
    private int m_nGuideComponentIndex = -1;

    /// <summary>
    /// Phase order here matches the sprite and tween lists, so casting a phase to int gives its
    /// list index.
    /// </summary>
    private enum dayEnum
    {
        day,
        dusk,
        night,
    }

    private dayEnum m_dayNow;

    /// <summary>
    /// Re-creates the collections, so each constructed panel starts with empty lists.
    /// </summary>
    public Territory(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
    :base(id, resName, impower)
    {
        m_territoryPoint = new List<GameObject>();
        m_buttonExplore = new List<GameObject>();
        m_heroList = new List<GameObject>();
        m_heroIcon = new Dictionary<GameObject, int>();
        m_selectedPos = new List<GameObject>();
        m_selectedIcon = new Dictionary<int, GameObject>();
        m_selectedClickIcon = new Dictionary<GameObject, int>();
        m_selectedSeatRemain = new List<int>();
        m_rewardItem = new List<GameObject>();
        m_exploreObj = new List<GameObject>();
        m_lAllExploreTmLabel = new List<UILabel>();
        m_lReqGap = new List<float>();
        m_exploreShowHero = new List<GameObject>();
        m_daySprite = new List<UISprite>();
        m_dayAlphaAnim = new List<TweenAlpha>();
        m_lDayEffObj = new List<GameObject>();
        m_lDuskEffObj = new List<GameObject>();
        m_lNightEffObj = new List<GameObject>();
        m_gbCanExplore = new List<GameObject>();
        m_lExploreDone = new List<GameObject>();
    }

    /// <summary>
    /// Cached TerritoryData singleton, used by the map and reward-tip methods alongside direct
    /// GetInstance calls.
    /// </summary>
    TerritoryData td = TerritoryData.GetInstance();

    /// <summary>
    /// On each activation, resets the patrol choice to the one-hour option and hides the explore
    /// map and hero popup.
    /// </summary>
    public override void Active(object arg)
    {
        base.Active(arg);
        OnOneHourButtonClicked(null);
        m_uiTerritory.m_GameObject_ExploreMap.SetActive(false);
        m_uiTerritory.m_GameObject_AddHero.SetActive(false);
    }

    private bool bInitScreenAdapt;
    private Vector3 m_TopBGVec3;
    /// <summary>
    /// set all screen child component position
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (null == m_uiTerritory)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // Records the title position only on the first call, before any offset is applied.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            if (m_uiTerritory != null)
            {
                m_TopBGVec3 = m_uiTerritory.m_TopTitle.transform.localPosition;
            }
        }
        
        float fx = m_TopBGVec3.x;
        float fy = m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
        float fz = m_TopBGVec3.z;
        if (m_uiTerritory != null)
        {
            m_uiTerritory.m_TopTitle.transform.localPosition = new Vector3(fx, fy, fz);
        }
        if (m_uiTerritory != null)
        { 
            m_uiTerritory.m_TopTitleExplore.transform.localPosition = new Vector3(fx, fy, fz);
        }
    }

    /// <summary>
    /// Clears the selection and destroys all phase effects, then asks the city main panel to
    /// refresh its war-point state.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        m_curSelExplore = 0;
        RemoveAllEffects();
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).SetWarPointState();
    }

    /// <summary>
    /// Builds the view once: collects anchors, sizes the seat list, hooks buttons and tween
    /// callbacks, loads texts and spawns the territory points. The anchors must be filled before
    /// CreateTerritoryObj, which indexes them.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_uiTerritory = this.FrameObj.GetComponent<UI_TerritoryUI>();

        m_territoryPoint.Add(m_uiTerritory.m_GameObject_ExplorePoint0);
        m_territoryPoint.Add(m_uiTerritory.m_GameObject_ExplorePoint1);
        m_territoryPoint.Add(m_uiTerritory.m_GameObject_ExplorePoint2);
        m_territoryPoint.Add(m_uiTerritory.m_GameObject_ExplorePoint3);
        m_territoryPoint.Add(m_uiTerritory.m_GameObject_ExplorePoint4);
        m_selectedPos.Add(m_uiTerritory.m_Sprite_Hero1.gameObject);
        m_selectedPos.Add(m_uiTerritory.m_Sprite_Hero2.gameObject);
        m_selectedPos.Add(m_uiTerritory.m_Sprite_Hero3.gameObject);
        m_selectedPos.Add(m_uiTerritory.m_Sprite_Hero4.gameObject);
        m_selectedPos.Add(m_uiTerritory.m_Sprite_Hero5.gameObject);
        
        // One entry per territory, each starting at 1.
        int regionCnt = TerritoryData.GetInstance().GetTerritoryCount();
        for (int cnt = 0; cnt < regionCnt; cnt ++)
        {
            m_lReqGap.Add(1f);
        }

        // Every seat starts empty (0).
        for (int cnt = 0; cnt < seatNum; cnt ++)
        {
            m_selectedSeatRemain.Add(0);
        }

        // Base depth is taken from the day sprite; ChangeDayDepth assumes all three sprites share
        // it.
        m_baseDaySpriteDepth = m_uiTerritory.m_Sprite_daybg.GetComponent<UISprite>().depth;
        m_daySprite.Add(m_uiTerritory.m_Sprite_daybg.GetComponent<UISprite>());
        m_daySprite.Add(m_uiTerritory.m_Sprite_duskbg.GetComponent<UISprite>());
        m_daySprite.Add(m_uiTerritory.m_Sprite_nightbg.GetComponent<UISprite>());
        m_dayAlphaAnim.Add(m_uiTerritory.m_Sprite_daybg.GetComponent<TweenAlpha>());
        m_dayAlphaAnim.Add(m_uiTerritory.m_Sprite_duskbg.GetComponent<TweenAlpha>());
        m_dayAlphaAnim.Add(m_uiTerritory.m_Sprite_nightbg.GetComponent<TweenAlpha>());
        
        
        UIEventListener.Get(m_uiTerritory.m_Button_AddHero).onClick = OnAddHeroButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_Button_CloseMap).onClick = OnCloseMapButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_CloseButton).onClick = OnCloseButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_CloseButton2).onClick = OnCloseAddHeroButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_Button_Confirm).onClick = OnConfirmAddHeroButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_Button_OneHour).onClick = OnOneHourButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_Button_TwoHour).onClick = OnTwoHourButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_Button_GetReward).onClick = OnGetRewardButtonClicked;
        UIEventListener.Get(m_uiTerritory.m_Button_StopTerritory).onClick = OnStopTerritory;
        
        // Press handler: the flight-time info group shows while held and hides on release.
        UIEventListener.Get(m_uiTerritory.m_Button_TerritoryFlyTimeInfo).onPress = OnShowTerritoryFlyTimeInfo;
        
        // When a phase's fade-in finishes, its handler hides the other two phases' effects, so old
        // effects stay visible until the new backdrop is fully shown.
        EventDelegate.Add(m_uiTerritory.m_Sprite_daybg.GetComponent<TweenAlpha>().onFinished, OnDayChangeFinished);
        EventDelegate.Add(m_uiTerritory.m_Sprite_duskbg.GetComponent<TweenAlpha>().onFinished, OnDuskChangeFinished);
        EventDelegate.Add(m_uiTerritory.m_Sprite_nightbg.GetComponent<TweenAlpha>().onFinished, OnNightChangeFinished);

        // The x gap between the two reward anchors is the icon step; the second anchor's y is the
        // second-row offset.
        m_gapx = m_uiTerritory.m_GotRewardPos1.transform.localPosition.x - m_uiTerritory.m_GotRewardPos.transform.localPosition.x;
        m_gapy = m_uiTerritory.m_GotRewardPos1.transform.localPosition.y;

        m_uiTerritory.m_Button_PvPMoreHelp1.SetActive(false);
        
        // Text lookups only overwrite the fields when the entry exists; otherwise the earlier
        // values stay.
        CData_AttributeName_Element valueAttr = DataHelper.GetValue_ByIndex_AttributeName("TerritoryTime");
        if (!valueAttr.GetError())
        {
            m_territoryTime = valueAttr.m_Name;
        }
        
        valueAttr = DataHelper.GetValue_ByIndex_AttributeName("TerritoryEnd");
        if (!valueAttr.GetError())
        {
            m_territoryEnd = valueAttr.m_Name;
        }
        
        // The two-hour VIP label is built only when both the VIP-level parameter and its text
        // exist, with "%d" replaced by the required level.
        CData_ParameterConfig_Element valueParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedVipLv");
        if (!valueParam.GetError())
        {
            valueAttr = DataHelper.GetValue_ByIndex_AttributeName("TerritoryVipLimit");
            if (!valueAttr.GetError())
            {
                m_uiTerritory.m_Label_TwoHourVip.text = SystemTextManager.ModifyString(valueAttr.m_Name, "%d", valueParam.m_Value);
            }
        }

        // SetTerritoryObj must follow CreateTerritoryObj, since it walks the markers that creation
        // appends.
        CreateTerritoryObj();
        
        SetTerritoryObj();

        // The help and two-hour buttons are hidden in iOS review mode.
        m_uiTerritory.m_Button_Help.SetActive(!InitServerConfig.bIosReview);
        m_uiTerritory.m_Button_TwoHour.SetActive(!InitServerConfig.bIosReview);
        // 设置抬头的标题
        CData_AttributeName_Element attributeNameRewardStart = DataHelper.GetValue_ByIndex_AttributeName("TerritoryRewardStart");
        m_strRewardTitle_TerritoryRewardStart = attributeNameRewardStart.m_Name;
        attributeNameRewardStart = DataHelper.GetValue_ByIndex_AttributeName("TerritoryRewardEnd");
        m_strRewardTitle_TerritoryRewardEnd = attributeNameRewardStart.m_Name;
        attributeNameRewardStart = DataHelper.GetValue_ByIndex_AttributeName("TerritoryTime");
        s_strTerritoryTimeFormat = attributeNameRewardStart.m_Name;

        // Applies the screen offset now that m_uiTerritory exists; before this SetScreenAdapt
        // would return early.
        SetScreenAdapt();
        m_uiTerritory.m_GameObject_TerritoryFlyTimeInfoGroup.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Day fade done: hides dusk and night effects, skipping entries Unity reports as destroyed.
    /// </summary>
    public void OnDayChangeFinished()
    {
        foreach (GameObject dusk in m_lDuskEffObj)
        {
           if (dusk)
           {
                dusk.SetActive(false);
           }
        }

        foreach (GameObject night in m_lNightEffObj)
        {
            if (night)
            {
                night.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Dusk fade done: hides day and night effects.
    /// </summary>
    public void OnDuskChangeFinished()
    {
        foreach (GameObject day in m_lDayEffObj)
        {
            if (day)
            {
                day.SetActive(false);
            }
        }

        foreach (GameObject night in m_lNightEffObj)
        {
            if (night)
            {
                night.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Night fade done: hides dusk and day effects.
    /// </summary>
    public void OnNightChangeFinished()
    {
        foreach (GameObject dusk in m_lDuskEffObj)
        {
            if (dusk)
            {
                dusk.SetActive(false);
            }
        }

        foreach (GameObject day in m_lDayEffObj)
        {
            if (day)
            {
                day.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Loader callback for the first day effect. A live instance is just reactivated. Otherwise it
    /// is spawned at its anchor, sorted behind the Tri1 sprite, parented to the anchor and recorded
    /// once in the day list. A null resource leaves nothing spawned.
    /// </summary>
    private void PlayDayEff(Object effectRes)
    {
        if (m_dayEffObj)
        {
            m_dayEffObj.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_dayEffObj = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosDay1.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(m_dayEffObj, m_uiTerritory.m_Sprite_Tri1);
        m_dayEffObj.transform.parent = m_uiTerritory.m_GameObject_EffectPosDay1.transform;
        if (!m_lDayEffObj.Contains(m_dayEffObj))
        {
            m_lDayEffObj.Add(m_dayEffObj);
        }
    }

    /// <summary>
    /// Second day effect; same flow, but sorted in front of Tri1.
    /// </summary>
    private void PlayDayEff2(Object effectRes)
    {
        if (m_dayEffObj2)
        {
            m_dayEffObj2.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_dayEffObj2 = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosDay2.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(m_dayEffObj2, m_uiTerritory.m_Sprite_Tri1);
        m_dayEffObj2.transform.parent = m_uiTerritory.m_GameObject_EffectPosDay2.transform;
        if (!m_lDayEffObj.Contains(m_dayEffObj2))
        {
            m_lDayEffObj.Add(m_dayEffObj2);
        }
    }

    /// <summary>
    /// Third day effect, also sorted in front of Tri1.
    /// </summary>
    private void PlayDayEff3(Object effectRes)
    {
        if (m_dayEffObj3)
        {
            m_dayEffObj3.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_dayEffObj3 = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosDay3.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(m_dayEffObj3, m_uiTerritory.m_Sprite_Tri1);
        m_dayEffObj3.transform.parent = m_uiTerritory.m_GameObject_EffectPosDay3.transform;
        if (!m_lDayEffObj.Contains(m_dayEffObj3))
        {
            m_lDayEffObj.Add(m_dayEffObj3);
        }
    }

    /// <summary>
    /// First dusk effect, sorted behind Tri1.
    /// </summary>
    private void PlayDuskEff(Object effectRes)
    {
        if (m_duskEffObj)
        {
            m_duskEffObj.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_duskEffObj = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosDusk1.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(m_duskEffObj, m_uiTerritory.m_Sprite_Tri1);
        m_duskEffObj.transform.parent = m_uiTerritory.m_GameObject_EffectPosDusk1.transform;
        if (!m_lDuskEffObj.Contains(m_duskEffObj))
        {
            m_lDuskEffObj.Add(m_duskEffObj);
        }
    }

    /// <summary>
    /// Second dusk effect, sorted in front of Tri1.
    /// </summary>
    private void PlayDuskEff2(Object effectRes)
    {
        if (m_duskEffObj2)
        {
            m_duskEffObj2.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_duskEffObj2 = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosDusk2.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(m_duskEffObj2, m_uiTerritory.m_Sprite_Tri1);
        m_duskEffObj2.transform.parent = m_uiTerritory.m_GameObject_EffectPosDusk2.transform;
        if (!m_lDuskEffObj.Contains(m_duskEffObj2))
        {
            m_lDuskEffObj.Add(m_duskEffObj2);
        }
    }
	
    /// <summary>
    /// First night effect, sorted behind Tri1.
    /// </summary>
    private void PlayNightEff(Object effectRes)
    {
        if (m_nightEffObj)
        {
            m_nightEffObj.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_nightEffObj = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosNight1.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(m_nightEffObj, m_uiTerritory.m_Sprite_Tri1);
        m_nightEffObj.transform.parent = m_uiTerritory.m_GameObject_EffectPosNight1.transform;
        if (!m_lNightEffObj.Contains(m_nightEffObj))
        {
            m_lNightEffObj.Add(m_nightEffObj);
        }
    }

    /// <summary>
    /// Second night effect, sorted in front of Tri1.
    /// </summary>
    private void PlayNightEff2(Object effectRes)
    {
        if (m_nightEffObj2)
        {
            m_nightEffObj2.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_nightEffObj2 = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosNight2.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(m_nightEffObj2, m_uiTerritory.m_Sprite_Tri1);
        m_nightEffObj2.transform.parent = m_uiTerritory.m_GameObject_EffectPosNight2.transform;
        if (!m_lNightEffObj.Contains(m_nightEffObj2))
        {
            m_lNightEffObj.Add(m_nightEffObj2);
        }
    }

    /// <summary>
    /// Third night effect, sorted behind Tri1 like the first.
    /// </summary>
    private void PlayNightEff3(Object effectRes)
    {
        if (m_nightEffObj3)
        {
            m_nightEffObj3.SetActive(true);
            return;
        }
            
        if (effectRes == null)
        {
            return;
        }
            
        m_nightEffObj3 = Object.Instantiate(effectRes, m_uiTerritory.m_GameObject_EffectPosNight3.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(m_nightEffObj3, m_uiTerritory.m_Sprite_Tri1);
        m_nightEffObj3.transform.parent = m_uiTerritory.m_GameObject_EffectPosNight3.transform;
        if (!m_lNightEffObj.Contains(m_nightEffObj3))
        {
            m_lNightEffObj.Add(m_nightEffObj3);
        }
    }
    
    /// <summary>
    /// Shows each point's "can explore" marker from TerritoryData, mapping marker index cnt to
    /// territory id cnt + 1.
    /// </summary>
    public void SetTerritoryObj()
    {
        for (int cnt = 0; cnt < m_gbCanExplore.Count; cnt++)
        {
            m_gbCanExplore[cnt].gameObject.SetActive(TerritoryData.GetInstance().IsNowCanExploreTerritory(cnt + 1));
        }
    }

    public void OnShowTerritoryFlyTimeInfo(GameObject go, bool bOnPress)
    {
        m_uiTerritory.m_GameObject_TerritoryFlyTimeInfoGroup.SetActive(bOnPress);
    }

    /// <summary>
    /// Asks the server to end the selected patrol. The id is cast to byte, so with no selection it
    /// sends 0.
    /// </summary>
    public void OnStopTerritory(GameObject go)
    {
        CSMsgRequestEndTerritoryPatrol req = new CSMsgRequestEndTerritoryPatrol();
        req.m_ucID = (byte) m_curSelExplore;
        
        object[] param = new object[1]{ req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_END_TERRITORY_PATROL, param);
    }
    
    /// <summary>
    /// Shows or hides the stop button, time labels, reward button and progress bar together.
    /// SetReqButtonState passes whether the territory is exploring.
    /// </summary>
    public void ShowBtnState(bool bStart)
    {
        m_uiTerritory.m_Button_StopTerritory.SetActive(bStart);
        
        m_uiTerritory.m_Label_MapTime.gameObject.SetActive(bStart);
        m_uiTerritory.m_Label_TerritoryRewardNextTime.gameObject.SetActive(bStart);
        
        m_uiTerritory.m_Button_GetReward.SetActive(bStart);
        m_uiTerritory.m_ProgressBar_times.gameObject.SetActive(bStart);
    }

    /// <summary>
    /// Requests rewards for the selected territory; the server reply is handled elsewhere.
    /// </summary>
    public void OnGetRewardButtonClicked(GameObject go)
    {
        ReqForReward(m_curSelExplore);
    }

    /// <summary>
    /// Selects the one-hour patrol and disables its button so the pair works like a toggle. The
    /// type is set even if the power-cost entry is missing; only the label update is skipped.
    /// </summary>
    public void OnOneHourButtonClicked(GameObject go)
    {
        m_uiTerritory.m_Button_TwoHour.GetComponent<UIButton>().isEnabled = true;
        m_uiTerritory.m_Button_OneHour.GetComponent<UIButton>().isEnabled = false;
        m_curSelExploreType = 1;
        
        CData_ParameterConfig_Element valParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory4NeedPower");
        if (valParam.GetError())
        {
            return;
        }
        
        m_uiTerritory.m_Label_NeedPower.text = valParam.m_Value;
    }

    /// <summary>
    /// Selects the two-hour patrol only when the player's VIP level reaches the configured level,
    /// which int.Parse reads and so must be an integer. Below it, a tip is shown and the type stays
    /// unchanged.
    /// </summary>
    public void OnTwoHourButtonClicked(GameObject go)
    {
        CData_ParameterConfig_Element valParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedVipLv");
        if (valParam.GetError())
        {
            return;
        }
        
        if (UnitySystemConf.SystemData.m_ucVipLv < int.Parse(valParam.m_Value))
        {
            MessageTip.Instance().Creat (Enum_MessageTipType.ShowMsg_Buy_Success, 10064);
            return;
        }
        
        // The cost label is updated only when the two-hour power entry exists; the toggle still
        // switches.
        valParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedPower");
        if (!valParam.GetError())
        {
            m_uiTerritory.m_Label_NeedPower.text = valParam.m_Value;
        }
        
        m_uiTerritory.m_Button_OneHour.GetComponent<UIButton>().isEnabled = true;
        m_uiTerritory.m_Button_TwoHour.GetComponent<UIButton>().isEnabled = false;
        m_curSelExploreType = 2;
    }

    /// <summary>
    /// Closes the hero popup without sending anything, destroys every spawned head and seat icon,
    /// and brings the resource bar back.
    /// </summary>
    public void OnCloseAddHeroButtonClicked(GameObject go)
    {
        m_uiTerritory.m_GameObject_AddHero.SetActive(false);
        RemoveAllHeroList();
        RemoveAllSelectedClickedIcon();
        RemoveAllSelectedIcon();
        RemoveAllHeroIcon();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }

    /// <summary>
    /// Opens the hero popup: hides the resource bar, spawns heads for eligible heroes, empties all
    /// seats and refreshes the reward and VIP texts.
    /// </summary>
    public void OnAddHeroButtonClicked(GameObject go)
    {
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        ConfigureHeroList();
        ResetAllSelectedSeatRemain();
        RefreshHeroIcon();
        m_uiTerritory.m_GameObject_AddHero.SetActive(true);
    }

    /// <summary>
    /// Closes the explore map and clears the selection, so m_curSelExplore is 0 afterwards. It then
    /// refreshes the points' reward tips and destroys the map's hero heads.
    /// </summary>
    public void OnCloseMapButtonClicked(GameObject go)
    {
        m_uiTerritory.m_GameObject_ExploreMap.SetActive(false);
        ResetMapConfigure();
        ConfigureTerritoryObjState();
        RemoveAllExploreShowHero();
    }

    /// <summary>
    /// Both power parameters must exist even though only the one for the chosen type is compared.
    /// If fatigue is below the cost, the buy-confirm frame opens with argument 50 and nothing is
    /// sent; otherwise the begin-patrol request goes out and the popup is torn down.
    /// </summary>
    public void OnConfirmAddHeroButtonClicked(GameObject go)
    {
        CData_ParameterConfig_Element valParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory4NeedPower");
        if (valParam.GetError())
        {
            return;
        }
        
        CData_ParameterConfig_Element valParam2 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedPower");
        if (valParam2.GetError())
        {
            return;
        }
        
        if (1 == m_curSelExploreType)
        {
            if (UnitySystemConf.SystemData.m_ucFatigue < int.Parse(valParam.m_Value))
            {
                Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50);
                return;
            }
        }
        else if (2 == m_curSelExploreType)
        {
            if (UnitySystemConf.SystemData.m_ucFatigue < int.Parse(valParam2.m_Value))
            {
                Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50);
                return;
            }
        }

        ReqForTerritory(m_curSelExplore);
        
        m_uiTerritory.m_GameObject_AddHero.SetActive(false);
        RemoveAllSelectedClickedIcon();
        RemoveAllHeroList();
        RemoveAllSelectedIcon();
        RemoveAllHeroIcon();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }

    public void OnCloseButtonClicked(GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// Spawns one point prefab per territory under its anchor and fills its name, lock state and
    /// reward badge from the row for hero count 1. A failed prefab or missing point UI ends the
    /// loop, so later territories get no point. With an empty reward table nothing is built.
    /// </summary>
    public void CreateTerritoryObj()
    {
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> rewards = CData_TerritoryReward.GetInstance().GetAll();
        if (rewards.Count == 0)
        {
            return;
        }

        int terryCount = TerritoryData.GetInstance().GetTerritoryCount();
        CData_AttributeName_Element risk = CData_AttributeName.GetInstance().GetValue_ByIndex("TerritoryTextNeedLv");

        for (int cnt = 0; cnt < terryCount; cnt++)
        {
            int id = cnt + 1;
            
            GameObject goPrefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TerritoryPoint, m_territoryPoint[cnt]);
            if (!goPrefab)
            {
                return;
            }
            UI_TerritoryPointUI pointUI = goPrefab.GetComponent<UI_TerritoryPointUI>();
            if (!pointUI)
            {
                return;
            }

            if (!m_lstTerrPntUI.ContainsKey(id))
            {
                m_lstTerrPntUI.Add(id, pointUI);
            }
            
            // rewards[id][1] is the row for one hero; the dictionary indexer throws if the
            // territory or that row is missing.
            pointUI.m_Label_PointName.text = rewards[id][1].m_Name;
            int lv = rewards[id][1].m_NeedLv;
            // Lock state here compares the player's level with the row's needed level;
            // freshTerrPointState later uses TerritoryData instead.
            bool canExplore = UnitySystemConf.SystemData.m_ucLevel >= lv;
            // string.Format throws if the template's placeholders don't fit; the exception is
            // logged and the label keeps its prior text.
            try
            {
                if (!risk.GetError())
                {
                    pointUI.m_Label_PointDecNum.text = string.Format(risk.m_Name, lv);
                }
                else
                {
                    pointUI.m_Label_PointDecNum.text = lv.ToString();
                }
            }
            catch(Exception ex)
            {
                ILog.Warn(ex.Message);
            }
            // Locked points show the level requirement and hide the time area; open points do the
            // reverse.
            pointUI.m_Label_PointDecNum.gameObject.SetActive(!canExplore);
            pointUI.m_Sprite_TimeLast.gameObject.SetActive(canExplore);
            pointUI.m_Label_PointDec.gameObject.SetActive(!canExplore);

            if (!canExplore)
            {
                pointUI.m_Label_PointName.color = new Color(0.4039216f, 0.34117648f, 0.2901961f);
            }
            else
            {
                pointUI.m_Label_PointName.color = new Color(1f, 0.9372549f, 0.78039217f);
            }

            
            // These appends run once per built point and keep every per-territory list aligned
            // with index = territory id - 1.
            m_gbCanExplore.Add(pointUI.m_GameObject_CanExplore);
            UIEventListener.Get(pointUI.m_Button_OpenExplore).onClick = OnOpenExplorerButtonClicked;
            m_buttonExplore.Add(pointUI.m_Button_OpenExplore);
            goPrefab.SetActive(true);
            m_exploreObj.Add(goPrefab);
            m_lAllExploreTmLabel.Add(pointUI.m_Label_TimeLast);
            m_lExploreDone.Add(pointUI.m_GameObject_ExploreDone);
            m_lHeveReward.Add(pointUI.m_GameObject_HeveReward);
            m_lAllHeveRewardNum.Add(pointUI.m_Label_HeveRewardNum);
            pointUI.m_GameObject_HeveReward.SetActive(canExplore);
            pointUI.m_Label_HeveRewardNum.text = "0";

        }
        RefHeveRewardNum();
    }

    /// <summary>
    /// Sets each badge's count from TerritoryData and shows the badge only while that territory is
    /// exploring with more than zero rewards. The loop runs while either list has entries, so both
    /// must be the same length, as CreateTerritoryObj guarantees.
    /// </summary>
    public void RefHeveRewardNum()
    {
        for (int cnt = 0; cnt < m_lHeveReward.Count || cnt < m_lAllHeveRewardNum.Count; cnt ++)
        {
            int id = cnt + 1;
            int rewardNum = TerritoryData.GetInstance().HasRewardNum(id);
            m_lAllHeveRewardNum[cnt].text = rewardNum.ToString();
            m_lHeveReward[cnt].SetActive(TerritoryData.GetInstance().IsTerritoryExploring(id) && rewardNum > 0);
        }
    }

    /// <summary>
    /// Re-applies lock visuals from TerritoryData's explore check for every point in the map; a
    /// null point UI stops the whole pass.
    /// </summary>
    private void freshTerrPointState()
    {
        foreach (KeyValuePair<int, UI_TerritoryPointUI> pair in m_lstTerrPntUI )
        {
            UI_TerritoryPointUI pointUI = pair.Value;
            if (!pointUI)
            {
                return;
            }
            bool canExplore = TerritoryData.GetInstance().IsTerritoryCanExplore(pair.Key);
            pointUI.m_Label_PointDecNum.gameObject.SetActive(!canExplore);
            pointUI.m_Sprite_TimeLast.gameObject.SetActive(canExplore);
            pointUI.m_Label_PointDec.gameObject.SetActive(!canExplore);

            if (!canExplore)
            {
                pointUI.m_Label_PointName.color = new Color(0.4039216f, 0.34117648f, 0.2901961f);
            }
            else
            {
                pointUI.m_Label_PointName.color = new Color(1f, 0.9372549f, 0.78039217f);
            }
        }
    }

    /// <summary>
    /// Shows each point's reward tip when its patrol is both exploring and over; i tracks the
    /// territory index across the loop. A point without a point UI stops the pass.
    /// </summary>
    public void ConfigureTerritoryObjState()
    {
        int i = 0;
        foreach (GameObject pointGo in m_exploreObj)
        {
            UI_TerritoryPointUI pointUI = pointGo.GetComponent<UI_TerritoryPointUI>();
            if (!pointUI)
            {
                return;
            }
            bool showReward = td.IsTerritoryExploring(i + 1) && td.IsTerritoryOver(i + 1);
            pointUI.m_Sprite_RewardTip.gameObject.SetActive(showReward);
            i++;
        }
    }
    
    /// <summary>
    /// Opens the explore map for the clicked point, or for the point a guide picked; the guide
    /// index is used once and cleared. A locked territory still becomes the selection but the map
    /// is not opened.
    /// </summary>
    public void OnOpenExplorerButtonClicked(GameObject go)
    {
        int guideIndex = m_nGuideComponentIndex;
        m_nGuideComponentIndex = -1;
        for (int cnt = 0; cnt < m_buttonExplore.Count; cnt ++)
        {
            if (m_buttonExplore[cnt] == go || guideIndex == cnt)
            {
                m_curSelExplore = cnt + 1;
                
                if (!TerritoryData.GetInstance().IsTerritoryCanExplore(m_curSelExplore))
                {
                    return;
                }
                SetReqButtonState();

                ConfigureExploreMap();
                CreateExploreShowHero();
                System.Random ram = new System.Random();
                // Next(0, 2) yields 0 or 1, so the phase starts at day or dusk and ChangeDay then
                // advances it, showing dusk or night first.
                m_dayNow = (dayEnum)ram.Next(0, 2);
                ChangeDay();
                // A refresh pass (true) updates labels without counting toward the day cycle or
                // the delayed request.
                CalTime1s(true);
                m_uiTerritory.m_GameObject_FuleMaxAct.SetActive(false);
                UIScrollView scrollView = m_uiTerritory.m_MapExplorPanel.GetComponent<UIScrollView>();
                if (scrollView != null)
                {
                    scrollView.ResetPosition();
                }
            }
        }
    }

    /// <summary>
    /// Lays the current patrol's heroes in a row under the head anchor, 110 units apart. A missing
    /// prefab, hero config or head UI ends the row early and also skips the title and info updates
    /// below.
    /// </summary>
    public void CreateExploreShowHero()
    {
        RemoveAllExploreShowHero();

        List<uint> curExporeHeros = TerritoryData.GetInstance().GetExploreHeroList(m_curSelExplore);;
        int cnt = 0;
        foreach (uint heroId in curExporeHeros)
        {
            GameObject goPrefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TerritoryHeroHead, m_uiTerritory.m_GameObject_heroheadPos);
            if (!goPrefab)
            {
                return;
            }
            goPrefab.transform.localPosition = new Vector3(0 + cnt * m_exploreHeroIconGap, 0, 0);
            CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID((int) heroId);
            if (heroCfg.GetError())
            {
                return;
            }
            UI_TerritoryHeroHeadUI headUI;
            headUI = goPrefab.GetComponent<UI_TerritoryHeroHeadUI>();
            if (!headUI)
            {
                return;
            }
            headUI.m_Hero_HeadIcon.spriteName = heroCfg.m_HeadPic;
            m_exploreShowHero.Add(goPrefab);
            
            cnt++;
        }

        // The info block is shown only when no heroes are patrolling; the reward title switches
        // between the start and end texts on the same condition.
        if (null != m_uiTerritory.m_GameObject_SoulInfo)
        {
            m_uiTerritory.m_GameObject_SoulInfo.SetActive(curExporeHeros.Count < 1);
        }

        if (curExporeHeros.Count > 0)
        {
            m_uiTerritory.m_Label_RewardTitle.text = m_strRewardTitle_TerritoryRewardEnd;
        }
        else
        {
            m_uiTerritory.m_Label_RewardTitle.text = m_strRewardTitle_TerritoryRewardStart;
        }
    }

    /// <summary>
    /// Destroys the map's hero heads and empties the list so a rebuild starts clean.
    /// </summary>
    public void RemoveAllExploreShowHero()
    {
        foreach (GameObject go in m_exploreShowHero)
        {
           GameObject.Destroy(go);
        }
        m_exploreShowHero.Clear();
    }

    /// <summary>
    /// Fills the map texts for the selected territory and refreshes buttons and rewards. When the
    /// territory can be explored right now, it also adds a preview of its drop items from the
    /// one-hero row. Duplicate item ids collapse to one icon with count 1. Nothing happens with no
    /// selection.
    /// </summary>
    public void ConfigureExploreMap()
    {
        if (m_curSelExplore == 0)
        {
            return;
        }
        
        UIScrollView scrollView = m_uiTerritory.m_MapExplorPanel.GetComponent<UIScrollView>();
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
        m_uiTerritory.m_Label_MapInt.text = td.GetDescriptionByID(m_curSelExplore);
        m_uiTerritory.m_GameObject_ExploreMap.SetActive(true);
        m_uiTerritory.m_Label_MapExploring.text = td.GetEventDescription(m_curSelExplore);
        m_uiTerritory.m_Label_MapTitle.text = td.GetTerritoryName(m_curSelExplore);
        SetReqButtonState();
        
        if (TerritoryData.GetInstance().IsNowCanExploreTerritory(m_curSelExplore))
        {
            CData_TerritoryReward_Element reward = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(m_curSelExplore, 1);
            if (!reward.GetError())
            {
                Dictionary<uint, uint> rewardItem = new Dictionary<uint, uint>();
                int cnt = 0;
                for (cnt = 0; cnt < reward.m_DropItem.Length; cnt++)
                {
                    if (!rewardItem.ContainsKey((uint)reward.m_DropItem[cnt]))
                    {
                        rewardItem.Add((uint)reward.m_DropItem[cnt], 1);
                    }
                }

                CreateRewardItem(rewardItem);
            }
        }
    }

    /// <summary>
    /// Spawns one icon per item with a non-zero count, seven per row. Icon k &lt; 7 sits at x = k *
    /// gap - 190; later icons wrap to the m_gapy row. For example, with a gap of 90 the ninth icon
    /// (k = 8) lands at x = 90 - 190 = -100. Counts show a plus sign while the territory is
    /// exploring.
    /// </summary>
    public void CreateRewardItem(Dictionary<uint, uint> rewardItem)
    {
        if ((null == rewardItem) || rewardItem.Count == 0)
        {
            return;
        }

        bool showPlus = TerritoryData.GetInstance().IsTerritoryExploring(m_curSelExplore);
        
        int cnt = 0;
        foreach (KeyValuePair<uint, uint> pair in rewardItem)
        {
            if (0 == pair.Value)
            {
                continue;
            }
            GameObject goPrefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uiTerritory.m_GotRewardPos);
            goPrefab.AddComponent<UIEquipPro>();
            UIEquipPro item = goPrefab.GetComponent<UIEquipPro>();
            item.SetItemPro((int) pair.Key);
            item.ShowNum((int)pair.Value, showPlus);
            if (cnt < 7)
            {
                goPrefab.transform.localPosition = new Vector3(cnt * m_gapx - 190f, 0, 0);
            }
            else
            {
                goPrefab.transform.localPosition = new Vector3((cnt - 7) * m_gapx - 190f, m_gapy, 0);
            }
            goPrefab.SetActive(true);
            m_rewardItem.Add(goPrefab);
            UIEventListener.Get(goPrefab).onPress = IconPress;
            cnt++;
        }
    }

    /// <summary>
    /// Pressing an item icon opens its item tip anchored to the icon; releasing closes it. It
    /// relies on the UIEquipPro added in CreateRewardItem.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else 
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Destroys all reward icons; SetReqButtonState calls this before rebuilding them.
    /// </summary>
    public void RemoveAllRewardItemIcon()
    {
        foreach (GameObject go in m_rewardItem)
        {
            GameObject.Destroy(go);
        }
        m_rewardItem.Clear();

    }

    /// <summary>
    /// Clears the map description and deselects the territory.
    /// </summary>
    public void ResetMapConfigure()
    {
        m_uiTerritory.m_Label_MapInt.text = string.Empty;
        m_curSelExplore = 0;
    }

    public void ConfigureHeroList()
    {
        List<int> canExploreHero = TerritoryData.GetInstance().GetCanExploreHeroList();
        
        CreateHeroList(canExploreHero);
    }

    /// <summary>
    /// Spawns a head per hero in a five-column grid, stepping by the offset between two anchors.
    /// For example, the eighth hero (cnt 7) is at column 2, row 1: pos0.x + 2x, pos0.y + y. Only
    /// heroes with a valid config are activated and recorded in m_heroList and m_heroIcon. Heroes 1
    /// and 2 show the player's trimmed name instead of the configured name.
    /// </summary>
    public void CreateHeroList(List<int> heroList)
    {
        Vector3 pos0 = m_uiTerritory.m_HeroListPos0.transform.localPosition;
        Vector3 pos1 = m_uiTerritory.m_HeroListPos1.transform.localPosition;
        float x = pos1.x - pos0.x;
        float y = pos1.y - pos0.y;
        for (int cnt = 0; cnt < heroList.Count; cnt ++)
        {
            GameObject goPrefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, m_uiTerritory.m_HeroList);
            goPrefab.transform.localPosition = new Vector3(pos0.x + ((cnt % 5) * x), ((cnt / 5) * y) + pos0.y, 0);
            CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroList[cnt]);
            if (!heroCfg.GetError())
            {
                UI_SelHeroHeadUI selHeadUI;
                selHeadUI = goPrefab.GetComponent<UI_SelHeroHeadUI>();
                if (!selHeadUI)
                {
                    return;
                }
                selHeadUI.m_Sprite_HeroSing.gameObject.SetActive(false);
                selHeadUI.m_heroskilltype.gameObject.SetActive(false);
                UIEventListener.Get(selHeadUI.m_UI_SelHeroHead.gameObject).onClick = OnHeroIconClicked;
                selHeadUI.m_Hero_HeadIcon.spriteName = heroCfg.m_HeadPic;

                // Hero info is read from the player's hero table by id; that dictionary lookup
                // throws if the hero is missing.
                string color = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[heroList[cnt]].m_heroQuality);
                selHeadUI.m_Label_HeroName.text = color + heroCfg.m_Name + "[-]";
                if (1 == heroList[cnt] || 2 == heroList[cnt])
                {
                    string name = CTools.Instance().GetStrTextTrim(UnitySystemConf.SystemData.m_strName);
                    selHeadUI.m_Label_HeroName.text = color + name + "[-]";
                }

                selHeadUI.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[heroList[cnt]].m_heroLevel.ToString();
                // Star sprite names are indexed from stage - 1, so stage 3 uses "battleUI_star_2".
                selHeadUI.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroList[cnt]].m_heroStage - 1);
                selHeadUI.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroList[cnt]].m_heroQuality);
                selHeadUI.m_Sprite_LvS.spriteName = "HeroLogoStar" + heroCfg.m_StarHeroLogo;
                // The main hero gets the main badge instead of the star-logo sprite.
                bool main = heroList[cnt] == Data_HeroProperty.MainHeroID;
                selHeadUI.m_Sprite_LvMain.gameObject.SetActive(main);
                selHeadUI.m_Sprite_LvS.gameObject.SetActive(!main);
                goPrefab.SetActive(true);
                m_heroList.Add(goPrefab);
                m_heroIcon.Add(selHeadUI.m_UI_SelHeroHead.gameObject, heroList[cnt]);
            }
        }
    }

    /// <summary>
    /// Returns the index of the first seat holding 0, or -1 when all five are taken.
    /// </summary>
    public int GetEmptySeat()
    {
        int ret = -1;
        for (int i = 0; i < m_selectedSeatRemain.Count; i ++)
        {
            if (m_selectedSeatRemain[i] == 0)
            {
                ret = i;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// With a free seat, seats the clicked hero, marks its head as selected and refreshes the
    /// texts. SetSelectedHero ignores a hero already seated.
    /// </summary>
    public void OnHeroIconClicked(GameObject go)
    {
        if (-1 == GetEmptySeat())
        {
            return;
        }
        foreach (KeyValuePair<GameObject, int> kpair in m_heroIcon)
        {
            if (kpair.Key == go)
            {
                SetSelectedHero(kpair.Value);
                SetHeroIcon(kpair.Value, true);
                RefreshHeroIcon();
            }
        }
    }

    /// <summary>
    /// Shows the selected count and the reward rate for that many heroes, using integer division so
    /// an efficiency of 3600 shows as 60. When no row matches the count (such as zero heroes), a
    /// fallback text is shown. The VIP line uses the player's VIP level and its territory space
    /// divided by 60.
    /// </summary>
    public void RefreshHeroIcon()
    {
        CData_AttributeName_Element valAttr = DataHelper.GetValue_ByIndex_AttributeName("TerritoryAddheroNumInfo");
        if (valAttr.GetError())
        {
            return;
        }
        CData_TerritoryReward_Element rewardCfg = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(m_curSelExplore, m_selectedIcon.Count);
        if (!rewardCfg.GetError())
        {
            string strQuality = string.Format(valAttr.m_Name, m_selectedIcon.Count, rewardCfg.m_Efficiency / 60);
            m_uiTerritory.m_Label_RewardQuality.text = strQuality;
        }
        else
        {
            valAttr = DataHelper.GetValue_ByIndex_AttributeName("TerritoryAddheroInfo1");
            m_uiTerritory.m_Label_RewardQuality.text = valAttr.m_Name;
        }

        CData_AttributeName_Element valAttr2 = DataHelper.GetValue_ByIndex_AttributeName("TerritoryVipDropTime");
        if (valAttr2.GetError())
        {
            return;
        }
        
        CData_Vip_Element valVip = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        if (valVip.GetError())
        {
            return;
        }
        string message = string.Format(valAttr2.m_Name, UnitySystemConf.SystemData.m_ucVipLv, valVip.m_TerritorySpace / 60);
        m_uiTerritory.m_Label_VipBuff.text = message;
        m_uiTerritory.m_Label_VipBuff.gameObject.SetActive(!InitServerConfig.bIosReview);
    }

    /// <summary>
    /// Puts a hero in the first free seat: the seat id is written first, then a head icon is
    /// spawned 17 units up inside that seat's anchor. The icon is registered in both maps so either
    /// side can find the other. A hero already in m_selectedIcon is skipped.
    /// </summary>
    public void SetSelectedHero(int heroID)
    {
        if (m_selectedIcon.ContainsKey(heroID))
        {
           return;
        }
        int sel = GetEmptySeat();
        if (-1 == sel)
        {
           return;
        }
        m_selectedSeatRemain[sel] = heroID;
        GameObject goPrefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_selectedPos[sel]);
        if (!goPrefab)
        {
            return;
        }
        UI_HeroHead2UI head2;
        head2 = goPrefab.GetComponent<UI_HeroHead2UI>();
        if (!head2)
        {
            return;
        }
        head2.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroStage - 1);
        head2.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroQuality);
        goPrefab.transform.localPosition = new Vector3(0, 17f, 0);

        // UIherohead is added at runtime because the spawned prefab is used without it elsewhere;
        // SetHeroHead then fills the portrait.
        goPrefab.AddComponent<UIherohead>();

        // 设置英雄头像
        UIherohead uiHerohead = goPrefab.GetComponent<UIherohead>();
        uiHerohead.SetHeroHead(heroID);
        
        UIEventListener.Get(goPrefab.gameObject).onClick = OnSelectedIconClicked;
        m_selectedIcon.Add(heroID, goPrefab);
        m_selectedClickIcon.Add(goPrefab.gameObject, heroID);
    }

    /// <summary>
    /// Removes a seated hero when its icon is clicked: clears its popup mark, frees its seat,
    /// destroys the icon and drops it from both maps. If the object is not a seat icon, heroID
    /// stays 0 and only the refresh runs.
    /// </summary>
    public void OnSelectedIconClicked(GameObject go)
    {
        int heroID = 0;
        foreach (KeyValuePair<GameObject, int> kpair in m_selectedClickIcon)
        {
            if (kpair.Key == go)
            {
                SetHeroIcon(kpair.Value, false);
                heroID = kpair.Value;
                ResetSelectedSeatRemain(heroID);
            }
        }
        if (m_selectedClickIcon.ContainsKey(go))
        {
            GameObject.Destroy(go);
            m_selectedClickIcon.Remove(go);
        }

        if (m_selectedIcon.ContainsKey(heroID))
        {
            GameObject.Destroy(m_selectedIcon[heroID]);
            m_selectedIcon.Remove(heroID);
        }
        RefreshHeroIcon();
    }

    /// <summary>
    /// Destroys every phase effect and clears the lists. The m_xxxEffObj fields then point at
    /// destroyed objects, which Unity treats as false, so the next phase change loads fresh ones.
    /// </summary>
    public void RemoveAllEffects()
    {
        foreach (GameObject day in m_lDayEffObj)
        {
            GameObject.Destroy(day);
        }
        m_lDayEffObj.Clear();

        foreach (GameObject dusk in m_lDuskEffObj)
        {
            GameObject.Destroy(dusk);
        }
        m_lDuskEffObj.Clear();

        foreach (GameObject night in m_lNightEffObj)
        {
            GameObject.Destroy(night);
        }
        m_lNightEffObj.Clear();
    }
    
    /// <summary>
    /// Empties only the first seat holding this hero.
    /// </summary>
    public void ResetSelectedSeatRemain(int heroID)
    {
        for (int cnt = 0; cnt < m_selectedSeatRemain.Count; cnt++)
        {
            if (m_selectedSeatRemain[cnt] == heroID)
            {
                m_selectedSeatRemain[cnt] = 0;
                break;
            }
        }
    }

    /// <summary>
    /// Empties every seat without touching the icon maps; the close and confirm paths destroy those
    /// separately.
    /// </summary>
    public void ResetAllSelectedSeatRemain()
    {
        for (int cnt = 0; cnt < m_selectedSeatRemain.Count; cnt++)
        {
            m_selectedSeatRemain[cnt] = 0;
        }
    }

    /// <summary>
    /// Returns the seated hero ids in seat order without the empty zeros; for example, seats [12,
    /// 0, 7, 0, 0] give [12, 7].
    /// </summary>
    public List<uint> GetSelectedHeroList()
    {
        List<uint> heroList = new List<uint>();
        foreach (int heroId in m_selectedSeatRemain)
        {
            if (heroId != 0)
            {
                heroList.Add((uint)heroId);
            }
        }
        return heroList;
    }

    /// <summary>
    /// Destroys the seat icons through the id map; RemoveAllSelectedClickedIcon clears the reverse
    /// map of the same objects.
    /// </summary>
    public void RemoveAllSelectedIcon()
    {
        foreach (KeyValuePair<int, GameObject> kpair in m_selectedIcon)
        {
            GameObject.Destroy(kpair.Value);
        }
        m_selectedIcon.Clear();
    }

    public void RemoveAllSelectedClickedIcon()
    {
        foreach (KeyValuePair<GameObject, int> kpair in m_selectedClickIcon)
        {
            GameObject.Destroy(kpair.Key);
        }
        m_selectedClickIcon.Clear();
    }

    /// <summary>
    /// Destroys the clickable heads tracked for the popup and clears the lookup.
    /// </summary>
    public void RemoveAllHeroIcon()
    {
        foreach (KeyValuePair<GameObject, int> kpair in m_heroIcon)
        {
            GameObject.Destroy(kpair.Key);
        }
        m_heroIcon.Clear();
    }
    
    /// <summary>
    /// Toggles the selected mark on the popup head for this hero. A head without the head UI stops
    /// the search.
    /// </summary>
    public void SetHeroIcon(int heroID, bool bVisible)
    {
        foreach (KeyValuePair<GameObject, int> kpair in m_heroIcon)
        {
            if (kpair.Value == heroID)
            {
                UI_SelHeroHeadUI headCom;
                headCom = kpair.Key.GetComponent<UI_SelHeroHeadUI>();
                if (!headCom)
                {
                    return;
                }
                headCom.m_Sprite_BeSel.gameObject.SetActive(bVisible);
            }
        }
    }

    /// <summary>
    /// Destroys the popup's head prefabs and clears the list.
    /// </summary>
    public void RemoveAllHeroList()
    {
        foreach (GameObject go in m_heroList)
        {
            GameObject.Destroy(go);
        }
        m_heroList.Clear();
    }

    /// <summary>
    /// Shows the fuel-max effect and replays its scale tween from the start; OnPlayOver hides it
    /// again when the tween finishes.
    /// </summary>
    public void ShowFuleMax()
    {
        m_uiTerritory.m_GameObject_FuleMaxAct.SetActive(true);
        TweenScale fuleMaxTween = m_uiTerritory.m_GameObject_FuleMaxAct.GetComponent<TweenScale>();
        if (fuleMaxTween != null)
        {
            fuleMaxTween.ResetToBeginning();
            fuleMaxTween.PlayForward();
            fuleMaxTween.SetOnFinished(OnPlayOver);
        }
    }

    private void OnPlayOver()
    {
        m_uiTerritory.m_GameObject_FuleMaxAct.SetActive(false);
    }
    
    public int GetCurRewardNum()
    {
        return m_rewardItem.Count;
    }

    /// <summary>
    /// Updates the map for the selected territory's state. isNeedState is true only when the patrol
    /// is exploring and over, which picks the end-time text and hides the description. Reward icons
    /// are rebuilt from TerritoryData. ShowBtnState runs last, so the reward button ends up visible
    /// whenever the territory is exploring; CalTime1s then controls whether it is clickable.
    /// </summary>
    public void SetReqButtonState(bool bStartTerritory = true)
    {
        if (m_curSelExplore == 0)
        {
            return;
        }
        bool bShowReqBtn = TerritoryData.GetInstance().IsTerritoryExploring(m_curSelExplore);
        bool isNeedState = bShowReqBtn;
        if (bShowReqBtn)
        {
            isNeedState = TerritoryData.GetInstance().IsTerritoryOver(m_curSelExplore);
        }

        m_uiTerritory.m_Button_GetReward.SetActive(isNeedState);
        m_uiTerritory.m_Label_ExploreDec3.gameObject.SetActive(!isNeedState);
        m_uiTerritory.m_GameObject_Exploring.SetActive(bShowReqBtn);
        m_uiTerritory.m_GameObject_ExploreDec.SetActive(!bShowReqBtn);

        if (isNeedState)
        {
            m_uiTerritory.m_Label_MapTime.text = m_territoryEnd;
        }
        
        RemoveAllRewardItemIcon();
        
        Dictionary<uint, uint> rewardItem = TerritoryData.GetInstance().GetAllReward(m_curSelExplore);
        
        CreateRewardItem(rewardItem);

        ShowBtnState(bShowReqBtn);
    }

    /// <summary>
    /// Sends a begin-patrol request with the territory id, seated heroes and patrol type, and shows
    /// the end text until CalTime1s writes a countdown.
    /// </summary>
    public void ReqForTerritory(int territoryID)
    {
        CCSMsgRequestBeginTerritoryPatrol req = new CCSMsgRequestBeginTerritoryPatrol();
        req.m_ucID = (byte)territoryID;
        req.m_vecHeroID.AddRange(GetSelectedHeroList());
        req.m_ucPatrolType = (byte) m_curSelExploreType;
        object[] param = new object[] { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, param);
        
        m_uiTerritory.m_Label_MapTime.text = m_territoryEnd;
    }

    /// <summary>
    /// Sends a reward-claim request for the given territory id, cast to byte.
    /// </summary>
    public void ReqForReward(int territoryID)
    {
        CSMsgRequestGetTerritoryReward req = new CSMsgRequestGetTerritoryReward();
        req.m_ucID = (byte) territoryID;
        object[] param = new object[] { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, param);
    }

    /// <summary>
    /// After activation finishes, refreshes markers, reward tips and lock visuals, and picks a day
    /// or dusk starting phase without fading the backdrop. A refresh pass of CalTime1s then fills
    /// the labels.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        SetTerritoryObj();
        ConfigureTerritoryObjState();

        System.Random ram = new System.Random();
        m_dayNow = (dayEnum)ram.Next(0, 2);
        freshTerrPointState();
        m_uiTerritory.m_GameObject_FuleMaxAct.SetActive(false);
        CalTime1s(true);

    }

    public override void RefreshView()
    {
        base.RefreshView();
    }


    /// <summary>
    /// Raises the incoming phase's sprite one above the base and puts the others back at the base.
    /// For example, with base 5 and dayNext 2 the depths become 5, 5, 6.
    /// </summary>
    public void ChangeDayDepth(int dayNext)
    {
        for (int cnt = 0; cnt < m_daySprite.Count; cnt ++)
        {
            m_daySprite[cnt].depth = dayNext == cnt ? (m_baseDaySpriteDepth + 1) : m_baseDaySpriteDepth;
        }
    }

    /// <summary>
    /// For the given phase, reactivates live effects and asks the resource loader for missing ones,
    /// whose callbacks spawn them. Dusk has two effects; day and night have three.
    /// </summary>
    public void PlayDayChangeEff(int dayNext)
    {
        switch (dayNext)
        {
            case (int)dayEnum.day:
                if (!m_dayEffObj)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_dayEff1, PlayDayEff);
                }
                else
                {
                    m_dayEffObj.SetActive(true);
                }
                if (!m_dayEffObj2)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_dayEff2, PlayDayEff2);
                }
                else
                {
                    m_dayEffObj2.SetActive(true);
                }
                if (!m_dayEffObj3)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_dayEff3, PlayDayEff3);
                }
                else
                {
                    m_dayEffObj3.SetActive(true);
                }
                
                break;
            case (int)dayEnum.dusk:
                if (!m_duskEffObj)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_duskEff1, PlayDuskEff);
                }
                else
                {
                    m_duskEffObj.SetActive(true);
                }
                if (!m_duskEffObj2)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_duskEff2, PlayDuskEff2);
                }
                else
                {
                    m_duskEffObj2.SetActive(true);
                }
                break;
            case (int)dayEnum.night:
                if (!m_nightEffObj)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_nightEff1, PlayNightEff);
                }
                else
                {
                    m_nightEffObj.SetActive(true);
                }
                if (!m_nightEffObj2)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_nightEff2, PlayNightEff2);
                }
                else
                {
                    m_nightEffObj2.SetActive(true);
                }
                if (!m_nightEffObj3)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(m_nightEff3, PlayNightEff3);
                }
                else
                {
                    m_nightEffObj3.SetActive(true);
                }
                
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// Restarts only the tween of the incoming phase and starts its effects; that tween's finish
    /// callback hides the other phases' effects.
    /// </summary>
    public void PlayDayChangeAnim(int dayNext)
    {
        for (int cnt = 0; cnt < m_dayAlphaAnim.Count; cnt ++)
        {
            if (cnt == dayNext)
            {
                m_dayAlphaAnim[cnt].ResetToBeginning();
                m_dayAlphaAnim[cnt].PlayForward();
                PlayDayChangeEff(dayNext);
                ILog.Debug("PlayDayChangeEff"  );
            }
        }
    }

    /// <summary>
    /// Steps the phase day → dusk → night → day, then raises and fades in the new phase's sprite.
    /// </summary>
    public void ChangeDay()
    {
        int dayNext = 0;
        switch (m_dayNow)
        {
            case dayEnum.day:
                dayNext = (int) dayEnum.dusk;
                m_dayNow = dayEnum.dusk;
                break;
            case dayEnum.dusk:
                dayNext = (int) dayEnum.night;
                m_dayNow = dayEnum.night;
                break;
            case dayEnum.night:
                dayNext = (int) dayEnum.day;
                m_dayNow = dayEnum.day;
                break;
            default:

                break;
        }
        ChangeDayDepth(dayNext);
        PlayDayChangeAnim(dayNext);
    }

    /// <summary>
    /// Refreshes every countdown label in territory order, where id is the territory id minus one.
    /// For the selected territory it also updates the map time, progress bar, next-reward text and
    /// day cycle. It then sets the reward button and runs the delayed info request. When bRef is
    /// true, the day-cycle and delayed-request counters are not advanced.
    /// </summary>
    public void CalTime1s(bool bRef = false)
    {
        int id = 0;
        foreach (UILabel lable in m_lAllExploreTmLabel)
        {
            m_uiTerritory.m_Label_FlyStop.gameObject.SetActive(false);
            // A territory not exploring, or already over, shows no countdown. Its done marker
            // shows only when it is both exploring and over, and if it is selected the map shows
            // the end text.
            if (!TerritoryData.GetInstance().IsTerritoryExploring(id + 1) || TerritoryData.GetInstance().IsTerritoryOver(id + 1))
            {
                lable.gameObject.SetActive(false);
                if (TerritoryData.GetInstance().IsTerritoryExploring(id + 1) && TerritoryData.GetInstance().IsTerritoryOver(id + 1))
                {
                    m_lExploreDone[id].SetActive(true);
                }
                else
                {
                    m_lExploreDone[id].SetActive(false);
                }
                if (id + 1 == m_curSelExplore)
                {
                    m_uiTerritory.m_Label_MapTime.text = m_territoryEnd;
                }
                id++;
                continue;
            }
            
            m_lExploreDone[id].SetActive(false);
            lable.gameObject.SetActive(true);
            uint time = TerritoryData.GetInstance().GetExploreBeginTm(id + 1);
            // A zero begin time ends the whole pass, so later territories and the button and
            // request steps below are skipped this tick.
            if (0 == time)
            {
                return;
            }
            System.TimeSpan explT = TerritoryData.GetInstance().GetRemainTm(id + 1);
            if (id + 1 == m_curSelExplore && !bRef)
            {
                m_dayChangeTm++;
            }
            
            if (explT.TotalSeconds > 0)
            {
                string timeText = string.Empty;
                // With 1.5 seconds or less left and the reward button hidden, the countdown text
                // is blanked. If the map is open, the button is also shown and a delayed info
                // request is armed; for example, 1.2 s remaining gives an empty label.
                if (explT.TotalSeconds - 1.5 <= 0 && !m_uiTerritory.m_Button_GetReward.activeSelf)
                {
                    if (m_uiTerritory.m_GameObject_ExploreMap.activeSelf)
                    {
                        m_uiTerritory.m_Button_GetReward.SetActive(true);
                        m_uiTerritory.m_Label_ExploreDec3.gameObject.SetActive(false);
                        m_bIsNeedReq = true;
                    }
                    timeText = "";
                }
                else
                {
                    timeText = StaticMethod.formatTimeSpanString(explT);
                }
     
                if (id + 1 == m_curSelExplore)
                {
                    // Formatting errors in the shared template are logged, and the last good text
                    // stays in m_territoryTime.
                    try
                    {
                        m_territoryTime = String.Format(s_strTerritoryTimeFormat, timeText);
                    }
                    catch(Exception ex)
                    {
                        ILog.Warn(ex.Message);
                    }
                    m_uiTerritory.m_Label_MapTime.text = m_territoryTime;

                    if (m_dayChangeTm >= m_dayChangeAllTm)
                    {
                        m_dayChangeTm = 0;
                        ChangeDay();
                        
                    }
                    //动态更新内部产出进度
                    m_uiTerritory.m_Label_TerritoryRewardNextTime.text =
                        TerritoryData.GetInstance().GetNextgetRewardTime(m_curSelExplore);
                    
                    m_uiTerritory.m_Label_FlyStop.gameObject.SetActive(TerritoryData.GetInstance().IsTerritoryOver(id + 1));
                    // Progress is remaining time over the maximum patrol time, so 1800 s of 7200
                    // gives 0.25 and the bar shrinks toward zero.
                    float pro = (float) explT.TotalSeconds / TerritoryData.GetInstance().m_nTerritoryMaxTime;
                    m_uiTerritory.m_ProgressBar_times.value = pro;
                }

                lable.text = timeText;
            }
            id++;
        }

        UIButton btn = m_uiTerritory.m_Button_GetReward.GetComponent<UIButton>();
        if (btn != null)
        {
            //已探险或有产出的可以点击
            btn.isEnabled = TerritoryData.GetInstance().HasRewardNum(m_curSelExplore) > 0 || TerritoryData.GetInstance().IsTerritoryOver(m_curSelExplore);
        }
        // The next-reward label is shown when rewards are pending; the over check runs after it,
        // so a finished patrol always hides it.
        if (TerritoryData.GetInstance().HasRewardNum(m_curSelExplore) > 0)
        {
            m_uiTerritory.m_Label_TerritoryRewardNextTime.gameObject.SetActive(true);
        }
        if (TerritoryData.GetInstance().IsTerritoryOver(m_curSelExplore))
        {
            m_uiTerritory.m_Label_TerritoryRewardNextTime.gameObject.SetActive(false);
        }

        // Counts ticks once armed; after m_reqDelay (3) regular ticks it asks TerritoryData for
        // fresh info and disarms.
        if (m_bIsNeedReq && !bRef)
        {
            m_reqCurDelay++;
            if (m_reqCurDelay >= m_reqDelay)
            {
                TerritoryData.GetInstance().ReqForTerritoryInfo();
                m_bIsNeedReq = false;
                m_reqCurDelay = 0;
            }
        }
    }

    /// <summary>
    /// Runs CalTime1s once more than a second has passed since its last run, measured with
    /// Time.time.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (Time.time - fTimeTemp1s > 1)
        {
            CalTime1s(false);
            fTimeTemp1s = Time.time;
        }
    }

    /// <summary>
    /// Returns the component a guide step points at. For "UI_TerritoryPoint", id is a 1-based point
    /// number; it is bounds-checked and stored so the next open-explore click opens that point. For
    /// "UI_SelHeroHead", it returns the head UI of the id-th entry in m_heroIcon's enumeration
    /// order. Anything unmatched falls back to the base panel.
    /// </summary>
    public override Component GetGuideComponent(string id,string name)
    {
        UI_TerritoryPointUI target = null;
        int cout = m_territoryPoint.Count;
        // TryParse overwrites cout with 0 when id is not a number, so the point branch then
        // returns null.
        int.TryParse(id,out cout);

        if (name.CompareTo("UI_TerritoryPoint") == 0)
        {
            if (m_territoryPoint.Count > 0)
            {
                if (cout > m_territoryPoint.Count || cout < 1)
                    return null;

                m_nGuideComponentIndex = cout - 1;
                target = m_territoryPoint[cout - 1].GetComponentInChildren<UI_TerritoryPointUI>();
                return target;
            }
        }
        else if(name.CompareTo("UI_SelHeroHead")==0)
        {
            int index = 0;
            foreach (KeyValuePair<GameObject, int> kpair in m_heroIcon)
            {
                if (index == cout-1)
                {
                    UI_SelHeroHeadUI selHeadUI = kpair.Key.GetComponentInChildren<UI_SelHeroHeadUI>();
                    return selHeadUI;
                }

                index++;

            }
        }

        return base.GetGuideComponent(id, name);
        }
}
