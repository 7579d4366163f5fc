/*
 * Runs the ranked PVP arena panel: it shows the player's rank, defence team, pet and gun, the
 * reward icons, the challenge count and cooldown, and a row for each opponent. ActiveComplete
 * calls Creat, which wires the buttons once and then, on each activation, refreshes every display
 * from UnitySystemConf.SystemData and the config tables. Opponent rows are built one at a time by
 * a coroutine from CPVPEnter's competitor map. Dictionaries map each created button or row back to
 * an opponent rank or row index for the click handlers. Coroutines on Mgr run the cooldown timer
 * and the rank-up animation, and Update refreshes the season countdown once a second.
 */
using System;
using System.Collections.Generic;
using Game;
using System.Text;
using System.Collections;
using UnityEngine;

class CPVPRankAct : UIBasePanel
{
    /// <summary>
    /// Daily challenge limit; the count left is this minus SystemData.m_ucPVPCount, so a count of 3
    /// shows "2/5".
    /// </summary>
    static int m_nMaxChallengeNum = 5;

    /// <summary>
    /// Static singleton handle, set by the constructor, so the most recently built panel is the one
    /// Instance returns.
    /// </summary>
    public static CPVPRankAct pvpRankAct;
    public int[] CompetitorRank = new int[4];
    public int m_nCurCompetitorRank;
    int m_nHeroHeadNum = 0;
    int m_nHeroListNum = 0;
    /// <summary>
    /// Challenge button of each opponent row mapped to that opponent's rank, read by
    /// OnBtnChallenge.
    /// </summary>
    public Dictionary<GameObject, int> m_GetChallengeBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Player-name button of each row mapped to the opponent's rank, read by OnBtnPlayer.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPlayerInfoBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Icon object created in each row mapped to the opponent's rank.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPlayerIconInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Each cloned row mapped to its zero-based position in the list, which GetGuideComponent
    /// matches against a guide id.
    /// </summary>
    public Dictionary<GameObject, int> m_GetEnemyListInfos = new Dictionary<GameObject, int>();
    public List<int> m_HeroAttList = new List<int>();
    public List<int> m_HeroDefList = new List<int>();
    /// <summary>
    /// Hero head objects of the defence team; ShowDefHero destroys and rebuilds them on each call.
    /// </summary>
    public List<GameObject> m_HeroHead = new List<GameObject>();
    public int nMyRank = 0;
    /// <summary>
    /// Cooldown length in seconds between challenges; Creat replaces the default with the "PVPCD"
    /// config value.
    /// </summary>
    public int nTimeCD = 600;
    /// <summary>
    /// Seconds counted by the StartCDTime coroutine. A nonzero value marks a running cooldown,
    /// which blocks challenges and stops CalCDTime from starting a second timer.
    /// </summary>
    public uint m_uiTime;
    /// <summary>
    /// Time.time of the last season-countdown refresh, used by Update to pace CalTime.
    /// </summary>
    private float fTimeTemp = 0;

    public bool m_bStart = false;
    /// <summary>
    /// Set by ClearPVPCD so the running cooldown loop exits on its next tick.
    /// </summary>
    public bool m_bClearPVPCD = false;

    /// <summary>
    /// Passed in through Active; when set and SystemData.m_PVPWinUp is true, ShowUI opens the win
    /// panel once.
    /// </summary>
    public bool m_bPlayPVPWin = false;

    /// <summary>
    /// False while StartPlayEnemyList is still adding rows, so OnBtnChangeEnemy ignores clicks
    /// until the list is complete.
    /// </summary>
    bool bShowEnemyListEnd = true;

    GameObject PVPChoiceInfo;
    /// <summary>
    /// Power of the player's team, compared with each opponent's power to pick a difficulty label;
    /// set by ShowEnemy.
    /// </summary>
    int nMyTempPower;

    string strEffect = "common_ui_pvpmorehero_RewardShow";
    private GameObject EffectObj = null;

    private UI_PvPRankUI m_GetPVPRankActInfo = null;

    private static UI_PlayerIconUI m_uiPlayerIconInfo = null;

    /// <summary>
    /// Reward icons created by AddReward, destroyed by Clear when the panel deactivates.
    /// </summary>
    private List<GameObject> RewardList = new List<GameObject>();

    public GameObject mUI_GetPVPRankAct = null;

    /// <summary>
    /// Highest VIP level, taken in Creat as the VIP table's row count minus one.
    /// </summary>
    int nVIPMax = 12;

    /// <summary>
    /// Guards SetScreenAdapt so the layout's original positions are recorded only once.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    Vector3 m_RightCenterVec3;
    Vector3 m_LeftCenterVec3;

    public CPVPRankAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registering here makes a directly constructed panel the one Instance returns.
        pvpRankAct = this;

        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(System.Object arg)
    {
        // The activation argument must be a bool; it says whether a win result should be shown.
        m_bPlayPVPWin = (bool)arg;
        base.Active(arg);

        // Starts the one-second pacing of Update from now, because Creat already calls CalTime
        // when activation completes.
        fTimeTemp = Time.time;
    }

    protected override void ActiveComplete()
    {
        // Creat runs before the base completion, so the panel is filled in by the time the base
        // class finishes activation.
        Creat();

        base.ActiveComplete();
    }

    public static CPVPRankAct Instance()
    {
        // Lazy creation on first use; later calls return the same instance.
        if (pvpRankAct == null)
        {
            pvpRankAct = new CPVPRankAct(FrameID.FRAME_PVPRANKACT, Enum_PrefabName.UI_PVPRank, eUIPrioType.Prio_Default);
        }

        return pvpRankAct;
    }

