/*
 * Runs the full-screen role panel, whose six tab buttons each open a separate frame. Active takes
 * the sub-type from its argument, or keeps the previous one, and calls the matching handler. Each
 * handler stores subType and calls OnFocusTabButton. That method restyles the tabs, closes the
 * other tab frames, activates the chosen frame through m_aryTabButtonRelateFrameIDs and records
 * the tab in the link history. ActiveComplete binds the view once through Creat. Close
 * reverse-plays the tab tweens, removes spawned number widgets and suit effects, shuts every tab
 * frame and unloads two gun atlases.
 */
using Game;
using System;
using UnityEngine;

/// <summary>
/// 角色界面
/// </summary>
class OpenRoleFrame : UIBasePanel
{
    private eRoleFrameSubType subType;
    /// <summary>
    /// Assigned by the constructor as well as by Instance, so it holds the most recently
    /// constructed panel.
    /// </summary>
    public static OpenRoleFrame m_OpenRoleFrame;

    // UI Object.
    public GameObject mUI_RoleFrame;

    // 上一次子页签类型.
    private eRoleFrameSubType preType = eRoleFrameSubType.Type_MaxCount;

    // 子页签列表.
    private UIButton[] m_aryTabButtons = new UIButton[(int)eRoleFrameSubType.Type_MaxCount];

    // 子页签文字列表.
    private UILabel[] m_aryTabButtonLabel = new UILabel[(int)eRoleFrameSubType.Type_MaxCount];

    // 子页签文字背景列表.
    private GameObject[] m_aryTabButtonBgs = new GameObject[(int)eRoleFrameSubType.Type_MaxCount];

    // 子页签关联的界面.
    private FrameID[] m_aryTabButtonRelateFrameIDs = new FrameID[]{
        FrameID.FRAME_SUIT,
        FrameID.FRAME_TREASURE,
        FrameID.FRAME_LORDRANK,
        FrameID.FRAME_GUNSKILLMAIN,
        FrameID.FRAME_SUMMON,
        FrameID.FRAME_BAG
    };

    // 子页签选择或不选择背光.
    private static Color s_ColorNoFocus = new Color(199f / 255f, 188f / 255f, 177f / 255f);
    public UI_RoleFrameUI m_RoleFrameInfo;
    /// <summary>
    /// Background effect, created once by CreatEffectCallBack; ChangeEffect does nothing until it
    /// exists.
    /// </summary>
    private GameObject m_Effect;

    public OpenRoleFrame(FrameID id, Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Any construction overwrites the static reference, not only the one made in Instance.
        m_OpenRoleFrame = this;
        bHistory = true;
        bFullScreenUI = true;
    }

