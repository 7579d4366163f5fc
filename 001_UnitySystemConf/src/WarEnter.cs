/*
 * Builds and refreshes a full-screen entry panel that lays out one card per war activity, locks or
 * unlocks each card by player level, and routes each card's click to the panel for that activity.
 * On activation, Create sets up the cards once and then calls RefreshActivity, which reads the
 * activity config, matches each entry to an ActicityType and fills in that card's sprites, labels,
 * red dot and double-reward mark. Cards are kept in m_lActicity in creation order, and a config
 * entry with key i always drives card i-1. Update rewrites the countdown label on the fifth card
 * once a second, and DeActive releases the activity atlas that the refresh loaded.
 */
using System.Collections.Generic;
using UnityEngine;

class WarEnter : UIBasePanel
{
    #region 变量定义
    /// <summary>
    /// The UI component found on the panel's frame object, filled in by Create; SetScreenAdapt and
    /// CreateActivity read its anchors and parent.
    /// </summary>
    public UI_WarEnterUI m_uiWarEnter;
    public GameObject m_warEnter;
    /// <summary>
    /// Base position and per-card step for the layout, taken in Create from the first two
    /// choice-position markers.
    /// </summary>
    private float m_fBaseX;
    private float m_fBaseY;
    private float m_fGapX;
    private float m_fGapY;
    /// <summary>
    /// Activity cards in creation order; slot i-1 belongs to config entry i and to guide id i.
    /// </summary>
    List<GameObject> m_lActicity = new List<GameObject>();
    public static int m_iDarkHuntingOpenLV = 13;
    public static int m_iSpringHuntingOpenLV = 21;
    public static int m_iHunterOpenLV = 15;
    public static int m_vortexLvLimit = 35;
    public static int m_NoManLandLvLimit = 32;
    public static int m_nHardChallengeOpenLV = 25; //困难挑战活动等级

    /// <summary>
    /// The numeric values 1 to 7 are compared with each config entry's m_WarID in RefreshActivity;
    /// ActivityMax (8) caps the refresh loop and the guide lookup at 7 cards.
    /// </summary>
    public enum ActicityType //活动包含类型
    {
        HardChallenge = 1,
        DarkHunting,
        SpringHunting,
        HuntHome,
        Territory,
        Vortex,
        NoManLand,
        ActivityMax,

        ActicityError = 9,
    } 

    /// <summary>
    /// The fifth card, cached in CreateActivity so that Update can rewrite its countdown label
    /// without searching the list.
    /// </summary>
    private UI_WarChoiceUI m_stWarTypeTerritory = null;
    #endregion

    #region 新增接口

    public WarEnter(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
    : base(id, resName, impower)
	{
        bHistory = true;
        bFullScreenUI = true;      
	}

    /// <summary>
    /// 获得强引导箭头
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public override Component GetGuideComponent(string id, string name)
    {
        // The guide id is a 1-based card number. If it fails to parse, TryParse writes 0 into iId,
        // overwriting the preset, so the range check returns null; for example "3" gives
        // m_lActicity[2]. The base lookup is used only before any cards exist.
        if (m_lActicity.Count > 0)
        {
            int iId = (int)ActicityType.ActicityError;
            int.TryParse(id, out iId);
            if (iId >= (int)ActicityType.ActicityError || iId < 1)
                return null;

            UI_WarChoiceUI uiPage = m_lActicity[iId - 1].GetComponent<UI_WarChoiceUI>();
            return uiPage;
        }
        return base.GetGuideComponent(id, name);
    }

    /// <summary>
    /// 打开接口 实现基类虚方法
    /// </summary>
    /// <param name="arg"></param>
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Create has to run after the base activation has completed, because it reads FrameObj.
        Create();

        //打开面板时，因为活动界面的开启于其他activeGift界面有可能相关的，此时这个面板开启要关闭它的活动界面
        Mgr.UI.DeActive(FrameID.FRAME_OPENGIFT);
            
    }

