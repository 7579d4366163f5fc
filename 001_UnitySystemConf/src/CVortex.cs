/*
 * Runs a full-screen panel for the vortex stage mode. It fetches the player's progress from the
 * server, groups the vortex-difficulty stage configs by world, and draws one world ("flag") at a
 * time on one of twelve prebuilt node layouts. The data path is Active → SendMsgGetPassData →
 * ReceiveMsgPassData → RefreshView → ChangeFlag. ChangeFlag picks the layout, creates or reparents
 * the point widgets, refreshes each node's stars, line and boss head, places the hero model and
 * computes the star-box states. Left/right buttons and horizontal drags slide between worlds with
 * tweens, and the outgoing widgets wait in _uiPointCache until the tween ends. The buy dialog and
 * the attempt counter both read _vortexData, which local handlers patch between server refreshes.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;
using ResMgr;

class CVortex : UIBasePanel
{
    #region 界面变量
    /// <summary>
    /// Looked up from FrameObj in InitView. Several receivers check it for null so they skip
    /// drawing when a reply arrives before the view exists.
    /// </summary>
    public UI_VortexUI m_UIInfo;
    /// <summary>
    /// Three reward box buttons; slot i matches _rewardCfg[i], _boxState[i] and _uiStarNum[i].
    /// </summary>
    public GameObject[] m_uiStarBox;
    /// <summary>
    /// One node layout: a parent object, ten anchor transforms and nine connecting line sprites.
    /// Anchor k holds the widget for stage index k + 1, and RefreshPointInfo maps stage index s to
    /// line s - 2, so stage 1 has no incoming line.
    /// </summary>
    private class PointGroup
    {
        public GameObject m_GroupParent;
        public Transform[] m_PointPos;
        public UISprite[] m_Lines;
    }

    /// <summary>
    /// Point widgets of the world on screen, keyed by the 1-based stage index (m_index) and filled
    /// for every anchor of the active layout by SetPointPos.
    /// </summary>
    private Dictionary<int, UI_VortexPointUI> m_uiPoint = new Dictionary<int, UI_VortexPointUI>();
    /// <summary>
    /// Holds the outgoing world's widgets while a slide tween runs. A non-empty cache makes
    /// ChangeFlagAnimation refuse a second switch, and ChangeFlagFinishAnimation destroys its
    /// contents and empties it.
    /// </summary>
    private Dictionary<int, UI_VortexPointUI> _uiPointCache = new Dictionary<int, UI_VortexPointUI>();
    /// <summary>
    /// Keyed 1..PointGroupNum; a world picks its layout through m_EctypePos[0] of its world config.
    /// </summary>
    private Dictionary<int, PointGroup> m_uiPointGroup = new Dictionary<int, PointGroup>();
    private const int PointGroupNum = 12;
    private UILabel[] _uiStarNum;
    #endregion

    #region 数值变量
    /// <summary>
    /// World id → (stage id → stage config), rebuilt on every Active by GetAllVortexPass. Its Count
    /// is compared against flag ids as the highest world number, e.g. to clamp the flag in
    /// ReceiveMsgPassData.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> _data_allPass = new Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>();
    /// <summary>
    /// 1-based id of the world on screen. Zero means no world is chosen yet and makes
    /// ReceiveMsgPassData pick the frontier world.
    /// </summary>
    private int _curFlagId = 0;
    /// <summary>
    /// Number of stages passed in the shown world, copied from m_ucPassCnt in ChangeFlag.
    /// InitPlayerPos uses it as the 0-based anchor where the hero stands.
    /// </summary>
    private int _curPassIndex = 0;
    /// <summary>
    /// Last server progress reply. It is kept across DeActive and cleared only by InitPassData, and
    /// some handlers change its counters locally until the next reply.
    /// </summary>
    private CSMsgResMaelstromInfo _vortexData = null;
    /// <summary>
    /// Hero model, its aura effect and the two panel effects are created by asynchronous load
    /// callbacks and destroyed in DeActive.
    /// </summary>
    private GameObject _leader = null;
    private GameObject _effect = null;
    private GameObject _effect2 = null;
    private GameObject _playerEffect = null;
    /// <summary>
    /// Set while the background or a node is pressed. OnBtnDrag clears it after one switch so a
    /// single gesture moves by one world.
    /// </summary>
    private bool _beDraging = false;

    /// <summary>
    /// World-space position of the next anchor, which RefreshPlayerRun moves the hero toward.
    /// </summary>
    private Vector3 _nextPos = Vector3.zero;
    private Quaternion _targetRotation = Quaternion.identity;

    /// <summary>
    /// Hero motion states: RefreshPlayerRun switches to Rotate on arrival, RefreshPlayerRotation
    /// switches to End once the facing matches, and ClearData resets to None.
    /// </summary>
    private enum PlayerState
    {
        None,
        Idel,
        Run,
        Rotate,
        End
    }
    private PlayerState _playerState = PlayerState.None;

    /// <summary>
    /// Star reward rows of the shown world in dictionary order; box i uses row i.
    /// </summary>
    private List<CData_EctypeStarReward_Element> _rewardCfg = new List<CData_EctypeStarReward_Element>();
    /// <summary>
    /// The numeric order matters: RefreshStarReward uses the value 0, 1 or 2 to index the closed,
    /// ready and open sprite arrays.
    /// </summary>
    public enum boxState
    {
        NotGet,
        CanGet,
        Get
    }
    public List<boxState> _boxState = new List<boxState>();

    /// <summary>
    /// The anchor start positions are captured once, so repeated SetScreenAdapt calls add the
    /// deltas to the originals instead of piling them up.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3 = new Vector3();
    Vector3 m_TopLeftVec3 = new Vector3();
    Vector3 m_TopRightVec3 = new Vector3();
    Vector3 m_BottomLeftVec3 = new Vector3();
    Vector3 m_BottomRightVec3 = new Vector3();
    Vector3 m_LeftVec3 = new Vector3();
    Vector3 m_RightVec3 = new Vector3();
    #endregion

    public CVortex(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        this.bHistory = true;
        this.bFullScreenUI = true;
    }

    #region 通用
    /// <summary>
    /// ReInitData runs first so the stage map and its Count are current before any reply is
    /// handled. A boxed int arg selects the world to open, and no request is sent here when cached
    /// data and a non-zero flag already exist.
    /// </summary>
    public override void Active(object arg)
    {
        ReInitData();

        if (arg != null)
        {
            // The cast expects a boxed int; any other boxed type throws here.
            _curFlagId = (int)arg;
        }

        base.Active(arg);

        // With data cached and a flag set, the panel draws from the existing _vortexData, because
        // RefreshView is not called from this method.
        if (_vortexData == null || _curFlagId == 0)
        {
            SendMsgGetPassData();
        }
    }

    /// <summary>
    /// Tears down everything the panel spawned: node widgets, the cached slide widgets, the hero
    /// and all effects. Progress and _curFlagId survive, so reopening can reuse them unless
    /// InitPassData runs first.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        ClearData();

        foreach (var value in m_uiPoint)
        {
            if (value.Value != null)
            {
                GameObject.Destroy(value.Value.gameObject);
            }
        }
        m_uiPoint.Clear();

        foreach (var value in _uiPointCache)
        {
            if (value.Value != null)
            {
                GameObject.Destroy(value.Value.gameObject);
            }
        }
        _uiPointCache.Clear();

        if (_leader != null)
        {
            GameObject.Destroy(_leader.gameObject);
        }
        _leader = null;

        if (_effect != null)
        {
            GameObject.Destroy(_effect);
        }
        _effect = null;

        if (_effect2 != null)
        {
            GameObject.Destroy(_effect2);
        }
        _effect2 = null;

        if (_playerEffect != null)
        {
            GameObject.Destroy(_playerEffect);
        }
        _playerEffect = null;

        // Undoes the special coin that ActiveComplete turned on.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Resets only the hero motion state; progress and flag selection are left alone.
    /// </summary>
    private void ClearData()
    {
        _playerState = PlayerState.None;
        _nextPos = Vector3.zero;
        _targetRotation = Quaternion.identity;
    }
    #endregion

    #region 网络
    /// <summary>
    /// Forgets all progress so the next Active requests fresh data and chooses the frontier world
    /// again.
    /// </summary>
    public void InitPassData()
    {
        _vortexData = null;
        _curFlagId = 0;
        _curPassIndex = 0;

        ClearData();
    }

    public void SendMsgGetPassData()
    {
        CSMsgReqMaelstromInfo msg = new CSMsgReqMaelstromInfo();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MAELSTROM_INFO, msg);
    }

    /// <summary>
    /// Unpacks and stores the reply even when the panel is hidden, so a later Active can use it.
    /// The flag is reset to the frontier world m_ucPassWorldCnt + 1 only when no data or no flag
    /// existed before this reply. Example: 2 worlds cleared gives flag 3; 3 cleared with only 3
    /// worlds gives 4, clamped to 3.
    /// </summary>
    public void ReceiveMsgPassData(Packet pack)
    {
        // Evaluated before _vortexData is overwritten, because afterwards the null test would no
        // longer reflect the previous state.
        bool beNeedResetFlag = _vortexData == null || _curFlagId == 0;

        _vortexData = (CSMsgResMaelstromInfo)PackUtil.Unpack(typeof(CSMsgResMaelstromInfo), pack);

        if (m_UIInfo == null || !FrameObj.activeSelf)
        {
            return;
        }

        if (beNeedResetFlag)
        {
            _curFlagId = _vortexData.m_ucPassWorldCnt + 1;
            if (_curFlagId > _data_allPass.Count)
            {
                _curFlagId = _data_allPass.Count;
            }
        }

        RefreshView();
    }

    /// <summary>
    /// After a win, looks in the frontier world for the stage right after the recorded progress.
    /// Example: m_ucPassWorldCnt 1 and m_astBitInfo[1].m_ucPassCnt 4 make it search world 2 for
    /// m_index 5. If the won passId is that stage, the flag is zeroed so the reply re-centers on
    /// the possibly advanced frontier; otherwise the viewed world is kept. Progress is requested
    /// either way.
    /// </summary>
    public void BattleOver(bool beWin, int passId)
    {
        if (beWin)
        {
            // Stays a fresh element when no stage matches; the GetError check below decides
            // whether a match was found.
            CData_EctypeCfg_Element passCfg = new CData_EctypeCfg_Element();

            int curFlag = _vortexData.m_ucPassWorldCnt + 1;
            if (_data_allPass.ContainsKey(curFlag))
            {
                foreach (var pass in _data_allPass[curFlag])
                {
                    if (_vortexData.m_astBitInfo[(int)_vortexData.m_ucPassWorldCnt].m_ucPassCnt + 1 == pass.Value.m_index)
                    {
                        passCfg = pass.Value;
                        break;
                    }
                }
            }

            if (!passCfg.GetError())
            {
                if (passId == passCfg.m_EctypeID)
                {
                    _curFlagId = 0;
                }
            }
        }

        SendMsgGetPassData();
    }
    #endregion

    #region 界面处理
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_VortexUI>();

        m_uiPointGroup = new Dictionary<int, PointGroup>();
        // Fills keys 1..12 first; each entry is then replaced by a fully wired layout below.
        for (int i = 0; i < PointGroupNum; i++)
        {
            m_uiPointGroup.Add(i + 1, new PointGroup());
        }
        m_uiPointGroup[1] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group1,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group1Pos_0.transform,m_UIInfo.m_GameObject_Group1Pos_1.transform,m_UIInfo.m_GameObject_Group1Pos_2.transform,
            m_UIInfo.m_GameObject_Group1Pos_3.transform,m_UIInfo.m_GameObject_Group1Pos_4.transform,m_UIInfo.m_GameObject_Group1Pos_5.transform,
            m_UIInfo.m_GameObject_Group1Pos_6.transform,m_UIInfo.m_GameObject_Group1Pos_7.transform,m_UIInfo.m_GameObject_Group1Pos_8.transform,
            m_UIInfo.m_GameObject_Group1Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group1Line0,m_UIInfo.m_Sprite_Group1Line1,m_UIInfo.m_Sprite_Group1Line2,
            m_UIInfo.m_Sprite_Group1Line3,m_UIInfo.m_Sprite_Group1Line4,m_UIInfo.m_Sprite_Group1Line5,
            m_UIInfo.m_Sprite_Group1Line6,m_UIInfo.m_Sprite_Group1Line7,m_UIInfo.m_Sprite_Group1Line8}
        };

        m_uiPointGroup[2] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group2,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group2Pos_0.transform,m_UIInfo.m_GameObject_Group2Pos_1.transform,m_UIInfo.m_GameObject_Group2Pos_2.transform,
            m_UIInfo.m_GameObject_Group2Pos_3.transform,m_UIInfo.m_GameObject_Group2Pos_4.transform,m_UIInfo.m_GameObject_Group2Pos_5.transform,
            m_UIInfo.m_GameObject_Group2Pos_6.transform,m_UIInfo.m_GameObject_Group2Pos_7.transform,m_UIInfo.m_GameObject_Group2Pos_8.transform,
            m_UIInfo.m_GameObject_Group2Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group2Line0,m_UIInfo.m_Sprite_Group2Line1,m_UIInfo.m_Sprite_Group2Line2,
            m_UIInfo.m_Sprite_Group2Line3,m_UIInfo.m_Sprite_Group2Line4,m_UIInfo.m_Sprite_Group2Line5,
            m_UIInfo.m_Sprite_Group2Line6,m_UIInfo.m_Sprite_Group2Line7,m_UIInfo.m_Sprite_Group2Line8}
        };

        m_uiPointGroup[3] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group3,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group3Pos_0.transform,m_UIInfo.m_GameObject_Group3Pos_1.transform,m_UIInfo.m_GameObject_Group3Pos_2.transform,
            m_UIInfo.m_GameObject_Group3Pos_3.transform,m_UIInfo.m_GameObject_Group3Pos_4.transform,m_UIInfo.m_GameObject_Group3Pos_5.transform,
            m_UIInfo.m_GameObject_Group3Pos_6.transform,m_UIInfo.m_GameObject_Group3Pos_7.transform,m_UIInfo.m_GameObject_Group3Pos_8.transform,
            m_UIInfo.m_GameObject_Group3Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group3Line0,m_UIInfo.m_Sprite_Group3Line1,m_UIInfo.m_Sprite_Group3Line2,
            m_UIInfo.m_Sprite_Group3Line3,m_UIInfo.m_Sprite_Group3Line4,m_UIInfo.m_Sprite_Group3Line5,
            m_UIInfo.m_Sprite_Group3Line6,m_UIInfo.m_Sprite_Group3Line7,m_UIInfo.m_Sprite_Group3Line8}
        };

        m_uiPointGroup[4] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group4,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group4Pos_0.transform,m_UIInfo.m_GameObject_Group4Pos_1.transform,m_UIInfo.m_GameObject_Group4Pos_2.transform,
            m_UIInfo.m_GameObject_Group4Pos_3.transform,m_UIInfo.m_GameObject_Group4Pos_4.transform,m_UIInfo.m_GameObject_Group4Pos_5.transform,
            m_UIInfo.m_GameObject_Group4Pos_6.transform,m_UIInfo.m_GameObject_Group4Pos_7.transform,m_UIInfo.m_GameObject_Group4Pos_8.transform,
            m_UIInfo.m_GameObject_Group4Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group4Line0,m_UIInfo.m_Sprite_Group4Line1,m_UIInfo.m_Sprite_Group4Line2,
            m_UIInfo.m_Sprite_Group4Line3,m_UIInfo.m_Sprite_Group4Line4,m_UIInfo.m_Sprite_Group4Line5,
            m_UIInfo.m_Sprite_Group4Line6,m_UIInfo.m_Sprite_Group4Line7,m_UIInfo.m_Sprite_Group4Line8}
        };

        m_uiPointGroup[5] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group5,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group5Pos_0.transform,m_UIInfo.m_GameObject_Group5Pos_1.transform,m_UIInfo.m_GameObject_Group5Pos_2.transform,
            m_UIInfo.m_GameObject_Group5Pos_3.transform,m_UIInfo.m_GameObject_Group5Pos_4.transform,m_UIInfo.m_GameObject_Group5Pos_5.transform,
            m_UIInfo.m_GameObject_Group5Pos_6.transform,m_UIInfo.m_GameObject_Group5Pos_7.transform,m_UIInfo.m_GameObject_Group5Pos_8.transform,
            m_UIInfo.m_GameObject_Group5Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group5Line0,m_UIInfo.m_Sprite_Group5Line1,m_UIInfo.m_Sprite_Group5Line2,
            m_UIInfo.m_Sprite_Group5Line3,m_UIInfo.m_Sprite_Group5Line4,m_UIInfo.m_Sprite_Group5Line5,
            m_UIInfo.m_Sprite_Group5Line6,m_UIInfo.m_Sprite_Group5Line7,m_UIInfo.m_Sprite_Group5Line8}
        };
        m_uiPointGroup[6] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group6,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group6Pos_0.transform,m_UIInfo.m_GameObject_Group6Pos_1.transform,m_UIInfo.m_GameObject_Group6Pos_2.transform,
            m_UIInfo.m_GameObject_Group6Pos_3.transform,m_UIInfo.m_GameObject_Group6Pos_4.transform,m_UIInfo.m_GameObject_Group6Pos_5.transform,
            m_UIInfo.m_GameObject_Group6Pos_6.transform,m_UIInfo.m_GameObject_Group6Pos_7.transform,m_UIInfo.m_GameObject_Group6Pos_8.transform,
            m_UIInfo.m_GameObject_Group6Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group6Line0,m_UIInfo.m_Sprite_Group6Line1,m_UIInfo.m_Sprite_Group6Line2,
            m_UIInfo.m_Sprite_Group6Line3,m_UIInfo.m_Sprite_Group6Line4,m_UIInfo.m_Sprite_Group6Line5,
            m_UIInfo.m_Sprite_Group6Line6,m_UIInfo.m_Sprite_Group6Line7,m_UIInfo.m_Sprite_Group6Line8}
        };

        m_uiPointGroup[7] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group7,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group7Pos_0.transform,m_UIInfo.m_GameObject_Group7Pos_1.transform,m_UIInfo.m_GameObject_Group7Pos_2.transform,
            m_UIInfo.m_GameObject_Group7Pos_3.transform,m_UIInfo.m_GameObject_Group7Pos_4.transform,m_UIInfo.m_GameObject_Group7Pos_5.transform,
            m_UIInfo.m_GameObject_Group7Pos_6.transform,m_UIInfo.m_GameObject_Group7Pos_7.transform,m_UIInfo.m_GameObject_Group7Pos_8.transform,
            m_UIInfo.m_GameObject_Group7Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group7Line0,m_UIInfo.m_Sprite_Group7Line1,m_UIInfo.m_Sprite_Group7Line2,
            m_UIInfo.m_Sprite_Group7Line3,m_UIInfo.m_Sprite_Group7Line4,m_UIInfo.m_Sprite_Group7Line5,
            m_UIInfo.m_Sprite_Group7Line6,m_UIInfo.m_Sprite_Group7Line7,m_UIInfo.m_Sprite_Group7Line8}
        };

        m_uiPointGroup[8] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group8,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group8Pos_0.transform,m_UIInfo.m_GameObject_Group8Pos_1.transform,m_UIInfo.m_GameObject_Group8Pos_2.transform,
            m_UIInfo.m_GameObject_Group8Pos_3.transform,m_UIInfo.m_GameObject_Group8Pos_4.transform,m_UIInfo.m_GameObject_Group8Pos_5.transform,
            m_UIInfo.m_GameObject_Group8Pos_6.transform,m_UIInfo.m_GameObject_Group8Pos_7.transform,m_UIInfo.m_GameObject_Group8Pos_8.transform,
            m_UIInfo.m_GameObject_Group8Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group8Line0,m_UIInfo.m_Sprite_Group8Line1,m_UIInfo.m_Sprite_Group8Line2,
            m_UIInfo.m_Sprite_Group8Line3,m_UIInfo.m_Sprite_Group8Line4,m_UIInfo.m_Sprite_Group8Line5,
            m_UIInfo.m_Sprite_Group8Line6,m_UIInfo.m_Sprite_Group8Line7,m_UIInfo.m_Sprite_Group8Line8}
        };

        m_uiPointGroup[9] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group9,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group9Pos_0.transform,m_UIInfo.m_GameObject_Group9Pos_1.transform,m_UIInfo.m_GameObject_Group9Pos_2.transform,
            m_UIInfo.m_GameObject_Group9Pos_3.transform,m_UIInfo.m_GameObject_Group9Pos_4.transform,m_UIInfo.m_GameObject_Group9Pos_5.transform,
            m_UIInfo.m_GameObject_Group9Pos_6.transform,m_UIInfo.m_GameObject_Group9Pos_7.transform,m_UIInfo.m_GameObject_Group9Pos_8.transform,
            m_UIInfo.m_GameObject_Group9Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group9Line0,m_UIInfo.m_Sprite_Group9Line1,m_UIInfo.m_Sprite_Group9Line2,
            m_UIInfo.m_Sprite_Group9Line3,m_UIInfo.m_Sprite_Group9Line4,m_UIInfo.m_Sprite_Group9Line5,
            m_UIInfo.m_Sprite_Group9Line6,m_UIInfo.m_Sprite_Group9Line7,m_UIInfo.m_Sprite_Group9Line8}
        };

        m_uiPointGroup[10] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group10,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group10Pos_0.transform,m_UIInfo.m_GameObject_Group10Pos_1.transform,m_UIInfo.m_GameObject_Group10Pos_2.transform,
            m_UIInfo.m_GameObject_Group10Pos_3.transform,m_UIInfo.m_GameObject_Group10Pos_4.transform,m_UIInfo.m_GameObject_Group10Pos_5.transform,
            m_UIInfo.m_GameObject_Group10Pos_6.transform,m_UIInfo.m_GameObject_Group10Pos_7.transform,m_UIInfo.m_GameObject_Group10Pos_8.transform,
            m_UIInfo.m_GameObject_Group10Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group10Line0,m_UIInfo.m_Sprite_Group10Line1,m_UIInfo.m_Sprite_Group10Line2,
            m_UIInfo.m_Sprite_Group10Line3,m_UIInfo.m_Sprite_Group10Line4,m_UIInfo.m_Sprite_Group10Line5,
            m_UIInfo.m_Sprite_Group10Line6,m_UIInfo.m_Sprite_Group10Line7,m_UIInfo.m_Sprite_Group10Line8}
        };

        m_uiPointGroup[11] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group11,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group11Pos_0.transform,m_UIInfo.m_GameObject_Group11Pos_1.transform,m_UIInfo.m_GameObject_Group11Pos_2.transform,
            m_UIInfo.m_GameObject_Group11Pos_3.transform,m_UIInfo.m_GameObject_Group11Pos_4.transform,m_UIInfo.m_GameObject_Group11Pos_5.transform,
            m_UIInfo.m_GameObject_Group11Pos_6.transform,m_UIInfo.m_GameObject_Group11Pos_7.transform,m_UIInfo.m_GameObject_Group11Pos_8.transform,
            m_UIInfo.m_GameObject_Group11Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group11Line0,m_UIInfo.m_Sprite_Group11Line1,m_UIInfo.m_Sprite_Group11Line2,
            m_UIInfo.m_Sprite_Group11Line3,m_UIInfo.m_Sprite_Group11Line4,m_UIInfo.m_Sprite_Group11Line5,
            m_UIInfo.m_Sprite_Group11Line6,m_UIInfo.m_Sprite_Group11Line7,m_UIInfo.m_Sprite_Group11Line8}
        };
        m_uiPointGroup[PointGroupNum] = new PointGroup()
        {
            m_GroupParent = m_UIInfo.m_GameObject_Group12,
            m_PointPos = new Transform[]
            {m_UIInfo.m_GameObject_Group12Pos_0.transform,m_UIInfo.m_GameObject_Group12Pos_1.transform,m_UIInfo.m_GameObject_Group12Pos_2.transform,
            m_UIInfo.m_GameObject_Group12Pos_3.transform,m_UIInfo.m_GameObject_Group12Pos_4.transform,m_UIInfo.m_GameObject_Group12Pos_5.transform,
            m_UIInfo.m_GameObject_Group12Pos_6.transform,m_UIInfo.m_GameObject_Group12Pos_7.transform,m_UIInfo.m_GameObject_Group12Pos_8.transform,
            m_UIInfo.m_GameObject_Group12Pos_9.transform},
            m_Lines = new UISprite[]
            {m_UIInfo.m_Sprite_Group12Line0,m_UIInfo.m_Sprite_Group12Line1,m_UIInfo.m_Sprite_Group12Line2,
            m_UIInfo.m_Sprite_Group12Line3,m_UIInfo.m_Sprite_Group12Line4,m_UIInfo.m_Sprite_Group12Line5,
            m_UIInfo.m_Sprite_Group12Line6,m_UIInfo.m_Sprite_Group12Line7,m_UIInfo.m_Sprite_Group12Line8}
        };

        // Captures the designed line color before any line is recolored, so it can serve as the
        // locked-line color.
        _lineColor = m_UIInfo.m_Sprite_Group1Line0.color;

        m_uiStarBox = new GameObject[]{m_UIInfo.m_Button_Box1,m_UIInfo.m_Button_Box2,m_UIInfo.m_Button_Box3};
        _uiStarNum = new UILabel[] { m_UIInfo.m_Label_StarNum1, m_UIInfo.m_Label_StarNum2, m_UIInfo.m_Label_StarNum3 };
        for (int i = 0; i < m_uiStarBox.Length; i++)
        {
            // All boxes share one handler, which finds the clicked box by reference comparison.
            UIEventListener.Get(m_uiStarBox[i]).onClick = OnBtnClickOpenBox;
        }
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClickClosed;
        UIEventListener.Get(m_UIInfo.m_Button_Left).onClick = ChangeFlagToLeft;
        UIEventListener.Get(m_UIInfo.m_Button_Right).onClick = ChangeFlagToLight;
        UIEventListener.Get(m_UIInfo.m_Button_BuyVortexTime).onClick = OnBtnClickOpenBuyBattleCount;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnClickBuyBattleCount;
        UIEventListener.Get(m_UIInfo.m_Sprite_bgblack.gameObject).onClick = OnBtnClosedBuyBattleView;
        UIEventListener.Get(m_UIInfo.m_Button_ClosePrice).onClick = OnBtnClosedBuyBattleView;
        UIEventListener.Get(m_UIInfo.m_Button_Shop).onClick = OnBtnShop;
        // The background takes press and drag for paging; SetPointPos wires the same handlers onto
        // every node sprite so a drag that starts on a node also pages.
        UIEventListener.Get(m_UIInfo.m_Sprite_Bg1.gameObject).onPress = OnBtnPress;
        UIEventListener.Get(m_UIInfo.m_Sprite_Bg1.gameObject).onDrag = OnBtnDrag;

        CData_WarEnterCfg_Element cfg = CData_WarEnterCfg.GetInstance().GetValue_ByWarID((int)(Enum_WarIndex.Enum_MoDying));
        m_UIInfo.m_Label_TopTitle.text = cfg.m_WarName;
        UIEventListener.Get(m_UIInfo.m_Button_Help).onClick = OnBtnHelp;

        SetScreenAdapt();
    }

    private void OnBtnHelp(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, (int)(Enum_ReadMeType.Enum_Vortex), true, eUIPrioType.Prio_Default);
    }
    private void OnBtnPress(GameObject go, bool press)
    {
        _beDraging = press;
    }

    /// <summary>
    /// Compares the delta of a single drag event, not an accumulated distance, against 25. A
    /// rightward swipe (x &gt; 25) goes to the previous world and a leftward swipe (x &lt; -25)
    /// goes to the next; clearing _beDraging stops further pages until the next press.
    /// </summary>
    private void OnBtnDrag(GameObject go, Vector2 delta)
    {
        if (_beDraging)
        {
            int deltaVal = 25;
            if (delta.x > deltaVal)
            {
                this.ChangeFlagToLeft(go);
                _beDraging = false;
            }
            else if(delta.x < -deltaVal)
            {
                this.ChangeFlagToLight(go);
                _beDraging = false;
            }
        }
    }

    public void OnBtnClickOpenBuyBattleCount(GameObject go)
    {
        ShowOrNotBuyBattleView(true);
        ShowBuyBattleCountView();
    }

    private void OnBtnClosedBuyBattleView(GameObject go)
    {
        ShowOrNotBuyBattleView(false);
    }

    /// <summary>
    /// Calls SetActive only when the state actually changes.
    /// </summary>
    private void ShowOrNotBuyBattleView(bool beShow)
    {
        if (m_UIInfo.m_GameObject_BuyNum.activeSelf != beShow)
        {
            m_UIInfo.m_GameObject_BuyNum.SetActive(beShow);
        }
    }

    /// <summary>
    /// Shows purchases made today against the current VIP limit (e.g. 2 bought, limit 5 gives
    /// "2/5"). It also shows the next VIP level's limit through the "%d" template, left blank when
    /// no next level exists, and the price of the next purchase given the number already bought.
    /// </summary>
    private void ShowBuyBattleCountView()
    {
        if (_vortexData == null)
        {
            return;
        }

        CData_Vip_Element curVipCfg = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        m_UIInfo.m_Label_BuyNum.text = _vortexData.m_ucDayBuyCnt + "/" + curVipCfg.m_Vortex;

        CData_AttributeName_Element nameCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("EctypeVortexBuyNum");
        CData_Vip_Element nextVipCfg = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv + 1);
        string vipStr = string.Empty;
        if (!nextVipCfg.GetError())
        {
            vipStr = nameCfg.m_Name.Replace("%d", nextVipCfg.m_Vortex.ToString());
        }
        m_UIInfo.m_Label_VipNum.text = vipStr;

        int moneyNum = CTools.Instance().GetMoneyByTypeAndBuyCount((int)(Enum_Money.Enum_VortexCount),_vortexData.m_ucDayBuyCnt);
        m_UIInfo.m_Label_Price.text = moneyNum.ToString();
    }

    /// <summary>
    /// Checks run in order. At or past the VIP purchase limit, the reminder is the "no more counts"
    /// one when no higher VIP level exists, otherwise the "VIP too low" one. Below the limit,
    /// diamonds are compared with the price for the purchase number curBuyCount. Any reminder opens
    /// the confirm frame and no request is sent.
    /// </summary>
    private void OnBtnClickBuyBattleCount(GameObject go)
    {
        Enum_RechargeRemind remindType = Enum_RechargeRemind.Null;
        CData_Vip_Element curVip = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        CData_Vip_Element nextVip = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv + 1);
        bool beNextVipError = false;
        if (nextVip.GetError())
        {
            beNextVipError = true;
        }
        int maxBuyCount = curVip.m_Vortex;
        // With no progress data the count is treated as 0, so the price of the first purchase is
        // checked.
        int curBuyCount = 0;
        if (_vortexData != null)
        {
            curBuyCount = _vortexData.m_ucDayBuyCnt;
        } 
        if (curBuyCount >= maxBuyCount)
        {
            if (beNextVipError)
            {
                remindType = Enum_RechargeRemind.BuyEliteCount_NotCount;
            }
            else
            {
                remindType = Enum_RechargeRemind.BuyEliteCount_NotEnougVIP;
            }
        }
        else
        {
            long haveDiamond = UnitySystemConf.SystemData.m_uiDamond;
            int reduceDiamond = CTools.Instance().GetMoneyByTypeAndBuyCount((int)(Enum_Money.Enum_VortexCount),curBuyCount);
            if (haveDiamond < reduceDiamond)
            {
                remindType = Enum_RechargeRemind.BuyEliteCount_NotEnougMoney;
            }
        }
        if (remindType != Enum_RechargeRemind.Null)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, remindType, true,eUIPrioType.Prio_Default);
            return;
        }
        
        SendMsgBuyBattleCount();
    }

    public void SendMsgBuyBattleCount()
    {
        CSMsgReqBuyMaelstromCnt msg = new CSMsgReqBuyMaelstromCnt();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_MAELSTROM_CNT, msg);
    }

    /// <summary>
    /// Applies a purchase locally: one more buy recorded and one fewer attempt counted as used,
    /// which raises the remaining count by one. Without data it asks the server instead and stops
    /// before the UI update.
    /// </summary>
    public void ReceiveMsgBuyBattleCount(Packet pack)
    {
        if (_vortexData == null)
        {
            SendMsgGetPassData();
        }
        else
        {
            _vortexData.m_ucDayBuyCnt++;
            _vortexData.m_ucDayPassCnt--;
        }

        if (m_UIInfo == null || !FrameObj.activeSelf || _vortexData == null)
        {
            return;
        }

        int maxBattleCount = 0;
        CData_ParameterConfig_Element maxBattleCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
        if (!maxBattleCfg.GetError())
        {
            maxBattleCount = int.Parse(maxBattleCfg.m_Value);
        }
        // Remaining attempts, e.g. max 5 and 4 used gives 1. The dialog closes when attempts are
        // full again or the VIP purchase limit is reached, and otherwise it redraws with the next
        // price.
        int curBattleCount = Mathf.Clamp(maxBattleCount - _vortexData.m_ucDayPassCnt, 0, maxBattleCount);
        CData_Vip_Element curVipCfg = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        if (curBattleCount >= maxBattleCount || _vortexData.m_ucDayBuyCnt >= curVipCfg.m_Vortex)
        {
            ShowOrNotBuyBattleView(false);
        }
        else
        {
            ShowBuyBattleCountView();
        }
        RefresTimeNum();
    }

    /// <summary>
    /// World 1 is the floor; the actual flag change happens when the tween finishes.
    /// </summary>
    private void ChangeFlagToLeft(GameObject go)
    {
        int target = _curFlagId - 1;
        if (target <= 0)
        {
            return;
        }
        ChangeFlagAnimation(true);
    }

    /// <summary>
    /// Moving right is blocked on the frontier world (m_ucPassWorldCnt + 1) and on the last world.
    /// The tip says the world's rewards are complete when its pass count reaches its number of
    /// stages, and says the next world is locked otherwise.
    /// </summary>
    private void ChangeFlagToLight(GameObject go)
    {
        if (_vortexData == null || _data_allPass.Count <= 0 || _curFlagId == 0)
        {
            return;
        }

        // Example: m_ucPassWorldCnt 2 with flag 3 blocks, and flag 2 proceeds to world 3.
        if (_curFlagId == _vortexData.m_ucPassWorldCnt + 1 || _curFlagId == _data_allPass.Count)
        {
            ushort msgId = (ushort)(Enum_OtherMsg_State.Enum_SweepLock);
            if (_vortexData.m_astBitInfo[_curFlagId - 1].m_ucPassCnt >= _data_allPass[_curFlagId].Count)
            {
                msgId = (ushort)(Enum_OtherMsg_State.Enum_SweepRewardComplete);
            }
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, msgId, null);
            return;
        }
        
        ChangeFlagAnimation(false);
    }

    /// <summary>
    /// Slides the current layout out and the target layout in over 0.5 s. The current widgets are
    /// moved to _uiPointCache and new ones are built for the target world. _curFlagId does not
    /// change until the target tween's finish callback runs. Both arrow buttons stay disabled until
    /// then.
    /// </summary>
    private void ChangeFlagAnimation(bool beLeft)
    {
        // A non-empty cache means a slide is still running.
        if (_uiPointCache.Count > 0)
        {
            return;
        }
        CData_EctypeWorldCfg_Element curWorldCfg = GetWorldCfgByFlag(_curFlagId);
        int curWorldPos = (int)curWorldCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(curWorldPos))
        {
            return;
        }
        GameObject curGroup = m_uiPointGroup[curWorldPos].m_GroupParent;
        // Going to the previous world moves content right: the current layout goes to +1500 and
        // the target enters from -1500. Going forward mirrors this.
        int moveDirection = beLeft ? 1 : -1;
        curGroup.transform.localPosition = Vector3.zero;
        TweenPosition.Begin(curGroup, 0.5f, new Vector3(moveDirection * 1500, 0, 0));
        // Clears any finish callback left on this group's tween from an earlier slide, where it
        // may have been the incoming group.
        curGroup.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate());

        int targetFlag = _curFlagId + 1;
        if (beLeft)
        {
            targetFlag = _curFlagId - 1;
        }
        CData_EctypeWorldCfg_Element targetWorldCfg = GetWorldCfgByFlag(targetFlag);
        int targetWorldPos = (int)targetWorldCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(targetWorldPos))
        {
            return;
        }
        GameObject targetGroup = m_uiPointGroup[targetWorldPos].m_GroupParent;
        targetGroup.transform.localPosition = new Vector3(moveDirection * -1500, 0, 0);
        TweenPosition.Begin(targetGroup, 0.5f, Vector3.zero);

        // A copy of the dictionary is taken because m_uiPoint is cleared next and then refilled
        // for the target layout.
        _uiPointCache = new Dictionary<int, UI_VortexPointUI>(m_uiPoint);
        m_uiPoint.Clear();
        // This deactivates every layout except the target, including the outgoing one, which the
        // lines below switch back on so its slide-out stays visible.
        ShowCurPointGroup(targetFlag);

        if(!curGroup.activeSelf)
        {
            curGroup.SetActive(true);
        }
        if (!targetGroup.activeSelf)
        {
            targetGroup.SetActive(true);
        }
        if (beLeft)
        {
            targetGroup.GetComponent<TweenPosition>().SetOnFinished(this.ChangeFlagLeftFinish);
        }
        else
        {
            targetGroup.GetComponent<TweenPosition>().SetOnFinished(this.ChangeFlagLightFinish);
        }
        m_UIInfo.m_Button_Left.GetComponent<UIButton>().isEnabled = false;
        m_UIInfo.m_Button_Right.GetComponent<UIButton>().isEnabled = false;
    }

    private void ChangeFlagLeftFinish()
    {
        ChangeFlagFinishAnimation(true);
    }

    private void ChangeFlagLightFinish()
    {
        ChangeFlagFinishAnimation(false);
    }

    /// <summary>
    /// Re-enables the arrows, snaps the outgoing layout back to the origin and destroys its cached
    /// widgets. It then steps _curFlagId and redraws through ChangeFlag, which hides the old layout
    /// again and reuses the widgets already built for the new one.
    /// </summary>
    private void ChangeFlagFinishAnimation(bool beLeft)
    {
        m_UIInfo.m_Button_Left.GetComponent<UIButton>().isEnabled = true;
        m_UIInfo.m_Button_Right.GetComponent<UIButton>().isEnabled = true;
        CData_EctypeWorldCfg_Element curWorldCfg = GetWorldCfgByFlag(_curFlagId);
        int curWorldPos = (int)curWorldCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(curWorldPos))
        {
            return;
        }
        GameObject curGroup = m_uiPointGroup[curWorldPos].m_GroupParent;
        curGroup.transform.localPosition = Vector3.zero;
        // Removes this finish callback so a later tween on the same group does not trigger another
        // flag step.
        curGroup.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate());

        foreach (var value in _uiPointCache)
        {
            if (value.Value != null)
            {
                GameObject.Destroy(value.Value.gameObject);
            }
        }
        _uiPointCache.Clear();

        if (beLeft)
        {
            _curFlagId--;
        }
        else
        {
            _curFlagId++;
        }

        curWorldCfg = GetWorldCfgByFlag(_curFlagId);
        curWorldPos = (int)curWorldCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(curWorldPos))
        {
            return;
        }
        curGroup = m_uiPointGroup[curWorldPos].m_GroupParent;
        curGroup.transform.localPosition = Vector3.zero;
        curGroup.GetComponent<TweenPosition>().SetOnFinished(new EventDelegate());
        ChangeFlag(_curFlagId);
    }

    /// <summary>
    /// 打开宝箱
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickOpenBox(GameObject go)
    {
        // Maps the clicked object to its box slot. The guard also covers a world that has fewer
        // reward rows than boxes.
        int selectIndex = -1;
        for (int i = 0; i < m_uiStarBox.Length; i++)
        {
            if (go == m_uiStarBox[i])
            {
                selectIndex = i;
            }
        }
        if (selectIndex < 0 || selectIndex >= _rewardCfg.Count)
        {
            return;
        }
        CData_EctypeWorldCfg_Element cfg = GetWorldCfgByFlag(_curFlagId);
        // The reward frame receives the reward row id, the world config id and the box's current
        // state.
        Mgr.UI.Active(FrameID.FRAME_VORTEXGETREWARD, new object[] { _rewardCfg[selectIndex].m_ID, cfg.m_ID, _boxState[selectIndex] }, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Moves the corner and edge anchors outward by the adapter's deltas: top ones up by DeltaY,
    /// left ones by -DeltaX, right ones by +DeltaX and bottom ones down. Anchors stay unchanged
    /// when the adapter uses camera FOV without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        if (m_UIInfo == null)
            return;

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0, 0);
    }

    /// <summary>
    /// Resolves the world's layout from m_EctypePos[0], builds or repositions widgets on that
    /// layout only, and shows it while hiding the other eleven. It then refreshes every stage of
    /// the world.
    /// </summary>
    private void ShowCurPointGroup(int flagId)
    {
        CData_EctypeWorldCfg_Element cfg = GetWorldCfgByFlag(flagId);
        int curGroup = (int)cfg.m_EctypePos[0];
        foreach (var tempGroup in m_uiPointGroup)
        {
            bool beShow = tempGroup.Key == curGroup;
            if (beShow)
            {
                SetPointPos(curGroup);
            }
            if (tempGroup.Value.m_GroupParent.activeSelf != beShow)
            {
                tempGroup.Value.m_GroupParent.SetActive(beShow);
            }
        }
        RefreshAllPoint(flagId);
    }

    /// <summary>
    /// Ensures one widget per anchor, keyed 1..anchor count, whether or not the world has that many
    /// stages. Each widget is reparented to its anchor with identity local transform. The widget
    /// count therefore equals the anchor count, which RefreshStarReward uses for the star maximum.
    /// </summary>
    private void SetPointPos(int curGroup)
    {
        Transform[] allPos = m_uiPointGroup[curGroup].m_PointPos;
        for (int i = 0; i < allPos.Length; i++)
        {
            int index = i + 1;
            if (!m_uiPoint.ContainsKey(index))
            {
                // New widgets come from the prefab pool parented to the layout root and are moved
                // to their anchor below.
                GameObject pointObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_VortexPoint, m_uiPointGroup[curGroup].m_GroupParent);
                UI_VortexPointUI uiInfo = pointObj.GetComponent<UI_VortexPointUI>();
                m_uiPoint.Add(index, uiInfo);
                UIEventListener.Get(uiInfo.m_Sprite_PointBg.gameObject).onClick = OnBtnClickOpenPass;
                UIEventListener.Get(uiInfo.m_Sprite_PointBgWin.gameObject).onClick = OnBtnClickOpenPass;
                UIEventListener.Get(uiInfo.m_Sprite_BossPointBg.gameObject).onClick = OnBtnClickOpenPass;
                UIEventListener.Get(uiInfo.m_Sprite_BossPointBgWin.gameObject).onClick = OnBtnClickOpenPass;
                UIEventListener.Get(uiInfo.m_Sprite_PointBg.gameObject).onPress = OnBtnPress;
                UIEventListener.Get(uiInfo.m_Sprite_PointBg.gameObject).onDrag = OnBtnDrag;
                UIEventListener.Get(uiInfo.m_Sprite_PointBgWin.gameObject).onPress = OnBtnPress;
                UIEventListener.Get(uiInfo.m_Sprite_PointBgWin.gameObject).onDrag = OnBtnDrag;
                UIEventListener.Get(uiInfo.m_Sprite_BossPointBg.gameObject).onPress = OnBtnPress;
                UIEventListener.Get(uiInfo.m_Sprite_BossPointBg.gameObject).onDrag = OnBtnDrag;
                UIEventListener.Get(uiInfo.m_Sprite_BossPointBgWin.gameObject).onPress = OnBtnPress;
                UIEventListener.Get(uiInfo.m_Sprite_BossPointBgWin.gameObject).onDrag = OnBtnDrag;
            }
            Transform parent = m_uiPoint[index].transform;
            parent.parent = allPos[i];
            parent.localPosition = Vector3.zero;
            parent.localRotation = Quaternion.identity;
            parent.localScale = Vector3.one;
        }
    }

    private void ReInitData()
    {
        ClearData();
        _data_allPass = GetAllVortexPass();
    }

    /// <summary>
    /// Scans every stage config, keeps those with vortex difficulty and groups them by world id,
    /// keyed by stage id. The inner ContainsKey keeps the first entry for a given key.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> GetAllVortexPass()
    {
        Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> dataPass = new Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>();
        Dictionary<int, CData_EctypeCfg_Element> allEctype = CData_EctypeCfg.GetInstance().GetAll();
        foreach (var pass in allEctype)
        {
            if (pass.Value.m_EctypeDifficulty == (int)(Enum_EctypeType.Enum_Vortex))
            {
                int worldId = pass.Value.m_EctypeWorldCfgID;
                if (!dataPass.ContainsKey(worldId))
                {
                    dataPass.Add(worldId, new Dictionary<int, CData_EctypeCfg_Element>());
                }
                if (!dataPass[worldId].ContainsKey(pass.Key))
                {
                    dataPass[worldId].Add(pass.Key, pass.Value);
                }
            }
        }

        return dataPass;
    }

    private void RefreshAllPoint(int flagId)
    {
        if (!_data_allPass.ContainsKey(flagId))
        {
            return;
        }
        foreach (var value in _data_allPass[flagId])
        {
            RefreshPointInfo(value.Key);
        }
    }

    /// <summary>
    /// Worlds at or past the frontier read their own pass count: a stage is won when its index is
    /// at or below it, e.g. pass count 3 wins indexes 1..3.
    /// </summary>
    private bool BeWinByIndex(int worldNo, int index)
    {
        bool beWin = false;
        if (_vortexData != null)
        {
            // With one world fully cleared (m_ucPassWorldCnt = 1), world 1 counts as won
            // throughout. Only the current world (worldNo 2) looks at its per-stage pass count.
            if (_vortexData.m_ucPassWorldCnt + 1 > worldNo)
            {
                //获胜了
                beWin = true;
            }
            else
            {
                int nowIndex = _vortexData.m_astBitInfo[worldNo -1].m_ucPassCnt;
                beWin = nowIndex >= index;
            }
        }

        return beWin;
    }

    /// <summary>
    /// Mirrors BeWinByIndex but reaches one stage further: with pass count 3, indexes 1..4 are
    /// playable.
    /// </summary>
    private bool BeCanBattleByIndex(int worldNo, int index)
    {
        bool beCanBattle = false;
        if (_vortexData != null)
        {
            if (_vortexData.m_ucPassWorldCnt + 1 > worldNo)
            {
                beCanBattle = true;
            }
            else
            {
                int nowIndex = _vortexData.m_astBitInfo[worldNo - 1].m_ucPassCnt;
                beCanBattle = nowIndex + 1 >= index;
            }
        }

        return beCanBattle;
    }

    public int GetStarNumByIndex(int worldNo, int index)
    {
        int starNum = 0;
        if (_vortexData != null)
        {
            // Stars are read from the world's byte array even for stages that are not yet won;
            // callers only ask for won stages.
            byte[] allBit = _vortexData.m_astBitInfo[worldNo - 1].m_btMaelstromStar;
            // index is the 1-based stage number within the world, and worldNo is the 1-based world
            // number used to pick m_astBitInfo[worldNo - 1].
            starNum = StaticMethod.GetTwoBit(allBit, index);
        }

        return starNum;
    }

    /// <summary>
    /// Adds the star values of stages 1..m_ucPassCnt of the world; stages beyond the pass count are
    /// not counted.
    /// </summary>
    private int GetAllStarNumByWorld(int worldNo)
    {
        int starNum = 0;
        if (_vortexData != null)
        {
            int passCount = _vortexData.m_astBitInfo[worldNo - 1].m_ucPassCnt;
            for (int i = 0; i < passCount; i++)
            {
                starNum += StaticMethod.GetTwoBit(_vortexData.m_astBitInfo[worldNo - 1].m_btMaelstromStar, i + 1);
            }
        }
        return starNum;
    }

    /// <summary>
    /// Redraws one stage node. It shows stars if won, colors the incoming line if playable, sets
    /// the level-requirement label, rebuilds the boss head and picks one of four backgrounds. The
    /// node's collider is enabled only when the stage is playable, and stages whose index has no
    /// widget are skipped.
    /// </summary>
    private void RefreshPointInfo(int passId)
    {
        CData_EctypeCfg_Element cfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);

        int curIndex = cfg.m_index;
        if (!m_uiPoint.ContainsKey(curIndex))
        {
            return;
        }

        bool beWin = BeWinByIndex(cfg.m_EctypeWorldCfgID, cfg.m_index);
        GameObject starNode = m_uiPoint[curIndex].m_GameObject_star;
        if (starNode.activeSelf != beWin)
        {
            starNode.SetActive(beWin);
        }
        if (beWin)
        {
            int starNum = GetStarNumByIndex(cfg.m_EctypeWorldCfgID, cfg.m_index);
            UISprite[] allStarUI = new UISprite[]
            {
                m_uiPoint[curIndex].m_Sprite_star1,
                m_uiPoint[curIndex].m_Sprite_star2,
                m_uiPoint[curIndex].m_Sprite_star3
            };
            for (int i = 0; i < allStarUI.Length; i++)
            {
                // Star sprite i shows when the star count exceeds i, e.g. 2 stars show sprites 0
                // and 1.
                bool beEnable = starNum > i;
                if (allStarUI[i].gameObject.activeSelf != beEnable)
                {
                    allStarUI[i].gameObject.SetActive(beEnable);
                }
            }
        }

        bool beCanBattle = BeCanBattleByIndex(cfg.m_EctypeWorldCfgID, cfg.m_index);
        UISprite curLine = null;
        // The line group comes from the stage's own world config, matching the layout chosen in
        // ShowCurPointGroup.
        int lineGroup = (int)GetWorldCfgByFlag(cfg.m_EctypeWorldCfgID).m_EctypePos[0];
        if (beCanBattle && m_uiPointGroup.ContainsKey(lineGroup))
        {
            int index = curIndex - 2;
            if (index >= 0 && index < m_uiPointGroup[lineGroup].m_Lines.Length)
            {
                curLine = m_uiPointGroup[lineGroup].m_Lines[index];
            }
        }
        if (curLine != null)
        {
            curLine.color = beCanBattle ? _lineNewColor : _lineColor;
        }

        string conditionStr = string.Empty;
        // Below the stage level the "%d" template shows the required level; otherwise the text is
        // empty. The label object is kept active either way.
        if (UnitySystemConf.SystemData.m_ucLevel < cfg.m_EctypeLvLimit)
        {
            CData_AttributeName_Element nameCfg = CData_AttributeName.GetInstance().GetValue_ByIndex("SoulTempleUnlock");
            if (!nameCfg.GetError())
            {
                conditionStr = nameCfg.m_Name.Replace("%d", cfg.m_EctypeLvLimit.ToString());
            }
        }

        UILabel conditionUI = m_uiPoint[curIndex].m_Label_EnterCondition;
        conditionUI.text = conditionStr;
        if (!conditionUI.gameObject.activeSelf)
        {
            conditionUI.gameObject.SetActive(true);
        }


        // The argument true includes inactive children, so heads from earlier refreshes are
        // removed before a new one is added.
        foreach (UIMonsterhead oldHead in m_uiPoint[curIndex].m_BossHerdPos.GetComponentsInChildren<UIMonsterhead>(true))
        {
            GameObject.Destroy(oldHead.gameObject);
        }

        bool beBoss = false;
        // The last monster group id of the stage is the one searched for a boss. Its attribute
        // list is scanned before its backup list, and zero ids are skipped.
        int monsterId = cfg.m_MonsterCfg[cfg.m_MonsterCfg.Length - 1];
        CData_EctypeMonster_Element monsterCfg = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterId);
        if (!monsterCfg.GetError())
        {
            List<int[]> monsterList = new List<int[]>()
            {
                monsterCfg.m_EnumAttr,
                monsterCfg.m_BackUp
            };
            for (int i = 0; i < monsterList.Count; i++)
            {
                foreach (int monsterInfo in monsterList[i])
                {
                    if (monsterInfo == 0)
                    {
                        continue;
                    }
                    CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(monsterInfo);
                    CData_MonsterModle_Element modleCfg = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
                    // A monster counts as a boss when its model config loads and has m_IsShowBlood
                    // 1. The scan stops at the first boss, so beBoss ends true only when one was
                    // found.
                    beBoss = !modleCfg.GetError() && modleCfg.m_IsShowBlood == 1;
                    if (beBoss)
                    {
                        // A boss head is drawn only on stages that are not yet playable; playable
                        // boss stages just get the boss background.
                        if (beCanBattle)
                        {
                            break;
                        }
                        GameObject bossObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, m_uiPoint[curIndex].m_BossHerdPos);
                        UIMonsterhead bossHerd = bossObj.GetComponent<UIMonsterhead>();
                        if (bossHerd == null)
                        {
                            bossHerd = bossObj.AddComponent<UIMonsterhead>();
                        }
                        bossHerd.SetIcon(monsterInfo, false);
                        bossHerd.m_UIInfo.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(50);
                        GameObject markObj = bossHerd.m_UIInfo.m_Sprite_BossMark.gameObject;
                        if (markObj.activeSelf != beBoss)
                        {
                            markObj.SetActive(beBoss);
                        }

                        // Shifts every widget of the head by the node background's depth so the
                        // head draws over the node.
                        int curDepth = m_uiPoint[curIndex].m_Sprite_PointBg.depth;
                        UIWidget[] allWidget = bossObj.GetComponentsInChildren<UIWidget>();
                        foreach (UIWidget widget in allWidget)
                        {
                            widget.depth += curDepth;
                        }

                        break;
                    }
                }
                if (beBoss)
                {
                    break;
                }
            }
        }

        GameObject normalPoint = m_uiPoint[curIndex].m_Sprite_PointBg.gameObject;
        GameObject normalWin = m_uiPoint[curIndex].m_Sprite_PointBgWin.gameObject;
        GameObject bossPoint = m_uiPoint[curIndex].m_Sprite_BossPointBg.gameObject;
        GameObject bossWin = m_uiPoint[curIndex].m_Sprite_BossPointBgWin.gameObject;
        // All four backgrounds and their colliders are switched off first, so exactly one
        // background is active afterwards whatever state the node had before.
        if (normalPoint.activeSelf)
        {
            normalPoint.SetActive(false);
        }
        if (normalWin.activeSelf)
        {
            normalWin.SetActive(false);
        }
        if (bossPoint.activeSelf)
        {
            bossPoint.SetActive(false);
        }
        if (bossWin.activeSelf)
        {
            bossWin.SetActive(false);
        }
        if (normalPoint.collider.enabled)
        {
            normalPoint.collider.enabled = false;
        }
        if (normalWin.collider.enabled)
        {
            normalWin.collider.enabled = false;
        }
        if (bossPoint.collider.enabled)
        {
            bossPoint.collider.enabled = false;
        }
        if (bossWin.collider.enabled)
        {
            bossWin.collider.enabled = false;
        }


        // Choice: won/not won selects the Win or plain variant, and a boss stage switches to the
        // boss pair.
        GameObject curNode = beWin ? normalWin : normalPoint;
        if (beBoss)
        {
            curNode = beWin ? bossWin : bossPoint;
        }
        curNode.SetActive(true);
        if (beCanBattle)
        {
            curNode.collider.enabled = true;
        }
    }

    /// <summary>
    /// The hero appears only on the frontier world or the last world, and elsewhere any existing
    /// hero is destroyed. The model loads asynchronously through CreatePlayer.
    /// </summary>
    private void InitPlayer()
    {
        if (_vortexData == null)
        {
            return;
        }

        int curFlag = _vortexData.m_ucPassWorldCnt;
        if (_curFlagId == curFlag + 1 || _curFlagId == _data_allPass.Count)
        {
            Game.ResourceManager.Instance.AddArtPrefab(Data_HeroProperty.MainHeroName, ResMgr.Resource.UFResUseType.UFSharePrefab, CreatePlayer, null, true);
        }
        else
        {
            if (_leader != null)
            {
                GameObject.Destroy(_leader);
                _leader = null;
            }
        }
    }

    private void CreatePlayer(UnityEngine.Object playerPrefab)
    {
        // The load may finish after the panel closed or after a hero already exists; both cases
        // drop the result.
        if (playerPrefab == null || _leader != null || m_UIInfo == null || !FrameObj.activeSelf)
        {
            return;
        }
        _leader = GameObject.Instantiate(playerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        StaticMethod.ModelAction(_leader, EnAnimation.fight_idle.ToString());

        Transform[] allTrans = _leader.GetComponentsInChildren<Transform>(true);
        foreach (Transform trans in allTrans)
        {
            // Every child, inactive ones included, goes to layer 11, the same layer the aura
            // effect uses.
            trans.gameObject.layer = 11;
        }

        InitPlayerPos(_curPassIndex);
        // Faces the hero toward _nextPos, which InitPlayerPos has just computed.
        _targetRotation = GetTargetRotation(_nextPos);

        _leader.transform.rotation = _targetRotation;

        //人物周边光效
        Game.ResourceManager.Instance.TryGetResObj(_playerEffName,CreatePlayerEffect,null,true);
    }

    /// <summary>
    /// Attaches the aura to the hero and orders its rendering before the background of the node the
    /// hero stands on. The sprite order is set only when that node's plain or Win background is
    /// active.
    /// </summary>
    private void CreatePlayerEffect(UnityEngine.Object effectPrefab)
    {
        if (effectPrefab == null || _playerEffect != null || _leader == null || m_UIInfo == null || !FrameObj.activeSelf)
        {
            return;
        }
        _playerEffect = GameObject.Instantiate(effectPrefab, _leader.transform.position, Quaternion.identity) as GameObject;
        _playerEffect.transform.parent = _leader.transform;

        Transform[] allTrans = _playerEffect.GetComponentsInChildren<Transform>(true);
        foreach (Transform trans in allTrans)
        {
            trans.gameObject.layer = 11;
        }


        UISprite frameTop = null;
        int passIndex = _curPassIndex + 1;
        int totalCount = 0;
        foreach (var value in m_uiPointGroup)
        {
            // Reads the anchor count from the first layout in the dictionary; every layout is
            // built with ten anchors.
            totalCount = value.Value.m_PointPos.Length;
            break;
        }
        passIndex = Mathf.Clamp(passIndex, 0, totalCount);
        if (m_uiPoint.ContainsKey(passIndex))
        {
            UISprite normal = m_uiPoint[passIndex].m_Sprite_PointBg;
            UISprite win = m_uiPoint[passIndex].m_Sprite_PointBgWin;
            if (normal.gameObject.activeSelf)
            {
                frameTop = normal;
            }
            else if (win.gameObject.activeSelf)
            {
                frameTop = win;
            }
        }

        if (frameTop)
        {
            ChangeRenderQueue.SetGoBeforeTarget(_playerEffect, frameTop);
        }
    }

    /// <summary>
    /// Parents the hero to anchor passIndex, clamped to 0..count-1, e.g. 10 passed stages on ten
    /// anchors gives anchor 9. It then sorts the hero before that node's background and stores the
    /// position of the following anchor in _nextPos.
    /// </summary>
    private void InitPlayerPos(int passIndex)
    {
        if (_leader == null)
        {
            return;
        }

        CData_EctypeWorldCfg_Element worldCfg = GetWorldCfgByFlag(_curFlagId);
        int curWorldPos = (int)worldCfg.m_EctypePos[0];
        if (!m_uiPointGroup.ContainsKey(curWorldPos))
        {
            return;
        }
        int totalCount = m_uiPointGroup[curWorldPos].m_PointPos.Length;
        passIndex = Mathf.Clamp(passIndex, 0, totalCount);
        if (passIndex >= totalCount)
        {
            passIndex = totalCount - 1;
        }
        else if (passIndex < 0)
        {
            passIndex = 0;
        }
        Transform parent = m_uiPointGroup[curWorldPos].m_PointPos[passIndex];
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.MainHeroID);
        // The hero's configured scale is reduced to 30 % to fit the map.
        _leader.transform.localScale = Vector3.one * hero.m_HeroScale * 0.3f;
        _leader.transform.parent = parent;
        _leader.transform.localPosition = Vector3.zero;

        UISprite frameTop = null;
        // Anchor passIndex holds the widget keyed passIndex + 1, so this is the node under the
        // hero.
        int nextIndex = passIndex + 1;
        if (m_uiPoint.ContainsKey(nextIndex))
        {
            UISprite normal = m_uiPoint[nextIndex].m_Sprite_PointBg;
            UISprite win = m_uiPoint[nextIndex].m_Sprite_PointBgWin;
            if (normal.gameObject.activeSelf)
            {
                frameTop = normal;
            }
            else if (win.gameObject.activeSelf)
            {
                frameTop = win;
            }
        }
        if (frameTop)
        {
            ChangeRenderQueue.SetGoBeforeTarget(_leader, frameTop);
        }

        // Past the world's last stage the target stays on the current anchor. Example with 8
        // stages and 7 passed: 8 >= 8, so the hero targets anchor 7 and does not move.
        int nextPassIndex = passIndex + 1;
        if (nextPassIndex >= _data_allPass[_curFlagId].Count)
        {
            nextPassIndex = passIndex;
        }
        _nextPos = m_uiPointGroup[curWorldPos].m_PointPos[nextPassIndex].position;
    }

    /// <summary>
    /// Yaw +90 faces right and -90 faces left, depending on whether the target lies left of the
    /// hero.
    /// </summary>
    private Quaternion GetTargetRotation(Vector3 tarPos)
    {
        if (_leader == null)
        {
            return Quaternion.identity;
        }

        Vector3 right = new Vector3(0, 90, 0);
        if (_leader.transform.position.x > tarPos.x)
        {
            right = new Vector3(0, -90, 0);
        }

        return Quaternion.Euler(right);
    }

    private void RefreshPlayerRotation()
    {
        if (_leader == null)
        {
            return;
        }
        if (_leader.transform.rotation != _targetRotation)
        {
            // Eases toward the target at rate 5.5 × deltaTime. Unity compares quaternions
            // approximately, so the != test becomes false once the rotation is close enough, and
            // the state moves to End.
            _leader.transform.rotation = Quaternion.Slerp(_leader.transform.rotation, _targetRotation, Time.deltaTime * 5.5f);
        }
        else
        {
            _playerState = PlayerState.End;
        }
    }

    private void RefreshPlayerRun()
    {
        if (_leader == null)
        {
            return;
        }

        Vector3 curPos = _leader.transform.position;
        float moveSpeed = 1.0f;         
        // Moves at one world unit per second. The arrival test below uses the position from before
        // this frame's step, so arrival is detected one frame after reaching the target.
        _leader.transform.position = Vector3.MoveTowards(curPos, _nextPos, moveSpeed * Time.deltaTime);

        if (Vector3.Distance(curPos, _nextPos) <= 0.005f)
        {
            int curIndex = _curPassIndex;
            int nextIndex = curIndex + 1;
            Vector3 targetPos = _nextPos;
            // When the world's stage map has a key equal to nextIndex, the hero turns toward that
            // anchor; otherwise it keeps facing _nextPos. Either way it plays idle and moves to
            // Rotate.
            if (_data_allPass[_curFlagId].ContainsKey(nextIndex))
            {
                CData_EctypeWorldCfg_Element worldCfg = GetWorldCfgByFlag(_curFlagId);
                int curWorldPos = (int)worldCfg.m_EctypePos[0];
                if (!m_uiPointGroup.ContainsKey(curWorldPos))
                {
                    return;
                }
                targetPos = m_uiPointGroup[curWorldPos].m_PointPos[nextIndex].position;
            }

            _targetRotation = this.GetTargetRotation(targetPos);
            StaticMethod.ModelAction(_leader, EnAnimation.fight_idle.ToString());

            _playerState = PlayerState.Rotate;
            //move end
        }
    }

    /// <summary>
    /// Linear search of the shown world for the stage with this 1-based index. It returns a fresh
    /// element, for callers to test with GetError, when none matches.
    /// </summary>
    private CData_EctypeCfg_Element GetPassCfgByIndex(int index)
    {
        CData_EctypeCfg_Element cfg = new CData_EctypeCfg_Element();
        if (_data_allPass.ContainsKey(_curFlagId))
        {
            foreach (var value in _data_allPass[_curFlagId])
            {
                if (value.Value.m_index == index)
                {
                    cfg = value.Value;
                    break;
                }
            }
        }

        return cfg;
    }

    public void OnBtnClickOpenPass(GameObject go)
    {
        // Refuses to open when no attempts remain today.
        int battleRemainCount = GetCanBattleCount();
        if (battleRemainCount <= 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)(Enum_OtherMsg_State.Enum_SweepBattleNotCount), null);
            return;
        }
        // Widget keys start at 1, so 0 means the clicked object belongs to no node.
        int passIndex = 0;
        foreach (var value in m_uiPoint)
        {
            GameObject[] passObj = new GameObject[]
            {
                value.Value.m_Sprite_PointBg.gameObject,
                value.Value.m_Sprite_PointBgWin.gameObject,
                value.Value.m_Sprite_BossPointBg.gameObject,
                value.Value.m_Sprite_BossPointBgWin.gameObject,
            };
            for (int i = 0; i < passObj.Length; i++ )
            {
                if (passObj[i] == go)
                {
                    passIndex = value.Key;
                    break;
                }
            }
        }
        if (passIndex == 0)
        {
            return;
        }
        CData_EctypeCfg_Element passCfg = GetPassCfgByIndex(passIndex);
        if (passCfg.GetError())
        {
            return;
        }
        // The battle info frame receives the stage id.
        Mgr.UI.Active(FrameID.FRAME_VORTEXBATTLEINFO, passCfg.m_EctypeID, true, eUIPrioType.Prio_Default);
    }

    public void OnBtnClickClosed(GameObject go)
    {
        this.DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, "");
    }

    
    #region pay
    private void OnBtnShop(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_EQUIOSHOP, null, true, eUIPrioType.Prio_Default);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Switches the resource bar to the equipment shop coin; DeActive resets it.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_EquipShop);
    }
    #endregion

    /// <summary>
    /// Resource names for the vortex effect, the star effect and the hero aura, passed to
    /// TryGetResObj.
    /// </summary>
    private readonly string _effName = "common_ui_chuansongmen";
    private readonly string _effName2 = "common_ui_daxuanwo_star";
    private readonly string _playerEffName = "common_guanka_guangzhu_daxuanwo";
    /// <summary>
    /// Replaced in InitView by the line sprites' designed color. _lineNewColor is the color for
    /// lines leading into playable stages.
    /// </summary>
    private Color _lineColor = Color.white;
    private Color _lineNewColor = new Color(0, 213f / 255, 1);

    /// <summary>
    /// Needs progress data. It requests each panel effect only while it doesn't exist yet, closes
    /// the buy dialog and redraws the current world.
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();
        if (_vortexData == null)
        {
            return;
        }
        if (_effect == null)
        {
            Game.ResourceManager.Instance.TryGetResObj(_effName, CreateEffect, null, true);
        }
        if (_effect2 == null)
        {
            Game.ResourceManager.Instance.TryGetResObj(_effName2, CreateEffect2, null, true);
        }
        if (m_UIInfo.m_GameObject_BuyNum.activeSelf)
        {
            m_UIInfo.m_GameObject_BuyNum.SetActive(false);
        }
        ChangeFlag(_curFlagId);
    }

    private void CreateEffect(UnityEngine.Object effectPrefab)
    {
        // Drops late callbacks after the panel closed, and drops duplicates when two loads were
        // requested before either finished.
        if (_effect != null || m_UIInfo == null || !FrameObj.activeSelf)
        {
            return;
        }
        _effect = GameObject.Instantiate(effectPrefab) as GameObject;
        _effect.transform.position = m_UIInfo.m_GameObject_EffVortexpos.transform.position;
        ChangeRenderQueue.SetGoBeforeTarget(_effect, m_UIInfo.m_Sprite_TopBG);
    }

    private void CreateEffect2(UnityEngine.Object effectPrefab)
    {
        if (_effect2 != null || m_UIInfo == null || !FrameObj.activeSelf)
        {
            return;
        }
        _effect2 = GameObject.Instantiate(effectPrefab) as GameObject;
        _effect2.transform.position = m_UIInfo.m_GameObject_EffStarpos.transform.position;
        ChangeRenderQueue.SetGoBeforeTarget(_effect2, m_UIInfo.m_Sprite_TopBG);
    }

    /// <summary>
    /// Callers pass _curFlagId. The order matters: ShowCurPointGroup fills m_uiPoint before
    /// InitPlayer and RefreshStarReward read it. A flag of 0 draws nothing.
    /// </summary>
    private void ChangeFlag(int targetFlagId)
    {
        if (targetFlagId == 0)
        {
            return;
        }
        _curPassIndex = _vortexData.m_astBitInfo[targetFlagId - 1].m_ucPassCnt;
        ShowCurPointGroup(_curFlagId);
        RefreshLeftBtn();
        RefreshTitle();
        RefresTimeNum();
        InitPlayer();
        RefreshStarReward();
    }

    private void RefreshLeftBtn()
    {
        // The left button is hidden on world 1.
        bool beUnable = _curFlagId - 1 <= 0;
        if(m_UIInfo.m_Button_Left.activeSelf == beUnable)
        {
            m_UIInfo.m_Button_Left.SetActive(!beUnable);
        }
    }

    private void RefreshTitle()
    {
        CData_EctypeWorldCfg_Element cfg = GetWorldCfgByFlag(_curFlagId);
        m_UIInfo.m_Label_VortexTitleName.text = cfg.m_EctypeGName;
    }

    /// <summary>
    /// Shows the remaining attempts. The buy button shows only when attempts are below the daily
    /// maximum, and the price label shows the cost of the next purchase.
    /// </summary>
    public void RefresTimeNum()
    {
        int battleRemainCount = GetCanBattleCount();
        m_UIInfo.m_Label_VortexTimeNum.text = battleRemainCount.ToString();

        CData_ParameterConfig_Element cfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
        if (cfg.GetError())
        {
            return;
        }
        int maxbattleCount = int.Parse(cfg.m_Value);
        bool beEnable = battleRemainCount < maxbattleCount;
        if (m_UIInfo.m_Button_BuyVortexTime.activeSelf != beEnable)
        {
            m_UIInfo.m_Button_BuyVortexTime.SetActive(beEnable);
        }

        int moneyNum = CTools.Instance().GetMoneyByTypeAndBuyCount((int)(Enum_Money.Enum_VortexCount),_vortexData.m_ucDayBuyCnt);
        m_UIInfo.m_Label_PriceNum.text = moneyNum.ToString();
    }

    private int GetCurCanBuyCount()
    {
        int count = 0;
        CData_Vip_Element vipCfg = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        int canBuyCount = vipCfg.m_Vortex;
        if (_vortexData != null)
        {
            int hasBuyCount = _vortexData.m_ucDayBuyCnt;
        }
        return count;
    }

    /// <summary>
    /// 获取剩余可挑战次数
    /// </summary>
    /// <returns></returns>
    public int GetCanBattleCount()
    {
        int count = 0;
        if (_vortexData == null)
        {
            return count;
        }
        // Remaining attempts are the "VortexNum" maximum minus today's used count, clamped to
        // 0..max. Example: max 5 with 7 used gives 0, and no data or a missing config gives 0.
        CData_ParameterConfig_Element cfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
        if (cfg.GetError())
        {
            return count;
        }
        int maxbattleCount = int.Parse(cfg.m_Value);
        count = Mathf.Clamp(maxbattleCount - _vortexData.m_ucDayPassCnt, 0, maxbattleCount);
        return count;
    }

    /// <summary>
    /// Records sweeps as used attempts; non-positive counts and missing data are ignored.
    /// </summary>
    public void SetSweepChange(int count)
    {
        if (count <= 0 || _vortexData == null)
        {
            return;
        }
        _vortexData.m_ucDayPassCnt += (byte)count;
    }

    /// <summary>
    /// Finds the vortex stage in world flagId whose index is 1 and loads the world config keyed by
    /// that stage's id, not by the world id. It scans every stage config on each call and returns a
    /// fresh element when nothing matches.
    /// </summary>
    private CData_EctypeWorldCfg_Element GetWorldCfgByFlag(int flagId)
    {
        Dictionary<int, CData_EctypeCfg_Element> allEctype = CData_EctypeCfg.GetInstance().GetAll();
        foreach (var pass in allEctype)
        {
            if (pass.Value.m_EctypeDifficulty == (int)(Enum_EctypeType.Enum_Vortex) && pass.Value.m_EctypeWorldCfgID == flagId && 1 == pass.Value.m_index)
            {
                CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(pass.Key);
                return cfg;
            }
        }

        return new CData_EctypeWorldCfg_Element();
    }

    /// <summary>
    /// Totals the stars of the shown world and collects that world's reward rows. The progress bar
    /// is filled as stars over widget count × 3, e.g. 12 of 30. Each box gets a state: NotGet when
    /// short of its star requirement, CanGet when enough, and Get when the reward bit for that slot
    /// is already set.
    /// </summary>
    private void RefreshStarReward()
    {
        int allNum = GetAllStarNumByWorld(_curFlagId);

        _rewardCfg.Clear();
        Dictionary<int, CData_EctypeStarReward_Element> allReward = CData_EctypeStarReward.GetInstance().GetAll();
        foreach (var reward in allReward)
        {
            if (reward.Value.m_MapID == _curFlagId && reward.Value.m_MapDifficulty == (int)(Enum_EctypeType.Enum_Vortex))
            {
                _rewardCfg.Add(reward.Value);
            }
        }

        m_UIInfo.m_Label_Box1.text = allNum.ToString();
        float maxNum = m_uiPoint.Count * 3;
        m_UIInfo.m_star_num.value = allNum / maxNum;
        GameObject[] close = new GameObject[]
        {
            m_UIInfo.m_Sprite_Box_close1.gameObject,
            m_UIInfo.m_Sprite_Box_close2.gameObject,
            m_UIInfo.m_Sprite_Box_close3.gameObject
        };
        GameObject[] ready = new GameObject[]
        {
            m_UIInfo.m_GameObject_RewardReady1,
            m_UIInfo.m_GameObject_RewardReady2,
            m_UIInfo.m_GameObject_RewardReady3
        };
        GameObject[] open = new GameObject[]
        {
            m_UIInfo.m_Sprite_Box_open1.gameObject,
            m_UIInfo.m_Sprite_Box_open2.gameObject,
            m_UIInfo.m_Sprite_Box_open3.gameObject
        };
        object[] allUI = new object[]
        {
            close,
            ready,
            open,
        };
        _boxState.Clear();
        for (int i = 0; i < m_uiStarBox.Length; i++)
        {
            // Reads one reward row per box, so the world needs at least as many rows as there are
            // boxes.
            int needStar = _rewardCfg[i].m_StarNum;
            _uiStarNum[i].text = needStar.ToString();

            bool beCurSatisfy = allNum >= needStar;
            
            // Bit i of the world's reward bytes records whether box i was already claimed.
            bool beGet = CTools.Instance().GetFlagStateForByte(_vortexData.m_astBitInfo[_curFlagId - 1].m_btMaelstromReward,(ulong)i);
            boxState beState = boxState.NotGet;
            if (beCurSatisfy)
            {
                beState = boxState.CanGet;
                if (beGet)
                {
                    beState = boxState.Get;
                }
            }
            _boxState.Add(beState);
            for (int j = 0; j < allUI.Length; j++)
            {
                GameObject[] objArr = (GameObject[])allUI[j];
                // Shows the closed, ready or open sprite whose array position equals the state's
                // numeric value.
                bool beEnable = (int)beState == j;
                if (objArr[i].activeSelf != beEnable)
                {
                    objArr[i].SetActive(beEnable);
                }
            }
        }
    }
    #endregion

    #region 预设方法
    public override void Update()
    {
        base.Update();
    }
    #endregion
}
