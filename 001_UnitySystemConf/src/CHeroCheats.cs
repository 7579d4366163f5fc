/*
 * Drives a hero's skill-tree screen, shown as one page inside the hero detail panel: it lays out
 * skill icons in one of three tree layouts, shows a tip for levelling a single skill or the hero's
 * overall cheat order, and runs a reset mode that previews the items returned before a skill and
 * its levelled dependents are cleared. Level data is read from and written back to
 * UnitySystemConf.SystemData.m_heroInfos. Clicks send requests through AppInvoker, and the Receive
 * methods patch local data, recompute hero properties and then redraw through RefreshView.
 * _curCheatsState picks which handler every icon gets and how it is drawn, so each state change is
 * followed by RefreshAllCheats.
 */
using System.Collections;
using System.Collections.Generic;
using ResMgr;
using ResMgr.Resource;
using UnityEngine;


/// <summary>
/// Page panel whose frame is parented under the hero detail view in InitView. It relies on that
/// panel existing for depth, layout and hero switching.
/// </summary>
internal class CHeroCheats : UIBasePanel
{
    /// <summary>
    /// Scene bindings read from the frame in InitView. The Receive methods test it for null so that
    /// they can run before the view exists.
    /// </summary>
    public UI_HeroCheatsUI m_UIInfo;
    /// <summary>
    /// One entry per tree layout (three), built in InitView. _curGroup selects the visible one.
    /// </summary>
    private CheatsPosInfo[] _cheatsPosInfo;
    /// <summary>
    /// Kept alongside _baseLv, which is what the code reads.
    /// </summary>
    private GameObject[] _baseLvGo;
    /// <summary>
    /// Seven labels holding the oder-level thresholds from the "HeroCheatsOderLv" config.
    /// ReceiveMsgUpCheats parses them back to tell whether a new level hit a threshold.
    /// </summary>
    private UILabel[] _baseLv;
    /// <summary>
    /// Seven marker objects along the bottom progress bar. RefreshOderBar shows marker i only when
    /// i is at or below the threshold index reached.
    /// </summary>
    private GameObject[] _orderLvLine;
    /// <summary>
    /// Created once by RefreshCurPro and reused across refreshes. DeActive destroys it.
    /// </summary>
    private UIherohead _heroHead;
    /// <summary>
    /// Hero shown by the page, taken from Active's argument and reset to 0 in DeActive.
    /// </summary>
    private int _heroId=0;
    /// <summary>
    /// Selected skill as a 1-based skill type (icon slot index + 1). 0 means no skill is selected,
    /// and the click handlers return early in that case.
    /// </summary>
    private int _curSkillType=0;
    /// <summary>
    /// Index of the visible tree layout, from the hero's m_HeroType minus 1, clamped to 0..2 by
    /// GetCurGroup.
    /// </summary>
    private int _curGroup=0;
    /// <summary>
    /// Chooses the click handler and highlight each icon gets in RefreshCheatsInfo. None shows
    /// level-up tips, ShowCancel picks a skill to reset, and CheckCancel previews one reset.
    /// </summary>
    private CheatsIconState _curCheatsState=CheatsIconState.None;
    /// <summary>
    /// Pool of cloned refund rows. RefreshReturnSkillInfo grows it on demand and hides rows it does
    /// not need, so clones are reused rather than destroyed.
    /// </summary>
    private List<GameObject> _returnItem = new List<GameObject>();//返还
    /// <summary>
    /// Skill types a reset would clear: the chosen skill plus every levelled skill that depends on
    /// it, directly or through others. Filled by InitCancelSkill.
    /// </summary>
    private List<int> _cancelSkill = new List<int>();

    /// <summary>
    /// Minimum hero quality for oder levelling, read from "HeroCheatsOpen". If parsing fails,
    /// TryParse leaves 0 and the check always passes.
    /// </summary>
    private int _openQuaLv = 0;
    /// <summary>
    /// Minimum hero level for oder levelling, read from "HeroCheatsLv". It is compared in
    /// RefreshOderBar.
    /// </summary>
    private int _openPlayerLv = 0;

    /// <summary>
    /// Effect objects created asynchronously by the resource manager callbacks. Each is destroyed
    /// before it is replaced, and all are destroyed in DeActive.
    /// </summary>
    private GameObject _effObjOrderUp;
    private GameObject _effObjSkillUp;
    private GameObject _effObjCanOrderUp;
    private GameObject _effObjReturnSkill;

    /// <summary>
    /// Colour given to a tree line whose skill has at least one level.
    /// </summary>
    private Color orgLineColor = new Color(0f/255f, 223f/255f, 255f/255f, 255f/255f);
    /// <summary>
    /// Default colour RefreshAllCheats puts on every line before the levelled ones are recoloured.
    /// </summary>
    private Color newLineColor = new Color(211f / 255f, 213f / 255f, 214f / 255f, 255f / 255f);

    /// <summary>
    /// Resource names passed to Game.ResourceManager when a level-up succeeds.
    /// </summary>
    private string _effNameOrderUp = "common_ui_lorduptitle";
    private string _effNameSkillUp = "common_ui_GunSkillLevelUp";
    
    /// <summary>
    /// Set after the first real adapt, so the anchors' base positions are captured once and the
    /// offsets never stack across calls.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_LeftVec3;
    /// <summary>
    /// Leaves the panel out of the UI history and marks it as not full-screen, since it sits inside
    /// the hero detail panel.
    /// </summary>
    public CHeroCheats(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false; // 这个界面不能存在关闭后的历史
        bFullScreenUI = false;
    }

