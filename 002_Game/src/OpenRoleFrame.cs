/*
 * Runs a full-screen role panel whose tab buttons each open a separate sub-panel (suit, treasure,
 * lord, gun, summon, bag), so that only one is open at a time. ActiveComplete builds the view once
 * through Creat, which wires the click handlers and starts loading a background effect. Active
 * then picks a tab from its argument and refreshes the red marks on the tabs. Every tab switch
 * goes through OnFocusTabButton, which restyles the tab buttons, closes the other sub-panels,
 * activates the chosen frame and records the tab for link history. Close and DeActive tear down
 * the open sub-panels before this frame goes away.
 */
using System;
using UnityEngine;
using Game;

class OpenRoleFrame : UIBasePanel
{
    /// <summary>
    /// Current tab. It keeps its value across activations, so Active with a null argument reopens
    /// the last tab chosen (Suit the first time).
    /// </summary>
    private eRoleFrameSubType subType = eRoleFrameSubType.Type_Suit;

    /// <summary>
    /// Lazily created by Instance(), but the constructor also writes it, so any construction
    /// replaces the shared instance.
    /// </summary>
    public static OpenRoleFrame m_OpenRoleFrame;
    public GameObject mUI_RoleFrame;
    public UI_RoleFrameUI m_RoleFrameInfo;
    private GameObject m_Effect;
    /// <summary>
    /// Previously focused tab. Type_MaxCount means none yet, so OnFocusTabButton skips rewinding a
    /// previous tab's tweens on the first switch.
    /// </summary>
    private eRoleFrameSubType preType = eRoleFrameSubType.Type_MaxCount;

    private UIButton[] m_aryTabButtons = new UIButton[(int)eRoleFrameSubType.Type_MaxCount];
    private UILabel[] m_aryTabButtonLabel = new UILabel[(int)eRoleFrameSubType.Type_MaxCount];
    /// <summary>
    /// Label tint for tabs without focus; the focused tab's label is set to white.
    /// </summary>
    static readonly Color s_ColorNoFocus = new Color(199 / 255.0f, 188 / 255.0f, 177 / 255.0f);
    private GameObject[] m_aryTabButtonBgs = new GameObject[(int)eRoleFrameSubType.Type_MaxCount];
    /// <summary>
    /// Frame opened for each tab, indexed by the sub-type's integer value. Its order must match the
    /// button, background and label arrays built in Init.
    /// </summary>
    private FrameID[] m_aryTabButtonRelateFrameIDs = { FrameID.FRAME_SUIT, FrameID.FRAME_TREASURE, FrameID.FRAME_LORDRANK,
                                                       FrameID.FRAME_GUNSKILLMAIN, FrameID.FRAME_SUMMON, FrameID.FRAME_BAG };

