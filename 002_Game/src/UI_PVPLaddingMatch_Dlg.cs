/*
 * Runs a ladder PVP matchmaking panel. Activation shows a "matching" view, and the PlayMatch
 * coroutine optionally waits a few seconds before switching to a "ready" view with both players'
 * rank, name, head, gun, pet and heroes. It then starts a countdown against server time. Update
 * ticks once a second to refresh the countdown label, and once the countdown text comes back empty
 * it fights automatically. Fighting, by button or by timeout, records the opponent and asks the
 * ladder panel to send the begin message. DeActive destroys effects, head icons and loaded
 * backgrounds, and reopens the resource bar outside battle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_PVPLaddingMatch_Dlg : UIBasePanel
{
    /// <summary>
    /// Bound from FrameObj in InitView; most Show methods read it without a null check, so they
    /// need InitView to have run.
    /// </summary>
    public UI_PVPLaddingMatchUI m_UIInfo;
    /// <summary>
    /// Time of the last one-second tick; Active resets it so the first tick comes about a second
    /// after activation.
    /// </summary>
    private float fTimeTemp1s;
    /// <summary>
    /// Gates the countdown. PlayMatch sets it after the wait; fighting or deactivating clears it.
    /// </summary>
    private bool bStartTime;
    /// <summary>
    /// Server time at which the ready countdown ends, set in PlayMatch as current server time plus
    /// m_nCalTime.
    /// </summary>
    private uint m_EndTime;
    private GameObject MyHeadObj;
    private GameObject OtherHeadObj;
    /// <summary>
    /// Matching effect loaded by ShowUI; it is destroyed before each reload and on DeActive.
    /// </summary>
    private GameObject matchingEffect;
    /// <summary>
    /// Starts at zero and is not set when bTimeStart turns on, so the first extra effect loads on
    /// the first frame after that if more than ten seconds of game time have passed.
    /// </summary>
    private float fTimeTemp_10s;
    /// <summary>
    /// Enables the ten-second effect timer; it stays false until one second after the ready view
    /// appears.
    /// </summary>
    private bool bTimeStart;
    /// <summary>
    /// Taken from the Active argument, which must be a boxed byte for the cast to succeed. Zero
    /// enables the random search delay in PlayMatch.
    /// </summary>
    private byte m_ucExam;
    /// <summary>
    /// Makes the anchor base positions get captured only once, so repeated SetScreenAdapt calls add
    /// offsets to the originals instead of stacking them.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;
    /// <summary>
    /// Hero IDs for the player's lineup; the fight check treats an ID of 0 as an empty slot.
    /// </summary>
    public List<byte> m_battleHero = new List<byte>();
    /// <summary>
    /// Player hero icons built by RefreshBattleHero; destroyed on rebuild and on DeActive.
    /// </summary>
    private List<GameObject> m_headIcon = new List<GameObject>();
    /// <summary>
    /// Opponent hero icons built by ShowEnemyHero.
    /// </summary>
    private List<GameObject> m_headIcon_Enemy = new List<GameObject>();
    public System.Random ro = new System.Random();
    /// <summary>
    /// Countdown length in seconds added to server time.
    /// </summary>
    private int m_nCalTime = 60;
    private string _matchingEffectName = "common_ui_matching";
    private string _matchinguvEffectName = "common_ui_matchinguv";

    public UI_PVPLaddingMatch_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType))
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            // Only a non-null argument changes m_ucExam, so a null argument keeps the previous
            // value.
            m_ucExam = (byte)arg;
        }
        base.Active(arg);
        fTimeTemp1s = Time.time;
    }

    public override void DeActive()
    {
        base.DeActive();
        bStartTime = false;
        Object.Destroy(matchingEffect);
        ClearLocalPicRes();
        // The resource bar hidden in ActiveComplete is restored only when the scene type is not
        // battle.
        if (UISceneLoading.Instance.m_SceneType != SceneType.battle)
        {
            Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        }
        foreach (GameObject icon in m_headIcon)
        {
            Object.Destroy(icon);
        }
        m_headIcon.Clear();
        foreach (GameObject icon in m_headIcon_Enemy)
        {
            Object.Destroy(icon);
        }
        m_headIcon_Enemy.Clear();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        m_UIInfo.m_GameObject_Ready.SetActive(false);
        // Starts in the matching state; ShowUI later swaps to the ready state and reveals the top
        // bar.
        m_UIInfo.m_GameObject_Matching.SetActive(true);
        ShowBGPic();
        m_UIInfo.m_TopGameObject.SetActive(false);
        // The coroutine runs on Mgr.Instance, not on this panel.
        Mgr.Instance.StartCoroutine(PlayMatch());
        // Keeps the ten-second effect off until PlayMatch finishes its final one-second wait.
        bTimeStart = false;
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
        if (Time.time - fTimeTemp1s > 1f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
        // Both the flag and at least ten seconds since the last load are needed; CalTime10s resets
        // the timer.
        if (bTimeStart && Time.time - fTimeTemp_10s > 10f)
        {
            CalTime10s();
        }
    }

    private void CalTime10s()
    {
        // Loads asynchronously through the callback. Each load instantiates a new effect that is
        // parented under m_MatchingEffPos and not kept in a field.
        Game.ResourceManager.Instance.AddTaskLoad(_matchinguvEffectName, new System.Action<Object>(CallBackmatchinguvEffect));
        fTimeTemp_10s = Time.time;
    }

    private void CallBackmatchinguvEffect(Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }
        GameObject effect = Object.Instantiate(obj, m_UIInfo.m_MatchingEffPos.transform.position, Quaternion.identity) as GameObject;
        // This effect is ordered in front of m_Sprite_Eff, while the main matching effect goes
        // behind it.
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_UIInfo.m_Sprite_Eff);
        effect.transform.parent = m_UIInfo.m_MatchingEffPos.transform;
    }

    private void CallBackmatchingEffect(Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }
        matchingEffect = Object.Instantiate(obj, m_UIInfo.m_MatchingEffPos.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(matchingEffect, m_UIInfo.m_Sprite_Eff);
        matchingEffect.transform.parent = m_UIInfo.m_MatchingEffPos.transform;
    }

    private void CalTime1s()
    {
        if (bStartTime)
        {
            // An empty result from GetCalTimeText is treated as the countdown having run out.
            string timeText = CTools.Instance().GetCalTimeText(m_EndTime, false);
            if (string.IsNullOrEmpty(timeText))
            {
                // A null GameObject marks the timeout path, which auto-fills the lineup instead of
                // showing a tip. The label is then set to the empty text.
                UI_PVPLaddingMatch_OnClick_Button_Fight(null);
            }
            m_UIInfo.m_Label_TipsReadyTime.text = timeText;
        }
    }

    public IEnumerator PlayMatch()
    {
        if (m_ucExam == 0)
        {
            // Next(2, 6) returns 2 to 5. For example, 3 shows 00:00, 00:01 and 00:02 at one-second
            // steps, a three-second wait.
            int randomNum = ro.Next(2, 6);
            int nTime = 0;
            for (int i = 0; i < randomNum; i++)
            {
                m_UIInfo.m_Label_TipsDesS.text = "00:" + nTime.ToString("00");
                yield return new WaitForSeconds(1f);
                nTime++;
            }
        }
        MusicPlayer.StartPlayMusic("021_shandian_hit", false, 1f, true);
        // With m_nCalTime at 60, the ready countdown lasts 60 seconds of server time.
        m_EndTime = CTools.Instance().GetSeverTime() + (uint)m_nCalTime;
        bStartTime = true;
        // Called at once so the label is filled before the next one-second tick.
        CalTime1s();
        ShowUI();
        // The ten-second effect and the formation tip start one second after the ready view
        // appears.
        yield return new WaitForSeconds(1f);
        bTimeStart = true;
        checkTipSwitchFormation();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // With a camera-FOV adapt that is not full screen, no anchor is moved.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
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
        // Each anchor is pushed outward by the adapt deltas. For example, with deltaX 20 and
        // deltaY 10, TopLeft moves by (-20, 10), Bottom by (0, -10), and Right by (20, 0).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0f, adapt.m_fAdaptDeltaY, 0f);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, adapt.m_fAdaptDeltaY, 0f);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(adapt.m_fAdaptDeltaX, adapt.m_fAdaptDeltaY, 0f);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0f, -adapt.m_fAdaptDeltaY, 0f);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, -adapt.m_fAdaptDeltaY, 0f);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(adapt.m_fAdaptDeltaX, -adapt.m_fAdaptDeltaY, 0f);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-adapt.m_fAdaptDeltaX, 0f, 0f);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(adapt.m_fAdaptDeltaX, 0f, 0f);
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PVPLaddingMatchUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Fight.gameObject).onClick = UI_PVPLaddingMatch_OnClick_Button_Fight;
        UIEventListener.Get(m_UIInfo.m_Button_Choose.gameObject).onClick = UI_PVPLaddingMatch_OnClick_Button_Choose;
        SetScreenAdapt();
    }

    private void UI_PVPLaddingMatch_OnClick_Button_Choose(GameObject go)
    {
        // Sets the PVP activity type to 1 before opening hero selection and closes any tutorial
        // focus.
        CPVPEnter.Instance().m_nPVPActTyp = 1;
        Mgr.UI.Active(FrameID.SELHERO_FRAME, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
    }

    private void UI_PVPLaddingMatch_OnClick_Button_Fight(GameObject go)
    {
        int heroCount = 0;
        // Counts only non-zero IDs, so a list of zeros counts as no lineup.
        foreach (byte heroId in m_battleHero)
        {
            if (heroId != 0)
            {
                heroCount++;
            }
        }
        if (heroCount == 0)
        {
            // On timeout (null go) an empty lineup is replaced by FiveHeroByAbility. A real click
            // with no heroes only shows tip 14006 and does not start the fight.
            if (go == null)
            {
                m_battleHero = CTools.Instance().FiveHeroByAbility();
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14006, null);
                return;
            }
        }
        // Stops the countdown so the timeout path cannot fire again.
        bStartTime = false;
        CPVPEnter.Instance().m_CompetitorInfos.Clear();
        // The opponent is stored as the only competitor, under key 0.
        CPVPEnter.Instance().m_CompetitorInfos.Add(0, UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo);
        SelHeroFrame selHeroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        if (selHeroFrame != null)
        {
            // Pushes the lineup into hero selection only if that panel exists.
            selHeroFrame.directSetSelHeros(m_battleHero.ToArray());
        }
        Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).SendMsgLaddingBeign();
        Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        MusicPlayer.StartPlayMusic("enterbattle", false, 1f, true);
    }

    public void ShowGun()
    {
        int gunId = 0;
        // Fallback gun, used when no valid saved choice exists.
        int ownedGunId = GunSkillData.GetInstance().GetBeHaveGunID();
        string key = JsonHashIDs.PVPGunID;
        // The preference key includes the user ID, so each account keeps its own gun choice.
        key += UnitySystemConf.SystemData.uID;
        if (PlayerPrefs.HasKey(key))
        {
            gunId = PlayerPrefs.GetInt(key);
            // A saved gun the player no longer owns is discarded.
            if (!GunSkillData.GetInstance().IsGunHave(gunId))
            {
                gunId = 0;
            }
        }
        if (gunId == 0)
        {
            gunId = ownedGunId;
        }
        // Any non-zero choice becomes the current PVP gun and is saved back to preferences.
        if (gunId != 0)
        {
            UnitySystemConf.SystemData.m_GurPVPSelGun = gunId;
            PlayerPrefs.SetInt(key, gunId);
        }
        // Name and picture stay empty when the gun lookup errors.
        string gunPic = string.Empty;
        string gunName = string.Empty;
        int gunLevel = GunSkillData.GetInstance().GetGunLvByID(gunId);
        m_UIInfo.m_Label_SelGunLevel.text = gunLevel.ToString();
        CData_Gunskill_Element gunData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunId);
        if (!gunData.GetError())
        {
            gunPic = gunData.m_GunPic;
            gunName = gunData.m_GunName;
        }
        m_UIInfo.m_Label_SelGun.text = gunName;
        m_UIInfo.m_Sprite_SelGun.spriteName = gunPic;
        // Hidden when no gun was resolved (ID 0).
        m_UIInfo.m_GameObject_SelGun.SetActive(gunId > 0);
    }

    public void ShowPet()
    {
        if (StaticMethod.GetCurPetID() != 0)
        {
            int petId = StaticMethod.GetCurPetID();
            // The head picture is looked up at attribute level 1.
            CData_Pet_Element petData = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(petId, 1);
            if (!petData.GetError())
            {
                m_UIInfo.m_SummonHeadPic.spriteName = petData.m_PetHeadPic;
            }
        }
        // The pet background shows only for a positive current pet ID.
        m_UIInfo.m_SummonHeadPicBG.gameObject.SetActive(StaticMethod.GetCurPetID() > 0);
    }

    private void ShowUI()
    {
        m_UIInfo.m_TopGameObject.SetActive(true);
        m_UIInfo.m_GameObject_Matching.SetActive(false);
        m_UIInfo.m_GameObject_Ready.SetActive(true);
        // Tweens are reset before playing so the slide-in replays on every match.
        TweenPosition tween = m_UIInfo.m_GameObject_MyPlayer.GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        tween = m_UIInfo.m_GameObject_EnemyPlayer.GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        ShowMyInfo();
        ShowEnemyHero();
        Showfloor_match_001BGPic();
        Showfloor_match_002BGPic();
        // The old effect is destroyed before the replacement finishes loading.
        Object.Destroy(matchingEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_matchingEffectName, new System.Action<Object>(CallBackmatchingEffect));
        // Loads the saved lineup. When it is empty, no icons are built and the power label is left
        // as it was.
        m_battleHero = StaticMethod.GetSaveHeroListById(0, PVPActType.Unkonwn);
        if (m_battleHero.Count > 0)
        {
            RefreshBattleHero();
        }
    }

    private void ShowBGPic()
    {
        if (null == m_UIInfo || null == m_UIInfo.m_Sprite_BG)
        {
            return;
        }
    }

    private void Showfloor_match_001BGPic()
    {
        if (null == m_UIInfo || null == m_UIInfo.m_Sprite_MyPlayerBG)
        {
            return;
        }
        // Freed again by ClearLocalPicRes on DeActive.
        DynamicLoadPicRes.ReqBGPicResByFile("floor_match_001", m_UIInfo.m_Sprite_MyPlayerBG, null, false);
    }

    private void Showfloor_match_002BGPic()
    {
        if (null == m_UIInfo || null == m_UIInfo.m_Sprite_OtherPlayerBG)
        {
            return;
        }
        DynamicLoadPicRes.ReqBGPicResByFile("floor_match_002", m_UIInfo.m_Sprite_OtherPlayerBG, null, false);
    }

    private void ClearLocalPicRes()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        CTools.Instance().DestroyPic(m_UIInfo.m_Sprite_MyPlayerBG);
        CTools.Instance().DestroyPic(m_UIInfo.m_Sprite_OtherPlayerBG);
    }

    private void ShowMyInfo()
    {
        // The player's rank comes from the ladder index; labels are left unchanged when the lookup
        // errors.
        CData_PVPArenaSetting_Element rankData = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!rankData.GetError())
        {
            m_UIInfo.m_Label_MyRank.text = rankData.m_PVPRankName;
            m_UIInfo.m_Sprite_MyRankIcon.spriteName = rankData.m_RankSmallPic;
        }
        m_UIInfo.m_Label_MyPlayerName.text = UnitySystemConf.SystemData.m_strName;
        // Destroys the previous head object before creating a new one, so repeated matches do not
        // stack heads.
        Object.Destroy(MyHeadObj);
        MyHeadObj = StaticMethod.ShowMyHead(m_UIInfo.m_MyPlayerHeadPos);
        ShowGun();
        ShowPet();
    }

    private void ShowMyPower()
    {
        m_UIInfo.m_Label_MyPowerNum.text = StaticMethod.GetTeamAbility(m_battleHero).ToString();
    }

    private void ShowEnemyHero()
    {
        CData_PVPArenaSetting_Element rankData = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.m_ucRankPoolIndex);
        // If the opponent's rank pool index has no entry, the player's own ladder rank is shown
        // instead.
        if (rankData.GetError())
        {
            rankData = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        }
        m_UIInfo.m_Label_EnemyRank.text = rankData.m_PVPRankName;
        m_UIInfo.m_Sprite_EnemyRankIcon.spriteName = rankData.m_RankSmallPic;
        PoolHeroDataDB enemyInfo = UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo;
        m_UIInfo.m_Label_EnemyPowerNum.text = UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.m_uiPower.ToString();
        Object.Destroy(OtherHeadObj);
        OtherHeadObj = StaticMethod.ShowPlayerHead(enemyInfo, m_UIInfo.m_EnemyPlayerHeadPos.gameObject);
        m_UIInfo.m_Label_EnemyPlayerName.text = UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo.m_szSrcName;
        foreach (GameObject icon in m_headIcon_Enemy)
        {
            Object.Destroy(icon);
        }
        m_headIcon_Enemy.Clear();
        int index = 0;
        // Opponent heroes are laid out to the right, 100 units apart, in dictionary enumeration
        // order; the third hero sits at x = 200.
        foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroKeyInfo> pair in UnitySystemConf.SystemData.s_AccountDB_PVP_Enemy.s_AccountInfo.m_heroInfos)
        {
            Vector3 offset = new Vector3(index * 100, 0f, 0f);
            GameObject icon = StaticMethod.ShowHeroInfoSimple(pair.Value, m_UIInfo.m_EnemyHeadPos, offset);
            m_headIcon_Enemy.Add(icon);
            index++;
        }
        int petId = enemyInfo.m_ucPetID;
        int petLevel = enemyInfo.m_ucPetLv;
        // Looked up with the opponent's own pet level; the background is shown for a positive pet
        // ID even when the lookup fails.
        CData_Pet_Element petData = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(petId, petLevel);
        if (!petData.GetError())
        {
            m_UIInfo.m_EnemySummonHeadPic.spriteName = petData.m_PetHeadPic;
        }
        m_UIInfo.m_EnemySummonHeadPicBG.gameObject.SetActive(petId > 0);
        int gunId = enemyInfo.m_ucGunID;
        string gunPic = string.Empty;
        string gunName = string.Empty;
        int gunLevel = enemyInfo.m_ucGunLv;
        CData_Gunskill_Element gunData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunId);
        if (!gunData.GetError())
        {
            gunPic = gunData.m_GunPic;
            gunName = gunData.m_GunName;
        }
        m_UIInfo.m_Label_EnemySelGun.text = gunName;
        m_UIInfo.m_Sprite_EnemySelGun.spriteName = gunPic;
        m_UIInfo.m_Label_EnemySelGunLevel.text = gunLevel.ToString();
        m_UIInfo.m_GameObject_EnemySelGun.gameObject.SetActive(gunId > 0);
    }

    public void RefreshBattleHero()
    {
        foreach (GameObject icon in m_headIcon)
        {
            Object.Destroy(icon);
        }
        m_headIcon.Clear();
        // Keyed by the hero's sort value, so two heroes with the same sort keep only the last one.
        // IDs whose lookup errors are dropped.
        Dictionary<int, int> heroBySort = new Dictionary<int, int>();
        for (int i = 0; i < m_battleHero.Count; i++)
        {
            CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID(m_battleHero[i]);
            if (!heroData.GetError())
            {
                heroBySort[heroData.m_Sort] = heroData.m_ID;
            }
        }
        List<int> sortKeys = new List<int>(heroBySort.Keys);
        // Icons go leftward in ascending sort order. For example, sort values 7, 1 and 3 become 1,
        // 3, 7 at x = 0, -100 and -200.
        sortKeys.Sort();
        for (int i = 0; i < sortKeys.Count; i++)
        {
            int heroId = 0;
            if (heroBySort.ContainsKey(sortKeys[i]))
            {
                heroId = heroBySort[sortKeys[i]];
            }
            if (heroId != 0)
            {
                UnitySystemConf.SystemData.HeroKeyInfo heroInfo = UnitySystemConf.SystemData.GetHeroInfoById(heroId);
                Vector3 offset = new Vector3(-100 * i, 0f, 0f);
                GameObject icon = StaticMethod.ShowHeroInfoSimple(heroInfo, m_UIInfo.m_HeadPos, offset);
                m_headIcon.Add(icon);
            }
        }
        // Power is computed from the whole m_battleHero list, including entries that produced no
        // icon.
        ShowMyPower();
    }

    private void checkTipSwitchFormation()
    {
        // The tip is shown only when the lineup has fewer than five heroes, the player owns more
        // heroes than are deployed, and hero selection is not open.
        int ownedHeroCount = UnitySystemConf.SystemData.m_heroInfos.Count;
        int battleHeroCount = m_battleHero.Count;
        if (battleHeroCount >= 5)
        {
            return;
        }
        if (ownedHeroCount <= battleHeroCount)
        {
            return;
        }
        SelHeroFrame selHeroFrame = Mgr.UI.GetFrame(FrameID.SELHERO_FRAME) as SelHeroFrame;
        if (selHeroFrame != null && selHeroFrame.Actived)
        {
            return;
        }
        // Tutorial entry 255, sub 1, must supply at least two arguments: the panel to focus and
        // the target inside it.
        CData_Tutorial_Element tutorial = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(255, 1);
        if (tutorial.GetError() || tutorial.m_args.Length < 2)
        {
            return;
        }
        bool focused = false;
        // The focus UI is opened before the focus attempt and closed again if Focus returns false.
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI, null, true, eUIPrioType.Prio_Default);
        string focusPanel = tutorial.m_args[0];
        string focusTarget = tutorial.m_args[1];
        if (CTutorialFocus.GetInstance().Focus(focusPanel, focusTarget))
        {
            if (tutorial.m_skip.Length > 0)
            {
                // The skip button uses the first skip entry, when one exists.
                CTutorialFocus.GetInstance().ShowSkipBtn(tutorial.m_skip[0]);
            }
            CTutorialFocus.GetInstance().ShowTalkArrow(tutorial.m_Showarrow > 0, tutorial.m_Showtext, tutorial.m_Showgirl, tutorial.m_Showvoice);
            focused = true;
        }
        if (!focused)
        {
            Mgr.UI.DeActive(FrameID.FRAME_FOCUSUI);
        }
    }
}