    /// <summary>
    /// The argument is the hero id. A null argument keeps whatever _heroId holds, which is 0 after
    /// DeActive.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg != null)
        {
            _heroId = (int)arg;
        }
        base.Active(arg);
    }

    /// <summary>
    /// Undoes ActiveComplete: it shows the detail panel's background and hero buttons again, clears
    /// selection state, and destroys the head and any effect instances so that the next open starts
    /// clean.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        // Gives back the detail panel elements that ActiveComplete hid while this page is up.
        InitOtherShow(true);
        _heroId = 0;
        _curSkillType = 0;
        _curGroup = 0;
        if (_heroHead != null)
        {
            Object.Destroy(_heroHead.gameObject);
            _heroHead = null;
        }
        if (_effObjOrderUp != null)
        {
            Object.Destroy(_effObjOrderUp);
            _effObjOrderUp = null;
        }
        if (_effObjSkillUp != null)
        {
            Object.Destroy(_effObjSkillUp);
            _effObjSkillUp = null;
        }
        if (_effObjCanOrderUp != null)
        {
            Object.Destroy(_effObjCanOrderUp);
            _effObjCanOrderUp = null;
        }
        if (_effObjReturnSkill != null)
        {
            Object.Destroy(_effObjReturnSkill);
            _effObjReturnSkill = null;
        }
    }

    /// <summary>
    /// Runs after activation, when _heroId is set. It picks the tree layout, clears any reset
    /// selection and returns to the normal icon state before the first draw.
    /// </summary>
    protected override void ActiveComplete()
    {
        _curGroup = GetCurGroup(_heroId);
        _curSkillType = 0;
        _curCheatsState = CheatsIconState.None;
        _cancelSkill.Clear();
        // Hides the detail panel's own background and hero selector so this page can take that
        // area.
        InitOtherShow(false);
        InitPos();
        base.ActiveComplete();
    }

    //覆盖
    public override void InitDepth()
    {
        // The frame does not exist until the prefab has loaded, and the lookups below need it.
        if (null == frameObj)
        {
            return;
        }
        base.InitDepth();
        int basedepth = UIHeroDetailInfo.GetInstance().m_UIView.GetComponent<UIPanel>().depth;
        UIPanel panel;

        m_UIInfo.m_GameObject_CheatsScroll.GetComponent<UIPanel>().depth = basedepth + 10;
        m_UIInfo.m_GameObject_LScrollPanel.GetComponent<UIPanel>().depth = basedepth + 11;
        // The tip containers may lack a UIPanel in the prefab, so one is added the first time.
        // After that, only its depth is changed on each call.
        panel = m_UIInfo.m_Object_Tips.GetComponent<UIPanel>();
        if (panel == null)
        {
            panel = m_UIInfo.m_Object_Tips.AddComponent<UIPanel>();
        }
        panel.depth = basedepth + 90;

        panel = m_UIInfo.m_GameObject_ReturnStuffTips.GetComponent<UIPanel>();
        if (panel == null)
        {
            panel = m_UIInfo.m_GameObject_ReturnStuffTips.AddComponent<UIPanel>();
        }
        panel.depth = basedepth + 21;

        panel = m_UIInfo.m_OderCloseEffect.GetComponent<UIPanel>();
        if (panel == null)
        {
            panel = m_UIInfo.m_OderCloseEffect.AddComponent<UIPanel>();
        }
        panel.depth = basedepth + 22;

        panel = m_UIInfo.m_AddBase_LockEffect.GetComponent<UIPanel>();
        if (panel == null)
        {
            panel = m_UIInfo.m_AddBase_LockEffect.gameObject.AddComponent<UIPanel>();
        }
        panel.depth = basedepth + 23;
    }

    /// <summary>
    /// Builds the page once per frame object. It puts the frame into the detail panel's page slot,
    /// wires buttons, clones one icon per tree position in each of the three layouts, collects the
    /// threshold labels, and prepares the refund-row template.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        // Parenting under the detail view makes this page move and hide with it, and the slot
        // assignment lets the detail panel switch to it as a page.
        frameObj.transform.parent = UIHeroDetailInfo.GetInstance().m_UIView.transform;
        frameObj.transform.localPosition = Vector3.zero;
        UIHeroDetailInfo.GetInstance().m_infoPage[(int)UIHeroDetailInfo.Enum_page.UIHeroCheats] = frameObj;

        m_UIInfo = frameObj.GetComponent<UI_HeroCheatsUI>();
        UIEventListener.Get(m_UIInfo.m_Button_AddBase).onClick = OnBtnClickShowOderInfo;
        UIEventListener.Get(m_UIInfo.m_Button_CheatsHelp).onClick = OnBtnClickOpenHelp;

        UIEventListener.Get(m_UIInfo.m_CloseCheatsTips.gameObject).onClick = OnBtnClickClosedTips;
        UIEventListener.Get(m_UIInfo.m_Button_TipsLvUp).onClick = OnBtnClickSkillUp;
        UIEventListener.Get(m_UIInfo.m_Button_OderTipsLvUp).onClick = OnBtnClickOderUp;
        UIEventListener.Get(m_UIInfo.m_Button_SkillReturnTips).onClick = OnBtnClickSendMsgReturn;

        ShowTipOrNot(false);

        // The icon template gets its CheatsInfo component before cloning, so each clone has one
        // that the loop below reads back with GetComponent.
        CheatsInfo cheatInfo = m_UIInfo.m_UI_CheatsSkillIcon.AddComponent<CheatsInfo>();
        cheatInfo.m_UI_CheatsSkillIcon = m_UIInfo.m_UI_CheatsSkillIcon;
        cheatInfo.m_Background_case = m_UIInfo.m_Background_case;
        cheatInfo.m_Label_textlv1 = m_UIInfo.m_Label_textlv;
        cheatInfo.m_GameObject_POS = m_UIInfo.m_GameObject_POS;
        cheatInfo.m_Sprite_up = m_UIInfo.m_Sprite_up;
        cheatInfo.m_Sprite_CheatsIcon = m_UIInfo.m_Sprite_CheatsIcon;
        cheatInfo.m_Sprite_LvDownEffext = m_UIInfo.m_Sprite_LvDownEffext;
        cheatInfo.m_Sprite_SkillResetIcon = m_UIInfo.m_Sprite_SkillResetIcon;
        cheatInfo.m_Sprite_BeforeIcon = m_UIInfo.m_Sprite_BeforeIcon;
        cheatInfo.m_Sprite_CheatsIconFram = m_UIInfo.m_Sprite_CheatsIconFram;
        // The template is activated so its clones start active, then hidden again further down
        // once all clones exist.
        if (!m_UIInfo.m_UI_CheatsSkillIcon.activeSelf)
        {
            m_UIInfo.m_UI_CheatsSkillIcon.SetActive(true);
        }

        // Each layout has 18 icon positions. Layouts one and two have 10 connecting lines and
        // layout three has 8, and a skill's m_ProgressId picks one of these lines (1-based).
        _cheatsPosInfo = new CheatsPosInfo[3];
        _cheatsPosInfo[0] = new CheatsPosInfo()
        {
            m_group = m_UIInfo.m_UI_Cheats1,
            m_pos = new Transform[18] 
            {
                m_UIInfo.m_GameObject_Icon1Pos1.transform,
                m_UIInfo.m_GameObject_Icon1Pos2.transform,
                m_UIInfo.m_GameObject_Icon1Pos3.transform,
                m_UIInfo.m_GameObject_Icon1Pos4.transform,
                m_UIInfo.m_GameObject_Icon1Pos5.transform,
                m_UIInfo.m_GameObject_Icon1Pos6.transform,
                m_UIInfo.m_GameObject_Icon1Pos7.transform,
                m_UIInfo.m_GameObject_Icon1Pos8.transform,
                m_UIInfo.m_GameObject_Icon1Pos9.transform,
                m_UIInfo.m_GameObject_Icon1Pos10.transform,
                m_UIInfo.m_GameObject_Icon1Pos11.transform,
                m_UIInfo.m_GameObject_Icon1Pos12.transform,
                m_UIInfo.m_GameObject_Icon1Pos13.transform,
                m_UIInfo.m_GameObject_Icon1Pos14.transform,
                m_UIInfo.m_GameObject_Icon1Pos15.transform,
                m_UIInfo.m_GameObject_Icon1Pos16.transform,
                m_UIInfo.m_GameObject_Icon1Pos17.transform,
                m_UIInfo.m_GameObject_Icon1Pos18.transform
            },
            m_line = new UISprite[10] 
            {
                m_UIInfo.m_CheatsForeground1_1,
                m_UIInfo.m_CheatsForeground1_2,
                m_UIInfo.m_CheatsForeground1_3,
                m_UIInfo.m_CheatsForeground1_4,
                m_UIInfo.m_CheatsForeground1_5,
                m_UIInfo.m_CheatsForeground1_6,
                m_UIInfo.m_CheatsForeground1_7,
                m_UIInfo.m_CheatsForeground1_8,
                m_UIInfo.m_CheatsForeground1_9,
                m_UIInfo.m_CheatsForeground1_10
            }
        };
        _cheatsPosInfo[1] = new CheatsPosInfo()
        {
            m_group = m_UIInfo.m_UI_Cheats2,
            m_pos = new Transform[18]
            {
                m_UIInfo.m_GameObject_Icon2Pos1.transform,
                m_UIInfo.m_GameObject_Icon2Pos2.transform,
                m_UIInfo.m_GameObject_Icon2Pos3.transform,
                m_UIInfo.m_GameObject_Icon2Pos4.transform,
                m_UIInfo.m_GameObject_Icon2Pos5.transform,
                m_UIInfo.m_GameObject_Icon2Pos6.transform,
                m_UIInfo.m_GameObject_Icon2Pos7.transform,
                m_UIInfo.m_GameObject_Icon2Pos8.transform,
                m_UIInfo.m_GameObject_Icon2Pos9.transform,
                m_UIInfo.m_GameObject_Icon2Pos10.transform,
                m_UIInfo.m_GameObject_Icon2Pos11.transform,
                m_UIInfo.m_GameObject_Icon2Pos12.transform,
                m_UIInfo.m_GameObject_Icon2Pos13.transform,
                m_UIInfo.m_GameObject_Icon2Pos14.transform,
                m_UIInfo.m_GameObject_Icon2Pos15.transform,
                m_UIInfo.m_GameObject_Icon2Pos16.transform,
                m_UIInfo.m_GameObject_Icon2Pos17.transform,
                m_UIInfo.m_GameObject_Icon2Pos18.transform
            },
            m_line = new UISprite[10] 
            {
                m_UIInfo.m_CheatsForeground2_1,
                m_UIInfo.m_CheatsForeground2_2,
                m_UIInfo.m_CheatsForeground2_3,
                m_UIInfo.m_CheatsForeground2_4,
                m_UIInfo.m_CheatsForeground2_5,
                m_UIInfo.m_CheatsForeground2_6,
                m_UIInfo.m_CheatsForeground2_7,
                m_UIInfo.m_CheatsForeground2_8,
                m_UIInfo.m_CheatsForeground2_9,
                m_UIInfo.m_CheatsForeground2_10
            }
        };
        _cheatsPosInfo[2] = new CheatsPosInfo()
        {
            m_group = m_UIInfo.m_UI_Cheats3,
            m_pos = new Transform[18] 
            {
                m_UIInfo.m_GameObject_Icon3Pos1.transform,
                m_UIInfo.m_GameObject_Icon3Pos2.transform,
                m_UIInfo.m_GameObject_Icon3Pos3.transform,
                m_UIInfo.m_GameObject_Icon3Pos4.transform,
                m_UIInfo.m_GameObject_Icon3Pos5.transform,
                m_UIInfo.m_GameObject_Icon3Pos6.transform,
                m_UIInfo.m_GameObject_Icon3Pos7.transform,
                m_UIInfo.m_GameObject_Icon3Pos8.transform,
                m_UIInfo.m_GameObject_Icon3Pos9.transform,
                m_UIInfo.m_GameObject_Icon3Pos10.transform,
                m_UIInfo.m_GameObject_Icon3Pos11.transform,
                m_UIInfo.m_GameObject_Icon3Pos12.transform,
                m_UIInfo.m_GameObject_Icon3Pos13.transform,
                m_UIInfo.m_GameObject_Icon3Pos14.transform,
                m_UIInfo.m_GameObject_Icon3Pos15.transform,
                m_UIInfo.m_GameObject_Icon3Pos16.transform,
                m_UIInfo.m_GameObject_Icon3Pos17.transform,
                m_UIInfo.m_GameObject_Icon3Pos18.transform
            },
            m_line = new UISprite[8]
            {
                m_UIInfo.m_CheatsForeground3_1,
                m_UIInfo.m_CheatsForeground3_2,
                m_UIInfo.m_CheatsForeground3_3,
                m_UIInfo.m_CheatsForeground3_4,
                m_UIInfo.m_CheatsForeground3_5,
                m_UIInfo.m_CheatsForeground3_6,
                m_UIInfo.m_CheatsForeground3_7,
                m_UIInfo.m_CheatsForeground3_8,
            }
        };
        //生成18个
        for (int i = 0; i < _cheatsPosInfo.Length; i++)
        {
            int max = _cheatsPosInfo[i].m_pos.Length;
            _cheatsPosInfo[i].m_cheatsInfo = new CheatsInfo[max];

            for (int j = 0; j < max; j++)
            {
                GameObject iconCheats = Object.Instantiate(m_UIInfo.m_UI_CheatsSkillIcon) as GameObject;
                iconCheats.transform.parent = _cheatsPosInfo[i].m_pos[j];
                // The clone is reset to sit exactly on its position marker at unit scale.
                iconCheats.transform.localPosition = UnityEngine.Vector3.zero;
                iconCheats.transform.localScale = Vector3.one;
                _cheatsPosInfo[i].m_cheatsInfo[j] = iconCheats.GetComponent<CheatsInfo>();
            }
            if (_cheatsPosInfo[i].m_group.activeSelf)
            {
                _cheatsPosInfo[i].m_group.SetActive(false);
            }
        }

        _baseLvGo = new GameObject[7] 
        {
            m_UIInfo.m_Sprite_BaseLv1.gameObject,
            m_UIInfo.m_Sprite_BaseLv2.gameObject,
            m_UIInfo.m_Sprite_BaseLv3.gameObject,
            m_UIInfo.m_Sprite_BaseLv4.gameObject,
            m_UIInfo.m_Sprite_BaseLv5.gameObject,
            m_UIInfo.m_Sprite_BaseLv6.gameObject,
            m_UIInfo.m_Sprite_BaseLv7.gameObject
        };
        _baseLv = new UILabel[7] 
        {
            m_UIInfo.m_Label_BaseLv1,
            m_UIInfo.m_Label_BaseLv2,
            m_UIInfo.m_Label_BaseLv3,
            m_UIInfo.m_Label_BaseLv4,
            m_UIInfo.m_Label_BaseLv5,
            m_UIInfo.m_Label_BaseLv6,
            m_UIInfo.m_Label_BaseLv7
        };
        _orderLvLine = new GameObject[7] 
        {
            m_UIInfo.m_Sprite_OderLv1.gameObject,
            m_UIInfo.m_Sprite_OderLv2.gameObject,
            m_UIInfo.m_Sprite_OderLv3.gameObject,
            m_UIInfo.m_Sprite_OderLv4.gameObject,
            m_UIInfo.m_Sprite_OderLv5.gameObject,
            m_UIInfo.m_Sprite_OderLv6.gameObject,
            m_UIInfo.m_Sprite_OderLv7.gameObject,
        };

        // The template only served as the clone source and stays hidden.
        if (m_UIInfo.m_UI_CheatsSkillIcon.activeSelf)
        {
            m_UIInfo.m_UI_CheatsSkillIcon.SetActive(false);
        }

        ShowReturnTipOrNot(false);

        UIEventListener.Get(m_UIInfo.m_Button_CheatsLeftHero).onClick = OpenLastHero;
        UIEventListener.Get(m_UIInfo.m_Button_CheatsRightHero).onClick = OpenNextHero;
        // The refund-row template gets a ReturnItem component before any clone is made in
        // RefreshReturnSkillInfo, so every clone carries one. The template is then hidden and only
        // clones are shown.
        ReturnItem ren = m_UIInfo.m_GameObject_ReturnStuffPos.AddComponent<ReturnItem>();
        ren.m_Label_ReturnStuff = m_UIInfo.m_Label_ReturnStuff;
        ren.m_Sprite_ReturnStuffIcon = m_UIInfo.m_Sprite_ReturnStuffIcon;
        ren.m_GameObject_ResetItemPos = m_UIInfo.m_GameObject_ResetItemPos;
        if (m_UIInfo.m_GameObject_ReturnStuffPos.activeSelf)
        {
            m_UIInfo.m_GameObject_ReturnStuffPos.SetActive(false);
        }
        UIEventListener.Get(m_UIInfo.m_CloseReturnStuff.gameObject).onClick = OnBtnClickClosedReturnTip;
        // Loads the threshold labels and unlock limits. RefreshOderBar and ReceiveMsgUpCheats
        // depend on these values.
        InitOderLv();

        SetScreenAdapt();
    }

    /// <summary>
    /// Offsets the top, bottom and left anchors by the screen adapt deltas, moving the top up, the
    /// bottom down and the left further left. It always works from the positions cached on the
    /// first run, so repeated calls give the same result.
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        // The base call can happen before InitView has bound m_UIInfo.
        if(m_UIInfo == null)
        { return; }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // Nothing is moved when the screen uses camera FOV adaptation without full-screen mode.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
        }
        m_UIInfo.m_TopTitle.transform.localPosition = m_TopVec3 + new Vector3(0, adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -adapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, 0, 0);
    }
    //刷新界面显示
    public override void RefreshView()
    {
        base.RefreshView();

        ShowCurResource(_heroId);
        RefreshAllCheats(_heroId);
        RefreshCurPro(_heroId);
        RefreshOderBar(_heroId);
        ShowOrNotClosedEffect(false);
    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Shows or hides the "locked" effect. Any existing ClosedObj is removed first and a fresh one
    /// is added when showing, which restarts its three-second auto-hide timer.
    /// </summary>
    private void ShowOrNotClosedEffect(bool beShow)
    {
        if (m_UIInfo.m_AddBase_LockEffect.gameObject.activeSelf != beShow)
        {
            m_UIInfo.m_AddBase_LockEffect.gameObject.SetActive(beShow);
        }
        ClosedObj closedEffect = m_UIInfo.m_AddBase_LockEffect.GetComponent<ClosedObj>();
        if (closedEffect != null)
        {
            Object.Destroy(closedEffect);
        }
        if (beShow)
        {
            m_UIInfo.m_AddBase_LockEffect.gameObject.AddComponent<ClosedObj>();
        }
    }

    /// <summary>
    /// Shows the lock effect and replays its tween from the start, so repeated clicks on a locked
    /// skill flash it again.
    /// </summary>
    private void RefreshClosedEffect()
    {
        ShowOrNotClosedEffect(true);
        UITweener tweenObj = m_UIInfo.m_AddBase_LockEffect.GetComponent<UITweener>();
        if (tweenObj != null)
        {
            tweenObj.ResetToBeginning();
            tweenObj.PlayForward();
        }
    }

    //底部马克龙条目
    private void RefreshOderBar(int heroId)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return;
        }
        int maxLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_ucCheatOrder;
        float progressVal = 0;
        CData_ParameterConfig_Element par = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOderLv");
        if (par.GetError())
        {
            return;
        }
        string[] strArr = par.m_Value.Split(new string[1] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);
        int beginIndex = 0;
        int beginVal = 0;
        int endVal = 0;
        float lastVal = 0;
        int endIndex = 0;
        int needMaxLv = 0;
        // The first threshold bounds the initial segment, whose start value beginVal is 0.
        int.TryParse(strArr[0], out needMaxLv);
        float startVal = 0;
        float eachVal = 0;
        CData_ParameterConfig_Element par1 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsStartPro");
        float.TryParse(par1.m_Value, out startVal);
        startVal /= 1000;
        // Thresholds after the first split the remaining 1 - startVal equally. With three entries
        // and startVal 0.2, each interval is worth 0.4.
        eachVal = (1-startVal) / (strArr.Length - 1);
        if (maxLv <= needMaxLv)
        {
            // Below or at the first threshold, the bar fills linearly up to startVal. For example,
            // level 3 of 5 gives 3/5*0.2 = 0.12.
            lastVal = (float)(maxLv - beginVal) / (needMaxLv - beginVal) * startVal;
        }
        else
        {
            for (int i = 0; i < strArr.Length; i++)
            {
                int tmpVal = 0;
                int.TryParse(strArr[i], out tmpVal);
                // Finds the first threshold the level does not exceed. endIndex moves onto that
                // threshold only when the level equals it exactly, so its marker lights once the
                // threshold is reached.
                if (maxLv <= tmpVal)
                {
                    beginIndex = i - 1;
                    endVal = tmpVal;
                    endIndex = beginIndex;
                    if (maxLv == tmpVal)
                    {
                        endIndex = i;
                    }
                    
                    break;
                }
            }
            if ((beginIndex + 1) == strArr.Length)
            {
                beginVal = endVal;
            }
            else
            {
                int.TryParse(strArr[beginIndex], out beginVal);
            }
            // Linear position inside the interval plus the first segment's share. For example,
            // level 10 with "5;10;20" has beginVal 5 and endVal 10, which gives 5/5*0.4 + 0.2 =
            // 0.6.
            lastVal = (float)(maxLv - beginVal) / (endVal - beginVal) * eachVal+ startVal;

        }

        for (int i = 0; i < _orderLvLine.Length; i++)
        {
            bool beShow = false;
            // At level 0 no marker is shown. Otherwise markers 0..endIndex are shown.
            if (maxLv > 0)
            {
                beShow = endIndex >= i;
            }
            if (_orderLvLine[i].activeSelf != beShow)
            {
                _orderLvLine[i].SetActive(beShow);
            }
        }
        progressVal = beginIndex * eachVal + lastVal;
        m_UIInfo.m_ProgressBar_AddBase.value = progressVal;

        // Oder levelling is open only when the hero meets both the level and the quality limits
        // loaded by InitOderLv.
        bool limitPlayerLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel >= _openPlayerLv;
        bool limitQuaLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality >= _openQuaLv;
        bool beOpen = limitPlayerLv && limitQuaLv;
        if (m_UIInfo.m_Label_OderDes.gameObject.activeSelf != beOpen)
        {
            m_UIInfo.m_Label_OderDes.gameObject.SetActive(beOpen);
        }
        if (m_UIInfo.m_Label_OderDesBefore.gameObject.activeSelf == beOpen)
        {
            m_UIInfo.m_Label_OderDesBefore.gameObject.SetActive(!beOpen);
        }
        if (m_UIInfo.m_OderCloseEffect.activeSelf == beOpen)
        {
            m_UIInfo.m_OderCloseEffect.SetActive(!beOpen);
        }
        if (!beOpen)
        {
            string des = string.Empty;
            CData_AttributeName_Element path = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroCheatsLimitInfo");
            CData_AttributeName_Element nameQua = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroQuality" + _openQuaLv);
            // The config text is formatted with the required level and the quality name. Its
            // literal "/n" sequences are turned into real line breaks.
            des = string.Format(path.m_Name, _openPlayerLv, nameQua.m_Name).Replace("/n","\n");
            m_UIInfo.m_Label_OderCloseTips.text = des;
        }

        // The first-press hint appears only when levelling is open and no oder level has been
        // bought yet.
        bool beFirst = beOpen && maxLv == 0;
        if (m_UIInfo.m_FirstPress.activeSelf != beFirst)
        {
            m_UIInfo.m_FirstPress.SetActive(beFirst);
        }

        if (_effObjCanOrderUp != null)
        {
            Object.Destroy(_effObjCanOrderUp);
            _effObjCanOrderUp = null;
        }
        // The red dot follows StaticMethod.BeCanCheatsOrderUp for the current hero.
        bool beShowRed = StaticMethod.BeCanCheatsOrderUp(_heroId);
        if (m_UIInfo.m_Sprite_RedPoint.gameObject.activeSelf != beShowRed)
        {
            m_UIInfo.m_Sprite_RedPoint.gameObject.SetActive(beShowRed);
        }
    }

    /// <summary>
    /// Opens or closes the shared tip container. Closing also hides both tip bodies and destroys
    /// the level-up effects parented inside them. Opening hides the first-press hint, since the
    /// player has now pressed.
    /// </summary>
    private void ShowTipOrNot(bool beShow)
    {
        if (m_UIInfo.m_Object_Tips.activeSelf != beShow)
        {
            m_UIInfo.m_Object_Tips.SetActive(beShow);
        }
        if (!beShow)
        {
            if (m_UIInfo.m_GameObject_SKillPos.activeSelf)
            {
                m_UIInfo.m_GameObject_SKillPos.SetActive(false);
            }
            if (m_UIInfo.m_GameObject_OderPos.activeSelf)
            {
                m_UIInfo.m_GameObject_OderPos.SetActive(false);
            }
            if (_effObjOrderUp != null)
            {
                Object.Destroy(_effObjOrderUp);
                _effObjOrderUp = null;
            }
            if (_effObjSkillUp != null)
            {
                Object.Destroy(_effObjSkillUp);
                _effObjSkillUp = null;
            }
        }
        else
        {
            if (m_UIInfo.m_FirstPress.activeSelf)
            {
                m_UIInfo.m_FirstPress.SetActive(false);
            }
        }
    }

    //显示配置
    private void OnBtnClickShowOderInfo(GameObject go)
    { 
        if(!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(_heroId))
        {
            return;
        }
        int oderLv = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_ucCheatOrder;
        ShowTipOrNot(true);
        ShowOderInfo(_heroId, oderLv);
    }

    /// <summary>
    /// Picks the tree layout from the m_HeroType of the first config row found for the hero, minus
    /// 1. For example, type 2 gives group 1. If that row reports an error, group 0 is used, and the
    /// result is always clamped to a valid layout index.
    /// </summary>
    private int GetCurGroup(int heroId)
    {
        int type = 0;
        Dictionary<int, CData_HeroCheats_Element> dataList = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        // Placeholder used when the hero has no rows, so the GetError check below decides the
        // fallback.
        CData_HeroCheats_Element first = new CData_HeroCheats_Element();
        foreach (KeyValuePair<int, CData_HeroCheats_Element> ones in dataList)
        {
            first = ones.Value;
            break;
        }
        if (!first.GetError())
        {
            type = first.m_HeroType - 1;
        }
        type = Mathf.Clamp(type, 0, _cheatsPosInfo.Length - 1);
        return type;
    }

    //显示技能信息
    private void OnBtnClickShowInfo(GameObject go)
    {
        _curSkillType = 0;
        CheatsInfo[] cheatInfo = _cheatsPosInfo[_curGroup].m_cheatsInfo;
        for (int i = 0; i < cheatInfo.Length; i++)
        {
            if (cheatInfo[i].m_Sprite_CheatsIcon.gameObject == go)
            {
                _curSkillType = i + 1;
                break;
            }
        }
        if (_curSkillType <= 0)
        {
            return;
        }
        ShowTipOrNot(true);
        ShowSkillInfo(_heroId, _curSkillType);
    }

    //显示技能信息
    private void ShowSkillInfo(int heroId, int skillType)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return;
        }
        List<byte> skillLvList = UnitySystemConf.SystemData.m_heroInfos[heroId].m_vecCheatSkill;
        int index = skillType - 1;
        if (index < 0 || index >= skillLvList.Count)
        {
            return;
        }

        if (!m_UIInfo.m_GameObject_SKillPos.activeSelf)
        {
            m_UIInfo.m_GameObject_SKillPos.SetActive(true);
        }
        CData_HeroCheats_Element hCell = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, skillType);
        int nowLv = (int)skillLvList[index];
        int beforeLv = 0;
        // m_BeforeSkill is the 1-based prerequisite skill type, and 0 or an out-of-range value
        // means none. In that case beforeLv stays 0.
        if (hCell.m_BeforeSkill - 1 >= 0 && hCell.m_BeforeSkill - 1 < skillLvList.Count)
        {
            beforeLv = skillLvList[hCell.m_BeforeSkill - 1];
        }
        // The next level is capped at the skill's limit, so at the cap the "next" and "now" values
        // are the same and beFull drives the max-level labels.
        int nextLv = Mathf.Clamp(nowLv + 1, 0, hCell.m_SkillLvLimited);
        bool beFull = nowLv >= hCell.m_SkillLvLimited;
        if (m_UIInfo.m_GameObject_NextAddProp.activeSelf == beFull)
        {
            m_UIInfo.m_GameObject_NextAddProp.SetActive(!beFull);
        }
        if (m_UIInfo.m_Lable_NextTipsLvMax.gameObject.activeSelf != beFull)
        {
            m_UIInfo.m_Lable_NextTipsLvMax.gameObject.SetActive(beFull);
        }
        if (m_UIInfo.m_Label_TipsLvUp.gameObject.activeSelf == beFull)
        {
            m_UIInfo.m_Label_TipsLvUp.gameObject.SetActive(!beFull);
        }
        if (m_UIInfo.m_Lable_NowTipsLv.gameObject.activeSelf == beFull)
        {
            m_UIInfo.m_Lable_NowTipsLv.gameObject.SetActive(!beFull);
        }
        if (m_UIInfo.m_Lable_NowTipsLvNum.gameObject.activeSelf == beFull)
        {
            m_UIInfo.m_Lable_NowTipsLvNum.gameObject.SetActive(!beFull);
        }
        if (m_UIInfo.m_Lable_NowTipsLvDes.gameObject.activeSelf == beFull)
        {
            m_UIInfo.m_Lable_NowTipsLvDes.gameObject.SetActive(!beFull);
        }
        if (m_UIInfo.m_Label_TipsLvMax.gameObject.activeSelf != beFull)
        {
            m_UIInfo.m_Label_TipsLvMax.gameObject.SetActive(beFull);
        }

        UIButton lvUp= m_UIInfo.m_Button_TipsLvUp.GetComponent<UIButton>();
        if (lvUp != null && lvUp.isEnabled == beFull)
        {
            lvUp.isEnabled = !beFull;         
        }
        m_UIInfo.m_Lable_NowTipsLvNum.text = nowLv.ToString();
        m_UIInfo.m_Lable_NextTipsLvNum1.text = nextLv.ToString();
        int oderLv = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_ucCheatOrder;
        // Levelling needs the hero's oder level to reach the skill's m_CheatsOderLv and, when a
        // prerequisite exists, that skill to reach m_BeforeSkilllv. Oder level is checked first,
        // so it decides which lock message is shown below.
        bool beReachOderLv = oderLv >= hCell.m_CheatsOderLv;
        bool beReached = beforeLv >= hCell.m_BeforeSkilllv;
        bool beLvUp = beReachOderLv;
        if (beReachOderLv && hCell.m_BeforeSkill != 0)
        {
            beLvUp = beReached;
        }
        // Both lock labels start hidden and only the matching one is turned back on in the else
        // branch at the end.
        if (m_UIInfo.m_Label_LockedOder.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_LockedOder.gameObject.SetActive(false);
        }
        if (m_UIInfo.m_Label_LockedReSkill.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_LockedReSkill.gameObject.SetActive(false);
        }
        m_UIInfo.m_GameObject_TipsLvUp.SetActive(beLvUp && !beFull);
        m_UIInfo.m_Label_SelectSkillIcontextlv.text = nowLv + "/" + hCell.m_SkillLvLimited;
        int heroLv = 0;
        // m_HeroLvReq rows are pairs of [target skill level, required hero level]. The row
        // matching nowLv + 1 sets the requirement, and when no row matches the requirement is 0
        // and the button stays shown.
        for (int i = 0; i < hCell.m_HeroLvReq.Length; i++)
        {
            if ((nowLv + 1) == hCell.m_HeroLvReq[i][0])
            {
                heroLv = hCell.m_HeroLvReq[i][1];
                break;
            }
        }
        bool beOpen = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel >= heroLv;
        m_UIInfo.m_Button_TipsLvUp.SetActive(beOpen);
        m_UIInfo.m_Label_LockedReqHeroLv.gameObject.SetActive(!beOpen);
        CData_AttributeName_Element heroConfig = DataHelper.GetValue_ByIndex_AttributeName("HeroCheatsReqHeroLv");
        if (!heroConfig.GetError())
        {
            m_UIInfo.m_Label_LockedReqHeroLv.text = string.Format(heroConfig.m_Name, heroLv);
        }
        //图标
        m_UIInfo.m_Sprite_SelectSkillIcon.spriteName = hCell.m_SkillPicture;
        // An unlearned skill (level 0) is drawn in black with its "before" overlay. From level 1
        // on it is drawn in white.
        bool beBefroe = nowLv == 0;
        Color newColor = beBefroe ? Color.black : Color.white;
        m_UIInfo.m_Sprite_SelectSkillIcon.color = newColor;
        m_UIInfo.m_Sprite_SelectSkillIconFram.color = newColor;
        if (m_UIInfo.m_Sprite_SelectSkillBeforeIcon.gameObject.activeSelf != beBefroe)
        {
            m_UIInfo.m_Sprite_SelectSkillBeforeIcon.gameObject.SetActive(beBefroe);
        }

        // Property arrays are indexed by CData_Hero_Element.emAttr. Only attributes that the next
        // level changes, meaning a non-zero value, are listed, with the current and next value
        // side by side.
        int[] beforeAdd = Class_HeroProperty.GetCheatsAddPro(heroId, skillType, nowLv);
        int[] afterAdd = Class_HeroProperty.GetCheatsAddPro(heroId, skillType, nextLv);
        string bef = string.Empty;
        string aft = string.Empty;
        //增加属性
        for (int i = 0; i < afterAdd.Length; i++)
        {
            if(afterAdd[i] == 0)
            {
                continue;
            }
            string enumName = ((CData_Hero_Element.emAttr)i).ToString();
            string beforeText = string.Empty;
            string afterText = string.Empty;
            // The four light/dark hurt attributes are stored in tenths of a percent and printed
            // with two decimals. For example, 125 prints as "12.50%".
            if (enumName == CData_Hero_Element.emAttr.EA_LightHurtAdd.ToString()
                || enumName == CData_Hero_Element.emAttr.EA_DarkHurtAdd.ToString()
                || enumName == CData_Hero_Element.emAttr.EA_LightHurtSub.ToString()
                || enumName == CData_Hero_Element.emAttr.EA_DarkHurtSub.ToString())
            {
                beforeText = string.Format("{0:N2}", (beforeAdd[i] / 10f)) + "%";
                afterText = string.Format("{0:N2}", (afterAdd[i] / 10f)) + "%";
            }
            else
            {
                beforeText = beforeAdd[i].ToString();
                afterText = afterAdd[i].ToString();
            }
            enumName = enumName.Replace("EA_", "");
            CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex(enumName);
            // A missing display name ends this method here, so the property labels and cost rows
            // below keep their previous text.
            if (value.GetError())
            {
                return;
            }
            aft += (string.IsNullOrEmpty(aft) ? "" : "\n") + value.m_Name + "+" + afterText;
            bef += (string.IsNullOrEmpty(bef) ? "" : "\n") + value.m_Name + "+" + beforeText;
        }
        m_UIInfo.m_Label_NowAddProp.text = bef;
        m_UIInfo.m_Label_NextAddProp.text = aft;

        // Costs are shown only when the skill can be levelled. Each cost is base + (nextLv / 10) *
        // add with integer division, so it rises every ten levels. For example, a base of 100 and
        // an add of 50 cost 100 for levels 1..9 and 150 for levels 10..19.
        if (beLvUp)
        {
            int money = 51;
            m_UIInfo.m_Sprite_TMoneyIcon.spriteName = CTools.Instance().ChangeMoneyIcon(money);
            int needNum = hCell.m_Money + nextLv / 10 * hCell.m_MoneyAdd;
            int haveNum = StaticMethod.GetMoneyNumById(money);
            RefreshItemNumColor(m_UIInfo.m_Label_TCostM, haveNum, needNum);
            m_UIInfo.m_Label_TCostM.text = needNum.ToString();
            RefreshItemIcon(m_UIInfo.m_Sprite_TItemIcon1, hCell.m_SkillItemID);
            needNum = hCell.m_SkillItemNum + nextLv / 10 * hCell.m_SkillItemNumAdd;
            haveNum = StaticMethod.GetItemNumInBag(hCell.m_SkillItemID);
            RefreshItemNumColor(m_UIInfo.m_Label_TCost1, haveNum, needNum);
            m_UIInfo.m_Label_TCost1.text = needNum.ToString();
            RefreshItemIcon(m_UIInfo.m_Sprite_TItemIcon2, hCell.m_SkillItemID2);
            needNum = hCell.m_SkillItemNum2 + nextLv / 10 * hCell.m_SkillItemNumAdd2;
            haveNum = StaticMethod.GetNum_ItemOrMoney(hCell.m_SkillItemID2);
            RefreshItemNumColor(m_UIInfo.m_Label_TCost2, haveNum, needNum);
            m_UIInfo.m_Label_TCost2.text = needNum.ToString();
        }
        else
        {
            // A missing oder level takes priority and flashes the lock effect. Otherwise the
            // prerequisite's required level is shown.
            if (!beReachOderLv)
            {
                m_UIInfo.m_Label_LockedOder.gameObject.SetActive(true);
                RefreshClosedEffect();
            }
            else 
            {
                m_UIInfo.m_Label_LockedReSkill.gameObject.SetActive(true);
                string des = string.Empty;
                CData_AttributeName_Element path = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroCheats005");
                if (!path.GetError())
                {
                    des = string.Format(path.m_Name, hCell.m_BeforeSkilllv);
                }
                m_UIInfo.m_Label_LockedReSkill.text = des;
            }
        }
    }

    //检测取消
    private void OnBtnClickCheckCancal(GameObject go)
    { 
        if(!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(_heroId))
        {
            return;
        }
        _curSkillType = 0;
        CheatsInfo[] cheatInfo = _cheatsPosInfo[_curGroup].m_cheatsInfo;
        for (int i = 0; i < cheatInfo.Length; i++)
        {
            if (cheatInfo[i].m_Sprite_CheatsIcon.gameObject == go)
            {
                _curSkillType = i + 1;
                break;
            }
        }
        if (_curSkillType <= 0)
        {
            return;
        }
        List<byte> skillLvList = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_vecCheatSkill;
        if (_curSkillType <= 0 || _curSkillType > skillLvList.Count)
        {
            return;
        }
        if (skillLvList[_curSkillType - 1] <= 0)
        {
            return;
        }
        InitCancelSkill(_heroId, _curSkillType);
        _curCheatsState = CheatsIconState.CheckCancel;
        RefreshAllCheats(_heroId);
        ShowReturnText(false);
        RefreshReturnSkillInfo(_curSkillType);
    }
    //检测技能取消
    private void OnBtnClickCancalCheck(GameObject go)
    {
        int skillType = 0;
        CheatsInfo[] cheatInfo = _cheatsPosInfo[_curGroup].m_cheatsInfo;
        for (int i = 0; i < cheatInfo.Length; i++)
        {
            if (cheatInfo[i].m_Sprite_CheatsIcon.gameObject == go)
            {
                skillType = i + 1;
                break;
            }
        }
        if (_curSkillType <= 0 || _curSkillType != skillType)
        {
            return;
        }
        CancelCheakRefresh();
    }

    /// <summary>
    /// Drops the pending reset set and returns to ShowCancel, so no icon stays highlighted as about
    /// to be cleared.
    /// </summary>
    private void CancelCheakRefresh()
    {
        _cancelSkill.Clear();
        _curCheatsState = CheatsIconState.ShowCancel;
        RefreshAllCheats(_heroId);
        ShowReturnText(true);
    }

    //显示马克龙条目信息
    private void ShowOderInfo(int heroId, int oderLv)
    {
        if (!m_UIInfo.m_GameObject_OderPos.activeSelf)
        {
            m_UIInfo.m_GameObject_OderPos.SetActive(true);
        }
        Dictionary<int, CData_HeroCheatsOder_Element> dic = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroId(heroId);
        int nextLv = Mathf.Clamp(oderLv + 1, 0, dic.Count);
        bool beFull = (nextLv == oderLv);
        CData_HeroCheatsOder_Element now = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, oderLv);
        CData_HeroCheatsOder_Element next = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, nextLv);

        m_UIInfo.m_Lable_OderNowTipsLvNum.text = oderLv.ToString();
        m_UIInfo.m_Lable_OderNextTipsLvNum.text = nextLv.ToString();

        int money = 51;
        m_UIInfo.m_Sprite_TMoneyIcon.spriteName = CTools.Instance().ChangeMoneyIcon(money);
        int haveNum = StaticMethod.GetMoneyNumById(money);
        // The cost shown is the price of reaching the next level, taken from the next level's row.
        // Each count turns red when the player holds less than needed.
        RefreshItemNumColor(m_UIInfo.m_Label_OderTCostM, haveNum, next.m_Money);
        m_UIInfo.m_Label_OderTCostM.text = next.m_Money.ToString();
        RefreshItemIcon(m_UIInfo.m_Sprite_OderTItemIcon1, next.m_OderItemID);
        haveNum = StaticMethod.GetItemNumInBag(next.m_OderItemID);
        RefreshItemNumColor(m_UIInfo.m_Label_OderTCost1, haveNum, next.m_OderItemNum);
        m_UIInfo.m_Label_OderTCost1.text = next.m_OderItemNum.ToString();
        RefreshItemIcon(m_UIInfo.m_Sprite_OderTItemIcon2, next.m_OderItemID2);
        haveNum = StaticMethod.GetNum_ItemOrMoney(next.m_OderItemID2);
        RefreshItemNumColor(m_UIInfo.m_Label_OderTCost2, haveNum, next.m_OderItemNum2);
        m_UIInfo.m_Label_OderTCost2.text = next.m_OderItemNum2.ToString();
        m_UIInfo.m_Label_OderNowAddProp.text =GetOderProText(now);
        m_UIInfo.m_Label_OderNextAddProp.text = GetOderProText(next);
        if (m_UIInfo.m_Lable_OderNextTipsLvMax.gameObject.activeSelf != beFull)
        {
            m_UIInfo.m_Lable_OderNextTipsLvMax.gameObject.SetActive(beFull);
        }
        if (m_UIInfo.m_GameObject_OderNextAddProp.activeSelf == beFull)
        {
            m_UIInfo.m_GameObject_OderNextAddProp.SetActive(!beFull);
        }
        if (m_UIInfo.m_Label_OderTipsLvMax.gameObject.activeSelf != beFull)
        {
            m_UIInfo.m_Label_OderTipsLvMax.gameObject.SetActive(beFull);
        }
        int heroLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel;

        // The upgrade button is shown only when not at the cap and the hero level meets the next
        // row's m_NeedLv. Otherwise the required level is shown in its place.
        bool hadReLv = heroLv >= next.m_NeedLv;
        bool beLvUp = beFull ? false : hadReLv;

        if (!hadReLv)
        {
            CData_AttributeName_Element name = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroCheats027");
            string des = string.Empty;
            if (!name.GetError())
            {
                des = string.Format(name.m_Name, next.m_NeedLv);
            }
            m_UIInfo.m_Label_OderTipsLvUpLimit.text = des;
        }

        if (m_UIInfo.m_Label_OderTipsLvUpLimit.gameObject.activeSelf == hadReLv)
        {
            m_UIInfo.m_Label_OderTipsLvUpLimit.gameObject.SetActive(!hadReLv);
        }


        if (m_UIInfo.m_Label_OderTipsLvUp.gameObject.activeSelf != beLvUp)
        {
            m_UIInfo.m_Label_OderTipsLvUp.gameObject.SetActive(beLvUp);
        }
        m_UIInfo.m_Button_OderTipsLvUp.gameObject.SetActive(beLvUp);
    }

    //获取马克龙进度属性描述
    private string GetOderProText(CData_HeroCheatsOder_Element cfg)
    {
        string sb = string.Empty;
        for (int i = 0; i < cfg.m_EnumAttr.Length; i++)
        {
            if (cfg.m_EnumAttr[i] != 0)
            {
                string enumName = ((CData_HeroCheatsOder_Element.emAttr)i).ToString();
                string valueText = string.Empty;
                if (enumName == CData_Hero_Element.emAttr.EA_LightHurtAdd.ToString())
                {
                    enumName = "BothAtt";
                    valueText = string.Format("{0:N2}", (cfg.m_EnumAttr[i] / 10f)) + "%";
                }
                else if (enumName == CData_Hero_Element.emAttr.EA_LightHurtSub.ToString())
                {
                    enumName = "BothAttDef";
                    valueText = string.Format("{0:N2}", (cfg.m_EnumAttr[i] / 10f)) + "%";
                }
                else if (enumName == CData_Hero_Element.emAttr.EA_DarkHurtAdd.ToString()
                    || enumName == CData_Hero_Element.emAttr.EA_DarkHurtSub.ToString())
                {
                    continue;
                }
                else
                {
                    enumName = enumName.Replace("EA_", "");
                    valueText = cfg.m_EnumAttr[i].ToString();
                }
                CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex(enumName);
                if (value.GetError())
                {
                    return sb;
                }
                sb += (string.IsNullOrEmpty(sb) ? "" : "\n") + value.m_Name + "+" + valueText;
            }
        }
        return sb;
    }

    //关闭技能TIPS
    private void OnBtnClickClosedTips(GameObject go)
    {
        ShowTipOrNot(false);
    }
    //技能升级
    private void OnBtnClickSkillUp(GameObject go)
    {
        SendMsgUpCheats(_heroId, _curSkillType, CSMsgReqUpHeroCheat.EnumUpCheatType.eUpSkill);
    }

    #region 发送消息
    /// <summary>
    /// Packs hero id, skill type and upgrade kind into byte fields, so values above 255 wrap. For
    /// example, 300 becomes 44. Order upgrades send skill id 1 (see OnBtnClickOderUp).
    /// </summary>
    public void SendMsgUpCheats(int heroId, int skillType, CSMsgReqUpHeroCheat.EnumUpCheatType upType)
    {
        CSMsgReqUpHeroCheat srrq = new CSMsgReqUpHeroCheat();
        srrq.m_ucHeroID = (byte)(heroId);
        srrq.m_ucSkillID = (byte)skillType;
        srrq.m_ucUpType = (byte)upType;
        object[] param = new object[] { srrq };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_UP_HERO_CHEAT, param);
    }

    /// <summary>
    /// Handles the upgrade reply. On success it first writes the new level into the local hero data
    /// and recomputes hero properties, even when this page is closed, and it always refreshes the
    /// detail panel's red dots. UI work, tips and effects follow only when the page is open and the
    /// reply was a success.
    /// </summary>
    public void ReceiveMsgUpCheats(Packet pack)
    {
        CSMsgResUpHeroCheat cs = (CSMsgResUpHeroCheat)PackUtil.Unpack(typeof(CSMsgResUpHeroCheat), pack);
        if (cs.m_ucRes == (byte)CSMsgResUpHeroCheat.EnumUpHeroCheatRes.eUHCR_SUCCESS)
        {
            switch ((CSMsgReqUpHeroCheat.EnumUpCheatType)cs.m_ucIsSkill)
            {
                case CSMsgReqUpHeroCheat.EnumUpCheatType.eUpSkill:
                {
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(cs.m_ucHeroID))
                    {
                        List<byte> skillLvList = UnitySystemConf.SystemData.m_heroInfos[cs.m_ucHeroID].m_vecCheatSkill;
                        // The returned skill id is 1-based, and ids outside the hero's skill list
                        // are ignored.
                        if (cs.m_ucSkillID - 1 >= 0 && cs.m_ucSkillID - 1 < skillLvList.Count)
                        {    
                            skillLvList[cs.m_ucSkillID - 1] = cs.m_ucLevel;
                        }
                    }
                }
                    break;
                case CSMsgReqUpHeroCheat.EnumUpCheatType.eUpOrder:
                {
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(cs.m_ucHeroID))
                    {
                        UnitySystemConf.SystemData.m_heroInfos[cs.m_ucHeroID].m_ucCheatOrder = cs.m_ucLevel;
                    }
                }
                    break;
            }
            // Recomputing properties here lets the ability number drawn by RefreshView include the
            // new level.
            RefreshHeroPro(cs.m_ucHeroID);
        }

        UIHeroDetailInfo info = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        if (info.Actived)
        {
            info.RefreshRedCheats();
        }

        if (!m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }

        if (cs.m_ucRes != (byte)CSMsgResUpHeroCheat.EnumUpHeroCheatRes.eUHCR_SUCCESS)
        {
            return;
        }
        switch ((CSMsgReqUpHeroCheat.EnumUpCheatType)cs.m_ucIsSkill)
        {
            // The state goes back to None before the tip is redrawn. The old effect is destroyed
            // so the async callback can create a fresh one, since the callback refuses to create
            // one while another exists.
            case CSMsgReqUpHeroCheat.EnumUpCheatType.eUpSkill:
            {
                _curCheatsState = CheatsIconState.None;
                ShowSkillInfo(_heroId, _curSkillType);
                if (_effObjSkillUp != null)
                {
                    Object.Destroy(_effObjSkillUp);
                    _effObjSkillUp = null;
                }
                MusicPlayer.StartPlayMusic("lvupview", false, 1.0f, true);
                Game.ResourceManager.Instance.TryGetResObj(_effNameSkillUp, CreateEffectSkillUp, null, true, true, UFResUseType.UF_USE_TEMPORARY_RES);
            }
                break;
            case CSMsgReqUpHeroCheat.EnumUpCheatType.eUpOrder:
            {
                // The threshold labels hold the oder levels that mark bar segments. If the new
                // level equals any of them, the tip is closed instead of being redrawn at the new
                // level.
                bool beMax = false;
               for (int i = 0; i < _baseLv.Length; i++)
                {
                    int lv = 0;
                    int.TryParse(_baseLv[i].text, out lv);
                    if (lv != 0 && lv == cs.m_ucLevel)
                    {
                        beMax = true;
                        break;
                    }
                }
                if (beMax)
                {
                    ShowTipOrNot(false);
                }
                else
                {
                    ShowOderInfo(_heroId, cs.m_ucLevel);
                }
                if (_effObjOrderUp != null)
                {
                    Object.Destroy(_effObjOrderUp);
                    _effObjOrderUp = null;
                }
                MusicPlayer.StartPlayMusic("gunlvup", false, 1.0f, true);
                Game.ResourceManager.Instance.TryGetResObj(_effNameOrderUp, CreateEffectOrderUp, null, true, true, UFResUseType.UF_USE_TEMPORARY_RES);
            }
                break;
        }
        RefreshView();
    }

    /// <summary>
    /// Async callback for the skill level-up effect. It does nothing if loading failed, an effect
    /// already exists, or the page has closed in the meantime. Otherwise it places the effect on
    /// its anchor and raises its render order above the current-level label.
    /// </summary>
    private void CreateEffectSkillUp(UnityEngine.Object effectRes)
    {
        if ((effectRes == null) || (_effObjSkillUp != null))
        {
            return;
        }
        if (!m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }
        _effObjSkillUp = Object.Instantiate(effectRes) as GameObject;
        _effObjSkillUp.transform.parent = m_UIInfo.m_SkillLvUpEffectPos.transform;
        _effObjSkillUp.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(_effObjSkillUp, m_UIInfo.m_Lable_NowTipsLv);
    }

    /// <summary>
    /// Async callback for the oder level-up effect, with the same guards as the skill one. The
    /// anchor's scale is reset to one before parenting so the effect keeps its own scale, then the
    /// anchor is flipped on X, which mirrors the effect horizontally.
    /// </summary>
    private void CreateEffectOrderUp(UnityEngine.Object effectRes)
    {
        if ((effectRes == null) || (_effObjOrderUp != null))
        {
            return;
        }
        if (!m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }
        _effObjOrderUp = Object.Instantiate(effectRes) as GameObject;
        m_UIInfo.m_OderLvUpEffectPos.transform.localScale = Vector3.one;
        _effObjOrderUp.transform.parent = m_UIInfo.m_OderLvUpEffectPos.transform;
        _effObjOrderUp.transform.localPosition = Vector3.zero;
        m_UIInfo.m_OderLvUpEffectPos.transform.localScale = new Vector3(-1,1,1);
        ChangeRenderQueue.SetGoBeforeTarget(_effObjOrderUp, m_UIInfo.m_Sprite_OderTMoneyIcon);
    }

    //技能洗点
    public void SendMsgCancelCheats(int heroId, int skillId)
    {
        CSMsgReqCancelHeroCheat srrq = new CSMsgReqCancelHeroCheat();
        srrq.m_ucHeroID = (byte)(heroId);
        srrq.m_ucSkillID = (byte)skillId;
        object[] param = new object[] { srrq };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CANCEL_HERO_CHEAT, param);
    }

    /// <summary>
    /// Handles the reset reply. On success it rebuilds the reset set from the still-unchanged local
    /// levels and zeroes each skill in it, then recomputes properties. The page is then redrawn and
    /// put back into reset mode.
    /// </summary>
    public void ReceiveMsgCancelCheats(Packet pack)
    {
        CSMsgResCancelHeroCheat cs = (CSMsgResCancelHeroCheat)PackUtil.Unpack(typeof(CSMsgResCancelHeroCheat), pack);
        if (cs.m_ucRes == (byte)CSMsgResCancelHeroCheat.EnumCancelHeroCheatRes.eCHCR_SUCCESS)
        {
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(cs.m_ucHeroID))
            {
                List<byte> skillLvList = UnitySystemConf.SystemData.m_heroInfos[cs.m_ucHeroID].m_vecCheatSkill;
                if (cs.m_ucSkillID - 1 >= 0 && cs.m_ucSkillID - 1 <= skillLvList.Count)
                {
                    // The set must be built before zeroing, because GetProSkill only follows
                    // dependents whose level is above 0.
                    InitCancelSkill(cs.m_ucHeroID, cs.m_ucSkillID);
                    foreach (int skill in _cancelSkill)
                    {
                        skillLvList[skill-1] = 0;
                    }
                }
            }
            RefreshHeroPro(cs.m_ucHeroID);
        }
        UIHeroDetailInfo info = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        if (info.Actived)
        {
            info.RefreshRedCheats();
        }
        if (!m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }
        if (cs.m_ucRes != (byte)CSMsgResCancelHeroCheat.EnumCancelHeroCheatRes.eCHCR_SUCCESS)
        {
            return;
        }
        // RefreshView resets the state to None through RefreshCurPro, so OnBtnClickProToReturn
        // runs afterwards to switch back to reset mode and keep the player there.
        _curCheatsState = CheatsIconState.ShowCancel;
        RefreshView();
        OnBtnClickProToReturn(null);
    }
    #endregion

    #region 取消技能 计算技能列表

    /// <summary>
    /// Starts a new reset set rooted at skillType.
    /// </summary>
    private void InitCancelSkill(int heroId,int skillType)
    {
        _cancelSkill.Clear();
        GetProSkill(heroId, skillType);
    }

    /// <summary>
    /// Depth-first walk of the prerequisite tree. It adds skillType, then recurses into every
    /// config row whose m_BeforeSkill is skillType and whose current level is above 0. For example,
    /// if skill 2 needs 1 and skill 3 needs 2, and all three have levels, resetting 1 collects 1, 2
    /// and 3.
    /// </summary>
    private void GetProSkill(int heroId, int skillType)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return;
        }
        if (!_cancelSkill.Equals(skillType))
        {
            _cancelSkill.Add(skillType);
        }
        Dictionary<int, CData_HeroCheats_Element> dic = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        foreach (KeyValuePair<int, CData_HeroCheats_Element> ones in dic)
        {
            if(ones.Value.m_BeforeSkill == skillType)
            {
                int lv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_vecCheatSkill[ones.Key - 1];
                // A dependent at level 0 is skipped, and the loop goes on to the other dependents.
                if (lv <= 0)
                {
                    continue;
                }
                GetProSkill(heroId, ones.Key);
            }
        }
    }
    #endregion

    //技能洗点
    private void OnBtnClickSkillDown(GameObject go)
    {
        int skillId = 0;
        SendMsgCancelCheats(_heroId, skillId);
    }



    /// <summary>
    /// The upgrade request for the oder level reuses the skill upgrade message with kind eUpOrder.
    /// </summary>
    private void OnBtnClickOderUp(GameObject go)
    { 
        SendMsgUpCheats(_heroId, 1, CSMsgReqUpHeroCheat.EnumUpCheatType.eUpOrder);
    }

    //打开帮助
    private void OnBtnClickOpenHelp(GameObject go)
    { 
        Mgr.UI.Active(FrameID.FRAME_README,(int)READMETYPE.READMETYPE_HEROCHEATS,true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Shows or hides the detail panel's frame background and hero-select buttons.
    /// </summary>
    private void InitOtherShow(bool beShow)
    {
        UIHeroDetailInfo info = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        if (info.m_UIInfo.m_FrameBG.activeSelf != beShow)
        {
            info.m_UIInfo.m_FrameBG.SetActive(beShow);
        }
        if (info.m_UIInfo.m_SelHeroButtonPos.activeSelf != beShow)
        {
            info.m_UIInfo.m_SelHeroButtonPos.SetActive(beShow);
        }
    }

    //资源
    private void ShowCurResource(int heroId)
    {
        Dictionary<int, CData_HeroCheats_Element> dic = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        CData_HeroCheats_Element first = new CData_HeroCheats_Element();
        foreach (KeyValuePair<int, CData_HeroCheats_Element> ones in dic)
        {
            first = ones.Value;
            break;
        }
        if (first.GetError())
        {
            return;
        }
        RefreshItemIcon(m_UIInfo.m_Sprite_ItemIcon, first.m_SkillItemID);
        int ownedNum = StaticMethod.GetItemNumInBag(first.m_SkillItemID);
        string powerNeed = decimal.Parse(ownedNum.ToString()).ToString("n0");
        m_UIInfo.m_Label_Cheatsnum.text = powerNeed;
        RefreshItemIcon(m_UIInfo.m_Sprite_LiftHeroIcon, first.m_SkillItemID2);
        ownedNum = StaticMethod.GetNum_ItemOrMoney(first.m_SkillItemID2);
        powerNeed = decimal.Parse(ownedNum.ToString()).ToString("n0");
        m_UIInfo.m_Label_Liftnum.text = powerNeed;
    }

    /// <summary>
    /// Count label colouring: red when the player holds less than needed, white otherwise.
    /// </summary>
    private void RefreshItemNumColor(UILabel label, int haveNum, int needNum)
    {
        var itemNumColor = UnityEngine.Color.white;
        if (haveNum < needNum)
        {
            itemNumColor = UnityEngine.Color.red;
        }
        label.color = itemNumColor;
    }

    /// <summary>
    /// Places an item icon under parent. It reuses a child named "Item" if present, or takes one
    /// from the prefab pool and names it so later calls find it. Clicking it opens the item's
    /// source info, and the handler is replaced on each call so it always uses the latest itemId.
    /// </summary>
    private void RefreshItemIcon(GameObject parent, int itemId)
    {
        string objName = "Item";
        Transform tran = parent.transform.FindChild(objName);
        if (tran == null)
        {
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, parent);
            if (go == null)
            {
                return;
            }
            go.name = objName;
            tran = go.transform;
        }
        UIEquipPro pro = tran.GetComponent<UIEquipPro>();
        if (pro == null)
        {
            pro = tran.gameObject.AddComponent<UIEquipPro>();
        }
        pro.SetItemPro(itemId);
        UIEventListener.Get(tran.gameObject).onClick = delegate(GameObject go)
        {
            Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO).ShowItemSourceByID(itemId);
        };
    }

    /// <summary>
    /// Shows only the current layout, resets every line in all layouts to the default colour, then
    /// redraws each configured skill. Lines for levelled skills are recoloured during that redraw,
    /// so the reset must come first.
    /// </summary>
    private void RefreshAllCheats(int heroId)
    {
        Dictionary<int, CData_HeroCheats_Element> dic = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        for (int i = 0; i < _cheatsPosInfo.Length; i++)
        {
            GameObject go = _cheatsPosInfo[i].m_group;
            bool beShow = i == _curGroup;
            if (go.activeSelf != beShow)
            {
                go.SetActive(beShow);
            }
            foreach (UISprite line in _cheatsPosInfo[i].m_line)
            {
                line.color = newLineColor;
            }
        }
        foreach (KeyValuePair<int, CData_HeroCheats_Element> ones in dic)
        {
            RefreshCheatsInfo(heroId, ones.Key);
        }
    }

    /// <summary>
    /// Draws one icon: picture, "level/limit" text, a lit connecting line when levelled,
    /// black-and-overlay when locked or unlearned, and the state-specific handler and highlight.
    /// </summary>
    private void RefreshCheatsInfo(int heroId, int skillType)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(_heroId))
        {
            return;
        }
        CData_HeroCheats_Element hCell = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, skillType);
        if (hCell.GetError())
        {
            return;
        }
        List<byte> skillLvList = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_vecCheatSkill;
        int index = skillType - 1;
        if (index < 0 || index >= skillLvList.Count)
        {
            return;
        }
        int nowLv = (int)skillLvList[index];

        // The icon is found by the skill's own hero type and its 1-based skill type.
        int heroIndex = hCell.m_HeroType - 1;
        CheatsInfo icon = _cheatsPosInfo[heroIndex].m_cheatsInfo[skillType-1];
        icon.m_Sprite_CheatsIcon.spriteName = hCell.m_SkillPicture;
        icon.m_Label_textlv1.text = nowLv+"/" + hCell.m_SkillLvLimited;

        int oderLv = UnitySystemConf.SystemData.m_heroInfos[_heroId].m_ucCheatOrder;
        int beforeLv = 0;
        if (hCell.m_BeforeSkill -1  >= 0 && hCell.m_BeforeSkill - 1 < skillLvList.Count)
        {
            beforeLv = (int)skillLvList[hCell.m_BeforeSkill - 1];
        }
        bool beActive = false;
        // Same unlock rule as ShowSkillInfo: the oder level must reach m_CheatsOderLv, and, when a
        // prerequisite exists, that skill must reach m_BeforeSkilllv.
        if (oderLv >= hCell.m_CheatsOderLv)
        {
            beActive = true;
            if (hCell.m_BeforeSkill != 0)
            {
                beActive = beforeLv >= hCell.m_BeforeSkilllv;
            }
        }
        UISprite[] line;
        // m_ProgressId is the 1-based line leading to this skill. It is lit only once the skill
        // has a level, and 0 or an out-of-range id lights nothing.
        if (hCell.m_ProgressId != 0 && nowLv > 0)
        {
            line = _cheatsPosInfo[heroIndex].m_line;
            if (hCell.m_ProgressId > 0 && hCell.m_ProgressId - 1 < line.Length)
            {
                line[hCell.m_ProgressId - 1].color = orgLineColor;
            }
        }

        // An icon looks "before" (black with overlay) when it is locked or has no level, and only
        // unlocked skills with a level are drawn in white.
        bool beBefore = (beActive && nowLv == 0) || !beActive;
        Color newColor = beBefore ? Color.black : Color.white;
        icon.m_Sprite_CheatsIcon.color = newColor;
        icon.m_Sprite_CheatsIconFram.color = newColor;

        if (icon.m_Sprite_BeforeIcon.gameObject.activeSelf != beBefore)
        {
            icon.m_Sprite_BeforeIcon.gameObject.SetActive(beBefore);
        }
        // All three highlights default to off, so each state turns on only its own marker and the
        // checks below clear the rest.
        bool needShowBg = false;
        bool needShowWhite = false;
        bool needWhiteReset = false;
        int needMoneyNum = 0;
        int haveMoneyNum = 0;
        int needItemNum1 = 0;
        int needItemNum2 = 0;
        int haveItemNum1 = 0;
        int haveItemNum2 = 0;
        switch((CheatsIconState)_curCheatsState)
        {
            case CheatsIconState.None:
                UIEventListener.Get(icon.m_Sprite_CheatsIcon.gameObject).onClick = OnBtnClickShowInfo;
                // In the normal state the background marks a skill that is unlocked, not maxed,
                // and affordable at the next level's cost. The cost is computed the same way as in
                // ShowSkillInfo.
                needShowBg = beActive &&!(nowLv == hCell.m_SkillLvLimited);
                if (needShowBg)
                {
                    int nextLv = Mathf.Clamp(nowLv+1,0,hCell.m_SkillLvLimited);
                    int money = 51;
                    haveMoneyNum = StaticMethod.GetMoneyNumById(money);
                    needMoneyNum = hCell.m_Money + nextLv / 10 * hCell.m_MoneyAdd;
                    haveItemNum1 = StaticMethod.GetItemNumInBag(hCell.m_SkillItemID);
                    needItemNum1 = hCell.m_SkillItemNum + nextLv / 10 * hCell.m_SkillItemNumAdd;
                    haveItemNum2 = StaticMethod.GetNum_ItemOrMoney(hCell.m_SkillItemID2);
                    needItemNum2 = hCell.m_SkillItemNum2 + nextLv / 10 * hCell.m_SkillItemNumAdd2;
                    needShowBg = haveMoneyNum >= needMoneyNum
                        && haveItemNum1 >= needItemNum1
                        && !(haveItemNum2 < needItemNum2); 
                }
                break;
            case CheatsIconState.ShowCancel:
                UIEventListener.Get(icon.m_Sprite_CheatsIcon.gameObject).onClick = OnBtnClickCheckCancal;
                // In reset mode every skill with a level is marked as resettable.
                needWhiteReset = nowLv > 0;
                break;
            case CheatsIconState.CheckCancel:
                UIEventListener.Get(icon.m_Sprite_CheatsIcon.gameObject).onClick = OnBtnClickCancalCheck;
                // While previewing a reset, every skill in the reset set is highlighted.
                foreach (int skillid0 in _cancelSkill)
                {
                    if (skillid0 == skillType)
                    {
                        needShowWhite = true;
                        break;
                    }
                }
                break;
        }
        if (icon.m_Sprite_LvDownEffext.gameObject.activeSelf != needShowWhite)
        {
            icon.m_Sprite_LvDownEffext.gameObject.SetActive(needShowWhite);
        }
        if (icon.m_Sprite_SkillResetIcon.gameObject.activeSelf != needWhiteReset)
        {
            icon.m_Sprite_SkillResetIcon.gameObject.SetActive(needWhiteReset);
        }
        if (icon.m_Background_case.gameObject.activeSelf != needShowBg)
        {
            icon.m_Background_case.gameObject.SetActive(needShowBg);
        }
    }

    /// <summary>
    /// Fills the hero block: name, level, head, and the cheat property summary. The main hero shows
    /// the player's name and level instead of the hero table values.
    /// </summary>
    private void RefreshCurPro(int heroId)
    {
        CData_Hero_Element rowData = CData_Hero.GetInstance().GetValue_ByID(heroId);
        string name = rowData.m_Name;
        int lv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel;
        bool mainHero = heroId == Data_HeroProperty.MainHeroID;
        if (mainHero)
        {
            name = UnitySystemConf.SystemData.m_strName;
            lv = UnitySystemConf.SystemData.m_ucLevel;
        }
        m_UIInfo.m_Label_CHName.text = name;
        m_UIInfo.m_Label_CHlevelNum.text = lv.ToString();

        // The head is created once and reused on later refreshes.
        if (_heroHead == null)
        {
            GameObject head =UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2,m_UIInfo.m_CHeroIconPos);
            _heroHead = head.GetComponent<UIherohead>();
            if (_heroHead == null)
            {
                _heroHead = head.AddComponent<UIherohead>();
            }
        }
        _heroHead.SetHeroHead(heroId, 0, false, false, false);

        // Also sets the state to None and redraws all icons.
        ShowLeftDes(true);
        RefreshCurAddPro(heroId);
    }

    /// <summary>
    /// Switches the left area between the property summary (true) and reset mode (false). The first
    /// also sets the state to None and the second to ShowCancel, rebinds the bottom button to
    /// toggle the other way, and redraws the icons in the new state.
    /// </summary>
    private void ShowLeftDes(bool bePro)
    { 
        if(m_UIInfo.m_GameObject_SkillReturn.activeSelf == bePro)
        {
            m_UIInfo.m_GameObject_SkillReturn.SetActive(!bePro);
        }
        if (m_UIInfo.m_GameObject_CheatsHeroDes.activeSelf != bePro)
        {
            m_UIInfo.m_GameObject_CheatsHeroDes.SetActive(bePro);
        }
        if (bePro)
        {
            UIEventListener.Get(m_UIInfo.m_Button_SkillReturnBottom).onClick = OnBtnClickProToReturn;
            _curCheatsState = CheatsIconState.None;
        }
        else
        {
            UIEventListener.Get(m_UIInfo.m_Button_SkillReturnBottom).onClick = OnBtnClickReturnToPro;
            ShowReturnText(true);
            ShowReturnTipOrNot(false);
            _curCheatsState = CheatsIconState.ShowCancel;
        }
        if (m_UIInfo.m_Label_SkillResetBottom.gameObject.activeSelf != bePro)
        {
            m_UIInfo.m_Label_SkillResetBottom.gameObject.SetActive(bePro);
        }
        if (m_UIInfo.m_Label_ReturnCheatsBottom.gameObject.activeSelf == bePro)
        {
            m_UIInfo.m_Label_ReturnCheatsBottom.gameObject.SetActive(!bePro);
        }
        RefreshAllCheats(_heroId);
    }

    private void ShowReturnText(bool beBefore)
    {
        if(!m_UIInfo.m_GameObject_SkillReturn.activeSelf)
        {
            m_UIInfo.m_GameObject_SkillReturn.SetActive(true);
        }
    }

    /// <summary>
    /// Enters reset mode. It is also called directly after a successful reset.
    /// </summary>
    private void OnBtnClickProToReturn(GameObject go)
    {
        ShowLeftDes(false);
    }

    private void OnBtnClickReturnToPro(GameObject go)
    {
        ShowLeftDes(true);
    }

    /// <summary>
    /// Confirms the previewed reset for the selected skill.
    /// </summary>
    private void OnBtnClickSendMsgReturn(GameObject go)
    {
        SendMsgCancelCheats(_heroId, _curSkillType);
    }

    /// <summary>
    /// Shows the hero's final ability and a summary of all cheat property gains. Only attributes
    /// also defined in the cheats attribute enum are listed. Light-hurt add is shown as "BothAtt"
    /// and dark-hurt add is skipped, while both hurt-sub values are listed separately. Hurt values
    /// are tenths of a percent, and an attribute with no display name is skipped rather than ending
    /// the list.
    /// </summary>
    private void RefreshCurAddPro(int heroId)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return;
        }
        Class_HeroProperty pro = Data_HeroProperty.GetData().m_Data[heroId];
        m_UIInfo.m_Label_CHAbilityNum.text = pro.GetFinalAbility().ToString();

        int[] proArr = Class_HeroProperty.GetCheatsAllPro(UnitySystemConf.SystemData.m_heroInfos[heroId]);
        string des = string.Empty;
        for (int i = 0; i < proArr.Length; i++)
        {
            if(proArr[i] ==0)
            {
                continue;
            }
            string enumName = ((CData_Hero_Element.emAttr)i).ToString();
            // The name match between the two enums is by string, so an attribute counts only if
            // its name exists in the cheats enum.
            if(!System.Enum.IsDefined(typeof(CData_HeroCheats_Element.emAttr), enumName))
            {
                continue;
            }
            string valueText = string.Empty;
            if(enumName ==CData_Hero_Element.emAttr.EA_LightHurtAdd.ToString())
            {             
                valueText = string.Format("{0:N2}", (proArr[i] / 10f)) + "%";
                enumName = "BothAtt";
            }
            else if (enumName == CData_Hero_Element.emAttr.EA_LightHurtSub.ToString()
                || enumName == CData_Hero_Element.emAttr.EA_DarkHurtSub.ToString())
            {
                valueText = string.Format("{0:N2}", (proArr[i] / 10f)) + "%";
                enumName = enumName.Replace("EA_", "");
            }
            else if (enumName == CData_Hero_Element.emAttr.EA_DarkHurtAdd.ToString())
            {
                continue;
            }
            else
            {
                valueText = proArr[i].ToString();
                enumName = enumName.Replace("EA_", "");
            }
            CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex(enumName);
            if (value.GetError())
            {
                continue;
            }
            des += (string.IsNullOrEmpty(des) ? "" : "\n") + value.m_Name + "+" + valueText;
        }
        m_UIInfo.m_Label_CheatsAllProp.text = des;
    }

    /// <summary>
    /// Copies up to seven thresholds from "HeroCheatsOderLv" into the labels, and any extra entries
    /// are ignored. It also loads the quality and level limits that RefreshOderBar uses to open
    /// oder levelling.
    /// </summary>
    private void InitOderLv()
    {
        CData_ParameterConfig_Element par = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOderLv");
        if (par.GetError())
        {
            return;
        }
        string[] strArr = par.m_Value.Split(new string[1] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < strArr.Length; i++)
        {
            if (i >= _baseLv.Length)
            {
                break;
            }
            _baseLv[i].text = strArr[i];
        }

        CData_ParameterConfig_Element par1 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOpen");
        if (!par1.GetError())
        {
            int.TryParse(par1.m_Value, out _openQuaLv);
        }

        par1 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsLv");
        if (!par1.GetError())
        {
            int.TryParse(par1.m_Value, out _openPlayerLv);
        }
    }

    /// <summary>
    /// Recomputes cached hero properties for the cheats part. It runs before any UI redraw so the
    /// ability shown is current.
    /// </summary>
    private void RefreshHeroPro(int heroId)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return;
        }
        Data_HeroProperty.GetData().m_Data[heroId].RefreshData(Class_HeroProperty.Enum_RefreshType.Cheats, 0);
    }

    /// <summary>
    /// Scrolls both scroll views back to their start each time the page opens.
    /// </summary>
    private void InitPos()
    {
        UIScrollView drag1 = m_UIInfo.m_GameObject_CheatsScroll.GetComponent<UIScrollView>();
        if (drag1 != null)
        {
            drag1.ResetPosition();
        }
        UIScrollView drag2 = m_UIInfo.m_GameObject_LScrollPanel.GetComponent<UIScrollView>();
        if (drag2 != null)
        {
            drag2.ResetPosition();
        }
    }

    //切换英雄
    private void OpenLastHero(GameObject go)
    {
        UIHeroDetailInfo info = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        info.OpenLastHero(null);
    }

    private void OpenNextHero(GameObject go)
    {
        UIHeroDetailInfo info = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        info.OpenNextHero(null);
    }

    //返还
    private void OnBtnClickClosedReturnTip(GameObject go)
    {
        ShowReturnTipOrNot(false);
        CancelCheakRefresh();
    }

    private void ShowReturnTipOrNot(bool beShow)
    {
        if (m_UIInfo.m_GameObject_ReturnStuffTips.activeSelf != beShow)
        {
            m_UIInfo.m_GameObject_ReturnStuffTips.SetActive(beShow);
        }
    }

    /// <summary>
    /// Opens the refund preview for resetting skillType. It lists each item from GetReturnItemNum
    /// in a pooled row, with new rows placed 60 units apart going down, and hides unused rows. The
    /// cost is "HeroCheatsResetCost" times the number of skills in the set; for example, 100 with
    /// three skills shows 300.
    /// </summary>
    private void RefreshReturnSkillInfo(int skillType)
    {
        ShowReturnTipOrNot(true);
        Dictionary<int, int> itemOne = GetReturnItemNum(_heroId, skillType);
        int i = 0;
        foreach (KeyValuePair<int, int> ones in itemOne)
        {
            if (i >= _returnItem.Count)
            {
                GameObject go = Object.Instantiate( m_UIInfo.m_GameObject_ReturnStuffPos) as GameObject;
                go.transform.parent = m_UIInfo.m_GameObject_ReturnStuffPos.transform.parent;
                go.transform.localPosition = new Vector3(0,i*-60,0);
                go.transform.localScale = Vector3.one;
                _returnItem.Add(go);
            }
            ReturnItem ren = _returnItem[i].GetComponent<ReturnItem>();

            // Entries with id 51 use the money icon sprite, and all other ids use a pooled item
            // icon.
            bool beMoney = ones.Key == 51;
            if (beMoney)
            {
                ren.m_Sprite_ReturnStuffIcon.spriteName = CTools.Instance().ChangeMoneyIcon(ones.Key);
            }
            else
            {
                RefreshItemIcon(ren.m_GameObject_ResetItemPos, ones.Key);
            }
            string TipsNum = string.Empty;
            CData_Item_Element cell = CData_Item.GetInstance().GetValue_ByItemID(ones.Key);
            if (!cell.GetError())
            {
                TipsNum = cell.m_ItemName + "+" + ones.Value;
            }
            ren.m_Label_ReturnStuff.text = TipsNum;
            if (ren.m_Sprite_ReturnStuffIcon.gameObject.activeSelf != beMoney)
            {
                ren.m_Sprite_ReturnStuffIcon.gameObject.SetActive(beMoney);
            }
            if (ren.m_GameObject_ResetItemPos.activeSelf == beMoney)
            {
                ren.m_GameObject_ResetItemPos.SetActive(!beMoney);
            }
            if (!_returnItem[i].activeSelf)
            {
                _returnItem[i].SetActive(true);
            }
            i++;
        }
        for (int j = i; j < _returnItem.Count; j++)
        {
            if (_returnItem[j].activeSelf)
            {
                _returnItem[j].SetActive(false);
            }
        }
        int needItemPrice = 0;
        CData_ParameterConfig_Element config = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsResetCost");
        if (!config.GetError())
        {
            int.TryParse(config.m_Value, out needItemPrice);
        }
        // _cancelSkill has just been rebuilt by GetReturnItemNum, so the count matches the listed
        // refund.
        needItemPrice *= _cancelSkill.Count;
        m_UIInfo.m_Label_SRCostZNumTips.text =needItemPrice.ToString();
    }

    /// <summary>
    /// Sums, per item id, what all levels of every skill in the reset set cost. Money (id 51) and
    /// the two skill items are summed separately, and equal ids from different skills are merged
    /// into one entry.
    /// </summary>
    private Dictionary<int, int> GetReturnItemNum(int heroId,int skillType)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        if(!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
        {
            return dic;
        }
        List<byte> skillLvList = UnitySystemConf.SystemData.m_heroInfos[heroId].m_vecCheatSkill;
        InitCancelSkill(heroId, skillType);
        for (int i = 0; i < _cancelSkill.Count; i++)
        {
            int skill = _cancelSkill[i];
            int index = skill - 1;
            CData_HeroCheats_Element hCell = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, _cancelSkill[i]);
            if (!hCell.GetError())
            {
                int nowLv = 0;
                if (index >= 0 && index < skillLvList.Count)
                {
                    nowLv = skillLvList[index];
                }
                int money = 51;
                
                int needMoneyNum = GetNumAddUp(nowLv, hCell.m_Money, hCell.m_MoneyAdd);
                if (dic.ContainsKey(money))
                {
                    dic[money] += needMoneyNum;
                }
                else
                {
                    dic.Add(money, needMoneyNum);
                }
                money = hCell.m_SkillItemID;
                needMoneyNum = GetNumAddUp(nowLv, hCell.m_SkillItemNum, hCell.m_SkillItemNumAdd);
                if (dic.ContainsKey(money))
                {
                    dic[money] += needMoneyNum;
                }
                else
                {
                    dic.Add(money, needMoneyNum);
                }
                money = hCell.m_SkillItemID2;
                needMoneyNum = GetNumAddUp(nowLv, hCell.m_SkillItemNum2, hCell.m_SkillItemNumAdd2);
                if (dic.ContainsKey(money))
                {
                    dic[money] += needMoneyNum;
                }
                else
                {
                    dic.Add(money, needMoneyNum);
                }
            }
        }
        return dic;
    }

    /// <summary>
    /// Total cost of levels 1..lv when level i costs baseVal + (i / 10) * addVal with integer
    /// division, matching the per-level cost used for upgrades. For example, lv 12, base 100, add
    /// 50 gives 9*100 + 3*150 = 1350. When lv is 0 or less, it returns 0.
    /// </summary>
    private int GetNumAddUp(int lv,int baseVal,int addVal)
    {
        int total = 0;
        for (int i = 1; i <= lv; i++)
        {
            int val = baseVal + i / 10 * addVal;
            total += val;
        }
        return total;
    }

    /// <summary>
    /// References to the parts of one skill icon, set on the template in InitView and read from
    /// each clone.
    /// </summary>
    private class CheatsInfo:MonoBehaviour
    {
        public GameObject m_UI_CheatsSkillIcon;
        public UISprite m_Background_case;
        public UILabel m_Label_textlv1;
        public GameObject m_GameObject_POS;
        public UISprite m_Sprite_up;
        public UISprite m_Sprite_CheatsIcon;
        public UISprite m_Sprite_LvDownEffext;
        public UISprite m_Sprite_SkillResetIcon;
        public UISprite m_Sprite_BeforeIcon;
        public UISprite m_Sprite_CheatsIconFram;
    }

    /// <summary>
    /// References to the parts of one refund row, set on the template in InitView.
    /// </summary>
    private class ReturnItem:MonoBehaviour
    {
        public UILabel m_Label_ReturnStuff;
        public UISprite m_Sprite_ReturnStuffIcon;
        public GameObject m_GameObject_ResetItemPos;
    }
    /// <summary>
    /// One tree layout: its root object, 18 icon positions, its connecting lines, and the icons
    /// cloned into those positions.
    /// </summary>
    private class CheatsPosInfo
    {
        public GameObject m_group;
        public Transform[] m_pos;
        public UISprite[] m_line;
        public CheatsInfo[] m_cheatsInfo;
    }

    /// <summary>
    /// Icon interaction mode. None: clicks open level-up tips. ShowCancel: levelled skills are
    /// marked and a click previews a reset. CheckCancel: the reset set is highlighted and clicking
    /// the same skill again leaves the preview.
    /// </summary>
    private enum CheatsIconState
    { 
        None = 0,
        ShowCancel = 1,
        CheckCancel = 2
    }


    /// <summary>
    /// Timer added to the lock effect by ShowOrNotClosedEffect. After showTime seconds it asks the
    /// page to hide the effect, which also removes this component.
    /// </summary>
    public class ClosedObj : MonoBehaviour
    {
        /// <summary>
        /// Seconds the lock effect stays visible.
        /// </summary>
        private float showTime = 3;
        private void Start()
        {
            StartCoroutine(Closed());
        }

        /// <summary>
        /// Looks up the page by frame id instead of holding a reference, so it works with whichever
        /// instance the UI manager keeps.
        /// </summary>
        private IEnumerator Closed()
        {
            yield return new WaitForSeconds(showTime);
            CHeroCheats cheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
            cheats.ShowOrNotClosedEffect(false);
            Destroy(this);
        }

        private void Update()
        {

        }
    }
}