    protected override void ActiveComplete()
    {
        // Creat binds mUI_RoleFrame and m_RoleFrameInfo before the base completion and Show run;
        // Show dereferences mUI_RoleFrame.
        Creat();
        base.ActiveComplete();
        Show();
        // The resource bar opens alongside this panel; Close shuts it again outside the main city.
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true);
    }

    public override void DeActive()
    {
        // Tab frames are separate frames, so each one still active is shut down before the role
        // panel itself.
        foreach (var id in m_aryTabButtonRelateFrameIDs)
        {
            BaseFrame _frame = Mgr.UI.GetFrame(id) as BaseFrame;
            if (_frame != null && _frame.actived)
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

    /// <summary>
    /// 创建对象.
    /// </summary>
    public static OpenRoleFrame Instance()
    {
        if (m_OpenRoleFrame == null)
        {
            m_OpenRoleFrame = new OpenRoleFrame(FrameID.FRAME_ROlEFRAME, Enum_PrefabName.UI_RoleFrame);
        }
        return m_OpenRoleFrame;
    }

    public void Creat()
    {
        // Guarded by mUI_RoleFrame, so binding, screen adaptation and listener setup happen once
        // per panel object even when activation repeats.
        if (mUI_RoleFrame == null)
        {
            mUI_RoleFrame = this.FrameObj;
            m_RoleFrameInfo = mUI_RoleFrame.GetComponent<UI_RoleFrameUI>();
            SetScreenAdapt();
            Init();
        }
    }

    void Show()
    {
        mUI_RoleFrame.SetActive(true);
    }

    void Init()
    {
        UIEventListener.Get(m_RoleFrameInfo.m_SuitButton).onClick = Suit;
        UIEventListener.Get(m_RoleFrameInfo.m_LordButton).onClick = Lord;
        UIEventListener.Get(m_RoleFrameInfo.m_TresureButton).onClick = Tresure;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Gun).onClick = Open_Gun;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Bag).onClick = Open_Bag;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Summon).onClick = Open_Summon;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Back2HeroInfo).onClick = BackHeroInfo;
        UIEventListener.Get(m_RoleFrameInfo.m_CloseButton).onClick = Close;
        // The background effect loads asynchronously and arrives through CreatEffectCallBack, so
        // m_Effect may still be null when the first tab is focused.
        Game.ResourceManager.Instance.AddTaskLoad("common_jm_shizhuangbeijing", CreatEffectCallBack);


        #region 子页签
        // This order has to match m_aryTabButtonRelateFrameIDs and the other two arrays below,
        // because all of them are indexed by the same tab position.
        GameObject[] tabButtonList = new GameObject[]{
            m_RoleFrameInfo.m_SuitButton,
            m_RoleFrameInfo.m_TresureButton,
            m_RoleFrameInfo.m_LordButton,
            m_RoleFrameInfo.m_Button_Gun,
            m_RoleFrameInfo.m_Button_Summon,
            m_RoleFrameInfo.m_Button_Bag
        };

        m_aryTabButtonBgs = new GameObject[]{
            m_RoleFrameInfo.m_SuitButtonSelBG,
            m_RoleFrameInfo.m_TresureButtonSelBG,
            m_RoleFrameInfo.m_LordButtonSelBG,
            m_RoleFrameInfo.m_GunButtonSelBG,
            m_RoleFrameInfo.m_SummonButtonSelBG,
            m_RoleFrameInfo.m_BagButtonSelBG
        };

        // A missing button leaves its slot null, and every later loop checks for null before using
        // a slot.
        for (int i = 0; i < (int)eRoleFrameSubType.Type_MaxCount; i++)
        {
            if (null != tabButtonList[i])
            {
                m_aryTabButtons[i] = tabButtonList[i].GetComponent<UIButton>();
            }
        }

        m_aryTabButtonLabel = new UILabel[]{
            m_RoleFrameInfo.m_Label_SuitButton,
            m_RoleFrameInfo.m_Label_TresureButton,
            m_RoleFrameInfo.m_Label_LordButton,
            m_RoleFrameInfo.m_Label_GunButton,
            m_RoleFrameInfo.m_Label_SummonButton,
            m_RoleFrameInfo.m_Label_BagButton
        };
        #endregion
    }

    /// <summary>
    /// 聚焦子类型.
    /// </summary>
    private void OnFocusTabButton(eRoleFrameSubType type)
    {
        int iType = (int)type;
        // Values at or beyond the count would overrun every tab array, so they are ignored.
        if (iType >= (int)eRoleFrameSubType.Type_MaxCount)
        {
            return;
        }

        for (int i = 0; i < (int)eRoleFrameSubType.Type_MaxCount; i++)
        {
            if (null != m_aryTabButtons[i])
            {
                // The focused tab is disabled so it cannot be clicked again, shows its background
                // and gets a white label. Every other tab is enabled, with its background hidden
                // and a dim label.
                m_aryTabButtons[i].isEnabled = (iType != i);
            }

            if (null != m_aryTabButtonBgs[i])
            {
                m_aryTabButtonBgs[i].gameObject.SetActive(iType == i);
            }

            if (null != m_aryTabButtonLabel[i])
            {
                m_aryTabButtonLabel[i].color = iType == i ? Color.white : s_ColorNoFocus;
            }
        }

        // Close其他子页签.
        if (type != eRoleFrameSubType.Type_Suit)
        {
            if (Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Actived)
            {
                Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Close(null);
            }
        }
        if (type != eRoleFrameSubType.Type_Tresure)
        {
            if (Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).Actived)
            {
                Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).CloseTreasure(null);
            }
        }
        if (type != eRoleFrameSubType.Type_Lord)
        {
            if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).Actived)
            {
                Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).CloseLordRank(null);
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
                Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON).CloseView(null);
            }
        }
        if (type != eRoleFrameSubType.Type_Bag)
        {
            if (Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).Actived)
            {
                Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).ClosedView(null);
            }
        }

        // Hides the effect's child before the new frame opens.
        ChangeEffect(false);
        // 激活界面.
        Mgr.UI.Active(m_aryTabButtonRelateFrameIDs[iType]);
        // Number widgets and suit effects spawned under the previous tab are removed before that
        // tab's tweens are reversed.
        EffectTextDestroy();
        int preIType = (int)preType;
        // The range check skips the first focus, while preType is still Type_MaxCount. Focusing
        // the same tab twice reverses that tab's own tweens.
        if (preIType >= 0 && preIType < (int)eRoleFrameSubType.Type_MaxCount)
        {
            if (null != m_aryTabButtons[preIType])
            {
                UIPlayTween[] playTween = m_aryTabButtons[preIType].GetComponents<UIPlayTween>();
                foreach (UIPlayTween tweenItem in playTween)
                {
                    tweenItem.Play(false);
                }
            }
        }
        preType = type;
        if(null != m_RoleFrameInfo.m_Sprite_bg)
        {
            // The shared background sprite is shown only for sub-type values 0 to 3.
            m_RoleFrameInfo.m_Sprite_bg.gameObject.SetActive(iType < 4);
        }
        // Records the subType field, not the type argument; the two match because every handler
        // sets subType before calling here.
        UILinkMgr.Instance.setHistoryDataData(this.frameID, subType);
    }

    #region 按钮响应
    private void Suit(GameObject go = null)
    {
        subType = eRoleFrameSubType.Type_Suit;
        // Returns while the view is unbound, but subType is already stored, so a later Active call
        // with a null argument reuses it.
        if (!mUI_RoleFrame)
        {
            return;
        }
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Charm(GameObject go = null)
    {

        // When the feature is not open, the method returns before touching subType, so the current
        // tab stays unchanged.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_CharmButton, true)) return;
        subType = eRoleFrameSubType.Type_Charm;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Lord(GameObject go = null)
    {
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton, true)) return;

        subType = eRoleFrameSubType.Type_Lord;
        mUI_RoleFrame.SetActive(true);
        OnFocusTabButton(subType);
    }

    public void Tresure(GameObject go = null)
    {
        // Treasure is refused while the ordinary map ID is 1 and its stage index is below 15. In
        // that case a tip with message id 10032 is shown instead and the tab does not change.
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

    #endregion

    #region 特效
    void ChangeEffect(bool bFlag)
    {
        if (m_Effect)
        {
            // Only the child named mx_03 is toggled; the rest of the effect stays as it is.
            GameObject go = m_Effect.transform.FindChild("mx_03").gameObject;
            if (go != null)
                go.SetActive(bFlag);
        }
    }
    #endregion


    /// <summary>
    /// 返回英雄页面
    /// </summary>
    private void BackHeroInfo(GameObject go)
    {
        // Clears the spawned widgets, closes the treasure frame and this panel, then asks the suit
        // frame to go back to hero info.
        EffectTextDestroy();
        Mgr.UI.DeActive(FrameID.FRAME_TREASURE);
        DeActive();
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).BackHeroInfo(null);
    }

    //屏幕自适应
    public override void SetScreenAdapt()
    {
        // There is nothing to move before Creat has bound the view.
        if (m_RoleFrameInfo == null)
            return;
        //判断是设计分辨率是否和游戏中匹配，若匹配则直接退出
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // No offsets are applied when the screen uses the camera FOV without full-screen mode.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
            return;

        // Base positions are captured only once, so each call offsets from the originals instead
        // of stacking. For example, with a saved top y of 300 and m_fAdaptDeltaY of 20, every call
        // sets y to 320.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_RoleFrameInfo.m_TopBG.transform.localPosition;
            m_Anchor_LeftVec3 = m_RoleFrameInfo.m_Anchor_Left.transform.localPosition;
            m_Button_Back2HeroInfoVec3 = m_RoleFrameInfo.m_Button_Back2HeroInfo.transform.localPosition;
        }
        float scale = adapt.m_fAdaptDeltaY; //相机缩小  坐标减去, 相机增大 加上
        float xx = m_TopBGVec3.x;
        float yy = m_TopBGVec3.y + scale;
        float zz = m_TopBGVec3.z;
        m_RoleFrameInfo.m_TopBG.transform.localPosition = new Vector3(xx, yy, zz);

        // The left anchor shifts by the horizontal delta only. The back button shifts by that
        // delta and also moves by minus the vertical delta, the opposite direction to the top
        // background.
        float xx1 = m_Anchor_LeftVec3.x + adapt.m_fAdaptDeltaX;
        float yy1 = m_Anchor_LeftVec3.y;
        float zz1 = m_Anchor_LeftVec3.z;
        m_RoleFrameInfo.m_Anchor_Left.transform.localPosition = new Vector3(xx1, yy1, zz1);

        float xx2 = m_Button_Back2HeroInfoVec3.x + adapt.m_fAdaptDeltaX;
        float yy2 = m_Button_Back2HeroInfoVec3.y - adapt.m_fAdaptDeltaY;
        float zz2 = m_Button_Back2HeroInfoVec3.z;
        m_RoleFrameInfo.m_Button_Back2HeroInfo.transform.localPosition = new Vector3(xx2, yy2, zz2);
    }

    public override void Active(object arg)
    {
        // A null argument keeps the previous subType, so reopening returns to the last tab. On the
        // first open the value is the enum's zero value.
        base.Active(arg);
        if (arg != null)
        {
            subType = (eRoleFrameSubType)arg;
        }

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
                // These three handlers take the button as a required parameter, so their own
                // buttons are passed in.
                Open_Gun(m_RoleFrameInfo.m_Button_Gun);
                break;
            case eRoleFrameSubType.Type_Summon:
                Open_Summon(m_RoleFrameInfo.m_Button_Summon);
                break;
            case eRoleFrameSubType.Type_Bag:
                Open_Bag(m_RoleFrameInfo.m_Button_Bag);
                break;
            default:
                break;
        }

        //得到红点.
        RefreshRedSuit();
        RefreshRedTreasure();
        RefreshRedLord();
        RefreshRedCharm();
        RefreshRed_Gun();
        RefreshRed_Summon();
        RefreshRed_Bag();
    }

    #region 红点.
    /// <summary>
    /// Each red-mark refresh sets the mark from its check and calls RefreshRedLead only when the
    /// value flipped, so an unchanged state causes no wider refresh.
    /// </summary>
    public void RefreshRedSuit()
    {
        bool bBeRed = m_RoleFrameInfo.m_Sprite_SuitMark.enabled;
        bool newRed = m_RoleFrameInfo.m_Sprite_SuitMark.enabled = StaticMethod.BeRedSuit();
        if (bBeRed != newRed)
        {
            StaticMethod.RefreshRedLead();
        }
    }

    public void RefreshRedTreasure()
    {
        bool bBeRed = m_RoleFrameInfo.m_Sprite_TresureMark.enabled;
        bool newRed = m_RoleFrameInfo.m_Sprite_TresureMark.enabled = StaticMethod.BeRedTreasure();
        if (bBeRed != newRed)
        {
            StaticMethod.RefreshRedLead();
        }
    }

    public void RefreshRedLord()
    {
        bool bBeRed = m_RoleFrameInfo.m_Sprite_LordMark.enabled;
        bool newRed = m_RoleFrameInfo.m_Sprite_LordMark.enabled = StaticMethod.BeRedLord();
        if (bBeRed != newRed)
        {
            StaticMethod.RefreshRedLead();
        }
    }

    public void RefreshRedCharm()
    {

    }

    public void RefreshRed_Gun()
    {
        // Skipped while the panel is inactive or unbound; the mark keeps its old state until the
        // next Active.
        if (null == m_RoleFrameInfo || !actived)
            return;
        bool bBeRed = m_RoleFrameInfo.m_Sprite_GunMark.enabled;
        bool newRed = m_RoleFrameInfo.m_Sprite_GunMark.enabled = StaticMethod.BeRedGun();
        if (bBeRed != newRed)
        {
            StaticMethod.RefreshRedLead();
        }
    }

    public void RefreshRed_Summon()
    {
        if (null == m_RoleFrameInfo || !actived)
            return;
        bool bBeRed = m_RoleFrameInfo.m_Sprite_SummonMark.enabled;
        bool newRed = m_RoleFrameInfo.m_Sprite_SummonMark.enabled = StaticMethod.BeRedSummon();
        if (bBeRed != newRed)
        {
            StaticMethod.RefreshRedLead();
        }
    }

    public void RefreshRed_Bag()
    {
        if (null == m_RoleFrameInfo || !actived)
            return;
        // The bag mark is switched off rather than computed from a check.
        m_RoleFrameInfo.m_Sprite_BagMark.enabled = false;
    }
    #endregion

    #region 数据.
    /// <summary>
    /// Set by the first SetScreenAdapt call that gets past its early exits; it guards the three
    /// saved positions below.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopBGVec3;
    private Vector3 m_Anchor_LeftVec3;
    private Vector3 m_Button_Back2HeroInfoVec3;
    #endregion

    #region 资源加载回调
    void CreatEffectCallBack(UnityEngine.Object obj)
    {
        // A failed load only logs, and the panel runs without the effect.
        if (null == obj)
        {
            ILog.Debug("Load Model common_jm_shizhuangbeijing failed!");
            return;
        }
        // A later load result is ignored once an effect exists.
        if (!m_Effect)
        {
            m_Effect = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
            m_Effect.transform.parent = m_RoleFrameInfo.m_Sprite_bg.transform;
            // Placed at local z 100 under the background sprite, then its render queue is set
            // relative to that sprite.
            m_Effect.transform.localPosition = new Vector3(0, 0, 100);
            m_Effect.transform.localScale = Vector3.one;
            if (m_RoleFrameInfo && m_RoleFrameInfo.m_Sprite_bg)
            {
                ChangeRenderQueue.SetGoBeforeTarget(m_Effect, m_RoleFrameInfo.m_Sprite_bg);
            }
        }
    }

    void EffectTextDestroy()
    {
        // Passing true includes inactive children, so hidden number widgets are destroyed too.
        UINumber[] wordNum = m_RoleFrameInfo.gameObject.GetComponentsInChildren<UINumber>(true);
        // 当前值
        foreach (var item in wordNum)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }

        // 删除洗练物品的特效
        OpenHeroSuit pHeroFrame = Mgr.UI.GetFrame(FrameID.FRAME_SUIT) as OpenHeroSuit;
        // The suit frame's effects are destroyed and its list is cleared, so the next pass finds
        // the list empty.
        if (pHeroFrame != null)
        {
            for (int i = 0; i < pHeroFrame.m_EffectList.Count; i++)
            {
                UnityEngine.Object.Destroy(pHeroFrame.m_EffectList[i]);
            }
            pHeroFrame.m_EffectList.Clear();
        }
    }
    #endregion

    /// <summary>
    /// 关闭界面
    /// </summary>
    void Close(GameObject go)
    {
        // The resource bar is closed outside the main city unless the map's main list is open.
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }

        if (Mgr.UI.GetFrame(FrameID.FRAME_ROlEFRAME).Actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_ROlEFRAME);
        }
        #region 子页签
        // Every tab's tweens are reversed, not only the focused tab's, so all tabs return to their
        // unselected look.
        for (int i = 0; i < (int)eRoleFrameSubType.Type_MaxCount; i++)
        {
            if (null != m_aryTabButtons[i])
            {
                UIPlayTween[] playTween = m_aryTabButtons[i].GetComponents<UIPlayTween>();
                foreach (UIPlayTween tweenItem in playTween)
                {
                    tweenItem.Play(false);
                }
            }
        }
        #endregion
        EffectTextDestroy();
        Mgr.UI.DeActive(FrameID.FRAME_TREASURE);
        CloseAllTabPannel();
        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, "");
        // Two gun atlas prefabs are unloaded on every close.
        UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap1, true);
        UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap2, true);
    }

    /// <summary>
    /// 关闭所有子界面
    /// </summary>
    private void CloseAllTabPannel()
    {
        // Closes each active tab frame through its own close method; these are the same calls
        // OnFocusTabButton makes, but here no tab is spared.
        if (Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Actived)
        {
            Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Close(null);
        }
        if (Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).Actived)
        {
            Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).CloseTreasure(null);
        }
        if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).Actived)
        {
            Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).CloseLordRank(null);
        }
        if (Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).Actived)
        {
            Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).OnCloseGunSkillClicked(null);
        }
        if (Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON).Actived)
        {
            Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON).CloseView(null);
        }
        if (Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).Actived)
        {
            Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).ClosedView(null);
        }
    }
}
