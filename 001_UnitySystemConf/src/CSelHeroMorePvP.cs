/*
 * Runs a hero-selection panel that builds a two-team lineup for several PvP activity modes and for
 * one dungeon difficulty. On activation it reads the activity type from CPVPEnter and lays out the
 * player's heroes as a grid held in m_Total. It then restores the first and second teams saved in
 * PlayerPrefs and shows the current gun and summon. Every click on a grid icon or a placed head
 * goes through SetHeroIconAttr, which moves the hero between m_Total and m_DstDic, keeps
 * CPVPEnter's two team lists in step, and applies the team sizes and the cap of three per
 * position. Entering battle or confirming defence joins the team lists into "/"-separated strings,
 * saves them, fills SystemGlobal battle-hero data and sends a request chosen by activity type.
 * Callers must set bFirstTeam before calling SelHero, and CPVPEnter's team lists must outlive
 * DeActive, because the senders read them after the panel closes.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel class built on UIBasePanel; it overrides ActiveComplete, InitView, SetScreenAdapt,
/// DeActive and GetGuideComponent to drive the lineup screen.
/// </summary>
class CSelHeroMorePvP : UIBasePanel
{
    /// <summary>
    /// Looks up the generated UI component on every access and returns null while FrameObj is
    /// missing, so any method that dereferences Script without a check assumes the frame is loaded.
    /// </summary>
    private UI_SelHeroMorePvPUI Script
    {
        get
        {
            // Unity's bool conversion makes a destroyed FrameObj count as missing as well as a
            // null one.
            if (!FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_SelHeroMorePvPUI>();
        }
    }
    /// <summary>
    /// Capacity of the first team; RefreshShow resets it to 5 and SetHeroIconAttr compares the
    /// first-team list count against it.
    /// </summary>
    public int m_SelHeroCount = 5;
    /// <summary>
    /// Icons per grid row in InitTotalHero and SortHero; with 5, the sixth visible icon wraps to
    /// column 0 of the next row.
    /// </summary>
    public int m_Row = 5;
    public int nMaxMoreHero = 17;
    /// <summary>
    /// Chooses which team a selection goes to; InitSelHero switches it while restoring the second
    /// team and always sets it back to true.
    /// </summary>
    public bool bFirstTeam = true;       //是否第一队，点击英雄头像
    /// <summary>
    /// Grid spacing: the icon at column c and row r is placed at (c*163, -r*190), so column 2 of
    /// row 1 lands at (326, -190).
    /// </summary>
    Vector2 m_Offset = new Vector2(163, 190);  //点击英雄容器偏移
    /// <summary>
    /// Horizontal step between placed first-team heads, and the unit for the leader holder's offset
    /// of four steps (-524).
    /// </summary>
    float m_GridSize = 131f;
    /// <summary>
    /// Keyed by hero ID; holds every listed hero whether picked or not, and each entry's m_state
    /// records whether it is selected.
    /// </summary>
    Dictionary<int, HeroIconProp> m_Total = new Dictionary<int, HeroIconProp>();  //未点击的英雄容器
    /// <summary>
    /// Heroes currently placed in either team, keyed by hero ID; entries added by SetHeroIconAttr
    /// are the same objects as in m_Total.
    /// </summary>
    Dictionary<int, HeroIconProp> m_DstDic = new Dictionary<int, HeroIconProp>();  //点击过的英雄容器

    /// <summary>
    /// Set in ActiveComplete; DefenceConfirm and EnterToBattle stop early when the dungeon config
    /// lookup with this ID fails.
    /// </summary>
    private int PassID;  //ectype.excel 的ID  关卡ID
    /// <summary>
    /// Voice clip of the most recently clicked hero; it is destroyed before the next one starts, so
    /// only one voice line plays at a time.
    /// </summary>
    private GameObject musicObj;
    /// <summary>
    /// Gun highlight effect created asynchronously by PlayEff; SetGun and DeActive destroy it.
    /// </summary>
    private GameObject effObj;
    /// <summary>
    /// Twelve second-team slots used outside the union and vortex modes; slot i holds the i-th
    /// second-team member and shares its index with m_LockPic.
    /// </summary>
    UISprite[] usPos;
    /// <summary>
    /// Five slots indexed by the second-team count, so in these modes the second team must stay
    /// below six members.
    /// </summary>
    UISprite[] _teamPos2; // 佣兵/决赛队伍位置

    //位置选择类型
    enum HeroPosType
    {
        /// <summary>
        /// The values double as indexes into the button array in ShowButtonEnable and are compared
        /// with a hero's m_Pose in Condition; all (0) turns filtering off.
        /// </summary>
        all = 0,
        near = 1,
        middle = 2,
        far = 3,
    }

    //选择英雄发型
    enum SelectionHero
    {
        /// <summary>
        /// UnLock marks a user click (animated moves, voice line, tips), General marks a restore
        /// done in code (instant moves), and Lock puts the icon in the Lock state.
        /// </summary>
        UnLock = 0,
        Lock = 1,
        General = 2,
    }

    /// <summary>
    /// Lock overlays keyed by slot index, one per usPos slot; InitLock shows those whose index is
    /// at or past the number of selectable slots.
    /// </summary>
    Dictionary<int, GameObject> m_LockPic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Same as m_LockPic for the five _teamPos2 slots.
    /// </summary>
    Dictionary<int, GameObject> m_LockPic2 = new Dictionary<int, GameObject>();
    /// <summary>
    /// Resource name handed to the loader when the gun effect should play.
    /// </summary>
    string strEffect = "SelectGunEnd";
    /// <summary>
    /// When true, the main hero is kept out of the visible grid, selected automatically and cannot
    /// be deselected.
    /// </summary>
    bool m_MustLeader = true;
    /// <summary>
    /// Eighteen byte slots; DefenceConfirm writes first-team IDs and then second-team IDs into it
    /// and leaves unused entries at 0, and SaveUnionDef stores it.
    /// </summary>
    byte[] arrHeros = new byte[18];
    public int m_curTotalAbility = 0;
    
    /// <summary>
    /// Current position filter; it starts at all to match the button that ShowButtonEnable disables
    /// first.
    /// </summary>
    HeroPosType m_heroPosType = HeroPosType.all;

    /// <summary>
    /// Base positions are captured only on the first adaptation, so later calls apply the deltas to
    /// the originals instead of stacking them.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_BackVec3 = Vector3.zero;
    Vector3 m_Anchor_BottomCenterVec3 = Vector3.zero;

    /// <summary>
    /// Area and slot indexes sent with the final-stage start request; they are cast to byte when
    /// sent.
    /// </summary>
    public int m_unionPvpFinalAreaIndex;
    public int m_unionPvpFinalPosIndex;
    /// <summary>
    /// Hero IDs left out of the grid when the activity type is final defence.
    /// </summary>
    public List<byte> m_unionFinalUsedHero = new List<byte>();
    /// <summary>
    /// In the VortexEx difficulty, IDs that a restore done in code could not place because both
    /// teams were full; EnterToBattle appends them to the saved second-team string. UpdateView
    /// clears it.
    /// </summary>
    public List<byte> m_VrotexHeroEx = new List<byte>();

    public CSelHeroMorePvP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower) { }
    /// <summary>
    /// Chooses PassID by activity type: the three modes in isMidEd use the fixed ID 10 and push it
    /// to the world map, type -1 takes the map's ID, and any other type keeps the previous PassID.
    /// UpdateView then sets the mode widgets and hides the hero list, OpenFirstTeam shows it again,
    /// and RefreshShow rebuilds all icons.
    /// </summary>
    protected override void ActiveComplete()
    {
        bool isMidEd =  (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPMoreHero || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef);
        if (isMidEd)
        {
            PassID = 10;
            Mgr.Prop.WorldMap.SetPassID(10);
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == -1)
        {
            PassID = Mgr.Prop.WorldMap.PassID;  //在地图界面，就用地图的ID
        }

        m_MustLeader = true;
        UpdateView();

        // Also disables the first-team tab and enables the second-team tab, so the screen always
        // opens on the first team.
        OpenFirstTeam(null);  //竞技场的第一队 打开
        RefreshShow();
        base.ActiveComplete();
    }
    /// <summary>
    /// Wires every button and builds the slot arrays; CreateLockPic needs both arrays to exist, so
    /// it runs last.
    /// </summary>
    protected override void InitView()
    {
        UIEventListener.Get(Script.m_Button_all).onClick = SelectAllHero;
        UIEventListener.Get(Script.m_Button_near).onClick = SelectNearHero;
        UIEventListener.Get(Script.m_Button_Middle).onClick = SelectMiddleHero;
        UIEventListener.Get(Script.m_Button_far).onClick = SelectFarHero;
        UIEventListener.Get(Script.m_Button_SelSummon).onClick = OpenSummon;
        UIEventListener.Get(Script.m_Button_FirstTeam).onClick = OpenFirstTeam;
        UIEventListener.Get(Script.m_Button_SecondTeam).onClick = OpenSecondTeam;
        UIEventListener.Get(Script.m_Button_SelGun).onClick = SelGun;

        // The default click sound is turned off for Back and Enter because OnBack and
        // EnterToBattle play their own sounds.
        UIEventListener.Get(Script.m_Back.gameObject).bPlayBtnMusic = false;
        UIEventListener.Get(Script.m_Back.gameObject).onClick = OnBack;
        UIEventListener.Get(Script.m_Enter).bPlayBtnMusic = false;
        UIEventListener.Get(Script.m_Enter).onClick = EnterToBattle;
        UIEventListener.Get(Script.m_Button_UnionWarConfirm).onClick = DefenceConfirm;

        #region 屏幕适配
        SetScreenAdapt();
        #endregion

        // Slot order is significant: entry i becomes the position of the i-th second-team member
        // and the key of its lock overlay.
        usPos = new UISprite[]
        {
            Script.m_Sprite_Hero6,
            Script.m_Sprite_Hero7,
            Script.m_Sprite_Hero8,
            Script.m_Sprite_Hero9,
            Script.m_Sprite_Hero10,
            Script.m_Sprite_Hero11,
            Script.m_Sprite_Hero12,
            Script.m_Sprite_Hero13,
            Script.m_Sprite_Hero14,
            Script.m_Sprite_Hero15,
            Script.m_Sprite_Hero16,
            Script.m_Sprite_Hero17
        };
        _teamPos2 = new UISprite[]
        {
            Script.m_Sprite_UnionPvP1,
            Script.m_Sprite_UnionPvP2,
            Script.m_Sprite_UnionPvP3,
            Script.m_Sprite_UnionPvP4,
            Script.m_Sprite_UnionPvP5
        };

        CreateLockPic();
    }
    /// <summary>
    /// Clones a lock template under each slot and keys the clone by slot index. Clones of the first
    /// template are activated explicitly; clones of the second keep the template's active state at
    /// the moment of cloning until InitLock sets each one.
    /// </summary>
    void CreateLockPic()
    {
        // Hiding the template keeps the original out of view; its clones are switched on one by
        // one below.
        Script.m_Sprite_HeroLock.gameObject.SetActive(false);
        for (int i = 0; i < usPos.Length; i++)
        {
            GameObject lockPic = (GameObject)UnityEngine.GameObject.Instantiate(Script.m_Sprite_HeroLock.gameObject);
            // After reparenting, scale and local position are reset so each overlay sits centred
            // on its slot at normal size.
            lockPic.transform.parent = usPos[i].transform;
            lockPic.transform.localScale = Vector3.one;
            lockPic.transform.localPosition = Vector3.zero;
            lockPic.SetActive(true);
            m_LockPic.Add(i, lockPic);
        }
        for (int i = 0; i < _teamPos2.Length; i++)
        {
            GameObject lockPic = (GameObject)UnityEngine.GameObject.Instantiate(Script.m_Sprite_EctypeHeroLock.gameObject);
            lockPic.transform.parent = _teamPos2[i].transform;
            lockPic.transform.localScale = Vector3.one;
            lockPic.transform.localPosition = Vector3.zero;
            m_LockPic2.Add(i, lockPic);
        }
        // The ectype template is hidden only after cloning, so the clones take its earlier active
        // state.
        Script.m_Sprite_EctypeHeroLock.gameObject.SetActive(false);
    }

    void SelGun(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SELGUN);
    }
    /// <summary>
    /// Picks the gun ID for the current mode, writes it back to the matching SystemData field and
    /// to a PlayerPrefs key ending in the user ID, then fills the name, icon and level and
    /// optionally plays the effect. A gun ID of 0 means none, which shows the placeholder label and
    /// hides the level.
    /// </summary>
    public void SetGun(bool bPlayEffect = false)
    {
        string strPic = string.Empty;
        string strName = string.Empty;

        // Used only by the activity type 5 branch as its fallback.
        int gun = GunSkillData.GetInstance().GetBeHaveGunID();  //已拥有的最低级枪
        int nGunId = 0;
        // Activity type value 5: the saved pref is read and checked against owned guns, but the
        // final choice is m_CurUnionPVPAttGunID when it is non-zero and the lowest owned gun
        // otherwise.
        if (5 == CPVPEnter.Instance().m_nPVPActTyp)
        {
            string strKey = JsonHashIDs.UnionPVPGunID;
            strKey += UnitySystemConf.SystemData.uID;

            if (PlayerPrefs.HasKey(strKey))
            {
                nGunId = PlayerPrefs.GetInt(strKey);
                if (!GunSkillData.GetInstance().IsGunHave(nGunId))
                {
                    nGunId = 0;
                }
            }

            if (UnitySystemConf.SystemData.m_CurUnionPVPAttGunID == 0)
            {
                nGunId = gun;
            }
            else
            {
                nGunId = UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
            }

            if (nGunId != 0)
            {
                // Written back as a byte, so a gun ID above 255 would wrap when stored in
                // SystemData while the pref keeps the full int.
                UnitySystemConf.SystemData.m_CurUnionPVPAttGunID = (byte)nGunId;
                PlayerPrefs.SetInt(strKey, nGunId);
            }
        }
        else if (4 == CPVPEnter.Instance().m_nPVPActTyp)
        {
            // Activity type 4 takes the gun from the server-supplied union info and saves nothing.
            nGunId = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID;
        }
        else if ((int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp)
        {
            string strKey = JsonHashIDs.UnionPvpFinalGunID;
            strKey += UnitySystemConf.SystemData.uID;

            if (PlayerPrefs.HasKey(strKey))
            {
                nGunId = PlayerPrefs.GetInt(strKey);
                if (!GunSkillData.GetInstance().IsGunHave(nGunId))
                {
                    nGunId = 0;
                }
            }

            // A non-zero current final gun overrides whatever the pref held.
            if (UnitySystemConf.SystemData.m_CurFinalAttGunID !=  0)
            {
                nGunId = UnitySystemConf.SystemData.m_CurFinalAttGunID;
            }

            if (nGunId != 0)
            {
                UnitySystemConf.SystemData.m_CurFinalAttGunID = nGunId;
                PlayerPrefs.SetInt(strKey, nGunId);
            }
        }
        else if (3 == CPVPEnter.Instance().m_nPVPActTyp)
        {
            string strKey = JsonHashIDs.PVPMoreHeroGunID;
            strKey += UnitySystemConf.SystemData.uID;

            // Activity type 3 prefers the in-memory ID and reads the pref only when that ID is 0.
            nGunId = UnitySystemConf.SystemData.m_PVPMoreHeroGunID;
            if (nGunId == 0)
            {
                if (PlayerPrefs.HasKey(strKey))
                {
                    nGunId = PlayerPrefs.GetInt(strKey);
                    if (!GunSkillData.GetInstance().IsGunHave(nGunId))
                    {
                        nGunId = 0;
                    }
                }
            }

            if (nGunId != 0)
            {
                UnitySystemConf.SystemData.m_PVPMoreHeroGunID = nGunId;
                PlayerPrefs.SetInt(strKey, nGunId);
            }
        }
        else if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)VortexCnf.VortexType.VortexEx)
        {
            string strKey = JsonHashIDs.VortexGunID;
            strKey += UnitySystemConf.SystemData.uID;

            nGunId = UnitySystemConf.SystemData.m_CurVortexGunID;
            if (nGunId == 0)
            {
                if (PlayerPrefs.HasKey(strKey))
                {
                    nGunId = PlayerPrefs.GetInt(strKey);
                    if (!GunSkillData.GetInstance().IsGunHave(nGunId))
                    {
                        nGunId = 0;
                    }
                }
            }

            if (nGunId != 0)
            {
                UnitySystemConf.SystemData.m_CurVortexGunID = nGunId;
                PlayerPrefs.SetInt(strKey, nGunId);
            }
        }

        // When the lookup fails, for example for gun ID 0, the picture and name stay empty.
        CData_Gunskill_Element Gun = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunId);
        if(Gun.GetError() == false)
        {
            strPic = Gun.m_GunPic;
            strName = Gun.m_GunName;
        }


        Script.m_Label_SelGunB.gameObject.SetActive(nGunId == 0);
        //枪名
        Script.m_Label_SelGun.text = strName;
        //icon
        Script.m_Sprite_SelGun.spriteName = strPic;
        //枪等级
        int gunLvl = GunSkillData.GetInstance().GetGunLvByID(nGunId);
        Script.m_Label_SelGunLevel.text = gunLvl.ToString();
        // The level label shows only for an owned gun of level 1 or higher.
        Script.m_Label_SelGunLevel.gameObject.SetActive(gunLvl > 0 && nGunId > 0);
        //播放特效
        if (effObj != null)
        {
            GameObject.Destroy(effObj);
            effObj = null;
        }
        if (effObj == null)
        {
            if (bPlayEffect)
            {
                // The load runs asynchronously; PlayEff receives the prefab when it is ready.
                Game.ResourceManager.Instance.AddTaskLoad( strEffect, PlayEff );
            }
        }
    }

    /// <summary>
    /// Spawns the effect at the gun background's world position, adjusts its render queue so it
    /// draws in front of that widget, then parents it there and resets its scale. A null prefab is
    /// ignored.
    /// </summary>
    private void PlayEff(UnityEngine.Object effectPrefab)
    {
        if (null == effectPrefab)
        {
            return;
        }

        effObj = GameObject.Instantiate(effectPrefab, Script.m_Background_SelGun.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effObj, Script.m_Background_SelGun);
        effObj.transform.parent = Script.m_Background_SelGun.transform;
        effObj.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Plays the back sound, closes the panel (DeActive shows the resource bar again), hides the
    /// resource bar once more for final defence, clears the activity type and switches the bar to
    /// the king-coin display.
    /// </summary>
    void OnBack(GameObject go)
    {
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1.0f, true);
        }
        DeActive();
        if ((int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp)
        {
            Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);            
        }
        // -1 is the value ActiveComplete treats as coming from the world map.
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
    }

    /// <summary>
    /// Shifts the Back button by both adapt deltas and lowers the bottom anchor by the Y delta.
    /// With a base Back position of (-500, 300, 0) and deltas of (20, 10), Back moves to (-480,
    /// 310, 0) and an anchor at y 0 moves to y -10. The method does nothing when the screen uses
    /// camera FOV without full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (Script == null) return;
        ScreenAdapt ctdat = GUIRoot.Instance.GetScreenAdapt();
        if (!ctdat.m_bUseFullScreen && ctdat.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_BackVec3 = Script.m_Back.transform.localPosition;
            m_Anchor_BottomCenterVec3 = Script.m_Anchor_BottomCenter.transform.localPosition;
        }

        float fAdaptX = m_BackVec3.x + ctdat.m_fAdaptDeltaX;
        float fAdaptY = m_BackVec3.y + ctdat.m_fAdaptDeltaY;
        float fAdaptZ = m_BackVec3.z;
        Script.m_Back.transform.localPosition = new Vector3(fAdaptX, fAdaptY, fAdaptZ);


        fAdaptX = m_Anchor_BottomCenterVec3.x;
        fAdaptY = m_Anchor_BottomCenterVec3.y - ctdat.m_fAdaptDeltaY;
        fAdaptZ = m_Anchor_BottomCenterVec3.z;
        Script.m_Anchor_BottomCenter.transform.localPosition = new Vector3(fAdaptX, fAdaptY, fAdaptZ);
    }

    /// <summary>
    /// Sets the widgets for the mode. In union defence, Enter and Back are hidden and the confirm
    /// button is shown. The union-war block appears for union defence or final defence, and the
    /// more-hero block only for PVPMoreHero. The method also closes the resource bar and clears the
    /// vortex overflow list.
    /// </summary>
    public void UpdateView()
    {
        //神魔试炼中 屏蔽英雄上阵
        bool bNeedUnionPVP = CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef;
        Script.m_Enter.SetActive(!bNeedUnionPVP);
        Script.m_Back.gameObject.SetActive(!bNeedUnionPVP);

        // 显示部分：神魔试炼 神魔试炼防守 佣兵战防守 决赛防守
        bool bIsFinal = (int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp;
        Script.m_GameObject_UnionWar.SetActive(bNeedUnionPVP || bIsFinal);
        Script.m_Button_UnionWarConfirm.SetActive(bNeedUnionPVP);
        // The hero list is hidden here; SetFirstTeamOrSecondTeamBtnState shows it again when the
        // first team is opened.
        Script.m_SelectionHero.SetActive(false);
        bool bNeedMorePVP = (int)PVPActType.PVPMoreHero == CPVPEnter.Instance().m_nPVPActTyp;
        Script.m_GameObject_MoreHeroPvP.SetActive(bNeedMorePVP);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();

        m_VrotexHeroEx.Clear();
    }

    /// <summary>
    /// Restarts every tweener on the hero list from its start; with ignoreTimeScale false the
    /// tweens follow Time.timeScale.
    /// </summary>
    void PlayAnimation()
    {
        UITweener[] uis = Script.m_SelectionHero.GetComponents<UITweener>();
        foreach (UITweener ui in uis)
        {
            ui.ignoreTimeScale = false;
            ui.ResetToBeginning();
            ui.PlayForward();
        }
    }

    /// <summary>
    /// Rebuilds the screen in dependency order: old objects are destroyed, the team lists cleared,
    /// grid icons created (InitSelHero needs them in m_Total), saved teams restored, summon and
    /// lock overlays refreshed, the filter reset to all and the grid laid out again. The gun
    /// display is refreshed last, without the effect.
    /// </summary>
    public void RefreshShow()
    {
        if (Script)
        {
            PlayAnimation(); //播放动画

            m_SelHeroCount = 5;
            ClearData();    //清空内存
            // m_DstDic was just emptied by ClearData, so the shared team lists are emptied too;
            // otherwise restored heroes would be added to lists that still held the old IDs.
            CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
            CPVPEnter.Instance().m_listMoreHeroSecondTeam.Clear();
            InitTotalHero();
            SortHero();
            InitSelHero();
            InitSummon();
            InitLock();
            ShowButtonEnable(HeroPosType.all);
            SortHero();

            SetGun();
        }
    }

    /// <summary>
    /// If the union panel reports no defence heroes and is open, its change-player handler runs;
    /// then the current arrHeros array reference is stored in the union info.
    /// </summary>
    public void SaveUnionDef()
    {
        bool isHasHero = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsHasDefHero();
        if (!isHasHero)
        {
            if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
                Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).OnBtnChagnePlayer(null);
        }
        UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero = arrHeros;
    }

    /// <summary>
    /// Builds arrHeros with the first team from index 0 and the second team right after it. First
    /// [3,7,9,12,15] and second [4,8] give 3,7,9,12,15,4,8 followed by zeros, with hero1 equal to
    /// "3/7/9/12/15/". The method then saves the lists, closes the panel and sends the defence
    /// change with the union defence pet and gun.
    /// </summary>
    void DefenceConfirm(GameObject go)
    {
        //神魔试炼
        CData_EctypeCfg_Element xEleEctype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
        if (xEleEctype.GetError())
        {
            return;
        }

        string hero1 = string.Empty;
        string hero2 = string.Empty;

        // A new array for each confirm, so the += below adds to zero; the two teams together must
        // fit in its 18 slots.
        arrHeros = new byte[18];

        int i;
        for (i = 0; i < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; i++)
        {
            hero1 = hero1 + CPVPEnter.Instance().m_listMoreHeroFirstTeam[i].ToString() + "/";
            arrHeros[i] += (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
        }

        for (i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; i++)
        {
            hero2 = hero2 + CPVPEnter.Instance().m_listMoreHeroSecondTeam[i].ToString() + "/";
            arrHeros[i + CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count] += (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i];
        }

        MusicPlayer.StartPlayMusic("enterbattle", false, 1.0f, true);
        // With nothing placed, the method stops after the sound and the panel stays open.
        if ( m_DstDic.Count == 0 )
        {
            return;
        }
        // Battle data is built and the lists saved only when the dungeon config has no fixed hero.
        if (xEleEctype.m_ComHeroID == 0)
        {
            OnSetHeroSkill();
            SaveHeroList(hero1, true);
            SaveHeroList(hero2, false);
        }

        // The panel is closed and the mode cleared before the request is sent; the team lists in
        // CPVPEnter still hold the lineup.
        DeActive();
        CPVPEnter.Instance().m_nPVPActTyp = -1;


        CSMsgReqGroupBattleChangeDef msg = new CSMsgReqGroupBattleChangeDef();
        msg.m_ucPetID = (byte)UnitySystemConf.SystemData.m_CurUnionPVPDefPetID;
        msg.m_ucGunID = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID;
        msg.m_arrHeros = arrHeros;
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GROUP_BATTLE_CHANGE_DEF, msg);
    }

    /// <summary>
    /// Uses the union defence pet in that mode and the current pet otherwise; pet ID 0 means no
    /// summon, which shows the lock icon. The toggle only runs when the state changes, and
    /// RefreshCurSummon then fills in the details.
    /// </summary>
    void InitSummon()
    {
        int nCurPetId = StaticMethod.GetCurPetID();

        if ((int)PVPActType.UnionPVPDef == CPVPEnter.Instance().m_nPVPActTyp)
        {
            nCurPetId = UnitySystemConf.SystemData.m_CurUnionPVPDefPetID;
        }

        bool bSummonLocked = false;
        if (nCurPetId == 0)
        {
            bSummonLocked = true;
        }
        if (Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bSummonLocked)
        {
            Script.m_Sprite_SummonIconLock.gameObject.SetActive(bSummonLocked);
        }

        RefreshCurSummon();
    }
    /// <summary>
    /// Same pet choice as InitSummon. With no pet, the name and level are hidden and the method
    /// returns early; otherwise the icon, level and name come from LeadSummon.
    /// </summary>
    public void RefreshCurSummon()
    {
        int nCurPetId = StaticMethod.GetCurPetID();

        if ((int)PVPActType.UnionPVPDef == CPVPEnter.Instance().m_nPVPActTyp)
        {
            nCurPetId = UnitySystemConf.SystemData.m_CurUnionPVPDefPetID;
        }

        bool bSummonLocked = false;
        if (nCurPetId == 0)
        {
            bSummonLocked = true;
        }
        if (Script.m_Label_SummonName.gameObject.activeSelf == bSummonLocked)
        {
            Script.m_Label_SummonName.gameObject.SetActive(!bSummonLocked);
        }
        if (Script.m_Label_SummonLevel.gameObject.activeSelf == bSummonLocked)
        {
            Script.m_Label_SummonLevel.gameObject.SetActive(!bSummonLocked);
        }
        if (Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bSummonLocked)
        {
            Script.m_Sprite_SummonIconLock.gameObject.SetActive(bSummonLocked);
        }
        if (bSummonLocked)
        {
            return;
        }

        CData_Pet_Element Pet = LeadSummon.Instance().Pet(nCurPetId);
        Script.m_Sprite_SummonIcon.spriteName = Pet.m_PetHeadPic;
        int nLevel = LeadSummon.Instance().GetSummonLv(nCurPetId);
        Script.m_Label_SummonLevel.text = nLevel.ToString();
        Script.m_Label_SummonName.text = Pet.m_Name;
    }


    void OpenSummon(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SUMMONLIST);
    }




    /// <summary>
    /// The default argument lets ActiveComplete call this without a click.
    /// </summary>
    void OpenFirstTeam(GameObject go = null)
    {
        bFirstTeam = true;
        SetFirstTeamOrSecondTeamBtnState(bFirstTeam);
    }

    /// <summary>
    /// The second team opens only after the first team has at least five members; otherwise tip
    /// 14008 is shown and the current tab stays.
    /// </summary>
    void OpenSecondTeam(GameObject go)
    {
        //判断第一队是否已经上满阵了吗
        if (CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count < 5)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14008);
            return;
        }

        bFirstTeam = false;
        SetFirstTeamOrSecondTeamBtnState(bFirstTeam);
    }

    /// <summary>
    /// The two buttons act as tabs: the button of the team that is open is disabled. The hero grid
    /// shows only on the first team. The second-team panel is the union-war block in the union
    /// modes and VortexEx, and the more-hero block otherwise.
    /// </summary>
    void SetFirstTeamOrSecondTeamBtnState(bool bFirstOpen)
    {
        UIButton firstBtn = Script.m_Button_FirstTeam.GetComponent<UIButton>();
        if (firstBtn != null)
        {
            firstBtn.isEnabled = !bFirstOpen;
        }

        UIButton secondBtn = Script.m_Button_SecondTeam.GetComponent<UIButton>();
        if (secondBtn != null)
        {
            secondBtn.isEnabled = bFirstOpen;
        }

        /// 隐藏英雄列表
        Script.m_SelectionHero.SetActive(bFirstOpen);
        // 神魔试炼 神魔试炼防守 决赛防守
        bool isUnionPVPDefOrfinal = (int)PVPActType.UnionPVPDef == CPVPEnter.Instance().m_nPVPActTyp ||
            (int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp  || (int)PVPActType.UnionPVPAtt == CPVPEnter.Instance().m_nPVPActTyp;
        bool isVorteEx = Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)VortexCnf.VortexType.VortexEx;
        if (isUnionPVPDefOrfinal || isVorteEx)
        {
            Script.m_GameObject_UnionWar.SetActive(!bFirstOpen);
        }
        else
        {
            Script.m_GameObject_MoreHeroPvP.SetActive(!bFirstOpen);
        }
    }

    /// <summary>
    /// Restores the pass frame's money display if that frame is active, removes the gun effect,
    /// closes the panel, shows the resource bar and destroys all icon objects. The CPVPEnter team
    /// lists are left intact, which EnterToBattle relies on when it sends after closing.
    /// </summary>
    public override void DeActive()
    {
        if ((Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME).Actived == true))
        {
            ((EctypePassFrame)(Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME))).ShowMoneyUI();
        }
        if (effObj != null)
        {
            GameObject.Destroy(effObj);
            effObj = null;
        }
        base.DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        ClearData();
    }

    /// <summary>
    /// With a filter other than all, only heroes whose m_Pose equals the filter value pass; the
    /// near filter (1) keeps only m_Pose 1.
    /// </summary>
    bool Condition(int key)
    {
        CData_Hero_Element xEle = CData_Hero.GetInstance().GetValue_ByID(key);
        bool isSelecte = true;
        if (m_heroPosType != HeroPosType.all)
        {
            isSelecte = xEle.m_Pose == (int)m_heroPosType; //位置筛选
        }
        return isSelecte;
    }
    /// <summary>
    /// Creates a pooled grid icon for each owned hero, skipping heroes already used in final
    /// defence. With m_MustLeader, the main hero gets an off-screen icon with no frame setup or
    /// click handler. Every other hero gets a filled-in frame and a grid slot. Layout and filter
    /// are applied afterwards.
    /// </summary>
    void InitTotalHero()  //得到全部的英雄
    {
        int Column = 0;
        int Row = 0;
        bool IsFinal = (int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp;
        foreach (int key in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            if (IsFinal && m_unionFinalUsedHero.Contains((byte)key))
            {
                continue;
            }
            GameObject parent = null;
            #region 英雄处理
            // x = -1000 parks the leader's icon out of view, and SortHero never moves it.
            Vector3 ChangePos = new Vector3(-1000, 0, 0);

            if (!m_MustLeader || key != Data_HeroProperty.MainHeroID)
            {
                if (Column >= m_Row)
                {
                    Column = 0;
                    Row += 1;
                }

                // Post-increment fills columns 0 to 4: the sixth non-leader hero resets to (0,
                // -190) and the seventh goes to (163, -190).
                ChangePos = new Vector3(Column++ * m_Offset.x, -Row * m_Offset.y, 0);
            }

            parent = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, Script.m_HeroGroup);
            parent.transform.localPosition = ChangePos;

            HeroIconProp iconProp = new HeroIconProp();
            iconProp.Config = CData_Hero.GetInstance().GetValue_ByID(key);
            iconProp.Object = parent;

            // The leader's entry keeps a null HeroIconFrame, which is why the code elsewhere
            // checks HeroIconFrame before using it.
            if (!m_MustLeader || key != Data_HeroProperty.MainHeroID)
            {
                iconProp.HeroIconFrame = parent.GetComponent<UI_SelHeroHeadUI>();
                iconProp.HeroIconFrame.m_HP.gameObject.SetActive(false);
                // 英雄head图标
                iconProp.HeroIconFrame.m_Hero_HeadIcon.spriteName = iconProp.Config.m_HeadPic;

                //等级
                iconProp.HeroIconFrame.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[key].m_heroStage - 1); //star
                //品质
                iconProp.HeroIconFrame.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[key].m_heroQuality);
                //等级
                iconProp.HeroIconFrame.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[key].m_heroLevel.ToString();

                //名字加颜色
                string QualityColor = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[key].m_heroQuality);
                // The trailing [-] is NGUI markup that closes the colour opened by the quality
                // prefix.
                iconProp.HeroIconFrame.m_Label_HeroName.text = QualityColor + iconProp.Config.m_Name + "[-]";
                //火力值
                iconProp.HeroIconFrame.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[key].GetFinalAbility().ToString();

                iconProp.HeroIconFrame.m_heroskilltype.spriteName = iconProp.Config.m_PowerSkillTypePic;
                CData_Hero_Element xEleConfHero = CData_Hero.GetInstance().GetValue_ByID(key);
                iconProp.HeroIconFrame.m_Sprite_LvS.spriteName = "HeroLogoStar" + xEleConfHero.m_StarHeroLogo;
                bool IsMainHero = key == Data_HeroProperty.MainHeroID;
                iconProp.HeroIconFrame.m_Sprite_LvMain.gameObject.SetActive(IsMainHero);
                iconProp.HeroIconFrame.m_Sprite_LvS.gameObject.SetActive(!IsMainHero);
                UILabel m_Label_PowerSkillInfoText = iconProp.HeroIconFrame.m_Label_PowerSkillInfoText;
                m_Label_PowerSkillInfoText.text = iconProp.Config.m_PowerSkillTypeText;

                m_Label_PowerSkillInfoText.applyGradient = true;
                // Six values: top RGB, then bottom RGB, each 0 to 255 and divided by 255, so
                // [255,128,0,...] gives a top colour of about (1, 0.502, 0). Any other length logs
                // a warning and leaves the label's gradient colours as they were.
                int[] temparr = iconProp.Config.m_PowerSkillTypeColar;

                if (temparr.Length != 6)
                {
                    ILog.WarnFormat("color error,heroId={0}", key);
                }
                else
                {
                
                    m_Label_PowerSkillInfoText.gradientTop = new Color(temparr[0] / 255.0000f, temparr[1] / 255.0000f, temparr[2] / 255.0000f);
                    m_Label_PowerSkillInfoText.gradientBottom = new Color(temparr[3] / 255.0000f, temparr[4] / 255.0000f, temparr[5] / 255.0000f);
                }

                iconProp.HeroIconFrame.m_heroskilltype.enabled = true;

                // CampType 1 picks the dark logo set and any other value the light set, followed
                // by m_HeroSing.
                string res = 1 == iconProp.Config.m_CampType ? "herologodark_" + iconProp.Config.m_HeroSing : "herologolight_" + iconProp.Config.m_HeroSing;

                iconProp.HeroIconFrame.m_Sprite_HeroSing.spriteName = res;
                // Clicks go to SelHero(GameObject); SetHeroIconAttr matches the clicked object
                // against the icon root or its background sprite.
                UIEventListener.Get(iconProp.HeroIconFrame.gameObject).onClick = SelHero;

                StaticMethod.PressHeroIcon(iconProp.HeroIconFrame.gameObject, key);
                iconProp.HeroIconFrame.m_HeroDead.SetActive(false);
                iconProp.HeroIconFrame.m_HPv.gameObject.SetActive(false);
            }
            m_Total.Add(key, iconProp);
            #endregion
        }

        SortHero();
        ShowButtonEnable(HeroPosType.all);

    }
    /// <summary>
    /// Returns the grid frame of the hero whose ID is the parsed id, or null when no such hero is
    /// listed; the leader's entry returns a null frame. A non-numeric id makes int.Parse throw
    /// FormatException.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        foreach (var pair in m_Total)
        {
            if (pair.Key == int.Parse(id))
            {
                UI_SelHeroHeadUI iconTemp = pair.Value.HeroIconFrame;
                return iconTemp;
            }
        }
        return null;
    }

    /// <summary>
    /// Restores both teams from PlayerPrefs. With m_MustLeader, the main hero and any required hero
    /// missing from the saved first team are selected before the saved IDs, so they are placed
    /// first. IDs the player no longer owns are skipped. An ID already in the first team is left
    /// there when met in the second-team list, because the Selected branch refuses to remove across
    /// teams.
    /// </summary>
    void InitSelHero()//初始化以点击的英雄
    {
        #region 第一队初始化
        int[] heros = GetHeroList(true);
        if (m_MustLeader)
        {
            bool heroExist = false;
            bool bMatchExist = false;
            for (int i = 0; i < heros.Length; i++)
            {
                if (heros[i] == Data_HeroProperty.MainHeroID)
                {
                    heroExist = true;
                }
                if (Mgr.Prop.WorldMap.MustSelHeroID > 0 && heros[i] == Mgr.Prop.WorldMap.MustSelHeroID)
                {
                    bMatchExist = true;
                }
            }
            if (!heroExist)
            {
                SelHero(Data_HeroProperty.MainHeroID, SelectionHero.General);
            }
            if (!bMatchExist && Mgr.Prop.WorldMap.MustSelHeroID > 0)
            {
                SelHero(Mgr.Prop.WorldMap.MustSelHeroID, SelectionHero.General);
            }
        }

        if (heros.Length > 0)
        {
            for (int i = 0; i < heros.Length; i++)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heros[i]))
                {
                    SelHero(heros[i], SelectionHero.General);
                }
            }
        }
        #endregion

        #region 第二队初始化
        bFirstTeam = false;
        int[] hero2 = GetHeroList(false);
        if (hero2.Length > 0)
        {
            for (int i = 0; i < hero2.Length; i++)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(hero2[i]))
                {
                    SelHero(hero2[i], SelectionHero.General);
                }
            }
        }
        #endregion
        #region 神魔试炼防守
        bFirstTeam = true;
        // For union defence with fewer than five saved first-team heroes, the server's defence
        // array is used instead.
        if ((int)PVPActType.UnionPVPDef == CPVPEnter.Instance().m_nPVPActTyp && heros.Length < 5)
        {
            for (int i = 0; i < UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero.Length; ++i)
            {
                // The first five entries go to the first team and the rest to the second; entries
                // that are not owned hero IDs, such as unused zeros, are skipped by the check
                // below.
                bFirstTeam = i < 5;
                int nHeroID = UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero[i];
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeroID))
                {
                    SelHero(nHeroID, SelectionHero.General);
                }
            }
        }
        #endregion
        bFirstTeam = true;
    }

    /// <summary>
    /// Returns the PlayerPrefs key prefix for the mode. The Unkonwn type has a key only in the
    /// VortexEx dungeon, and the union defence, PVPMoreHero and union attack modes each have their
    /// own pair. Any other type returns an empty string, so nothing is saved or loaded.
    /// </summary>
    string GetHeroListJsonId(bool bIsFirstTeam)
    {
        string sFinalkey = string.Empty;

        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.Unkonwn)
        {
            if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)VortexCnf.VortexType.VortexEx)
            {
                sFinalkey = bIsFirstTeam ? JsonHashIDs.VortexMoreHeroFirst : JsonHashIDs.VortexMoreHeroSecond;
            }
        }
        else
        {
            switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
            {
                case PVPActType.UnionPVPDef:
                    sFinalkey = bIsFirstTeam ? JsonHashIDs.PVPMoreHeroFirstDef : JsonHashIDs.PVPMoreHeroSecondDef;
                    break;
                case PVPActType.PVPMoreHero:
                    sFinalkey = bIsFirstTeam ? JsonHashIDs.PVPMoreHeroFirst : JsonHashIDs.PVPMoreHeroSecond;
                    break;
                case PVPActType.UnionPVPAtt:
                    sFinalkey = bIsFirstTeam ? JsonHashIDs.PVPMoreHeroFirstAtt : JsonHashIDs.PVPMoreHeroSecondAtt;
                    break;
                default:
                    break;
            }   
        }

        return sFinalkey;
    }

    /// <summary>
    /// The key gets the user ID appended, so each account keeps its own lineups; modes with no key
    /// are skipped.
    /// </summary>
    void SaveHeroList(string heroListStr, bool bIsFirstTeam = true)
    {
        string tempStr = heroListStr;

        string sKey = GetHeroListJsonId(bIsFirstTeam);
        if (sKey != string.Empty)
        {
            sKey = sKey + UnitySystemConf.SystemData.uID;
            PlayerPrefs.SetString(sKey, tempStr);
        }
    }


    /// <summary>
    /// The stored form is IDs each followed by "/", such as "3/7/9/"; splitting and conversion are
    /// done by SystemTextManager and SystemOperation. A missing key or empty value gives an empty
    /// array.
    /// </summary>
    int[] GetHeroList(bool bIsFirstTeam = true)
    {
        string sJsonKey = GetHeroListJsonId(bIsFirstTeam);
        int[] arrHeroIds = new int[0];

        string strHeroInfo = string.Empty;
        if (sJsonKey != string.Empty)
        {
            strHeroInfo = PlayerPrefs.GetString(sJsonKey + UnitySystemConf.SystemData.uID);
        }

        if (!string.IsNullOrEmpty(strHeroInfo))
        {
            arrHeroIds = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strHeroInfo, '/'));
        }

        return arrHeroIds;
    }

    /// <summary>
    /// Used by the restore code: unknown IDs and heroes not in the grid are ignored, and the
    /// position display is refreshed only when SetHeroIconAttr returns a pose above 0.
    /// </summary>
    void SelHero(int key, SelectionHero state)//通过字典的ID选中英雄
    {
        CData_Hero_Element xEle = CData_Hero.GetInstance().GetValue_ByID(key);
        if (xEle.GetError() == false)
        {
            if (m_Total.ContainsKey(key) == false)
            {
                return;
            }
            int pos = SetHeroIconAttr(m_Total[key].Object, state);
            if (pos > 0)
            {
                freshSourceHeroState(pos);
            }
        }
    }

    /// <summary>
    /// Click handler for both grid icons and placed heads; IsBtn true enables the voice line, the
    /// tips and the animated moves.
    /// </summary>
    void SelHero(GameObject go)//选择英雄
    {
        int pos = SetHeroIconAttr(go, SelectionHero.UnLock, true);
        if (pos > 0)
        {
            freshSourceHeroState(pos);
        }
    }

    /// <summary>
    /// Counts only first-team heroes of a pose, so second-team members never count toward the cap
    /// of three.
    /// </summary>
    int countSelectedHeroPos(int pos)
    {
        int count = 0;
        foreach (HeroIconProp icon in m_Total.Values)
        {
            if (icon.m_state == HeroIconProp.HeroState.Selected && icon.Config.m_Pose == pos &&
                IsFirstTeam(icon.Config.m_ID))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Greys the unselected heroes of the pose once the first team holds three of it, and otherwise
    /// restores them to white with the selection mark hidden. It then sums m_FinalAbility over both
    /// teams; abilities of 1200, 900 and 1500 show "3600".
    /// </summary>
    void freshSourceHeroState(int pos)
    {
        int selectedHeroPosCount = countSelectedHeroPos(pos);
        foreach (HeroIconProp icon in m_Total.Values)
        {
            if (icon.m_state == HeroIconProp.HeroState.NoSelected && icon.Config.m_Pose == pos)
            {
                if (icon.HeroIconFrame)
                {
                    if (selectedHeroPosCount >= 3)
                    {
                        icon.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
                    }
                    else
                    {
                        for (int i = 0; i < m_Total.Values.Count; i++)
                        {
                            if (icon.Config.m_Pose == pos)
                            {
                                icon.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
                                icon.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
        int curAbility = 0;
        foreach (KeyValuePair<int, HeroIconProp> pair in m_DstDic)
        {
            curAbility += Data_HeroProperty.GetData().m_Data[pair.Key].m_FinalAbility;
        }

        if (Script != null)
            Script.m_Label_BattleValue.text = curAbility.ToString();//刷新战斗力值
    }

    /// <summary>
    /// Core toggle: it finds the hero behind the clicked object, then places it or removes it under
    /// the current team's rules, updates the remaining-slots label and returns the hero's pose. It
    /// returns 0 when nothing changed. A hero in the Lock state matches neither branch and only
    /// refreshes the label.
    /// </summary>
    int SetHeroIconAttr(GameObject go, SelectionHero state, bool IsBtn = false)
    {
        HeroIconProp icon = null;
        foreach (HeroIconProp iconProp in m_Total.Values)
        {
            // && binds tighter than ||, so the test matches the icon root, or the background
            // sprite of an icon that has a frame.
            if (iconProp.Object == go || iconProp.HeroIconFrame && iconProp.HeroIconFrame.m_Sprite_BG.gameObject == go)
            {
                icon = iconProp;
            }
        }
        if (icon == null)
        {
            // Placed heads are matched through m_ClickObj, so clicking a head in a team takes the
            // Selected branch below.
            foreach (HeroIconProp iconProp in m_DstDic.Values)
            {
                if (iconProp.m_ClickObj == go)
                {
                    icon = iconProp;
                }
            }
        }
        if (icon == null)
        {
            return 0;
        }


        int pos = icon.Config.m_Pose;  //位置
        int key = icon.Config.m_ID;    //英雄ID

        // curSelNum starts as the first-team cap; tempSelNum becomes the second-team cap for the
        // mode and stays m_SelHeroCount when the table lookup fails.
        int curSelNum = m_SelHeroCount;
        int tempSelNum = m_SelHeroCount;

        CData_UnionMatchNum_Element match;

        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt)
        {
            match = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (match.GetError() == false)
            {
                // In the union modes, a BattleHeroNum of 12 gives 7 second-team slots.
                tempSelNum = match.m_BattleHeroNum - 5;
            }
        }
        else if ((int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp)
        {
            tempSelNum = 5;
        }
        else
        {
            CData_PVPMoreHeroMain_Element mainEle = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (mainEle.GetError() == false)
            {
                // In the remaining modes, a BattleHeroNum of 12 gives 8 second-team slots.
                tempSelNum = mainEle.m_BattleHeroNum - 4;
            }
        }

        bool IsVortexEx = Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)VortexCnf.VortexType.VortexEx;
        if (IsVortexEx)
        {
            // VortexEx overrides the mode formula with the dungeon's count condition minus 5.
            tempSelNum = Mgr.Prop.WorldMap.Config.m_NumCondition - 5;
        }

        if (icon.m_state == HeroIconProp.HeroState.NoSelected) //如果这个英雄是可点击的
        {
            if (!bFirstTeam)
            {
                curSelNum = tempSelNum;
            }

            int CurSum = bFirstTeam ? CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count : CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;  //点选的数量不能超过设定的数量
            if (CurSum < curSelNum)
            {
                int SelHeroPosCount = countSelectedHeroPos(icon.Config.m_Pose);
                //一队一个位置上阵最多只能3个
                if (SelHeroPosCount >= 3 && bFirstTeam)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax, 0);
                    return 0;
                }

                //设置状态
                if (state == SelectionHero.Lock)
                {
                    icon.m_state = HeroIconProp.HeroState.Lock;    //lock的icon的状态
                }
                else
                {
                    icon.m_state = HeroIconProp.HeroState.Selected;    //状态变更
                    if (icon.HeroIconFrame)
                    {
                        icon.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(true);
                        if (IsBtn)
                        {
                            // Only one hero voice plays at a time; the voice runs only for a real
                            // click on an icon that has a frame.
                            if (musicObj != null)
                            {
                                MusicPlayer.DestoryMusic(musicObj);
                                musicObj = null;
                            }
                            if (musicObj == null)
                            {
                                CData_Hero_Element heroEle = CData_Hero.GetInstance().GetValue_ByID(key);
                                if (heroEle.GetError() == false)
                                {
                                    musicObj = MusicPlayer.StartPlayMusic(heroEle.m_HeroUISound, false, 1.0f, true);
                                }
                            }
                        }
                    }
                }

                //设置位置
                GameObject tempgo = null;
                // The leader's head goes into a holder named "MainHero", searched for under the
                // hero list and otherwise created beside m_Parent, four grid steps (524 units) to
                // its left.
                if (m_MustLeader && key == Data_HeroProperty.MainHeroID)
                {
                    string leadName = "MainHero";

                    Transform playerT = Script.m_SelectionHero.transform.FindChild(leadName);
                    GameObject tempParEntity = null;
                    if (playerT == null)
                    {
                        GameObject parEntity = NGUITools.AddChild(Script.m_Parent);
                        parEntity.SetActive(true);
                        parEntity.transform.parent = Script.m_Parent.transform.parent;
                        parEntity.name = leadName;
                        Vector3 selfV = parEntity.transform.localPosition;
                        selfV = new Vector3(selfV.x - m_GridSize * 4, selfV.y, selfV.z);
                        parEntity.transform.localPosition = selfV;
                        tempParEntity = parEntity;
                    }
                    else
                    {
                        tempParEntity = playerT.gameObject;
                    }

                    tempgo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, tempParEntity);
                }
                else
                {
                    tempgo = (GameObject)UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, bFirstTeam ? Script.m_Parent : Script.m_Parent_MorePvP);
                    // Starting point only; the team branches below move the head to its slot in
                    // every case except a first-team head when m_MustLeader is false.
                    tempgo.transform.localPosition = icon.Object.transform.position;
                }

                // Linking the head back to this entry lets a later click on the head be matched in
                // m_DstDic.
                icon.m_ClickObj = tempgo;
                icon.m_SelHeroHead = tempgo.AddComponent<UIherohead>();
                icon.m_SelHeroHead.SetHeroHead(key);

                //设置状态
                if (state == SelectionHero.Lock)
                {
                    icon.m_state = HeroIconProp.HeroState.Lock;    //lock的icon的状态
                }
                else
                {
                    icon.m_state = HeroIconProp.HeroState.Selected;    //状态变更
                }
                UIEventListener.Get(icon.m_ClickObj).onClick = SelHero;


                // First-team heads are ordered by m_Sort from x 0 leftward. Heads sorted above the
                // newcomer step one grid unit left, and the newcomer sits at -BeforeNum*131.
                // Example: sort 10 at 0 and sort 30 at -131; adding sort 20 gives BeforeNum 1, so
                // the newcomer goes to -131 and sort 30 moves to -262.
                if (bFirstTeam)
                {
                    int BeforeNum = 0;
                    //这里要判断是否添加到第二队的容器中，队员首先左移
                    foreach (HeroIconProp iconProp in m_DstDic.Values)
                    {
                        if (m_MustLeader && iconProp.Config.m_ID == Data_HeroProperty.MainHeroID)
                        {
                            continue;
                        }

                        if (IsSecondTeam(iconProp.Config.m_ID))
                            continue;
                        if (icon.Config.m_Sort < iconProp.Config.m_Sort)
                        {
                            // Restores snap into place at once; user clicks tween over 0.1 s, or
                            // 0.2 s for the new head.
                            if (state == SelectionHero.Lock || state == SelectionHero.General)
                            {
                                iconProp.m_ClickObj.transform.localPosition = iconProp.m_ClickObj.transform.localPosition
                                    - new Vector3(m_GridSize, 0, 0);
                            }
                            else
                            {
                                TweenPosition.Begin(iconProp.m_ClickObj, 0.1f,
                                    iconProp.m_ClickObj.transform.localPosition - new Vector3(m_GridSize, 0, 0));
                            }
                        }
                        else
                        {
                            BeforeNum++;
                        }
                    }
                    if (m_MustLeader && key != Data_HeroProperty.MainHeroID)
                    {
                        if (state == SelectionHero.Lock || state == SelectionHero.General)
                        {
                            icon.m_ClickObj.transform.localPosition = new Vector3(-BeforeNum * m_GridSize, 0, 0);
                        }
                        else
                        {
                            TweenPosition.Begin(icon.m_ClickObj, 0.2f, new Vector3(-BeforeNum * m_GridSize, 0, 0));
                        }
                    }

                    // m_DstDic.Add below throws ArgumentException if the key were already present,
                    // so the list and the dictionary grow together.
                    if (m_DstDic.ContainsKey(key) == false)
                        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(key);

                }
                else
                {
                    // The slot is the second-team count before adding, so the first second-team
                    // hero takes slot 0.
                    int secondTeamCount = CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
                    bool bIsFinal = (int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp  || (int)PVPActType.UnionPVPDef == CPVPEnter.Instance().m_nPVPActTyp|| (int)PVPActType.UnionPVPAtt == CPVPEnter.Instance().m_nPVPActTyp;
                    if (bIsFinal || IsVortexEx)
                    {
                        // Union and vortex modes reparent the head into its fixed slot; other
                        // modes copy the slot's local position while the head stays under
                        // m_Parent_MorePvP.
                        icon.m_ClickObj.transform.parent = _teamPos2[secondTeamCount].transform;
                        icon.m_ClickObj.transform.localPosition = Vector3.zero;
                        icon.m_ClickObj.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        float tempx = usPos[secondTeamCount].transform.localPosition.x;
                        float tempy = usPos[secondTeamCount].transform.localPosition.y;
                        icon.m_ClickObj.transform.localPosition = new Vector3(tempx, tempy, 0);
                    }

                    if (m_DstDic.ContainsKey(key) == false)
                        CPVPEnter.Instance().m_listMoreHeroSecondTeam.Add(key);
                }

                m_DstDic.Add(key, icon);
                if (icon.HeroIconFrame != null)
                {
                    // A grey grid icon marks a hero as already taken.
                    icon.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
                }
            }
            else
            {
                //泉水副本，如果满队，且是第二队，且用户是点击的情况下，刚不添加
                //泉水副本同时满队可弹出提示
                if (bFirstTeam && CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count < tempSelNum)
                {
                    OpenSecondTeam(null);
                    SetHeroIconAttr(go, state);
                }
                else if (!bFirstTeam && IsBtn != false)
                {
                    object[] values = new object[1];
                    values[0] = tempSelNum;
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10087, values);
                }
                else if (IsBtn)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10088);
                }

                // Heroes restored in code that could not fit are remembered so EnterToBattle can
                // still save them in the second-team string.
                if ( IsVortexEx && !IsBtn )
                {
                    m_VrotexHeroEx.Add( ( byte )key );
                }


                return 0;
            }
        }
        else if (icon.m_state == HeroIconProp.HeroState.Selected)
        {
            // The leader and the hero the map requires cannot be removed, and a hero can only be
            // removed from the team that is open.
            if (m_MustLeader && key == Data_HeroProperty.MainHeroID)
            {
                return 0;
            }

            if (key == Mgr.Prop.WorldMap.MustSelHeroID)
            {
                return 0;
            }

            if (bFirstTeam && IsSecondTeam(key))
            {
                return 0;
            }
            if (!bFirstTeam && IsFirstTeam(key))
            {
                return 0;
            }
            //清除位置
            icon.m_state = HeroIconProp.HeroState.NoSelected;
            icon.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);

            // dstIcon is normally the same object as icon; its grid icon is moved back under the
            // hero grid.
            HeroIconProp dstIcon = m_DstDic[key];
            dstIcon.Object.transform.parent = Script.m_HeroGroup.transform;
            if (m_DstDic.ContainsKey(key) && IsSecondTeam(key))
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam.Remove(key);
            }
            if (m_DstDic.ContainsKey(key) && IsFirstTeam(key))
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam.Remove(key);
            }
            m_DstDic.Remove(key);

            // On first-team removal, heads sorted after the removed one slide one step right to
            // close the gap, and the removed head is destroyed after 0.1 s.
            if (bFirstTeam)
            {
                foreach (HeroIconProp entry in m_DstDic.Values)
                {
                    if (m_MustLeader && entry.Config.m_ID == Data_HeroProperty.MainHeroID)
                    {
                        continue;
                    }
                    if (entry.Config.m_Sort > dstIcon.Config.m_Sort)
                    {
                        if (IsFirstTeam(entry.Config.m_ID))
                            TweenPosition.Begin(entry.m_ClickObj, 0.1f, entry.m_ClickObj.transform.localPosition + new Vector3(m_GridSize, 0, 0));
                    }
                }
                if (m_MustLeader && key != Data_HeroProperty.MainHeroID)
                {
                    TweenPosition.Begin(dstIcon.m_ClickObj, 0.2f, icon.m_ClickObj.transform.localPosition);
                    UnityEngine.Object.Destroy(dstIcon.m_ClickObj, 0.1f);

                    icon.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
                }
            }
            else
            {
                // On second-team removal, the head is destroyed and the remaining members are
                // placed again by list index. Second [4,8,11] minus 8 leaves [4,11], so 11 moves
                // from slot 2 to slot 1.
                UnityEngine.Object.Destroy(dstIcon.m_ClickObj, 0.1f);

                icon.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;

                //第二队重新排位
                for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; i++)
                {
                    int heroId = CPVPEnter.Instance().m_listMoreHeroSecondTeam[i];
                    if (m_DstDic.ContainsKey(heroId))
                    {
                        bool bIsUnion = (int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp || (int)PVPActType.UnionPVPDef == CPVPEnter.Instance().m_nPVPActTyp || (int)PVPActType.UnionPVPAtt == CPVPEnter.Instance().m_nPVPActTyp;
                        if (bIsUnion || IsVortexEx)
                        {
                            m_DstDic[heroId].m_ClickObj.transform.parent = _teamPos2[i].transform;
                            m_DstDic[heroId].m_ClickObj.transform.localPosition = Vector3.zero;
                            m_DstDic[heroId].m_ClickObj.transform.localScale = Vector3.one;
                        }
                        else
                        {
                            float tempx = usPos[i].transform.localPosition.x;
                            float tempy = usPos[i].transform.localPosition.y;
                            m_DstDic[heroId].m_ClickObj.transform.localPosition = new Vector3(tempx, tempy, 0);
                        }
                    }
                }

            }
        }
        // "%d" in the text is replaced with the free second-team slots; a cap of 7 with 3 members
        // shows 4. Early returns above skip this update.
        CData_AttributeName_Element xEle = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroSecondTeamMemberNum");
        if (xEle.GetError() == false)
        {
            Script.m_Label_SecondTeamMemberNum.text = SystemTextManager.ModifyString(xEle.m_Name, "%d", tempSelNum - CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count);
        }
        return pos;
    }
    /// <summary>
    /// 设置一个英雄为第一队
    /// </summary>
    /// <param name="nHeroID"></param>
    void AddFirstTeamHero(int nHeroID)
    {
        List<int> listHero = new List<int>(CPVPEnter.Instance().m_listMoreHeroFirstTeam);
        listHero.Add(nHeroID);

        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
        Dictionary<int, int> dicHeroInfo = new Dictionary<int, int>();  //默认和武功数
        for (int i = 0; i < listHero.Count; ++i)
        {
            CData_Hero_Element xEle = CData_Hero.GetInstance().GetValue_ByID(listHero[i]);
            if (xEle.GetError() == false)
            {
                dicHeroInfo.Add(listHero[i], xEle.m_Sort);
            }
        }
        List<KeyValuePair<int, int>> dicLists = new List<KeyValuePair<int, int>>(dicHeroInfo);
        dicLists.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
        {
            return s2.Value.CompareTo(s1.Value);
        });
        foreach (KeyValuePair<int, int> kys in dicLists)
        {
            CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(kys.Key);
        }
    }

    /// <summary>
    /// Linear scan of the shared first-team list; an empty list returns false.
    /// </summary>
    bool IsFirstTeam(int nHeroID)
    {
        bool res = false;
        for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; ++i)
        {
            if (CPVPEnter.Instance().m_listMoreHeroFirstTeam[i] == nHeroID)
            {
                res = true;
                break;
            }
        }
        return res;
    }

    bool IsSecondTeam(int nHeroID)
    {
        bool res = false;
        for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++i)
        {
            if (CPVPEnter.Instance().m_listMoreHeroSecondTeam[i] == nHeroID)
            {
                res = true;
                break;
            }
        }
        return res;
    }

    /// <summary>
    /// Matches placed entries by their grid icon (Object) rather than by m_ClickObj, resets that
    /// hero's grid state and colour, and when the entry is Selected removes it and slides later
    /// heads right.
    /// </summary>
    void SelDstHero(GameObject go)
    {
        foreach (HeroIconProp iconProp in m_DstDic.Values)
        {
            if (iconProp.Object == go)
            {
                m_Total[iconProp.Config.m_ID].m_state = HeroIconProp.HeroState.NoSelected;    //状态变更
                m_Total[iconProp.Config.m_ID].HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
                iconProp.Object.transform.parent = Script.m_HeroGroup.transform;
                if (iconProp.m_state == HeroIconProp.HeroState.Selected)
                {
                    m_DstDic.Remove(iconProp.Config.m_ID);
                    foreach (HeroIconProp entry in m_DstDic.Values)
                    {
                        if (entry.Config.m_Sort > iconProp.Config.m_Sort)
                        {
                            TweenPosition.Begin(entry.Object, 0.1f, entry.Object.transform.localPosition + new Vector3(m_GridSize, 0, 0));
                        }
                    }
                    TweenPosition.Begin(iconProp.Object, 0.2f, iconProp.Object.transform.localPosition);
                    UnityEngine.Object.Destroy(iconProp.Object, 0.1f);

                }
            }
        }
    }

    /// <summary>
    /// Destroys the grid icon and placed head of every entry in both dictionaries, then empties
    /// them; Unity destroys the objects at the end of the frame. CPVPEnter's team lists are not
    /// touched.
    /// </summary>
    void ClearData()
    {
        foreach (HeroIconProp value in m_Total.Values)
        {
            GameObject.Destroy(value.Object);
            GameObject.Destroy(value.m_ClickObj);
        }
        m_Total.Clear();

        foreach (HeroIconProp value in m_DstDic.Values)
        {
            GameObject.Destroy(value.Object);
            GameObject.Destroy(value.m_ClickObj);
        }
        m_DstDic.Clear();
    }

    /// <summary>
    /// Coroutine that forces a garbage collection, yields once, then asks Unity to unload assets no
    /// longer referenced.
    /// </summary>
    private IEnumerator CleanupMemoryAsync()
    {
        GC.Collect();
        yield return new UnityEngine.WaitForSeconds(0.0f);
        UnityEngine.Resources.UnloadUnusedAssets();
    }

    //设置英雄小技能
    void SetHeroSkill()
    {
        List<int> listHero = new List<int>();
        Dictionary<int, HeroIconProp> dicHeroInfo = new Dictionary<int, HeroIconProp>();
        List<int> tempSortList = new List<int>();
        foreach (int allKey in m_DstDic.Keys)
        {
            int tempSort = m_DstDic[allKey].Config.m_Sort;
            tempSortList.Add(tempSort);
            dicHeroInfo.Add(tempSort, m_DstDic[allKey]);
        }
        tempSortList.Sort();
        for (int i = 0; i < tempSortList.Count; i++)
        {
            int sortedHeroId = dicHeroInfo[tempSortList[i]].Config.m_ID;
            listHero.Add(sortedHeroId);
        }
    }

    /// <summary>
    /// Clears the global battle-hero list and reorders the first team by ascending m_Sort, so sorts
    /// 30, 10 and 20 become 10, 20, 30 and IDs whose lookup fails drop out. It then adds the first
    /// team and then the second team as battle entries with empty skill lists, copies the second
    /// team to s_PvpBenchHeros and fills in the skills.
    /// </summary>
    void OnSetHeroSkill()
    {
        SystemGlobal.GetInstance().m_BattleHero.Clear();

        //排序
        List<int> listHero = CPVPEnter.Instance().m_listMoreHeroFirstTeam;
        Dictionary<int, int> dicHeroInfo = new Dictionary<int, int>();  //默认和武功数
        for (int i = 0; i < listHero.Count; ++i)
        {
            CData_Hero_Element xEle = CData_Hero.GetInstance().GetValue_ByID(listHero[i]);
            if (xEle.GetError() == false)
            {
                dicHeroInfo.Add(listHero[i], xEle.m_Sort);
            }
        }
        List<KeyValuePair<int, int>> dicLists = new List<KeyValuePair<int, int>>(dicHeroInfo);
        dicLists.Sort(delegate(KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)
        {
            return s1.Value.CompareTo(s2.Value);
        });
        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
        foreach (KeyValuePair<int, int> kys in dicLists)
        {
            CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(kys.Key);
        }

        for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; i++)
        {
            int heroid = CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];

            SystemGlobal.stBattleHero stTemp;
            stTemp.nHeroId = heroid;
            stTemp.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
            SystemGlobal.GetInstance().m_BattleHero.Add(stTemp);
        }

        for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; i++)
        {
            int heroid = CPVPEnter.Instance().m_listMoreHeroSecondTeam[i];

            SystemGlobal.stBattleHero stTemp;
            stTemp.nHeroId = heroid;
            stTemp.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
            SystemGlobal.GetInstance().m_BattleHero.Add(stTemp);
        }

        SystemGlobal.s_PvpBenchHeros.Clear();
        List<int> list = CPVPEnter.Instance().m_listMoreHeroSecondTeam;
        for (int i = 0; i < list.Count; ++i)
        {
            SystemGlobal.s_PvpBenchHeros.Add(list[i]);
        }

        OnInitHeroSkillInfo();
    }
    //外部直接设置英雄
    public void directSetSelHeros(byte[] heroids)
    {
        m_DstDic.Clear();
        for (byte i = 0; i < heroids.Length; i++)
        {
            HeroIconProp iconProp = new HeroIconProp();
            iconProp.Config = CData_Hero.GetInstance().GetValue_ByID(heroids[i]);
            m_DstDic.Add(heroids[i], iconProp);
        }

        OnSetHeroSkill();
    }


    /// <summary>
    /// Works out how many locked slots to open, using the same formulas as SetHeroIconAttr except
    /// that final defence has no case of its own. A count of 3 leaves slots 0 to 2 open and locks
    /// the rest; a failed lookup leaves 0, which locks every slot.
    /// </summary>
    void InitLock()
    {
        int selectableCount = 0;

        CData_UnionMatchNum_Element match;
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt)
        {

            match = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (match.GetError() == false)
            {
                selectableCount = match.m_BattleHeroNum - 5;
            }
        }
        else
        {
            CData_PVPMoreHeroMain_Element xEle = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (xEle.GetError() == false)
            {
                selectableCount = xEle.m_BattleHeroNum - 4;   //剩余可以选择的数量
            }
        }
        bool IsVortexEx = Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)VortexCnf.VortexType.VortexEx;
        if (IsVortexEx)
        {
            selectableCount = Mgr.Prop.WorldMap.Config.m_NumCondition - 5;   //剩余可以选择的数量
        }

        foreach (var lockPair in m_LockPic)
        {
            lockPair.Value.SetActive(lockPair.Key >= selectableCount);
        }
        foreach (var lockPair in m_LockPic2)
        {
            lockPair.Value.SetActive(lockPair.Key >= selectableCount);
        }
    }


    /// <summary>
    /// For each battle hero and each born skill, the skill ID is the born skill, with one
    /// exception: slot 1 of a hero other than IDs 1 and 2 whose quality is 40 or more uses
    /// m_UseSkill plus 40. Slot 0 and any born skill listed among the normal skills get level 1.
    /// Other slots read m_heroSkills[i-1], so slot 2 reads index 1, or 0 when the data is missing.
    /// stBattleHero is a struct copy, but listSkil is a shared list reference, so Add updates the
    /// stored entry.
    /// </summary>
    private void OnInitHeroSkillInfo()
    {
        List<SystemGlobal.stBattleHero> listBattleHero = SystemGlobal.GetInstance().m_BattleHero;
        for (int iTemp = 0; iTemp < listBattleHero.Count; iTemp++)
        {
            int heroid = listBattleHero[iTemp].nHeroId;
            CData_Hero_Element heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroid);
            UnitySystemConf.SystemData.HeroKeyInfo heroDataInfo = null;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroid))
            {
                heroDataInfo = UnitySystemConf.SystemData.m_heroInfos[heroid];
            }

            for (int i = 0; i < heroInfo.m_BornSkill.Length; i++)
            {
                SystemGlobal.stHeroSkillInfo skillInfo;
                if (i > heroInfo.m_BornSkill.Length)
                {
                    int curPetId = StaticMethod.GetCurPetID();
                    int nLevel = LeadSummon.Instance().GetSummonLv(curPetId);
                    CData_Pet_Element petInfo = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(curPetId, nLevel);
                    skillInfo.nSkillId = petInfo.m_AddHeroSkill;
                }
                else
                {
                    skillInfo.nSkillId = heroInfo.m_BornSkill[i];

                    if (i == 1 && heroDataInfo != null) //第二个技能有可能觉醒
                    {
                        if (heroDataInfo.m_heroID != 1 && heroDataInfo.m_heroID != 2)
                        {
                            if (heroDataInfo.m_heroQuality >= 40)
                            {

                                skillInfo.nSkillId = heroInfo.m_UseSkill + 40;
                            }

                        }
                    }
                }


                //技能的level大于0的，都在主公的技能中有记录
                bool IsNormalSkill = false;
                for (int index = 0; index < heroInfo.m_NormalSkill.Length; index++)
                {
                    if (heroInfo.m_BornSkill[i] == heroInfo.m_NormalSkill[index])
                    {
                        IsNormalSkill = true;
                        break;
                    }
                }
                //英雄初始默认的技能level是1
                if (i == 0 || IsNormalSkill == true) //第一个技能肯定是平砍技能，有的英雄还有多个平砍技能，数值excel有配置固定技能表示固定需要的技能
                {

                    skillInfo.nSkillLevel = 1;
                }
                else
                {
                    int skillLevel = 0;
                    if (heroDataInfo != null && (i - 1) < heroDataInfo.m_heroSkills.Count)
                    {
                        skillLevel = heroDataInfo.m_heroSkills[i - 1];
                    }
                    skillInfo.nSkillLevel = skillLevel;
                }
                listBattleHero[iTemp].listSkil.Add(skillInfo);
            }

        }
    }

    /// <summary>
    /// Lays out the visible icons in the global hero sort order and hides those the filter rejects.
    /// The leader is never moved or shown, and heroes missing from m_HeroListSort keep their
    /// InitTotalHero positions.
    /// </summary>
    void SortHero()
    {
        int Column = 0;
        int Row = 0;

        foreach (int key in Data_HeroProperty.GetData().m_HeroListSort)
        {
            if (m_Total.ContainsKey(key) == false)
            {
                continue;
            }
            GameObject ConfigNum = m_Total[key].Object;
            if (Condition(key) == false)
            {
                ConfigNum.SetActive(false);
                continue;
            }

            if (!m_MustLeader || key != Data_HeroProperty.MainHeroID)//必需上阵英雄不显示按钮
            {
                //设置位置
                if (Column >= m_Row)
                {
                    Column = 0;
                    Row += 1;
                }
                ConfigNum.transform.localPosition = new Vector3(Column++ * m_Offset.x, -Row * m_Offset.y, 0);
                ConfigNum.SetActive(true);
            }
        }
    }
    #region 按钮组
    /// <summary>
    /// Works like radio buttons: the previous filter's button is enabled again and the new one is
    /// disabled; the enum values 0 to 3 index the array.
    /// </summary>
    void ShowButtonEnable(HeroPosType heroPosType)
    {
        GameObject[] buttonGroup = new GameObject[4]
        {
            Script.m_Button_all,
            Script.m_Button_near,
            Script.m_Button_Middle,
            Script.m_Button_far
        };

        (buttonGroup[(int)m_heroPosType].GetComponent<UIButton>()).isEnabled = true;
        m_heroPosType = heroPosType;
        (buttonGroup[(int)m_heroPosType].GetComponent<UIButton>()).isEnabled = false;
    }


    /// <summary>
    /// Repeated clicks on the active filter do nothing.
    /// </summary>
    void SelectAllHero(GameObject go)//点击ALL按钮
    {
        if (m_heroPosType != HeroPosType.all)
        {
            ShowButtonEnable(HeroPosType.all);
            SortHero();
        }
    }

    void SelectNearHero(GameObject go)
    {
        if (m_heroPosType != HeroPosType.near)
        {
            ShowButtonEnable(HeroPosType.near);
            SortHero();
        }
    }

    void SelectMiddleHero(GameObject go)
    {
        if (m_heroPosType != HeroPosType.middle)
        {
            ShowButtonEnable(HeroPosType.middle);
            SortHero();
        }
    }

    void SelectFarHero(GameObject go)
    {
        if (m_heroPosType != HeroPosType.far)
        {
            ShowButtonEnable(HeroPosType.far);
            SortHero();
        }
    }
    #endregion
    /// <summary>
    /// Counts placed heroes in both teams against the first-team cap.
    /// </summary>
    public bool CanGuideHero()
    {
        return m_DstDic.Count < m_SelHeroCount;
    }
    /// <summary>
    /// For final defence, battle is blocked when the placed heroes' total m_FinalAbility is below
    /// the area's limit; a limit of 5000 against a total of 4800 shows tip 12024. The method then
    /// joins the lists, saves them, closes the panel and sends the start request for the mode. The
    /// team lists survive DeActive for the senders.
    /// </summary>
    public void EnterToBattle(GameObject go)
    {
        if ((int)PVPActType.UnionPvpFinalDef == CPVPEnter.Instance().m_nPVPActTyp) //决赛阶段战力不足提示
        {
            int areaType = (int)CUnionPvpFinalState.Instance().m_curAreaType;
            uint powerUnitID = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).GetUnderPowerLimit(areaType);
            int sumHeroPower = 0;
            foreach (KeyValuePair<int, HeroIconProp> pair in m_DstDic)
            {
                sumHeroPower += Data_HeroProperty.GetData().m_Data[pair.Key].m_FinalAbility;
            }
            // Comparing uint with int promotes both to long, so a negative sum cannot wrap.
            if (powerUnitID > sumHeroPower)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12024);
                return;
            }
        }
        //神魔试炼
        CData_EctypeCfg_Element xEleEctype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
        if (xEleEctype.GetError())
        {
            return;
        }

        string hero1 = string.Empty;
        string hero2 = string.Empty;
        int i;
        for (i = 0; i < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; i++)
        {
            hero1 = hero1 + CPVPEnter.Instance().m_listMoreHeroFirstTeam[i].ToString() + "/";
        }
        for (i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; i++)
        {
            hero2 = hero2 + CPVPEnter.Instance().m_listMoreHeroSecondTeam[i].ToString() + "/";
        }

        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)VortexCnf.VortexType.VortexEx)
        {
            // In VortexEx, overflow IDs not already in the second team are appended to its saved
            // string, though not to the list that is sent.
            for (i = 0; i < m_VrotexHeroEx.Count; ++i)
            {
                bool bIn = false;
                for (int j = 0; j < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++j)
                {
                    if (m_VrotexHeroEx[i] == CPVPEnter.Instance().m_listMoreHeroSecondTeam[j])
                    {
                        bIn = true;
                        break;
                    }
                }
                if (!bIn)
                {
                    hero2 = hero2 + m_VrotexHeroEx[i].ToString() + "/";
                }
            }
        }

        MusicPlayer.StartPlayMusic("enterbattle", false, 1.0f, true);
        // With nothing placed, the method stops after the sound and the panel stays open.
        if (m_DstDic.Count == 0)
        {
            return;
        }

        if (xEleEctype.m_ComHeroID == 0)
        {
            OnSetHeroSkill();
            if (CPVPEnter.Instance().m_nPVPActTyp != 7)     // 决赛不用保存
            {
                SaveHeroList(hero1, true);
                SaveHeroList(hero2, false);
            }
        }



        DeActive();
        switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
        {
            // Unkonwn is the dungeon path; SendMsgVortexStart returns unless the difficulty is
            // VortexEx.
            case PVPActType.Unkonwn:
                {
                    SendMsgVortexStart();
                }
                break;
            case PVPActType.PVPMoreHero:
                {
                    //神魔试炼进入战斗
                    Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).SendChallengeMsg();
                    break;
                }
            case PVPActType.UnionPVPAtt:
                {
                    Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SendChallengeMsg();
                    break;
                }
            case PVPActType.UnionPvpFinalAtt:
                {
                    SendMsgUnionPvpFinalStart();
					m_unionFinalUsedHero = null;
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Joins the first team and then the second team into one byte array: first [3,7] and second
    /// [4] send [3,7,4] with a count of 3. The area and slot indexes come from the public fields.
    /// </summary>
    public void SendMsgUnionPvpFinalStart()
    {
        int firstHeroCount = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;
        int count = firstHeroCount + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
        byte[] heros = new byte[count];
        for (int i = 0; i < count; i++)
        {
            if (i < firstHeroCount)
            {
                heros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
            }
            else
            {
                heros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - firstHeroCount];
            }
        }
        CCSMsgRequestFinalStart msg = new CCSMsgRequestFinalStart();
        msg.m_ucAreaIndex = (byte)m_unionPvpFinalAreaIndex;
        msg.m_ucPosIndex = (byte)m_unionPvpFinalPosIndex;
        msg.m_ucHeroNum = (byte)count;
        msg.m_auHeroID = new List<byte>(heros);
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_FINAL_START, msg);
    }


    /// <summary>
    /// Builds the same first-then-second byte array and starts the battle with PassID and the world
    /// map's selected hero and achieve values, each cast to byte.
    /// </summary>
    public void SendMsgVortexStart()
    {
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty != (int)VortexCnf.VortexType.VortexEx)
        {
            return;
        }
        int firstHeroCount = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;
        int count = firstHeroCount + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
        byte[] heros = new byte[count];
        for (int i = 0; i < count; i++)
        {
            if (i < firstHeroCount)
            {
                heros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
            }
            else
            {
                heros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - firstHeroCount];
            }
        }

        Mgr.RPC.Remote.battleBegin((byte[])heros, 0, (int)PassID, (byte)Mgr.Prop.WorldMap.SelHeroID, (byte)Mgr.Prop.WorldMap.Achieve);
    }
}