    public override void DeActive()
    {
        // The atlas is released only when the panel was actually open, so each release pairs with
        // the SetAtlas calls made during a refresh.
        if (actived)
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act);

        base.DeActive();

        // Once the panel closes, the city main panel recomputes its war-point indicator, which can
        // change after activities are played.
        UI_CityMainLogic cm = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        cm.SetWarPointState();
    }

    public override void Destory()
    {
        base.Destory();
    }

    #endregion

    #region 主要接口函数
    public void Create()
    {
        // One-time setup guarded by m_warEnter being null. If FrameObj is still missing, the field
        // stays null and the next call tries again; later calls skip straight to RefreshActivity.
        if (null == m_warEnter)
        {
            m_warEnter = this.FrameObj;
            if (null == m_warEnter)
                return;

            m_uiWarEnter = m_warEnter.GetComponent<UI_WarEnterUI>();
            if (null == m_uiWarEnter)
                return;

            m_fBaseX = m_uiWarEnter.m_FirstChoicePos.transform.localPosition.x;
            m_fBaseY = m_uiWarEnter.m_FirstChoicePos.transform.localPosition.y;
            // Step between cards is the offset from the first marker to the second, e.g. first at
            // (-300,50) and second at (-100,-20) gives gaps (200,-70).
            m_fGapX = m_uiWarEnter.m_SecondChoicePos.transform.localPosition.x - m_fBaseX;
            m_fGapY = m_uiWarEnter.m_SecondChoicePos.transform.localPosition.y - m_fBaseY;

            // Reparents the frame under the UI root and resets its scale so the cards lay out at
            // the intended size.
            m_warEnter.transform.parent = Mgr.UI.Root.transform;
            m_warEnter.transform.localScale = Vector3.one;

            CData_ParameterConfig_Element DataParameterForActOpen = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeOpen");
            DataParameterForActOpen.GetError();

            UIEventListener.Get(m_uiWarEnter.m_Button_close).onClick = CloseWarEnter;

            // The cards must exist before RefreshActivity runs, since the refresh returns early
            // while m_lActicity is empty.
            CreateActivity();
            SetScreenAdapt();
        }

        RefreshActivity();

        m_warEnter.SetActive(true);
    }

    public override void SetScreenAdapt()
    {
        if(m_uiWarEnter == null)
            return;

        ScreenAdapt stAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No adjustment is applied when the layout uses camera FOV without full-screen mode.
        if (!stAdapt.m_bUseFullScreen && stAdapt.m_bUseCameraFov)
            return;


        // The title's original position is recorded only once, and each call offsets from that
        // saved value, so repeated calls do not pile up the delta.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_uiWarEnter.m_TopTitle.transform.localPosition;
        }

        float x = m_TopTitleVec3.x;
        float y = (m_TopTitleVec3.y + stAdapt.m_fAdaptDeltaY);
        float z = m_TopTitleVec3.z;
        m_uiWarEnter.m_TopTitle.transform.localPosition = new Vector3(x,y,z);
    }
    bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
	
    /// <summary>
    /// Spawns seven cards (i = 1..7) from the prefab pool under the panel. It stops at the first
    /// spawn or component failure, leaving only the cards made so far in m_lActicity.
    /// </summary>
    public void CreateActivity()
    {
        for (int i = 1; i < 8; i++)
        {
            GameObject refObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_WarChoice, m_uiWarEnter.m_Panel);
            if (null == refObj)
                return;

            UI_WarChoiceUI uiWarChoice = refObj.GetComponent<UI_WarChoiceUI>();
            if (null == uiWarChoice)
                return;

            if (i == 5){
                m_stWarTypeTerritory = uiWarChoice;
            }
            // Only the fifth card shows the time label; Update keeps its text current.
            uiWarChoice.m_Label_TimeLast.gameObject.SetActive(i == 5);
            // Zigzag layout: x steps by gapX per card, and y alternates between base and
            // base+gapY. For example, card 1 sits at (baseX, baseY), card 2 at (baseX+gapX,
            // baseY+gapY) and card 3 at (baseX+2·gapX, baseY). RefreshActivity later overwrites
            // this with the configured position.
            refObj.transform.localPosition =  new Vector3(m_fBaseX + (i - 1) * m_fGapX, m_fBaseY + ((i - 1) % 2) * m_fGapY, 0); 
 
            m_lActicity.Add(refObj);
        }
    }

    /// <summary>
    /// 刷新界面上玩法信息
    /// </summary>
    public void RefreshActivity()
    {
        // The "ActEnterOpenLevel" text is a format string that takes the unlock level. If it is
        // missing, nothing is refreshed.
        CData_AttributeName_Element error = DataHelper.GetValue_ByIndex_AttributeName("ActEnterOpenLevel");
        if (error.GetError())
            return;

        if (m_lActicity.Count == 0)
            return;

        int iWeekDay = GameUtility.GetInstance().GetWeekDayToday();
        Dictionary<int, CData_WarEnterCfg_Element> stWarCfg = CData_WarEnterCfg.GetInstance().GetAll();

        // Config keys are read as 1, 2, 3… so entries must be numbered from 1 without gaps; at
        // most seven are shown because the loop stops before ActivityMax.
        for (int i = 1; i <= stWarCfg.Count && i < (int)ActicityType.ActivityMax; i++)
        {
            int[] warIndex = stWarCfg[i].m_WarIndex;
            // The configured m_WarIndex pair replaces the layout computed in CreateActivity as the
            // card's local x and y.
            m_lActicity[i - 1].transform.localPosition = new Vector2(warIndex[0], warIndex[1]);

            int warID = stWarCfg[i].m_WarID;

            if (m_lActicity.Count == 0 || m_lActicity[i - 1] == null)
                continue;

            UI_WarChoiceUI component = m_lActicity[i - 1].transform.GetComponent<UI_WarChoiceUI>();
            // If any required sprite is missing, the whole refresh stops, and the remaining cards
            // keep their previous state.
            if (null == component.m_Sprite_warbg || null == component.m_Sprite_warbg_Locked || null == component.m_Sprite_LockedShadow)
                return;

            UIDyAtlas.Instance.SetAtlas(component.m_Sprite_warbgFrame, Enum_PrefabName.UI_Atlas_Act);
            component.m_Sprite_warbgFrame.spriteName = "ActEnter_IconFrame";

            UIDyAtlas.Instance.SetAtlas(component.m_Sprite_warbg, Enum_PrefabName.UI_Atlas_Act);
            component.m_Sprite_warbg.spriteName = stWarCfg[i].m_WarPic;
            UIDyAtlas.Instance.SetAtlas(component.m_Sprite_warbg_Locked, Enum_PrefabName.UI_Atlas_Act);
            component.m_Sprite_warbg_Locked.spriteName = stWarCfg[i].m_WarPic;
            UIDyAtlas.Instance.SetAtlas(component.m_Sprite_LockedShadow, Enum_PrefabName.UI_Atlas_Act);
            component.m_Sprite_LockedShadow.spriteName = stWarCfg[i].m_WarPic;
            UIDyAtlas.Instance.SetAtlas(component.m_Sprite_warbgFrame_Locked, Enum_PrefabName.UI_Atlas_Act);

            // The reward badge is hidden by default; only the Territory branch turns it back on.
            component.m_GameObject_HeveReward.SetActive(false);

            // Per-card values that the switch fills in and the shared code after it writes to
            // labels; a switch case that doesn't set one leaves it empty or zero.
            string leftTime = string.Empty;
            string strText = string.Empty;
            string strTextLeftTime = string.Empty;
            int nLeft = 0;
            string strResetTime = string.Empty;
            bool bELiteComming = false;

            // The activity type comes from the entry's m_WarID, not from the card's position, so
            // any card can host any activity.
            switch ((ActicityType)warID)
            {
                case ActicityType.DarkHunting:
                    bool bRedPoint = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsRedPoingtNeedShow();
                    // Locked and info views are always set to opposite states from the same level
                    // comparison.
                    component.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_iDarkHuntingOpenLV);
                    component.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_iDarkHuntingOpenLV);
                    leftTime = string.Format(error.m_Name, m_iDarkHuntingOpenLV);
                    bELiteComming = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsHaveEliteEctype();
                    strText = "ActEnterDarkHuntingResetTime";
                    strTextLeftTime = "ActEnterDarkHuntingLeftTimeText";
                    nLeft = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).GetCommonEctype();
                    component.m_Sprite_EventMark.gameObject.SetActive(bRedPoint);
                    UIEventListener.Get(component.m_Button_war).onClick = OpenWarActDarkHunting;

                    CData_ActiveDouble_Element elementD = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(1);
                    bool bNeedTip = false;
                    if (!elementD.GetError())
                    {
                        for (int ii = 0; ii < elementD.m_Week.Length; ii++)
                        {
                            // The double mark shows when today's weekday appears in m_Week and the
                            // multiplier is not 1; e.g. m_Week {1,3,5}, today 3, multiple 2 gives
                            // true.
                            bNeedTip |= (elementD.m_Week[ii] == iWeekDay && elementD.m_Multiple != 1);
                        }
                    }
                    component.m_GameObject_DoubleMark.SetActive(bNeedTip);
                    break;
                case ActicityType.SpringHunting:
                    component.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_iSpringHuntingOpenLV);
                    component.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_iSpringHuntingOpenLV);
                    leftTime = string.Format(error.m_Name, m_iSpringHuntingOpenLV);
                    bELiteComming = false;
                    strText = "ActEnterSpringHuntingResetTime";
                    nLeft = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).StillHaveHerotoFight();
                    strTextLeftTime = "ActEnterSpringHuntingLeftTimeText";
                    UIEventListener.Get(component.m_Button_war).onClick = OpenSpringHunt;
                    bool bSpring = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).IsNeedRedPointShow();
                    component.m_Sprite_EventMark.gameObject.SetActive(bSpring);

                    CData_ActiveDouble_Element elementSD = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(2);
                    bool bSDNeedTip = false;
                    if (!elementSD.GetError())
                    {
                        for (int ii = 0; ii < elementSD.m_Week.Length; ii++)
                        {
                            bSDNeedTip |= (elementSD.m_Week[ii] == iWeekDay && elementSD.m_Multiple != 1);
                        }
                    }
                    component.m_GameObject_DoubleMark.SetActive(bSDNeedTip);
                    break;
                case ActicityType.HardChallenge:
                    // Unlike most other branches, the lock text is filled in only while the
                    // activity is still locked.
                    if (UnitySystemConf.SystemData.m_ucLevel >= m_nHardChallengeOpenLV)
                    {
                        component.m_ActLocked.SetActive(false);
                        component.m_ActInfo.SetActive(true);
                    }
                    else
                    {
                        component.m_ActLocked.SetActive(true);
                        component.m_ActInfo.SetActive(false);
                        leftTime = string.Format(error.m_Name, m_nHardChallengeOpenLV);
                    }
                    // The red dot follows CanHardChallenge, which also takes the daily purchase
                    // count into account.
                    component.m_Sprite_EventMark.gameObject.SetActive(CanHardChallenge());
                    bELiteComming = false;
                    UIEventListener.Get(component.m_Button_war).onClick = OpenHardChallenge;
                    component.m_GameObject_DoubleMark.SetActive(false);
                    break;
                case ActicityType.HuntHome:
                    CData_ParameterConfig_Element HunterOpen = CData_ParameterConfig.GetInstance().GetValue_ByIndex("EctypeHunterOpen");
                    if (!HunterOpen.GetError())
                    {
                        // The unlock level from config replaces the static default before the
                        // level check below.
                        m_iHunterOpenLV = int.Parse(HunterOpen.m_Value);
                    }

                    CData_EctypeHunterExp_Element HunterData = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(UnitySystemConf.SystemData.m_HunterLv);

                    if (!HunterData.GetError())       //设置猎人之家开启红点
                    {
                        // Red dot when the hunter refresh count used so far is below the allowance
                        // for the current hunter level.
                        if (UnitySystemConf.SystemData.m_HunterRefreshTime < HunterData.m_Number)
                        {
                            component.m_Sprite_EventMark.gameObject.SetActive(true);
                        }
                        else
                        {
                            component.m_Sprite_EventMark.gameObject.SetActive(false);
                        }
                    }
                    UIEventListener.Get(component.m_Button_war).onClick = OpenHuntHome;
                    if (UnitySystemConf.SystemData.m_ucLevel >= m_iHunterOpenLV)
                    {
                        component.m_ActLocked.SetActive(false);
                        component.m_ActInfo.SetActive(true);
                    }
                    else
                    {
                        component.m_ActLocked.SetActive(true);
                        component.m_ActInfo.SetActive(false);
                        leftTime = string.Format(error.m_Name, m_iHunterOpenLV);
                        // A locked Hunter Home always hides its red dot, whatever the count check
                        // above decided.
                        component.m_Sprite_EventMark.gameObject.SetActive(false);
                    }

                    CData_ActiveDouble_Element elementHH = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(3);
                    bool bHHNeedTip = false;
                    if (!elementHH.GetError())
                    {
                        for (int ii = 0; ii < elementHH.m_Week.Length; ii++)
                        {
                            bHHNeedTip |= (elementHH.m_Week[ii] == iWeekDay && elementHH.m_Multiple != 1); 
                        }
                    }
                    component.m_GameObject_DoubleMark.SetActive(bHHNeedTip);
                    break;
                case ActicityType.Territory:
                    UIEventListener.Get(component.m_Button_war).onClick = OpenTerritory;
                    component.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < TerritoryData.GetInstance().m_nTerritoryOpenLv);
                    // The info view mirrors the lock state just set, so the two are always
                    // opposite.
                    component.m_ActInfo.SetActive(!component.m_ActLocked.activeSelf);
                    component.m_Sprite_EventMark.gameObject.SetActive(TerritoryData.GetInstance().IsNowCanExploreTerritory());
                    leftTime = string.Format(error.m_Name, TerritoryData.GetInstance().m_nTerritoryOpenLv);

                    int nTerritoryRewardNum = TerritoryData.GetInstance().GetTerritoryRewardNum();
                    component.m_Label_HeveRewardNum.text = nTerritoryRewardNum.ToString();
                    // The pending-reward badge and count appear only when at least one territory
                    // reward is waiting.
                    component.m_GameObject_HeveReward.SetActive(nTerritoryRewardNum > 0);

                    component.m_GameObject_DoubleMark.SetActive(false);
                    break;
                case ActicityType.Vortex:
                    UIEventListener.Get(component.m_Button_war).onClick = OpenVortex;
                    component.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_vortexLvLimit);
                    component.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_vortexLvLimit);
                    leftTime = string.Format(error.m_Name, m_vortexLvLimit);
                    component.m_GameObject_DoubleMark.SetActive(false);
                    bool bVortex = this.CanVortex();
                    // SetActive is called only when the red dot's state has to change.
                    if (component.m_Sprite_EventMark.gameObject.activeSelf != bVortex)
                    {
                        component.m_Sprite_EventMark.gameObject.SetActive(bVortex);
                    }
                    break;
                case ActicityType.NoManLand:
                    UIEventListener.Get(component.m_Button_war).onClick = OpenNoManLand;
                    component.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_NoManLandLvLimit);
                    component.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_NoManLandLvLimit);
                    leftTime = string.Format(error.m_Name, m_NoManLandLvLimit);
                    component.m_GameObject_DoubleMark.SetActive(false);
                    bool bCanNomanland = this.CanNoManLand();
                    if (component.m_Sprite_EventMark.gameObject.activeSelf != bCanNomanland)
                    {
                        component.m_Sprite_EventMark.gameObject.SetActive(bCanNomanland);
                    }
                    break;
            }

            component.m_Label_LockedText.text = leftTime;

            string title =  stWarCfg[i].m_WarName;
            // Config text marks line breaks with the literal "/n", which becomes a real newline
            // here.
            component.m_Label_RewardItem.text = stWarCfg[i].m_WarRewardInfo.Replace("/n", "\n");
            component.m_Label_Title.text = title;
            component.m_Label_TitleShadow.text = title;
            component.m_Label_Title_Locked.text = title;
            component.m_Label_TitleShadow_Locked.text = title;
            component.m_EliteComming.SetActive(bELiteComming);

            // The reset text and the remaining-count text are looked up by the keys the switch
            // chose; each label is updated only when its lookup succeeds, otherwise it keeps its
            // previous text.
            CData_AttributeName_Element error2 = DataHelper.GetValue_ByIndex_AttributeName(strText);
            if (!error2.GetError())
            {
                component.m_Label_ResetTime.text = error2.m_Name;
            }

            CData_AttributeName_Element error3 = DataHelper.GetValue_ByIndex_AttributeName(strTextLeftTime);
            if (!error3.GetError())
            {
                // The remaining-count text is a format string that receives nLeft, e.g. the number
                // of common dark-hunting instances or spring-hunting heroes left.
                string strTemp = string.Format(error3.m_Name, nLeft);
                component.m_Label_LeftTime.text = strTemp;
            }

            m_lActicity[i - 1].SetActive(true);
        }
    }

    /// <summary>
    /// True only when both config rows load, the player has reached the configured unlock level,
    /// and refreshes used are below the hunter level's allowance; any failed lookup gives false.
    /// </summary>
    public bool CanFightHunterHome()
    {
        CData_ParameterConfig_Element HunterOpen = CData_ParameterConfig.GetInstance().GetValue_ByIndex("EctypeHunterOpen");
        CData_EctypeHunterExp_Element HunterData = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(UnitySystemConf.SystemData.m_HunterLv);
        if (!HunterOpen.GetError() && !HunterData.GetError())
        {
            if ((UnitySystemConf.SystemData.m_ucLevel >= int.Parse(HunterOpen.m_Value))
                && UnitySystemConf.SystemData.m_HunterRefreshTime < HunterData.m_Number)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// False if the player is below the unlock level or the purchase count has reached 5; both
    /// checks run independently.
    /// </summary>
    public bool CanHardChallenge()
    {
        bool bCanHard = true;
        //未开放或挑战次数超过上限
        if (UnitySystemConf.SystemData.m_ucLevel < m_nHardChallengeOpenLV)
        {
            bCanHard = false;
        }

        if (SystemGlobal.m_activity.m_ucBuyResEctypeCount >= 5)
        {
            bCanHard = false;
        }

        return bCanHard;
    }

    /// <summary>
    /// Asks the vortex panel for its battle count only once the level limit is met; the result is
    /// true when at least one battle remains.
    /// </summary>
    public bool CanVortex()
    {
        bool r = false;
        if (WarEnter.m_vortexLvLimit <= UnitySystemConf.SystemData.m_ucLevel)
        {
            CVortex uiPage = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
            r = uiPage.GetCanBattleCount() > 0;
        }
        return r;
    }

    /// <summary>
    /// Likewise defers to the no-man's-land panel only after the level limit is met.
    /// </summary>
    public bool CanNoManLand()
    {
        bool r = false;
        if (WarEnter.m_NoManLandLvLimit <= UnitySystemConf.SystemData.m_ucLevel)
        {
            CNoManLand uiPage = Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND);
            r = uiPage.IsCanNoManLand();
        }
        return r;
    }
    public void OpenVortex(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_VORTEX);
    }
    public void OpenNoManLand(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLAND);
    }
	/// <summary>
	/// Doesn't close this panel; it only requests territory info when the player's level is high
	/// enough, and ignores clicks from lower levels.
	/// </summary>
	public void OpenTerritory(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_ucLevel < TerritoryData.GetInstance().m_nTerritoryOpenLv)
            return;
        TerritoryData.GetInstance().ReqForTerritoryInfo();
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken112);
	}
	
	public void ReleaseActivity()
    {
    }

    public void OpenWarActDarkHunting(GameObject go)
    {
        // Handlers that switch panels close this one first and then open the target.
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken111);
    }

    public void OpenHardChallenge(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_ucLevel >= m_nHardChallengeOpenLV)
        {
            DeActive();
            Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken110);
        }
    }

    /// <summary>
    /// Opens Hunter Home with argument 1 and, unlike the other handlers, reports no SDK event.
    /// </summary>
    public void OpenHuntHome(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1);
    }

    /// <summary>
    /// 核实指定副本是否通关
    /// </summary>
    public bool CheckFinished(int tEctypeID)
    {
        bool bRet = true;

        //find ectypeid which maybe inside the elite
        Dictionary<int, List<CData_EctypeCfg_Element>> EctypeDetails = DataHelper.GetEctypeCfgDataByEctypeAbility_ChapterID((int)EctypeAbility.EA_ELITE);
        int iLastPassEctypeID = -1;
        if (EctypeDetails.ContainsKey((int)UnitySystemConf.SystemData.m_ucNowEliteMapID))
        {
            foreach (CData_EctypeCfg_Element item in EctypeDetails[(int)UnitySystemConf.SystemData.m_ucNowEliteMapID])
            {
                if (((int)item.m_index == UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex) || (UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0))
                {
                    iLastPassEctypeID = item.m_EctypeID;
                    break;
                }
            }
        }

        switch (tEctypeID)
        {
            case (int)EctypeID.Ectype_ID_1013:
                //boss英雄活动
                if (iLastPassEctypeID < tEctypeID)
                    bRet = false;
                break;
           
            default:
                break;
        }

        return bRet;
    }

    public void OpenSpringHunt(GameObject go)
    {
        // The open-level check runs first; if the function is not open yet, this panel stays up.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_SpringHunting, true))
        {
            return;
        }

        DeActive();
        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken113);
    }

    public void CloseWarEnter(GameObject go)
    {
        // Reopens the gift panel that ActiveComplete closed, then returns to the previous panel in
        // the history chain.
        Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, "");
    }

    #endregion
    /// <summary>
    /// Starts at 1 so the first Update after opening refreshes the countdown straight away; after
    /// that it accumulates deltaTime and fires roughly once per second.
    /// </summary>
    float m_fTimeUpdateInterV = 1f;
    public override void Update()
    {
        m_fTimeUpdateInterV += Time.deltaTime;
        if (m_fTimeUpdateInterV >= 1.0f)
        {
            m_fTimeUpdateInterV = 0.0f;

            if (null != m_stWarTypeTerritory)
            {
                string str = TerritoryData.GetInstance().GetNearingCompletionTimeStr();
                // Shows the countdown only while the territory data returns a non-empty string,
                // and hides the label otherwise.
                if (!string.IsNullOrEmpty(str))
                {
                    m_stWarTypeTerritory.m_Label_TimeLast.text = str;
                    m_stWarTypeTerritory.m_Label_TimeLast.gameObject.SetActive(true);
                }
                else
                {
                    m_stWarTypeTerritory.m_Label_TimeLast.gameObject.SetActive(false);
                }
            }
        }
    }
}