    public OpenRoleFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Assigning the static here means Instance() returns this object even when the UI manager
        // created it directly.
        m_OpenRoleFrame = this;
        this.bHistory = true;
        bFullScreenUI = true;
    }

    protected override void ActiveComplete()
    {
        // Creat does its work only on the first activation, while mUI_RoleFrame is still null, so
        // handlers are not wired twice.
        Creat();
        base.ActiveComplete();
        Show();

        // Opens the resource bar alongside this panel; Close shuts it again only outside the main
        // city.
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }

    public override void DeActive()
    {
        // Deactivates every tab frame that is still active, so no sub-panel outlives this frame.
        foreach (FrameID id in m_aryTabButtonRelateFrameIDs)
        {
            BaseFrame panel = Mgr.UI.GetFrame(id) as BaseFrame;
            if (panel != null && panel.actived)
            {
                Mgr.UI.DeActive(id);
            }
        }
        base.DeActive();
    }

    public override void DeInitView()
    {
        base.DeInitView();
    }

    public static OpenRoleFrame Instance()
    {
        // Created on first request with the fixed role-frame ID and prefab.
        if (m_OpenRoleFrame == null)
        {
            m_OpenRoleFrame = new OpenRoleFrame(FrameID.FRAME_ROlEFRAME, Enum_PrefabName.UI_RoleFrame, eUIPrioType.Prio_Default);
        }
        return m_OpenRoleFrame;
    }

    public void Creat()
    {
        if (mUI_RoleFrame == null)
        {
            // Binds the loaded prefab root, then reads its UI_RoleFrameUI. Both SetScreenAdapt and
            // Init depend on m_RoleFrameInfo being set first.
            mUI_RoleFrame = FrameObj;
            m_RoleFrameInfo = mUI_RoleFrame.GetComponent<UI_RoleFrameUI>();

            SetScreenAdapt();
            Init();
        }
    }

    /// <summary>
    /// Original local positions captured on the first adapt, so that later adapts offset from them
    /// rather than adding to their own earlier offsets.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopBGVec3;
    Vector3 m_Anchor_LeftVec3;
    Vector3 m_Button_Back2HeroInfoVec3;
    public override void SetScreenAdapt()
    {
        if (null == m_RoleFrameInfo)
            return;

        ScreenAdapt ScreenAdaptInst = GUIRoot.Instance.GetScreenAdapt();
        // No repositioning when the adapter does not use full screen but does use camera FOV.
        if (!ScreenAdaptInst.m_bUseFullScreen && ScreenAdaptInst.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_RoleFrameInfo.m_TopBG.transform.localPosition;
            m_Anchor_LeftVec3 = m_RoleFrameInfo.m_Anchor_Left.transform.localPosition;
            m_Button_Back2HeroInfoVec3 = m_RoleFrameInfo.m_Button_Back2HeroInfo.transform.localPosition;
        }

        // Example: with m_fAdaptDeltaY = 20 and m_fAdaptDeltaX = 30, the top background moves up
        // 20, the left anchor moves right 30, and the back button moves right 30 and down 20 from
        // their captured positions. Calling this again with the same deltas gives the same
        // positions.
        float fPosX = m_TopBGVec3.x;
        float fPosY = m_TopBGVec3.y + ScreenAdaptInst.m_fAdaptDeltaY;
        float fPosZ = m_TopBGVec3.z;
        m_RoleFrameInfo.m_TopBG.transform.localPosition = new Vector3(fPosX, fPosY, fPosZ);

        fPosX = m_Anchor_LeftVec3.x + ScreenAdaptInst.m_fAdaptDeltaX;
        fPosY = m_Anchor_LeftVec3.y;
        fPosZ = m_Anchor_LeftVec3.z;
        m_RoleFrameInfo.m_Anchor_Left.transform.localPosition = new Vector3(fPosX, fPosY, fPosZ);

        fPosX = m_Button_Back2HeroInfoVec3.x + ScreenAdaptInst.m_fAdaptDeltaX;
        fPosY = m_Button_Back2HeroInfoVec3.y - ScreenAdaptInst.m_fAdaptDeltaY;
        fPosZ = m_Button_Back2HeroInfoVec3.z;
        m_RoleFrameInfo.m_Button_Back2HeroInfo.transform.localPosition = new Vector3(fPosX, fPosY, fPosZ);
    }

    public override void Active(object arg)
    {
        base.Active(arg);

        // A non-null argument must be a boxed eRoleFrameSubType, or the cast throws
        // InvalidCastException.
        if (arg != null)
            subType = (eRoleFrameSubType)arg;

        switch (subType)
        {
            case eRoleFrameSubType.Type_Suit:
                Suit();
                break;
            case eRoleFrameSubType.Type_Lord:
                Lord();
                break;
            case eRoleFrameSubType.Type_Charm:
                Charm();
                break;
            case eRoleFrameSubType.Type_Tresure:
                Tresure();
                break;
            case eRoleFrameSubType.Type_Gun:
                // The gun, summon and bag handlers take the clicked object as a parameter, so
                // their own buttons are passed here to mimic a click.
                Open_Gun(m_RoleFrameInfo.m_Button_Gun);
                break;
            case eRoleFrameSubType.Type_Summon:
                Open_Summon(m_RoleFrameInfo.m_Button_Summon);
                break;
            case eRoleFrameSubType.Type_Bag:
                Open_Bag(m_RoleFrameInfo.m_Button_Bag);
                break;
        }

        // All tab marks are refreshed after the tab is chosen. The gun, summon and bag refreshes
        // do nothing unless this frame is active.
        RefreshRedSuit();
        RefreshRedTreasure();
        RefreshRedLord();
        RefreshRedCharm();
        RefreshRed_Gun();
        RefreshRed_Summon();
        RefreshRed_Bag();
    }

    public void RefreshRedSuit()
    {
        // Reads the old mark state before overwriting it. RefreshRedLead runs only when the state
        // flips, for example from hidden to shown, and not on every refresh.
        bool preFlag = m_RoleFrameInfo.m_Sprite_SuitMark.enabled;
        bool nowFlag = m_RoleFrameInfo.m_Sprite_SuitMark.enabled = StaticMethod.BeRedSuit();
        if (preFlag != nowFlag)
            StaticMethod.RefreshRedLead();

    }

    public void RefreshRedTreasure()
    {
        bool preFlag = m_RoleFrameInfo.m_Sprite_TresureMark.enabled;
        bool nowFlag = m_RoleFrameInfo.m_Sprite_TresureMark.enabled = StaticMethod.BeRedTreasure();
        if (preFlag != nowFlag)
            StaticMethod.RefreshRedLead();

    }

    public void RefreshRedLord()
    {
        bool preFlag = m_RoleFrameInfo.m_Sprite_LordMark.enabled;
        bool nowFlag = m_RoleFrameInfo.m_Sprite_LordMark.enabled = StaticMethod.BeRedLord();
        if (preFlag != nowFlag)
            StaticMethod.RefreshRedLead();

    }

    public void RefreshRedCharm()
    {
    }

    public void RefreshRed_Gun()
    {
        // Returns early when the view is not built or the frame is inactive, so this can be called
        // from outside at any time.
        if (null == m_RoleFrameInfo || !actived)
            return;
        bool preFlag = m_RoleFrameInfo.m_Sprite_GunMark.enabled;
        bool nowFlag = m_RoleFrameInfo.m_Sprite_GunMark.enabled = StaticMethod.BeRedGun();
        if (preFlag != nowFlag)
            StaticMethod.RefreshRedLead();

    }

    public void RefreshRed_Summon()
    {
        if (null == m_RoleFrameInfo || !actived)
            return;

        bool preFlag = m_RoleFrameInfo.m_Sprite_SummonMark.enabled;
        bool nowFlag = m_RoleFrameInfo.m_Sprite_SummonMark.enabled = StaticMethod.BeRedSummon();
        if (preFlag != nowFlag)
            StaticMethod.RefreshRedLead();

    }

    public void RefreshRed_Bag()
    {
        if (null == m_RoleFrameInfo || !actived)
            return;

        // Always hides the bag mark. No condition is checked here.
        m_RoleFrameInfo.m_Sprite_BagMark.enabled = false;
    }

    private void Show()
    {
        mUI_RoleFrame.SetActive(true);
    }

    private void Init()
    {
        // Each handler sets subType and goes through OnFocusTabButton. The treasure, lord and
        // charm handlers can refuse and leave the current tab unchanged.
        UIEventListener.Get(m_RoleFrameInfo.m_SuitButton).onClick = Suit;
        UIEventListener.Get(m_RoleFrameInfo.m_LordButton).onClick = Lord;
        UIEventListener.Get(m_RoleFrameInfo.m_TresureButton).onClick = Tresure;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Gun).onClick = Open_Gun;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Bag).onClick = Open_Bag;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Summon).onClick = Open_Summon;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Back2HeroInfo).onClick = BackHeroInfo;
        UIEventListener.Get(m_RoleFrameInfo.m_CloseButton).onClick = Close;

        // Loads the background effect asynchronously. CreatEffectCallBack attaches it once it
        // arrives.
        Game.ResourceManager.Instance.AddTaskLoad("common_jm_shizhuangbeijing", CreatEffectCallBack);

        // Order is suit, treasure, lord, gun, summon, bag, matching m_aryTabButtonRelateFrameIDs
        // and the enum indices.
        GameObject[] gos = {
            m_RoleFrameInfo.m_SuitButton, m_RoleFrameInfo.m_TresureButton, m_RoleFrameInfo.m_LordButton,
            m_RoleFrameInfo.m_Button_Gun, m_RoleFrameInfo.m_Button_Summon, m_RoleFrameInfo.m_Button_Bag
        };

        m_aryTabButtonBgs = new GameObject[]
        {
            m_RoleFrameInfo.m_SuitButtonSelBG, m_RoleFrameInfo.m_TresureButtonSelBG, m_RoleFrameInfo.m_LordButtonSelBG,
            m_RoleFrameInfo.m_GunButtonSelBG, m_RoleFrameInfo.m_SummonButtonSelBG, m_RoleFrameInfo.m_BagButtonSelBG,
        };

        for (int i = 0; i < (int)eRoleFrameSubType.Type_MaxCount; ++i)
        {
            // A missing button leaves its slot null; OnFocusTabButton and Close check each slot
            // before using it.
            if (null == gos[i])
                continue;

            m_aryTabButtons[i] = gos[i].GetComponent<UIButton>();
        }

        m_aryTabButtonLabel = new UILabel[]
        {
            m_RoleFrameInfo.m_Label_SuitButton, m_RoleFrameInfo.m_Label_TresureButton, m_RoleFrameInfo.m_Label_LordButton,
            m_RoleFrameInfo.m_Label_GunButton, m_RoleFrameInfo.m_Label_SummonButton, m_RoleFrameInfo.m_Label_BagButton,
        };
    }

    void OnFocusTabButton(eRoleFrameSubType type)
    {
        int nID = (int)type;
        // Indices at or past Type_MaxCount are ignored, so nothing changes for such a value.
        if (nID >= (int)eRoleFrameSubType.Type_MaxCount)
        {
            return;
        }

        for (int i = 0; i < (int)eRoleFrameSubType.Type_MaxCount; ++i)
        {
            if (null != m_aryTabButtons[i])
            {
                // Disables the focused tab's button so it cannot be clicked again, shows only its
                // selection background, and makes its label white.
                m_aryTabButtons[i].isEnabled = (nID != i);
            }
            if (null != m_aryTabButtonBgs[i])
            {
                m_aryTabButtonBgs[i].gameObject.SetActive(nID == i);
            }
            if (null != m_aryTabButtonLabel[i])
            {
                m_aryTabButtonLabel[i].color = (nID == i) ? Color.white : s_ColorNoFocus;
            }
        }

        // Closes every other sub-panel that is still open, each through its own close method,
        // before the chosen frame is activated.
        if (type != eRoleFrameSubType.Type_Suit)
        {
            if (Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Actived)
            {
                Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Close();
            }
        }
        if (type != eRoleFrameSubType.Type_Tresure)
        {
            if (Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).Actived)
            {
                Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).CloseTreasure();
            }
        }
        if (type != eRoleFrameSubType.Type_Lord)
        {
            if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).Actived)
            {
                Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).CloseLordRank();
            }
        }
        if (type != eRoleFrameSubType.Type_Gun)
        {
            if (Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).Actived)
            {
                Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).OnCloseGunSkillClicked(null);
            }
        }
        if (type != eRoleFrameSubType.Type_Summon)
        {
            if (Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON).Actived)
            {
                Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON).CloseView();
            }
        }
        if (type != eRoleFrameSubType.Type_Bag)
        {
            if (Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).Actived)
            {
                Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).ClosedView();
            }
        }

        // Hides the effect's child on each switch, then opens the frame for this tab and removes
        // the number widgets and suit effects.
        ChangeEffect(false);
        Mgr.UI.Active(m_aryTabButtonRelateFrameIDs[nID], null, true, eUIPrioType.Prio_Default);
        EffectTextDestroy();

        int nPreID = (int)preType;
        if (nPreID >= 0 && nPreID < (int)eRoleFrameSubType.Type_MaxCount && null != m_aryTabButtons[nPreID])
        {
            // Plays the previous tab button's tweens backward so it returns to its unselected
            // look.
            UIPlayTween[] comps = m_aryTabButtons[nPreID].GetComponents<UIPlayTween>();
            foreach (UIPlayTween comp in comps)
            {
                comp.Play(false);
            }
        }
        preType = type;

        if (null != m_RoleFrameInfo.m_Sprite_bg)
        {
            // The background sprite shows only for indices below Type_MaxCount - 2, so the last
            // two tab indices hide it.
            m_RoleFrameInfo.m_Sprite_bg.gameObject.SetActive((nID < (int)eRoleFrameSubType.Type_MaxCount - 2));
        }

        // Records this frame and tab so that link history can reopen the same tab.
        UILinkMgr.Instance.setHistoryDataData(frameID, subType);
    }

    private void Suit(GameObject go = null)
    {
        subType = eRoleFrameSubType.Type_Suit;
        // This is the only handler that tolerates an unbuilt view. subType is set before the
        // check, so a later Active(null) still opens Suit.
        if (!mUI_RoleFrame)
        {
            return;
        }
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Charm(GameObject go = null)
    {
        // When the function-open check fails, the tab and subType stay as they were.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_CharmButton))
        {
            return;
        }
        subType = eRoleFrameSubType.Type_Charm;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Lord(GameObject go = null)
    {
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton))
        {
            return;
        }
        subType = eRoleFrameSubType.Type_Lord;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Tresure(GameObject go = null)
    {
        // Gated by stage progress: for example, index 14 on map 1 shows message tip 10032 and
        // stays on the current tab, while index 14 on any other map opens the treasure tab.
        if (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 15 && UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10032);
            return;
        }

        subType = eRoleFrameSubType.Type_Tresure;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Open_Gun(GameObject go)
    {
        subType = eRoleFrameSubType.Type_Gun;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Open_Summon(GameObject go)
    {
        subType = eRoleFrameSubType.Type_Summon;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Open_Bag(GameObject go)
    {
        subType = eRoleFrameSubType.Type_Bag;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    private void ChangeEffect(bool bFlag)
    {
        if (m_Effect)
        {
            // OnFocusTabButton always passes false here, which hides this child of the loaded
            // effect on every tab switch.
            GameObject go = m_Effect.transform.FindChild("mx_03").gameObject;
            if (go != null)
            {
                go.SetActive(bFlag);
            }
        }
    }

    private void BackHeroInfo(GameObject go)
    {
        // Removes numbers and suit effects first, then closes treasure and this frame (which also
        // deactivates the other tab frames), and finally hands over to the suit panel's own
        // BackHeroInfo.
        EffectTextDestroy();
        Mgr.UI.DeActive(FrameID.FRAME_TREASURE);
        DeActive();
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).BackHeroInfo();
    }

    private void Close(GameObject go)
    {
        // The resource bar is closed only when the scene is not the main city and the map's main
        // list is not open.
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend)
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();


        if (Mgr.UI.GetFrame(FrameID.FRAME_ROlEFRAME).Actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_ROlEFRAME);
        }

        // Rewinds every tab button's tweens, not only the focused one, so each tab is unselected
        // the next time the panel opens.
        for (int i = 0; i < (int)eRoleFrameSubType.Type_MaxCount; ++i)
        {
            if (null == m_aryTabButtons[i])
            {
                continue;
            }
            UIPlayTween[] comps = m_aryTabButtons[i].GetComponents<UIPlayTween>();
            foreach (UIPlayTween comp in comps)
            {
                comp.Play(false);
            }
        }

        EffectTextDestroy();
        Mgr.UI.DeActive(FrameID.FRAME_TREASURE);
        // Closes any tab panel still open through its own close method, even after this frame has
        // been deactivated.
        CloseAllTabPannel();

        // Returns to the previous link or panel recorded in history, then unloads the two gun map
        // atlases.
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);

        UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap1);
        UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap2);
    }

    private void CloseAllTabPannel()
    {
        if (Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Actived)
        {
            Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Close();
        }
        if (Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).Actived)
        {
            Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).CloseTreasure();
        }
        if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).Actived)
        {
            Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).CloseLordRank();
        }
        if (Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).Actived)
        {
            Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).OnCloseGunSkillClicked(null);
        }
        if (Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON).Actived)
        {
            Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON).CloseView();
        }
        if (Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).Actived)
        {
            Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).ClosedView();
        }
    }

    private void CreatEffectCallBack(UnityEngine.Object obj)
    {
        // If loading failed, only a debug log is written and the panel works without the effect.
        if (null == obj)
        {
            ILog.Debug("Load Model common_jm_shizhuangbeijing failed!");
            return;
        }
        // Only the first successful load is instantiated. A later callback is ignored while
        // m_Effect exists.
        if (!m_Effect)
        {
            m_Effect = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
            m_Effect.transform.parent = m_RoleFrameInfo.m_Sprite_bg.transform;
            // Placed at the background sprite's origin with a local z of 100, then its render
            // order is set against the background so it draws in the right layer.
            m_Effect.transform.localPosition = new Vector3(0, 0, 100);
            m_Effect.transform.localScale = Vector3.one;
            if (m_RoleFrameInfo && m_RoleFrameInfo.m_Sprite_bg)
            {
                ChangeRenderQueue.SetGoBeforeTarget(m_Effect, m_RoleFrameInfo.m_Sprite_bg);
            }
        }
    }

    /// <summary>
    /// 关闭特效之前，先删掉字 以免UITable反应不过来
    /// </summary>
    private void EffectTextDestroy()
    {
        // Includes inactive children, so hidden number widgets are destroyed as well.
        UINumber[] uinumberList = m_RoleFrameInfo.gameObject.GetComponentsInChildren<UINumber>(true);
        for (int i = 0; i < uinumberList.Length; ++i)
        {
            UnityEngine.Object.Destroy(uinumberList[i].gameObject);
        }
        // Also destroys the suit panel's listed effects and clears the list, so the same objects
        // are not destroyed twice on a later call.
        OpenHeroSuit openHeroSuitPanel = Mgr.UI.GetFrame(FrameID.FRAME_SUIT) as OpenHeroSuit;
        if (openHeroSuitPanel != null)
        {
            for (int i = 0; i < openHeroSuitPanel.m_EffectList.Count; ++i)
            {
                UnityEngine.Object.Destroy(openHeroSuitPanel.m_EffectList[i]);
            }
            openHeroSuitPanel.m_EffectList.Clear();
        }
    }
}