	public void Creat()
    {
        // BeCreate guards the one-time setup: caching the layout component, hiding the row
        // template, adapting the layout, reading config and wiring the buttons. The steps after
        // this block run on every activation.
        if (!BeCreate)
        {
            mUI_GetPVPRankAct = FrameObj;
		    m_GetPVPRankActInfo = mUI_GetPVPRankAct.GetComponent<UI_PvPRankUI>();
            // This row is only a template; AddEnemyList clones it for each opponent, so the
            // original stays hidden.
            m_GetPVPRankActInfo.m_GameObject_Player1.SetActive(false);

            SetScreenAdapt();

            CData_ParameterConfig_Element Element1 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPCD");
            if (!Element1.GetError())
            {
                // The config value is divided by 1000, so "600000" becomes a 600-second cooldown.
                nTimeCD = System.Int32.Parse(Element1.m_Value) / 1000 ;
            }

            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Rule).onClick = OnBtnRule;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_LeagueHelp).onClick = OnBtnRule_Point;
            // The close button plays its own back sound in Close, so the listener's default click
            // sound is turned off.
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Close).bPlayBtnMusic = false;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Close).onClick = Close;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_AdjustTeaqm).onClick = OnBtnChangeTeam;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_GetReward).onClick = OnBtnGetReward;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_PvpShop1).onClick = OnBtnOpenPVPShop1;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_PvpShop2).onClick = OnBtnOpenPVPShop2;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Rank).onClick = OnBtnShowRankList;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Change).onClick = OnBtnChangeEnemy;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_BuyChange).onClick = OnBtnBuyChange;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_WarDate).onClick = OnBtnWarDataClicked;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Confirm).onClick = OnBtnConfirm;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_charge2).onClick = OnBtnRecharge;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_charge1).onClick = OnBtnRecharge;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_ClosePrice).onClick = OnBtnClosePrice;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_ClearTime).onClick = OnBtnClearTime;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_MyDanConfirm).onClick = OnBtnCloseMyDanUp;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_ViewSeasonReward).onClick = OnBtnViewSeasonreward;
            UIEventListener.Get(m_GetPVPRankActInfo.m_Sprite_ChoseShopBlackClose.gameObject).onClick = OnBtnChoseShopBlackClose;

            // The two shop buttons take their titles from the shop table rows for shop types 3 and
            // 202; the labels keep their prefab text if a row is missing.
            CData_ShopBrush_Element element = CData_ShopBrush.GetInstance().GetValue_ByShopType(3);
            if (!element.GetError())
            {
                m_GetPVPRankActInfo.m_Label_PvpPvpShop1Name.text = element.m_TitleText;
            }

            element = CData_ShopBrush.GetInstance().GetValue_ByShopType(202);
            if (!element.GetError())
            {
                m_GetPVPRankActInfo.m_Label_PvpPvpShop2Name.text = element.m_TitleText;
            }

            UIEventListener.Get(m_GetPVPRankActInfo.m_Button_Share).onClick = OnShare;

            // A VIP table of 13 rows gives 12; OnBtnBuyChange compares the player's VIP level with
            // this value.
            nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        }

        // These steps run on every activation. They request fresh server data, redraw rank,
        // rewards and timers, rebuild the defence display, and set the resource bar to show the
        // PVP coin.
        GameAllEx.Instance.SendGetRankMatchNum();

        ShowUI();

        InitDefHeroList();
        ShowDefHero();
        ShowDefPet();

        CalTime();

        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
    }

    void ShowShareBtn(bool bShow)
    {
        CData_ParameterConfig_Element section = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (!section.GetError())
        {
            // The share button shows only when the "ShareSettingOpen" value is nonzero, the caller
            // asks for it, and the iOS review mode flag is off. If the config row is missing, the
            // button keeps its current state.
            m_GetPVPRankActInfo.m_Button_Share.SetActive(int.Parse(section.m_Value) != 0 && bShow != false && InitServerConfig.bIosReview == false);
        }
    }

    void OnShare(GameObject go)
    {
        // Asks for share text with a fixed share type and the player's current rank.
        GameAllEx.Instance.GetShareText(30007, nMyRank, 0);
    }

    void PlayEffStart(UnityEngine.Object obj)
    {

    }

    public override void SetScreenAdapt()
    {
        // Called by the base class too, possibly before Creat has cached the layout, so it does
        // nothing until then.
        if (null == m_GetPVPRankActInfo)
            return;

        ScreenAdapt CurSA = GUIRoot.Instance.GetScreenAdapt();
        // Layouts that use camera-FOV adaptation without full screen need no offset.
        if ((!CurSA.m_bUseFullScreen) && (CurSA.m_bUseCameraFov))
            return;

        // Offsets are always applied to the first recorded positions, so repeated calls do not add
        // up.
        if (false == bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopTitleVec3 = m_GetPVPRankActInfo.m_TopTitle.transform.localPosition;
            m_RightCenterVec3 = m_GetPVPRankActInfo.m_RightCenter.transform.localPosition;
            m_LeftCenterVec3 = m_GetPVPRankActInfo.m_LeftCenter.transform.localPosition;
        }

        float x, y, z;

        x = m_TopTitleVec3.x;
        // The title moves by the vertical adapt delta, and the right and left groups move toward
        // the centre by the horizontal delta: DeltaX 40 puts the right group 40 units left and the
        // left group 40 units right.
        y = m_TopTitleVec3.y + CurSA.m_fAdaptDeltaY;
        z = m_TopTitleVec3.z;
        m_GetPVPRankActInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

        x = m_RightCenterVec3.x - CurSA.m_fAdaptDeltaX;
        y = m_RightCenterVec3.y;
        z = m_RightCenterVec3.z;
        m_GetPVPRankActInfo.m_RightCenter.transform.localPosition = new Vector3(x, y, z);

        x = m_LeftCenterVec3.x + CurSA.m_fAdaptDeltaX;
        y = m_LeftCenterVec3.y;
        z = m_LeftCenterVec3.z;
        m_GetPVPRankActInfo.m_LeftCenter.transform.localPosition = new Vector3(x, y, z);
    }

    public override void DeActive()
    {
        base.DeActive();

        // Reward icons are destroyed on deactivation; ShowUI builds them again on the next
        // activation.
        Clear();
    }

    public void SetDefHeroList(byte[] DefHeroList)
    {
        m_HeroDefList.Clear();
        for (int i = 0; i < DefHeroList.Length; i++)
        {
            // Zero marks an empty slot, so only real hero ids go into the display list, while the
            // full array, zeros included, is stored back into SystemData.
            if (DefHeroList[i] != 0)
            {
                m_HeroDefList.Add(DefHeroList[i]);
            }
        }
        UnitySystemConf.SystemData.m_PVPInfo.ucDefHero = DefHeroList;
        ShowDefHero();
    }

    public void SetPVPGun(int nGunID)
    {
        string strGunPic = string.Empty;
        string strGunName = string.Empty;

        // A gun id of zero or less shows the lock sprite. If the table row is missing, name and
        // sprite are set to empty strings.
        m_GetPVPRankActInfo.m_Sprite_AttackGunLock.gameObject.SetActive(nGunID <= 0);

        CData_Gunskill_Element element = CData_Gunskill.GetInstance().GetValue_ByGunID(nGunID);
        if (!element.GetError())
        {
            strGunPic = element.m_GunPic;
            strGunName = element.m_GunName;
        }

        m_GetPVPRankActInfo.m_Label_AttackGunName.text = strGunName;
        m_GetPVPRankActInfo.m_Sprite_AttackGun.spriteName = strGunPic;
    }

    public void ShowDefPet()
    {
        // Nothing changes when no pet is selected or its table row is missing. Otherwise the
        // placeholder is hidden and the pet's head and level are shown.
        if (StaticMethod.GetCurPetID() != 0)
        {
            int nPetID = StaticMethod.GetCurPetID();
            int nPetLv = LeadSummon.Instance().GetSummonLv(nPetID);
            CData_Pet_Element element = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(nPetID, nPetLv);
            if (!element.GetError())
            {
                m_GetPVPRankActInfo.m_SummonPos.SetActive(false);

                m_GetPVPRankActInfo.m_Sprite_SummonIcon.spriteName = element.m_PetHeadPic;
                m_GetPVPRankActInfo.m_Label_SummonLvNum.text = nPetLv.ToString();
            }
        }
    }

    public void ShowDefHero()
    {
        // Resetting the counter makes AddHeroDefList lay the new heads out from x = 0.
        m_nHeroHeadNum = 0;
        foreach (GameObject heroHead in m_HeroHead)
        {
            GameObject.Destroy(heroHead);
        }
        m_HeroHead.Clear();

        float fMyAttribute = 0;
        foreach (int nHeroID in m_HeroDefList)
        {
            AddHeroDefList(nHeroID);

            // Heroes without property data still get a head but add nothing to the power total
            // shown in the fight label.
            if (Data_HeroProperty.GetData().m_Data.ContainsKey(nHeroID))
            {
                fMyAttribute += Data_HeroProperty.GetData().m_Data[nHeroID].GetFinalAbility();
            }
        }
        m_GetPVPRankActInfo.m_Label_FightNum.text = fMyAttribute.ToString();
    }

    public IEnumerator StartPlayEnemyList()
    {
        bShowEnemyListEnd = false;

        // The competitor map is copied and sorted by rank, so rows appear from the best rank down,
        // one every 0.1 seconds.
        List<KeyValuePair<int, PoolHeroDataDB_Simple>> lst = new List<KeyValuePair<int, PoolHeroDataDB_Simple>>(CPVPEnter.Instance().m_CompetitorInfos_Simple);
        lst.Sort((s1, s2) =>
        {
            return s1.Key.CompareTo(s2.Key);
        });
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> kvp in lst)
        {
            yield return new WaitForSeconds(0.1f);

            AddEnemyList(kvp.Key);
        }
        bShowEnemyListEnd = true;
    }

    public void InitDefHeroList()
    {
        m_HeroDefList.Clear();
        // Reads the first five defence slots; zero slots are skipped, so three filled slots give
        // three heroes.
        for (  int iM = 0;  iM < 5;  iM++ ) 
        {
            int nHeroID = UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[iM];
            if (nHeroID != 0)
            {
                m_HeroDefList.Add(nHeroID);
            }
        }

        // The defence gun display is refreshed together with the team.
        SetPVPGun(UnitySystemConf.SystemData.m_GurPVPDefGunID);
    }

    public void ShowUI()
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);

		GameAllEx.Instance.SendGetPvpInfoMsg();

        // The previous season points come from PlayerPrefs under the JsonHashIDs.PVPOldPoint key
        // plus the user id, and stay 0 if that key is empty.
        UnitySystemConf.SystemData.m_uiPVPOldPoint = 0;
        string key = JsonHashIDs.PVPOldPoint;
        if (key != string.Empty)
        {
            UnitySystemConf.SystemData.m_uiPVPOldPoint = (UInt32)PlayerPrefs.GetInt(key + UnitySystemConf.SystemData.uID);
        }
        // The win panel opens only once per activation, because the flag is cleared right after it
        // opens.
        if (m_bPlayPVPWin && UnitySystemConf.SystemData.m_PVPWinUp)
        {
            Mgr.UI.Active(FrameID.FRAME_PVPWIN, null, true, eUIPrioType.Prio_Default);
            m_bPlayPVPWin = false;
        }

        ShowMyRank();

        m_GetPVPRankActInfo.m_Sprite_PShopRedPoint.gameObject.SetActive(UIShop.RedPointShow(UIShop.ShopSource.PvP));

        // freshClearTimeUI runs after freshChallengeNumUI. Inside the cooldown window it overrides
        // the change and buy button states set here.
        freshChallengeNumUI();
        freshClearTimeUI();
        CalCDTime();
        ShowReward();
        m_GetPVPRankActInfo.m_Label_pvpcurrencyNum.text = UnitySystemConf.SystemData.m_uiArenaGold.ToString();
    }

    public void ShowMyRank()
    {
        // A rank of 0 means unranked. The text row's name is shown through the no-rank label, and
        // the number label is hidden.
        nMyRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
        if (!element.GetError())
        {
            string rankStr = element.m_Name;

            if (nMyRank != 0)
            {
                rankStr = nMyRank.ToString();
                m_GetPVPRankActInfo.m_Label_NoRank.gameObject.SetActive(false);
            }
            else
            {
                m_GetPVPRankActInfo.m_Label_NoRank.gameObject.SetActive(true);
            }

            m_GetPVPRankActInfo.m_Label_MyRankNum.gameObject.SetActive(0 != nMyRank);
            m_GetPVPRankActInfo.m_Label_MyRankNum.text = rankStr;
        }

        // Rank and defence gun are refreshed together, so ChangeMyRank and ShowUI callers also get
        // the current gun.
        SetPVPGun(UnitySystemConf.SystemData.m_GurPVPDefGunID);
    }


    void OnBtnChoseShopBlackClose(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);
    }

    void OnBtnViewSeasonreward(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_PVPRANKDANALLINFO, null, true, eUIPrioType.Prio_Default);
    }

    void OnBtnCloseMyDanUp(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_MyDanUp.SetActive(false);

        // Removes the rank-up effect loaded by PlayEffect, so the next rank-up starts without an
        // old instance.
        GameObject.Destroy(EffectObj);
        EffectObj = null;
    }

    public void ShowDan(int nDanIndex)
    {
        // Rank-up rows are pack type 4, looked up by the new dan index. If the row is missing,
        // only the delayed effect and buttons still run.
        CData_PvpRankReward_Element Element = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(4, nDanIndex);
        if (!Element.GetError())
        {
            m_GetPVPRankActInfo.m_Sprite_MyDanUP.spriteName = Element.m_icon;

            // Every tween on the icon is reset and replayed using game time, so the scaling
            // animation restarts on each rank-up.
            UITweener[] tws = m_GetPVPRankActInfo.m_Sprite_MyDanUP.GetComponents<UITweener>();
            for (int i = 0; i < tws.Length; i++)
            {
                tws[i].ignoreTimeScale = false;
                tws[i].ResetToBeginning();
                tws[i].PlayForward();
            }

            m_GetPVPRankActInfo.m_Label_MyDanUpDanName.text = Element.m_ShowName;
        }

        Mgr.Instance.StartCoroutine(showCD());
    }

    public IEnumerator showCD()
    {
        // One second after the animation starts, the effect and sound play; half a second later
        // the confirm and share buttons appear.
        yield return new WaitForSeconds(1f);
        PlayEffect();

        MusicPlayer.StartPlayMusic("herotupo2", false, 1, true);

        yield return new WaitForSeconds(0.5f);
        m_GetPVPRankActInfo.m_Button_MyDanConfirm.SetActive(true);

		ShowShareBtn(true);

    }
   
    void PlayEffect()
    {
        // Any previous effect is dropped before the prefab is loaded asynchronously; PlayEffStart1
        // instantiates it when loading finishes.
        GameObject.Destroy(EffectObj);
        EffectObj = null;

        if (null == EffectObj)
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEffStart1);
    }

    void PlayEffStart1(UnityEngine.Object effectPrefab)
    {
        if (null == effectPrefab)
        {
            ILog.Debug("Load Model " + strEffect + " failed!");
            return;
        }
        // The effect is created at the anchor's world position, given a render order in front of
        // the dan name label, and parented to the anchor.
        EffectObj = UnityEngine.Object.Instantiate(effectPrefab, m_GetPVPRankActInfo.m_GameObject_MyDanUpEffPos.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(EffectObj, m_GetPVPRankActInfo.m_Label_MyDanUpDanName);
        EffectObj.transform.parent = m_GetPVPRankActInfo.m_GameObject_MyDanUpEffPos.transform;
    }

    private void ShowReward()
    {
        // The daily reward (type 1) is always shown. The peak reward (type 5) is shown only once a
        // rank-match grade exists; until then a tip label takes its place.
        AddReward(1);
        if (UnitySystemConf.SystemData.m_ucRankMatch > 0)
        {
            AddReward(5);
        }

        m_GetPVPRankActInfo.m_Label_PeakRewardTips.gameObject.SetActive((UnitySystemConf.SystemData.m_ucRankMatch <= 0));
    }

    public void Clear()
    {
        foreach (GameObject go in RewardList)
        {
            GameObject.Destroy(go);
        }
        RewardList.Clear();
    }

    void AddReward(int type)
    {
        int index = 0;
        if (type == 1)
        {
            // An unranked player (rank 0) is looked up as rank 10000. If no reward index is found
            // (0), 10000 is used as the pack id.
            int rank = (int)UnitySystemConf.SystemData.m_PVPInfo.usRank;
            if (rank == 0)
            {
                rank = 10000;
            }
            index = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(rank, type);
            if (index == 0)
            {
                index = 10000;
            }
        }
        else
        {
            // The peak reward is chosen from the match grade and the current PVP points.
            index = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(UnitySystemConf.SystemData.m_ucRankMatch, type, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);
        }
        CData_PvpRankReward_Element element = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(type, index);
        if (!element.GetError())
        {
            Dictionary<int, int> tempRew = new Dictionary<int, int>();
            // Diamond, coin and battle rewards are stored under item ids 50, 51 and 53. Diamonds
            // are added only when positive; coin and battle are always added but dropped from
            // display later if zero.
            if (element.m_DiamondReward > 0)
            {
                tempRew.Add(50, (int)element.m_DiamondReward);
            }
            tempRew.Add(51, (int)element.m_CoinReward);
            tempRew.Add(53, (int)element.m_BattleReward);

            // An extra item whose id is already in the map is skipped, so the first amount for an
            // id is the one shown.
            if (element.m_ItemID1 > 0 && (!tempRew.ContainsKey(element.m_ItemID1)))
            {
                tempRew.Add(element.m_ItemID1, (int)element.m_ItemNums1);
            }

            if (element.m_ItemID2 > 0 && (!tempRew.ContainsKey(element.m_ItemID2)))
            {
                tempRew.Add(element.m_ItemID2, (int)element.m_ItemNums2);
            }

            if (element.m_ItemID3 > 0 && (!tempRew.ContainsKey(element.m_ItemID3)))
            {
                tempRew.Add(element.m_ItemID3, (int)element.m_ItemNums3);
            }

            Transform t = (type == 1) ? m_GetPVPRankActInfo.m_GameObject_DailyRewardPos.transform : m_GetPVPRankActInfo.m_GameObject_PeakRewardPos.transform;
            int iconIndex = 0;
            foreach (KeyValuePair<int, int> kvp in tempRew)
            {
                // Entries with a zero id or amount get no icon. The rest are placed 90 units apart
                // at scale 0.9, so the third icon sits at x = 180.
                if (kvp.Key != 0 && kvp.Value != 0)
                {
                    GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                    itemIcon.transform.parent = t;
                    RewardList.Add(itemIcon);
                    float scale = 0.9f;
                    itemIcon.transform.localScale = new Vector3(scale, scale, scale);
                    itemIcon.transform.localPosition = new Vector3(90 * iconIndex, 0, 0);
                    itemIcon.SetActive(true);
                    UIEquipPro equip = itemIcon.AddComponent<UIEquipPro>();
                    equip.SetItemPro(kvp.Key);
                    equip.ShowNum(kvp.Value, true);
                    // Pressing an icon opens the item tip and releasing it closes the tip.
                    UIEventListener.Get(itemIcon).onPress = IconPress;
                    iconIndex++;
                }
            }
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform,true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void RefSeasonShow()
    {
        string strParam = "0";
        // The points parameter defaults to "0" when the config row is missing, so the parse does
        // not fail.
        CData_ParameterConfig_Element Element4 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpPoints");
        if (!Element4.GetError())
        {
            strParam = Element4.m_Value;
        }

        int nPvpPoint = (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;
        int nSectionPointMax = System.Int32.Parse(strParam);

        int nRankGradeIndex = UnitySystemConf.SystemData.m_ucRankMatch;

        CData_AttributeName_Element Element = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
        if (!Element.GetError())
        {
            string rankStr = Element.m_Name;

            // Grade 0 keeps the placeholder text; any other grade is shown as its number.
            if (nRankGradeIndex != 0)
            {
                rankStr = nRankGradeIndex.ToString();
            }

            m_GetPVPRankActInfo.m_Label_SeasonScoreRankTopLvGroup.text = rankStr;
        }

    }

    public void RefSeasonScoreNum()
    {
    }

    public int GetCurRankRewardIndex( int nRewardType, int nPVPPoint, out int v1, out int v2 )
    {
        v1 = 0;
        v2 = 999999;

        int ret = 0;

        // Walks the rows of one reward type in the dictionary's order and stops at the first pack
        // id that is not below the points. With ids 100, 300, 600 and 250 points, v1 = 100, v2 =
        // 300 and the result is 300. If no id qualifies, the result is 0 and v2 stays 999999.
        Dictionary<int, CData_PvpRankReward_Element> data = CData_PvpRankReward.GetInstance().GetValue_ByPackType( nRewardType );
        foreach ( CData_PvpRankReward_Element cd in data.Values )
        {
            if ( cd.m_PackId >= nPVPPoint )
            {
                v2 = cd.m_PackId;
                ret = cd.m_PackId;
                break;
            }
            else
            {
                v1 = cd.m_PackId;
            }
        }

        return ret;
    }

    public void OnBtnWarDataClicked(GameObject go)
    {
        SendWarDateInfoMsg();
    }

    void SendWarDateInfoMsg()
    {
		CSMsgRequestGetBattleReport msg = new CSMsgRequestGetBattleReport();
        msg.m_ucType = (byte)0;

        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GET_BATTLE_REPORT, new object[] { msg });
    }

    public void CalCDTime()
    {
        // The countdown is hidden by default and only considered inside the server-time window
        // checked by IsCanCalCDTime.
        m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive(false);

        if (!IsCanCalCDTime())
        {
            return;
        }

        m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive(true);
        DateTime LastTime = new DateTime(1970, 1, 1);
        LastTime = LastTime.AddSeconds(UnitySystemConf.SystemData.m_uiLastPVPTime).ToLocalTime();

        // A last-fight time later than server time would make the unsigned subtraction wrap, so
        // nothing more is done in that case.
        if (UnitySystemConf.SystemData.m_uiLastPVPTime > CTools.Instance().GetSeverTime())
        {
            return;
        }

        // With a 600-second cooldown and 125 seconds elapsed, 475 remains and the label reads
        // "7:55". The label stays visible only while elapsed time is within the cooldown.
        uint uiTime = CTools.Instance().GetSeverTime() - UnitySystemConf.SystemData.m_uiLastPVPTime;
        CDTime((uint)nTimeCD - uiTime);
        m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive(uiTime <= nTimeCD);
        // m_uiTime is zero only when no timer coroutine is running, so at most one is started
        // here.
        if (m_uiTime == 0)
        {
            m_bClearPVPCD = false;
            Mgr.Instance.StartCoroutine(StartCDTime());
        }
    }

    public bool IsCanCalCDTime()
    {
        bool bRes = false;
        // True only from 20:30 to 20:59 in server time zone; outside this window no cooldown is
        // shown or enforced.
        DateTime ServerTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        if (ServerTime.Hour == 20 && ServerTime.Minute >= 30 )
        {
            bRes = true;
        }

        return bRes;
    }

    public void ClearPVPCD()
    {
        m_bClearPVPCD = true;
        // Clearing hides the clear-time panel and shows the change button. Resetting m_uiTime
        // lifts the challenge block at once, and the flag makes the running loop stop on its next
        // tick.
        m_GetPVPRankActInfo.m_GameObject_ClearTime.SetActive(false);
        m_GetPVPRankActInfo.m_Button_Change.SetActive(true);
        m_uiTime = 0;
    }

    public IEnumerator StartCDTime()
    {
        uint uiCurTime;
        uint uiTime;
        do
        {
            // Each tick waits one second, counts up m_uiTime and redraws the remaining time from
            // server time, not from the counter.
            yield return new WaitForSeconds(1f);

            m_uiTime++;
            uiCurTime = CTools.Instance().GetSeverTime();
            uiTime = uiCurTime - UnitySystemConf.SystemData.m_uiLastPVPTime;
            CDTime((uint)nTimeCD - uiTime);
        } 
        while (uiCurTime >= UnitySystemConf.SystemData.m_uiLastPVPTime && uiTime <= nTimeCD && !m_bClearPVPCD);


        // Resetting m_uiTime lets challenges through again and lets CalCDTime start a new timer
        // later.
        m_uiTime = 0;

        if (m_GetPVPRankActInfo)
        {
            m_GetPVPRankActInfo.m_Label_Countdown.gameObject.SetActive(false);
            m_GetPVPRankActInfo.m_GameObject_ClearTime.SetActive(false);
            // The change button comes back only if challenges remain for the day.
            m_GetPVPRankActInfo.m_Button_Change.SetActive(m_nMaxChallengeNum > UnitySystemConf.SystemData.m_ucPVPCount);
        }

    }

    public void CDTime(uint uiTime)
    {
        string str_sec = "0";
        // Seconds under 10 get a leading zero: 425 seconds gives 425 / 60 = 7 and 425 % 60 = 5, so
        // "7:05".
        uint degTime = uiTime % 60;
        if (degTime >= 10)
            str_sec = "";

        m_GetPVPRankActInfo.m_Label_Countdown.text = (uiTime / 60).ToString() + ":" + str_sec + degTime.ToString();
    }

    public void OnBtnConfirm(GameObject go)
    {
        C2SMsgBuyPVPCount msgRequest = new C2SMsgBuyPVPCount();
        AppInvoker.CallServer((short)MessageKind.ID_C2S_ADDPVPFIGHTCOUNT, new System.Object[] { msgRequest });
    }

    public void OnBtnClosePrice(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_BuyNum.SetActive(false);
    }

    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }

    public void OnBtnClearTime(GameObject go)
    {
        // Clearing the cooldown needs VIP level 2 or higher; below that a tip is shown and no
        // request is sent.
        if (UnitySystemConf.SystemData.m_ucVipLv < 2)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10051, null);
            return;
        }

        CSMsgRequestBuyPvpCD msgBuyPvpCD = new CSMsgRequestBuyPvpCD();
        AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_BUY_PVP_CD, new System.Object[] { msgBuyPvpCD });
    }

    public void OnBtnBuyChange(GameObject go)
    {
        // At the highest VIP level the VIP tip is never shown, even when all purchases are used.
        bool bIsVIPLvMaxState = UnitySystemConf.SystemData.m_ucVipLv == nVIPMax;

        CData_Vip_Element element = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);

        if (!element.GetError())
        {
            int curBuyAuanimachallengeNum = SystemGlobal.m_activity.m_ucBuyPvpCount;
            m_GetPVPRankActInfo.m_GameObject_BuyNum.SetActive(true);

            // When all purchases allowed at this VIP level are used and a higher level exists, the
            // VIP tip replaces the price.
            bool bIsNull = element.m_BuyPKFight <= curBuyAuanimachallengeNum && !bIsVIPLvMaxState;
            m_GetPVPRankActInfo.m_GameObject_VipTips.SetActive(bIsNull);
            m_GetPVPRankActInfo.m_GameObject_Price.SetActive(!bIsNull);

            string strBuyTimes = string.Empty;
            // Shows purchases left over the level's allowance, for example "2/5" after 3 of 5. The
            // first color tag marks an allowance that is used up.
            strBuyTimes = "[" + (element.m_BuyPKFight == curBuyAuanimachallengeNum ? "f00500" : "ffffff") + "]" + (element.m_BuyPKFight - curBuyAuanimachallengeNum) + "[-]";
            m_GetPVPRankActInfo.m_Label_BuyNum.text = strBuyTimes + "/" + element.m_BuyPKFight;

            string szMoney = "???";
            bool bCanBuy = true;

            // The price depends on how many purchases were already made. The confirm button is
            // disabled when the player's diamonds are below it, and the price gets the warning
            // color.
            int num = CTools.Instance().GetMoneyByTypeAndBuyCount(MallItemType.BUY_PVP_COUNT, SystemGlobal.m_activity.m_ucBuyPvpCount);
            bCanBuy = num <= UnitySystemConf.SystemData.m_uiDamond;

            szMoney = (bCanBuy ? "[ffffff]" : "[f00500]") + num + "[-]";

            m_GetPVPRankActInfo.m_Label_Price.text = szMoney;

            //If can not by then unenabled button
            UIButton btnBuy = m_GetPVPRankActInfo.m_Button_Confirm.GetComponent<UIButton>();
            if (btnBuy != null)
            {
                btnBuy.isEnabled = bCanBuy;
            }
        }
    }

    public void freshChallengeNumUI()
    {
        if (m_GetPVPRankActInfo)
        {
            int challengesLeft = m_nMaxChallengeNum - UnitySystemConf.SystemData.m_ucPVPCount;
            m_GetPVPRankActInfo.m_Label_LastTime.text = challengesLeft.ToString() + "/" + m_nMaxChallengeNum.ToString();
            m_GetPVPRankActInfo.m_Sprite_RockPrice.gameObject.SetActive(0 == challengesLeft);
            m_GetPVPRankActInfo.m_Label_Price.gameObject.SetActive(0 == challengesLeft);
            // With no challenges left, the price and buy button replace the change button; the buy
            // button also stays hidden in iOS review mode.
            m_GetPVPRankActInfo.m_Button_Change.SetActive(0 != challengesLeft);
            m_GetPVPRankActInfo.m_Button_BuyChange.SetActive((challengesLeft == 0) && InitServerConfig.bIosReview == false);
        }
    }

    public void freshClearTimeUI()
    {
        // Runs only inside the cooldown window and while the cooldown has not been cleared.
        if( m_GetPVPRankActInfo && !m_bClearPVPCD && IsCanCalCDTime())
        {
            uint curTime = CTools.Instance().GetSeverTime() - UnitySystemConf.SystemData.m_uiLastPVPTime;
            bool bIfInThisTimer = curTime < nTimeCD;
            int challengesLeft = m_nMaxChallengeNum - UnitySystemConf.SystemData.m_ucPVPCount;
            // The clear-time panel shows only while challenges remain and the last fight is within
            // the cooldown.
            m_GetPVPRankActInfo.m_GameObject_ClearTime.SetActive( challengesLeft > 0 && bIfInThisTimer != false&& 0 != challengesLeft);
            int clearNum = CTools.Instance().GetMoneyByTypeAndBuyCount(MallItemType.BUY_PVP_COUNT_CD, SystemGlobal.m_activity.m_ucBuyPvpCDCount);
            m_GetPVPRankActInfo.m_Label_ClearTimePrice.text = (clearNum).ToString();
            m_GetPVPRankActInfo.m_Sprite_RockPrice.gameObject.SetActive(true);
            // During the cooldown the change button stays hidden even though challenges remain.
            m_GetPVPRankActInfo.m_Button_Change.SetActive(challengesLeft != 0 && !bIfInThisTimer);
            m_GetPVPRankActInfo.m_Button_BuyChange.SetActive(challengesLeft == 0 && InitServerConfig.bIosReview == false);
        }
    }

    public void ChangeMyRank(bool bWin, ushort usRankNum)
    {
        // The rank-up flag is reset first, so it is true only after a win that improved the rank.
        UnitySystemConf.SystemData.m_PVPWinUp = false;
        if (m_GetPVPRankActInfo != null && usRankNum > 0)
        {
            if (bWin)
            {
                // A smaller number is a better rank, so the rank is updated when the new one is
                // lower than the old one or the player was unranked (0). The flag set here makes
                // ShowUI open the win panel.
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank > usRankNum ||
                    UnitySystemConf.SystemData.m_PVPInfo.usRank == 0)
                {
                    UnitySystemConf.SystemData.m_PVPWinUp = true;
                    nMyRank = usRankNum;
                    m_GetPVPRankActInfo.m_Label_MyRankNum.text = usRankNum.ToString();
                    m_GetPVPRankActInfo.m_Label_NoRank.gameObject.SetActive(false);

                    UnitySystemConf.SystemData.m_PVPInfo.usRank = usRankNum;
                }
            }
        }
    }

    public void AddHeroDefList(int nHeroID)
    {
        // Heroes the player does not own get no head and do not advance the layout counter.
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeroID))
        {
            return;
        }

        GameObject heroHead;
        float scale = 0.8f;
        float fPos = 100f;

        heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
        heroHead.transform.parent = m_GetPVPRankActInfo.m_AttackTeamGroup.transform;
        // Heads are 100 units apart at scale 0.8, so the third head sits at x = 200.
        heroHead.transform.localPosition = new Vector3(fPos * m_nHeroHeadNum, 0, 0);
        heroHead.transform.localScale = new Vector3(scale, scale, scale);
        heroHead.SetActive(true);
        m_HeroHead.Add(heroHead);
        m_nHeroHeadNum++;
        UIherohead defUIHeroHead = heroHead.AddComponent<UIherohead>();
        defUIHeroHead.SetHeroHead(nHeroID);
    }

    public override UnityEngine.Component GetGuideComponent(string id, string name)
    {
        foreach (KeyValuePair<UnityEngine.GameObject, int> kvp in m_GetEnemyListInfos)
        {
            // The guide id is parsed as a number and matched against the row position, not the
            // rank. If no row matches, the base lookup is used.
            if (kvp.Value == int.Parse(id))
            {
                UI_PVPRankItem com = kvp.Key.GetComponent<UI_PVPRankItem>();

                return com;
            }
        }

        return base.GetGuideComponent(id, name);
    }

    void AddEnemyList(int nRank)
    {
        GameObject playerItem;
        // Each row is a clone of the hidden template, placed 288 units after the previous one. The
        // tween's x start and end are pinned to that position, so the tween leaves the row's
        // horizontal place unchanged.
        playerItem = (GameObject)GameObject.Instantiate(m_GetPVPRankActInfo.m_GameObject_Player1);
        playerItem.transform.parent = m_GetPVPRankActInfo.m_GameObject_Player.transform;
        playerItem.transform.localScale = Vector3.one;
        TweenPosition tweenPos = playerItem.GetComponent<TweenPosition>();
        int pos = m_nHeroListNum * 288;
        playerItem.transform.localPosition = new Vector3(pos, 0, 0);
        if (tweenPos != null)
        {
            tweenPos.from.x = pos;
            tweenPos.to.x = pos;
        }
        playerItem.SetActive(true);
        m_GetEnemyListInfos.Add(playerItem, m_nHeroListNum);
        m_nHeroListNum++;
        // The challenge button's own click sound is turned off; OnBtnChallenge plays a sound only
        // when the challenge goes ahead.
        UIButton btnChallenge1 = playerItem.transform.FindChild("m_Button_Challenge1").GetComponent<UIButton>();
        if (btnChallenge1 != null)
        {
            m_GetChallengeBtnInfos.Add(btnChallenge1.gameObject, nRank);
            UIEventListener.Get(btnChallenge1.gameObject).bPlayBtnMusic = false;
            UIEventListener.Get(btnChallenge1.gameObject).onClick = OnBtnChallenge;
        }

        Transform btnPlayer = playerItem.transform.FindChild("m_Button_Player1");
        if (btnPlayer != null)
        {
            m_GetPlayerInfoBtnInfos.Add(btnPlayer.gameObject, nRank);
            UIEventListener.Get(btnPlayer.gameObject).onClick = OnBtnPlayer;
        }

        UILabel XiNameLable = playerItem.transform.FindChild("m_Button_Player1").FindChild("m_Label_Player1").GetComponent<UILabel>();
        if (XiNameLable != null)
        {
            XiNameLable.text = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_szSrcName;
        }

        UILabel XiNumLable = playerItem.transform.FindChild("m_Label_PlayerRank1").GetComponent<UILabel>();
        if (XiNumLable != null)
        {
            XiNumLable.text = nRank.ToString();
        }

        UILabel XiFightLable = playerItem.transform.FindChild("Sprite_bgpower1").FindChild("m_Label_PlayerPower1").GetComponent<UILabel>();
        if (XiFightLable != null)
        {
            XiFightLable.text = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_uiPower.ToString();
        }

        UILabel XiDifficultyLabel = playerItem.transform.FindChild("Sprite_bgpower1").FindChild("m_Label_difficulty").GetComponent<UILabel>();
        if (XiDifficultyLabel != null)
        {
            XiDifficultyLabel.gameObject.SetActive(true);
            // The difficulty label key is "Difficulty" followed by 1, 2 or 3 from ComparePower,
            // using this row's power against nMyTempPower.
            string index = "Difficulty" + ComparePower(nMyTempPower, (int)CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_uiPower);
            CData_AttributeName_Element Element5 = DataHelper.GetValue_ByIndex_AttributeName(index);
            if (!Element5.GetError())
            {
                XiDifficultyLabel.text = Element5.m_Name;
            }
        }

        Transform Btnhead = playerItem.transform.FindChild("m_PlayerIcon1");
        if (Btnhead != null)
        {
            GameObject UI = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon);
            // The shared static icon field is overwritten for each row; it is used only while this
            // row's icon is filled in.
            m_uiPlayerIconInfo = UI.GetComponent<UI_PlayerIconUI>();
            UI.transform.parent = Btnhead;
            UI.transform.localScale = Vector3.one;
            UI.transform.localPosition = new Vector3(0, 0, 0);
            UI.SetActive(true);

            int iconid = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucHeadID;
            int iconFrameid = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucFrameID;
            int lv = CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucLevel;
            StaticMethod.SetPlayHeadPic(m_uiPlayerIconInfo.m_Sprite_PlayerHead, iconid);

            m_uiPlayerIconInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(PlayerBasicAttributeComponent.EnumAttribute.FRAME, iconFrameid).m_HeadIcon;
            m_uiPlayerIconInfo.m_Label_LvNum.text = lv.ToString();

            // The VIP badge shows for opponents with a VIP level above zero, except in iOS review
            // mode.
            m_uiPlayerIconInfo.m_Sprite_Vip.gameObject.SetActive(CPVPEnter.Instance().m_CompetitorInfos_Simple[nRank].m_ucVIPLv > 0 && InitServerConfig.bIosReview == false);
            m_GetPlayerIconInfos.Add(UI, nRank);
        }
    }

    public void ShowBattleReportNew(bool isNew)
    {
        m_GetPVPRankActInfo.m_Sprite_WarDateResPoint.gameObject.SetActive(isNew);
    }

    public void ShowEnemy()
    {
        // The team power starts as the top ability. If an attack team is saved in PlayerPrefs as
        // ids separated by '/', the sum of their final abilities replaces it.
        nMyTempPower = Data_HeroProperty.GetData().TopAbility();

        string key = JsonHashIDs.PVPRankAtt + UnitySystemConf.SystemData.uID;		
        int[] m_HeroAttList = new int[0];
        string szAttList = string.Empty;
        szAttList = UnityEngine.PlayerPrefs.GetString(key);
        if (!string.IsNullOrEmpty(szAttList))
        {
            m_HeroAttList = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szAttList, '/'));
            float fMyAttribute = 0;			
            for (int i = 0; i < m_HeroAttList.Length; i++)
            {
                if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_HeroAttList[i]))
                {
                    fMyAttribute += Data_HeroProperty.GetData().m_Data[m_HeroAttList[i]].GetFinalAbility();
                }
            }
            nMyTempPower = (int)fMyAttribute;
        }

        // All rows and mapped objects are destroyed and the maps cleared before the coroutine
        // rebuilds the list from position 0.
        m_nHeroListNum = 0;
        foreach (GameObject go in m_GetEnemyListInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetEnemyListInfos.Clear();

        foreach (GameObject go in m_GetPlayerIconInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetPlayerIconInfos.Clear();

        foreach (GameObject go in m_GetPlayerInfoBtnInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetPlayerInfoBtnInfos.Clear();

        foreach (GameObject go in m_GetChallengeBtnInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetChallengeBtnInfos.Clear();

        Mgr.Instance.StartCoroutine(StartPlayEnemyList());
    }

    public void OnBtnPlayer(GameObject go)
    {
        int rank = m_GetPlayerInfoBtnInfos[go];
        Mgr.UI.Active(FrameID.FRAME_PLAYERINFO, null, true, eUIPrioType.Prio_Default);

		// The player-info panel is opened first and then filled with the clicked opponent's rank
		// and summary data.
		CPlayerInfo.Instance().InitData(rank, CPVPEnter.Instance().m_CompetitorInfos_Simple[rank], false);
    }

    public void Close(GameObject go)
    {
        // A null sender means the panel was closed by code, so no back sound is played.
        if (go != null)
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);

        // Returns to the previous linked panel, removes the choice object, and sets the resource
        // bar back to no special coin.
        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID, "");
        GameObject.Destroy(PVPChoiceInfo);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    public void OnBtnChallenge(GameObject go)
    {
        // A running cooldown blocks the challenge with tip 10040; five or more fights today block
        // it with tip 10041.
        if (m_uiTime > 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10040, null);
            return;
        }

        if (UnitySystemConf.SystemData.m_ucPVPCount >= 5)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10041, null);
            return;
        }
        if (!m_GetChallengeBtnInfos.ContainsKey(go))
        {
            return;
        }


        MusicPlayer.StartPlayMusic("PKvs", false, 1, true);

        // The chosen rank is stored for SendChallengeMsg and ComparePower. Mode 2 tells the hero
        // selection panel it is picking a team for a challenge.
        m_nCurCompetitorRank = m_GetChallengeBtnInfos[go];

        CPVPEnter.Instance().m_nPVPActTyp = 2;
        Mgr.UI.Active(FrameID.SELHERO_FRAME, null, true, eUIPrioType.Prio_Default);

    }

    public void SendChallengeMsg()
    {
        // Rank 0 means no opponent was chosen, so no request is sent.
        if (m_nCurCompetitorRank == 0)
        {
            return;
        }
        C2SMsgEnterPVP msg = new C2SMsgEnterPVP();
        msg.m_usRank = (ushort)m_nCurCompetitorRank;
        AppInvoker.CallServer((short)MessageKind.ID_C2S_EnterPVP, new object[] { msg });
    }

    public void OnBtnRule(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, 17, true, eUIPrioType.Prio_Default);
    }
    public void OnBtnRule_Point(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_README, 17, true, eUIPrioType.Prio_Default);
    }

    public void OnBtnChangeTeam(GameObject go)
    {
        // Mode 1 tells the hero selection panel it is editing the defence team.
        CPVPEnter.Instance().m_nPVPActTyp = 1;

        Mgr.UI.Active(FrameID.SELHERO_FRAME, null, true, eUIPrioType.Prio_Default);
    }

    void OnBtnOpenPVPShop1(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);

        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvP;
        Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);

        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(3, true);
    }
    void OnBtnOpenPVPShop2(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(false);
        Mgr.UI.Active(FrameID.FRAME_PVPSHOPNEW, null, true, eUIPrioType.Prio_Default);
    }

    public void OnBtnGetReward(GameObject go)
    {
        m_GetPVPRankActInfo.m_GameObject_ChoseShop.SetActive(true);
    }

    public void OnBtnShowRankList(GameObject go)
    {
        CPVPEnter.Instance().SendGetPVPMsg(4, 0);
    }

    public void OnBtnChangeEnemy(GameObject go)
    {
        // Requests for new opponents are ignored while the previous list is still being built.
        if (!bShowEnemyListEnd)
        {
            return;
        }
        CPVPEnter.Instance().SendGetPVPMsg(3, 0);
    }

    public int GetEnimeyPower()
    {
        // Returns 0 when the current rank is not in the competitor map.
        if (CPVPEnter.Instance().m_CompetitorInfos_Simple.ContainsKey(m_nCurCompetitorRank))
        {
            return (int)CPVPEnter.Instance().m_CompetitorInfos_Simple[m_nCurCompetitorRank].m_uiPower;
        }

        return 0;
    }

    public int ComparePower(int nMyPower, int nEnimyPower = 0)
    {
        float fEasy = 0f;
        float fNormal = 0f;

        // Missing config rows leave a threshold at 0.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPPowerEasy");
        if (!element.m_bError)
        {
            fEasy = System.Single.Parse(element.m_Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPPowerNormal");
        if (!element.m_bError)
        {
            fNormal = System.Single.Parse(element.m_Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPPowerHard");

        int diff = 1;

        // An enemy power of 0 means "use the current competitor's power".
        if (nEnimyPower == 0 && CPVPEnter.Instance().m_CompetitorInfos_Simple.ContainsKey(m_nCurCompetitorRank))
        {
            nEnimyPower = (int)CPVPEnter.Instance().m_CompetitorInfos_Simple[m_nCurCompetitorRank].m_uiPower;
        }

        // Both powers are ints, so their quotient is a whole number (1500 / 1000 gives 1) before
        // it is compared with the thresholds. Below PVPPowerNormal gives 3, else below
        // PVPPowerEasy gives 2, else 1. An enemy power of 0 gives 1.
        if (nEnimyPower != 0)
        {
            if (nMyPower / nEnimyPower < fNormal)
            {
                diff = 3;
            }
            else if (nMyPower / nEnimyPower < fEasy)
            {
                diff = 2;
            }
            else
            {
                diff = 1;
            }
        }

        return diff;
    }

    /// <summary>
    /// Counts down to Sunday 20:00 local device time and shows only the largest nonzero unit.
    /// Wednesday 15:10:20 gives 4 days, 4 hours, 49 minutes and 40 seconds, so "4 days" is shown.
    /// </summary>
    void CalTime()
    {
        int weeks;
        int nDay;
        int nHour;
        int nMinute;
        int nSecond;

        // The fields below count to 19:59:59, so the time is taken one second back to count to
        // 20:00:00.
        System.DateTime now = System.DateTime.Now.AddSeconds(-1);
        weeks = (int)now.DayOfWeek;
        // Sunday is day 0, and 7 - 0 is not below 7, so Sunday gives 0 days; Wednesday (3) gives
        // 4.
        nDay = 7 - weeks < 7 ? 7 - weeks : 0;

        nHour = 0;
        if (20 > now.Hour)
        {
            // With the time taken one second back, 19:59:59 on Sunday gives 0 days, 0 hours, 0
            // minutes and 0 seconds, so none of the branches below writes and the label keeps its
            // last text.
            nHour = 19 - now.Hour;
        }
        else
        {
            // From 20:00 the target is tomorrow's 20:00, so one day is subtracted. On Sunday
            // evening this wraps to 6 days.
            nHour = 20 + 23 - now.Hour;
            if (nDay == 0)
            {
                nDay = 6;          
            }
            else
            {
                nDay = nDay-1;
            }

        }

        nMinute = 59 - now.Minute;
        nSecond = 59 - now.Second;


        // Only the largest nonzero unit is written, through a localized format whose "%d" is
        // replaced by the number.
        if (null != m_GetPVPRankActInfo.m_Label_SeasonTimeNum)
        {
            if (nDay > 0)
            {
                CData_AttributeName_Element Element = DataHelper.GetValue_ByIndex_AttributeName("PVPLastDay");
                m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(Element.m_Name, "%d", new object[]{nDay});
            }
            else if (nHour > 0)
            {
                CData_AttributeName_Element Element = DataHelper.GetValue_ByIndex_AttributeName("PVPLastHour");
                m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(Element.m_Name, "%d", new object[]{nHour});
            }
            else if (nMinute > 0)
            {
                CData_AttributeName_Element Element = DataHelper.GetValue_ByIndex_AttributeName("PVPLastmin");
                m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(Element.m_Name, "%d", new object[]{nMinute});
            }
            else if (nSecond > 0)
            {
                CData_AttributeName_Element Element = DataHelper.GetValue_ByIndex_AttributeName("PVPLastSec");
                m_GetPVPRankActInfo.m_Label_SeasonTimeNum.text = SystemTextManager.ModifyString(Element.m_Name, "%d", new object[]{nSecond});
            }
        }
    }

    public override void Update()
    {
        // Refreshes the season countdown at most once a second of game time; fTimeTemp is reset
        // after each refresh.
        if (Time.time - fTimeTemp > 1.0f)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}
