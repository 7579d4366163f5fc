/*
 * Drives the PVP ladder matchmaking panel. On activation it shows a matching state and runs a
 * coroutine that simulates a short search, which is skipped when the activation argument is
 * nonzero. It then switches to a ready view with both players' rank, head, gun, pet and heroes,
 * and starts a 60-second countdown on server time. Update polls two timers: a one-second tick that
 * refreshes the countdown label and starts the fight with a null sender when the countdown text
 * runs out, and a ten-second tick that spawns an extra effect once the ready view is up. The fight
 * handler checks the team, registers the enemy as competitor 0, hands the team to the hero-select
 * panel and asks the ladder panel to send the begin message. DeActive stops the coroutine and
 * destroys the tracked matching effect and both hero icon lists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UI_PVPLaddingMatch_Dlg : UIBasePanel
{
    public UI_PVPLaddingMatchUI m_UIInfo;
    /// <summary>
    /// Time.time of the last one-second tick; Update compares against it and resets it after each
    /// CalTime1s call.
    /// </summary>
    private float fTimeTemp1s;
    /// <summary>
    /// True while the ready countdown runs; PlayMatch sets it, and the fight handler and DeActive
    /// clear it so CalTime1s stops updating the label.
    /// </summary>
    private bool bStartTime;
    /// <summary>
    /// Server time at which the countdown ends, computed in PlayMatch as the current server time
    /// plus m_nCalTime.
    /// </summary>
    private uint m_EndTime;
    //部队头像
    public List<byte> m_battleHero = new List<byte>();
    private List<GameObject> m_headIcon = new List<GameObject>();
    private List<GameObject> m_headIcon_Enemy = new List<GameObject>();
    //测试随机类
    public System.Random ro = new System.Random();
    /// <summary>
    /// Countdown length in seconds added to server time; with 60, a match readied at server time
    /// 1000 ends at 1060.
    /// </summary>
    int m_nCalTime = 60;
    GameObject MyHeadObj = null;
    GameObject OtherHeadObj = null;
    GameObject matchingEffect = null;
    /// <summary>
    /// Handle of the running PlayMatch coroutine, kept so DeActive can stop it on Mgr.Instance, the
    /// same object that started it.
    /// </summary>
    IEnumerator m_MatchRoutine = null;
    string _matchingEffectName = "common_ui_matching";
    string _matchinguvEffectName = "common_ui_matchinguv";
    /// <summary>
    /// Timestamp for the ten-second effect timer, which only runs while bTimeStart is true, one
    /// second after the ready view appears.
    /// </summary>
    float fTimeTemp_10s;
    bool bTimeStart = false;
    /// <summary>
    /// Activation argument; zero runs the simulated search delay in PlayMatch, any other value goes
    /// straight to the ready view.
    /// </summary>
    byte m_ucExam = 0;
    /// <summary>
    /// Set after the first screen-adapt pass so the anchors' base positions are captured once and
    /// later passes add offsets to those bases instead of to already shifted positions.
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
    public UI_PVPLaddingMatch_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
       
    }

    public override void Active(System.Object arg)
    {
        // The argument is unboxed as byte, so callers must pass a boxed byte or the cast throws; a
        // null argument keeps the previous m_ucExam value.
        if (arg != null)
        {
            //是否是训练模式
            m_ucExam = (byte)arg;
        }
        base.Active(arg);
        // Restart the one-second tick from activation time.
        fTimeTemp1s = Time.time;
    }

    public override void DeActive()
    {
        base.DeActive();
        // Clearing the countdown flag makes any later CalTime1s a no-op until PlayMatch sets it
        // again.
        bStartTime = false;
        if (m_MatchRoutine != null)
        {
            Mgr.Instance.StopCoroutine(m_MatchRoutine);
            m_MatchRoutine = null;
        }
        GameObject.Destroy(matchingEffect);
        ClearLocalPicRes();
        // The resource bar hidden in ActiveComplete is restored, except when the current scene
        // type is battle.
        if (UISceneLoading.Instance.m_SceneType != SceneType.battle)
        {
            Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        }
        foreach(GameObject obj in m_headIcon)
        {
            GameObject.Destroy(obj);
        }
        m_headIcon.Clear();

        foreach(GameObject obj in m_headIcon_Enemy)
        {
            GameObject.Destroy(obj);
        }
        m_headIcon_Enemy.Clear();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Start in the matching state: ready view and top area stay hidden until ShowUI swaps
        // them.
        m_UIInfo.m_GameObject_Ready.SetActive(false);
        m_UIInfo.m_GameObject_Matching.SetActive(true);
        ShowBGPic();
        m_UIInfo.m_TopGameObject.SetActive(false);
        MonoBehaviour MB = Mgr.Instance;
        // The coroutine runs on Mgr.Instance and its handle is stored so DeActive can stop it
        // there.
        m_MatchRoutine = PlayMatch();
        MB.StartCoroutine(m_MatchRoutine);

        // Keep the ten-second effect timer off until PlayMatch enables it.
        bTimeStart = false;

        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    public override void RefreshView()
    {
 	    base.RefreshView();
    }

    override public void Update()
    {
        base.Update();
        // Fires CalTime1s at most once per frame when more than a second has passed, then restarts
        // the interval from the current time.
        if(Time.time - fTimeTemp1s > 1)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }

        if (bTimeStart)
        {
            // fTimeTemp_10s is only updated in CalTime10s, so the first effect load happens as
            // soon as more than ten seconds separate Time.time from its last stored value.
            if (Time.time - fTimeTemp_10s > 10)
            {
                CalTime10s();
            }
        }
    }

    private void CalTime10s()
    {
        // Loads the uv effect asynchronously; each completed load spawns a new instance parented
        // under the effect anchor.
        Game.ResourceManager.Instance.AddTaskLoad(_matchinguvEffectName, CallBackmatchinguvEffect);
        fTimeTemp_10s = Time.time;
    }

    private void CallBackmatchinguvEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }
        GameObject effect_model = GameObject.Instantiate(obj, m_UIInfo.m_MatchingEffPos.transform.position, Quaternion.identity) as GameObject;
        // Drawn in front of m_Sprite_Eff, whereas the matching effect below is placed behind it.
        ChangeRenderQueue.SetGoBeforeTarget(effect_model, m_UIInfo.m_Sprite_Eff);
        effect_model.transform.parent = m_UIInfo.m_MatchingEffPos.transform;
    }

    private void CallBackmatchingEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }
        // Stored in matchingEffect so ShowUI and DeActive can destroy it; only one instance is
        // tracked at a time.
        matchingEffect = GameObject.Instantiate(obj, m_UIInfo.m_MatchingEffPos.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(matchingEffect, m_UIInfo.m_Sprite_Eff);
        matchingEffect.transform.parent = m_UIInfo.m_MatchingEffPos.transform;
    }

    private void CalTime1s()
    {
       
        if(bStartTime)
        {
            // Remaining-time text for m_EndTime; an empty string marks the countdown as finished.
            string strTime = CTools.Instance().GetCalTimeText(m_EndTime);

            if (string.IsNullOrEmpty(strTime))
            {
                // Timeout path: a null sender makes the fight handler auto-pick a team instead of
                // showing the empty-team tip, and the handler clears bStartTime so this fires
                // once.
                UI_PVPLaddingMatch_OnClick_Button_Fight(null);
            }
            // Runs after the timeout too, writing the empty text to the label.
            m_UIInfo.m_Label_TipsReadyTime.text = strTime;
        }
    }

    public IEnumerator PlayMatch()
    {
        if (m_ucExam == 0)
        {
            // Random.Next excludes its upper bound, so the simulated search lasts 2 to 5 seconds;
            // with 3 the label reads 00:00, 00:01, 00:02 one second apart.
            int randomNum = ro.Next(2, 6);
            int nTime = 0;
            for (int i = 0; i < randomNum; i++)
            {
                m_UIInfo.m_Label_TipsDesS.text = string.Concat("00:", nTime.ToString("00"));
                nTime++;
                yield return new WaitForSeconds(1);
            }
        }
        
        MusicPlayer.StartPlayMusic("021_shandian_hit", false);
        // The end time is on the server clock rather than Time.time, so the countdown follows
        // server time.
        m_EndTime = CTools.Instance().GetSeverTime() + (uint)m_nCalTime;
        bStartTime = true;
        // Called right away so the label shows the time without waiting for the next tick.
        CalTime1s();
        ShowUI();
        yield return new WaitForSeconds(1);

        // The ten-second effect timer starts only after the ready view has been on screen for a
        // second.
        bTimeStart = true;
        checkTipSwitchFormation();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        // Covers calls made before InitView binds m_UIInfo.
        if(null == m_UIInfo)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Anchors are left alone when the adapter uses camera field of view without full screen.
        if (false == screenAdapt.m_bUseFullScreen && true == screenAdapt.m_bUseCameraFov)
        {
            return;
        }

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

        // Each anchor moves outward by the adapter deltas: with DeltaX 20 and DeltaY 10, TopLeft
        // shifts by (-20, 10), Bottom by (0, -10) and Right by (20, 0).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, screenAdapt.m_fAdaptDeltaY, 0 );
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0 );
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0 );
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -screenAdapt.m_fAdaptDeltaY, 0 );
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0 );
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0 );
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0, 0 );
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0, 0 );

    }

	protected override void InitView ()
	{
	    base.InitView ();
        // Binds the panel's UI component and wires both buttons before the first screen-adapt
        // pass.
        this.m_UIInfo = FrameObj.GetComponent<UI_PVPLaddingMatchUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Fight.gameObject).onClick = UI_PVPLaddingMatch_OnClick_Button_Fight;
        UIEventListener.Get(m_UIInfo.m_Button_Choose.gameObject).onClick = UI_PVPLaddingMatch_OnClick_Button_Choose;

        SetScreenAdapt();
	}

    private void UI_PVPLaddingMatch_OnClick_Button_Choose(GameObject go)
    {
        // Mode 1 is set on the PVP entry before hero selection opens; the focus overlay that
        // checkTipSwitchFormation may have opened is closed as well.
        CPVPEnter.Instance().m_nPVPActTyp = 1;
        Mgr.UI.Active(FrameID.SELHERO_FRAME);
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
    }

    private void UI_PVPLaddingMatch_OnClick_Button_Fight(GameObject go)
    {
        // Counts non-zero hero ids; zero entries don't count as team members.
        int nCount = 0;
        foreach(byte hero in m_battleHero)
        {
            if(hero != 0)
            {
                nCount++;
            }
        }
        if (nCount == 0)
        {
            // A null sender comes from the countdown timeout, and the team is replaced by CTools'
            // five-hero pick by ability; a click with an empty team shows tip 14006 and aborts.
            if (null == go)
            {
                m_battleHero = CTools.Instance().FiveHeroByAbility();
            }
            else
            {
                //提示队伍空
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14006);
                return;
            }
        }
        // Stops the countdown so CalTime1s cannot trigger this handler again.
        bStartTime = false;
        byte[] heros = new byte[UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.m_HeroList.Count];
        byte nIndex = 0;
        for (byte i = 0; i < UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.m_HeroList.Count; i++ )
        {
            heros[nIndex++] = UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.m_HeroList[i];
        }

        // The competitor table is reset to hold only the current opponent under key 0.
        CPVPEnter.Instance().m_CompetitorInfos.Clear();
        CPVPEnter.Instance().m_CompetitorInfos.Add(0, UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo);
        SelHeroFrame selHeroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // The team is handed to the hero-select panel only if that panel exists; the ladder panel
        // then sends the begin request.
        if (null != selHeroFrame)
        {
            selHeroFrame.directSetSelHeros(m_battleHero.ToArray());
        }
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendMsgLaddingBeign();
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        MusicPlayer.StartPlayMusic("enterbattle", false);

	}

    public void ShowGun()
    {
        int gunId = 0;
        int nScurGunId = GunSkillData.GetInstance().GetBeHaveGunID();

        // The PlayerPrefs key is per account: the PVP gun key followed by the user id.
        string strKey = JsonHashIDs.PVPGunID;
        strKey += UnitySystemConf.SystemData.uID;
        if (PlayerPrefs.HasKey(strKey))
        {
            gunId = PlayerPrefs.GetInt(strKey);
            // A saved gun the player no longer owns is discarded, and the gun from GetBeHaveGunID
            // is used instead.
            if (false == GunSkillData.GetInstance().IsGunHave(gunId))
            {
                gunId = 0;
            }
        }

        if (0 == gunId)
        {
            gunId = nScurGunId;
        }

        // Only a non-zero gun id is written to both the session selection and PlayerPrefs; zero
        // leaves them unchanged.
        if (0 != gunId)
        {
            UnitySystemConf.SystemData.m_GurPVPSelGun = gunId;
            PlayerPrefs.SetInt(strKey, gunId);
        }

        string _gunPic = string.Empty;
        string _gunName = string.Empty;
        int _Level = GunSkillData.GetInstance().GetGunLvByID(gunId);
        m_UIInfo.m_Label_SelGunLevel.text = _Level.ToString();

        CData_Gunskill_Element culData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunId);
        // On a lookup error the name and picture stay empty.
        if (!culData.GetError())
        {
            _gunPic = culData.m_GunPic;
            _gunName = culData.m_GunName;
        }

        m_UIInfo.m_Label_SelGun.text = _gunName;
        m_UIInfo.m_Sprite_SelGun.spriteName = _gunPic;

        // The gun panel is hidden when no gun id resolves.
        m_UIInfo.m_GameObject_SelGun.SetActive(gunId > 0);
    }

    public void ShowPet()
    {
        if (StaticMethod.GetCurPetID() != 0)
        {
            int nPetID = StaticMethod.GetCurPetID();
            // The pet table row at attribute level 1 supplies the head picture; the background is
            // hidden when no pet is current.
            CData_Pet_Element petElement = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(nPetID, 1);
            if (!petElement.GetError())
            {
                //头像
                m_UIInfo.m_SummonHeadPic.spriteName = petElement.m_PetHeadPic;
            }
        }

        m_UIInfo.m_SummonHeadPicBG.gameObject.SetActive(StaticMethod.GetCurPetID() > 0);
    }

    private void ShowUI()
    {
        m_UIInfo.m_TopGameObject.SetActive(true);
        m_UIInfo.m_GameObject_Matching.SetActive(false);
        m_UIInfo.m_GameObject_Ready.SetActive(true);

        //刷新左边信息
        TweenPosition tp = m_UIInfo.m_GameObject_MyPlayer.GetComponent<TweenPosition>();
        // Each side's slide-in tween restarts from its beginning so it replays on every match.
        if (tp != null)
        {
            tp.ResetToBeginning();
            tp.PlayForward();
        }

        //刷新右边信息
        tp = m_UIInfo.m_GameObject_EnemyPlayer.GetComponent<TweenPosition>();
        if (tp != null)
        {
            tp.ResetToBeginning();
            tp.PlayForward();
        }

        ShowMyInfo();
        ShowEnemyHero();
        Showfloor_match_001BGPic();
        Showfloor_match_002BGPic();
        // Destroying first keeps a single tracked matching effect; the new one arrives through
        // CallBackmatchingEffect.
        GameObject.Destroy(this.matchingEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_matchingEffectName, CallBackmatchingEffect);

        // The team is reloaded from the saved list for id 0 with PVPActType.Unkonwn, replacing any
        // earlier m_battleHero; icons and power are refreshed only if it is non-empty.
        m_battleHero = StaticMethod.GetSaveHeroListById(0, PVPActType.Unkonwn);
        if (m_battleHero.Count > 0)
        {
            RefreshBattleHero();
        }
    }

    void ShowBGPic()
    {
        if (null == m_UIInfo  )
        {
            return;
        }
        if( null == m_UIInfo.m_Sprite_BG )
        {
            return;
        }
    }

    void Showfloor_match_001BGPic()
    {
        if (null == m_UIInfo || null == m_UIInfo.m_Sprite_MyPlayerBG)
        {
            return;
        }
        // Loads floor_match_001 for the player side; ClearLocalPicRes releases it on DeActive.
        DynamicLoadPicRes.ReqBGPicResByFile("floor_match_001", m_UIInfo.m_Sprite_MyPlayerBG);
    }

    void Showfloor_match_002BGPic()
    {
        if (null == m_UIInfo || null == m_UIInfo.m_Sprite_OtherPlayerBG)
        {
            return;
        }
        DynamicLoadPicRes.ReqBGPicResByFile("floor_match_002", m_UIInfo.m_Sprite_OtherPlayerBG);
    }

    void ClearLocalPicRes()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        CTools.Instance().DestroyPic(m_UIInfo.m_Sprite_MyPlayerBG);
        CTools.Instance().DestroyPic(m_UIInfo.m_Sprite_OtherPlayerBG);
    }

    /// <summary>
    /// 玩家信息
    /// </summary>
    void ShowMyInfo()
    {
        // Rank name and icon come from the arena row for the player's ladder index; on a lookup
        // error both keep their previous values.
        CData_PVPArenaSetting_Element culData_PvpRank = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!culData_PvpRank.GetError())
        {
            m_UIInfo.m_Label_MyRank.text = culData_PvpRank.m_PVPRankName;
            m_UIInfo.m_Sprite_MyRankIcon.spriteName = culData_PvpRank.m_RankSmallPic;
        }

        m_UIInfo.m_Label_MyPlayerName.text = UnitySystemConf.SystemData.m_strName;
        // The previous head object is destroyed before a new one is created, so repeated ShowUI
        // calls don't stack heads.
        GameObject.Destroy(MyHeadObj);
        MyHeadObj = StaticMethod.ShowMyHead(m_UIInfo.m_MyPlayerHeadPos);
        ShowGun();
        ShowPet();
    }

    void ShowMyPower()
    {
        // Power is computed over the whole m_battleHero list, including ids the hero table doesn't
        // know.
        m_UIInfo.m_Label_MyPowerNum.text = StaticMethod.GetTeamAbility(m_battleHero).ToString();
    }

    /// <summary>
    /// 匹配玩家信息
    /// </summary>
    void ShowEnemyHero()
    {
        // If the enemy's rank pool index has no table row, the player's own ladder index is used;
        // the result is applied without a second error check.
        CData_PVPArenaSetting_Element culData_PvpRank = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.m_ucRankPoolIndex);
        if (culData_PvpRank.GetError())
        {
            culData_PvpRank = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);

        }
        m_UIInfo.m_Label_EnemyRank.text = culData_PvpRank.m_PVPRankName;
        m_UIInfo.m_Sprite_EnemyRankIcon.spriteName = culData_PvpRank.m_RankSmallPic;

        PoolHeroDataDB poolHero = UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo;
        m_UIInfo.m_Label_EnemyPowerNum.text = UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.m_uiPower.ToString();
        GameObject.Destroy(OtherHeadObj);
        OtherHeadObj = StaticMethod.ShowPlayerHead(poolHero, m_UIInfo.m_EnemyPlayerHeadPos.gameObject);
        m_UIInfo.m_Label_EnemyPlayerName.text = UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo.m_szSrcName;


        foreach(GameObject icon in m_headIcon_Enemy)
        {
            GameObject.Destroy(icon);
        }
        m_headIcon_Enemy.Clear();

        int i = 0;
        foreach (var item in UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo.m_heroInfos)
        {
            // Enemy icons run rightward 100 units apart in dictionary enumeration order: the third
            // hero (i = 2) sits at x = 200 from m_EnemyHeadPos.
            Vector3 deltaPos = new Vector3(i * 100, 0f, 0f);

            GameObject HeroIconObj = StaticMethod.ShowHeroInfoSimple(item.Value,
                               m_UIInfo.m_EnemyHeadPos, deltaPos);

            m_headIcon_Enemy.Add(HeroIconObj);
            ++i;
        }

        int petId = poolHero.m_ucPetID;
        int petLv = poolHero.m_ucPetLv;
        CData_Pet_Element petElement = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(petId, petLv);
        if (!petElement.GetError())
        {

            m_UIInfo.m_EnemySummonHeadPic.spriteName = petElement.m_PetHeadPic;
        }

        // Pet background visibility depends on the id alone, even when the table lookup fails.
        m_UIInfo.m_EnemySummonHeadPicBG.gameObject.SetActive(petId > 0);

        int gunId = poolHero.m_ucGunID;
        int gunLv = poolHero.m_ucGunLv;
        CData_Gunskill_Element GunElement = CData_Gunskill.GetInstance().GetValue_ByGunID(gunId);
        string _gunPic = string.Empty; 
        string _gunName = string.Empty; 
        if (!GunElement.GetError())
        {
            _gunPic = GunElement.m_GunPic; 
            _gunName = GunElement.m_GunName; 
        }
        m_UIInfo.m_Label_EnemySelGun.text = _gunName;
        m_UIInfo.m_Sprite_EnemySelGun.spriteName = _gunPic;
        // The level label comes straight from the enemy record, not from the gun table.
        m_UIInfo.m_Label_EnemySelGunLevel.text = gunLv.ToString();
        m_UIInfo.m_GameObject_EnemySelGun.gameObject.SetActive(gunId > 0);

        
    }

    /// <summary>
    /// 刷新队伍的头像
    /// </summary>
    public void RefreshBattleHero()
    {
        // Old icons are destroyed first so a refresh never leaves duplicates.
        foreach (GameObject obj in m_headIcon)
        {
            GameObject.Destroy(obj);
        }
        m_headIcon.Clear();

        Dictionary<int, int> heroLst = new Dictionary<int, int>();
        for (int i = 0; i < m_battleHero.Count; i++)
        {
            CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(m_battleHero[i]);
            if (element.GetError() == false)
            {
                // Keyed by the hero's m_Sort so icons follow table order; heroes missing from the
                // table are dropped, and each m_Sort must be distinct because Dictionary.Add
                // throws on a repeated key.
                heroLst.Add(element.m_Sort, element.m_ID);
            }
        }

        List<int> keys = new List<int>(heroLst.Keys);
        keys.Sort();

        for (int i = 0; i < keys.Count; i++)
        {
            int id = 0;
            if (heroLst.ContainsKey(keys[i]))
            {
                id = heroLst[keys[i]];
            }

            // A zero id is skipped, but i still advances, leaving a gap in the row.
            if (id == 0)
            {
                continue;
            }

            UnitySystemConf.SystemData.HeroKeyInfo info = UnitySystemConf.SystemData.GetHeroInfoById(id);
            // Own icons run leftward from m_HeadPos 100 units apart: sorted keys 3, 7, 9 put those
            // heroes at x = 0, -100, -200.
            Vector3 deltaPos = new Vector3(-100 * i, 0f, 0f);

            GameObject HeroIconObj = StaticMethod.ShowHeroInfoSimple(info,
                                   m_UIInfo.m_HeadPos, deltaPos);
            m_headIcon.Add(HeroIconObj);

        }

        ShowMyPower();
    }


    private void RefreshHeadIcon(GameObject icon, UnitySystemConf.SystemData.HeroKeyInfo heroInfo)
    {
    }
    /**
     * 检查是否需要提示切换阵型  需要在首次场景激活后  UI_PVPLaddingMatch_Dlg 的方法里调用
     */
    void checkTipSwitchFormation()
    {
        // The tip is skipped when the team already has five or more heroes, when the player owns
        // no more heroes than are on the team, or when hero selection is open; owning 8 heroes
        // with 3 on the team goes on to the tutorial lookup.
        int heroCount = UnitySystemConf.SystemData.m_heroInfos.Count; //拥有多少武将
        int battleHeroCount = m_battleHero.Count; //当前上阵人数

        if (battleHeroCount >= 5)
        {
            return;
        }

        if (heroCount <= battleHeroCount)
        {
            return;
        }
        {
            SelHeroFrame selHeroFrame = Mgr.UI.GetFrame(FrameID.SELHERO_FRAME) as SelHeroFrame;
            if (selHeroFrame != null)
            {
                if (selHeroFrame.Actived)
                {
                    return;
                }
            }
        }

        // Tutorial row (255, 1) must give at least two args, read as the focus name and target.
        CData_Tutorial_Element cdata = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(255, 1);

        if (cdata.GetError() == true || cdata.m_args.Length < 2)
        {
            return;
        }

        bool bShow = false;

        // The focus overlay opens before Focus is tried and closes again if Focus returns false,
        // so it only stays up when a tip is shown.
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
        string strName = cdata.m_args[0];
        string strTarget = cdata.m_args[1];

        if (CTutorialFocus.GetInstance().Focus(strName, strTarget) == true)
        {
            if (cdata.m_skip.Length > 0)
            {
                CTutorialFocus.GetInstance().ShowSkipBtn(cdata.m_skip[0]);
            }

            CTutorialFocus.GetInstance().ShowTalkArrow(cdata.m_Showarrow > 0, cdata.m_Showtext
            , cdata.m_Showgirl, cdata.m_Showvoice);

            bShow = true;
        }

        if (false == bShow)
        {
            Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        }
    }
}
