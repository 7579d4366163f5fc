/*
 * Drives the multi-hero PvP panel: a row of four reward chests, a list of competitors to
 * challenge, and a countdown that changes with the server hour. The constructor stores the
 * instance in a static field. Active stamps the time, and ActiveComplete calls Creat. On its first
 * run Creat reads chest thresholds and the cooldown from config, builds the chest arrays, wires
 * the buttons and starts loading the chest effect; on every run it then calls ShowUI and CalTime.
 * Chest state comes from UnitySystemConf.SystemData.m_ucGetRewardRecord, and competitor and team
 * data come from CPVPEnter.Instance(). A challenge stores the chosen key and opens hero selection;
 * SendChallengeMsg later packs both teams into the start request. Update re-runs CalTime about
 * once a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

internal class CPvPMoreHero : UIBasePanel
{
    /// <summary>
    /// Set by the first SetScreenAdapt that gets past its early returns, so the title's base
    /// position is captured only once and later calls offset from that base instead of stacking
    /// offsets.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3 = new Vector3();

    //多英雄活动
    public static CPvPMoreHero pvpRankAct;
    public int[] CompetitorRank = new int[4];		// 对手的排名
    /// <summary>
    /// Written by OnBtnChallenge from the clicked button's competitor key; read later by ShowWinUI
    /// and SendChallengeMsg, so it must be set before either runs.
    /// </summary>
    public int m_nCurCompetitorRank;       // 当前挑战的对手的排名

    /// <summary>
    /// Each map goes from a spawned UI object to the competitor key in CPVPEnter's competitor
    /// dictionary. m_GetEnemyListInfos and m_OpenRewardUIInfos differ: they map to the row position
    /// and to a chest's win threshold.
    /// </summary>
    public Dictionary<GameObject, int> m_GetChallengeBtnInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_WinLabelUIs = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetPlayerInfoBtnInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetPlayerIconInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetEnemyListInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_OpenRewardUIInfos = new Dictionary<GameObject, int>();

    public List<int> m_HeroAttList = new List<int>();
    public List<int> m_HeroDefList = new List<int>();
    public List<GameObject> m_HeroHead = new List<GameObject>();

    /// <summary>
    /// Maps a battle hero count to the main level of the first config element seen with that count;
    /// ShowUI scans it in the order entries were added.
    /// </summary>
    public int nMyRank = 0;	public Dictionary<int, int> m_PVPMoreHeroLvAndNum = new Dictionary<int, int>();

    /// <summary>
    /// Any value above zero makes OnBtnChallenge refuse with tip 10040.
    /// </summary>
    public uint m_uiTime = 0;
    // 刷新CD
    public int nTimeCD = 600;
    /// <summary>
    /// Number of rows built since the last ShowEnemy; sets each new row's vertical offset and its
    /// displayed number.
    /// </summary>
    private int m_nHeroListNum = 0;
    /// <summary>
    /// Time of the last CalTime run, used by Update to limit it to about one run per second.
    /// </summary>
    private float fTimeTemp = 0;

    public bool m_bStart;
    public bool m_bClearPVPCD = false;

    private string streffect1 = "common_ui_pvpmorehero_openreward";
    private string streffect2 = "common_ui_pvpmorehero_baoxiangkeep";
    private string streffect3 = "common_ui_pvpmorehero_RewardShow";

    /// <summary>
    /// One looping effect per chest, created in PlayEff; slot i belongs to RewardBoxPic[i].
    /// </summary>
    public GameObject[] m_effect_baoxiangkeep = new GameObject[4];

    private GameObject PVPChoiceInfo;

    /// <summary>
    /// Win thresholds for chests 3, 0, 1 and 2, read from PvpMoreHeroTotalWinReward4, 1, 2 and 3.
    /// nNumMax is also the denominator of the progress bar.
    /// </summary>
    private int nNumMax;
    private int mNum1;
    private int mNum2;
    private int mNum3;

    private UI_PvPMoreHeroUI m_UIinfo;
    /// <summary>
    /// Static and overwritten for each row in AddEnemyList, so it only refers to the most recently
    /// built icon.
    /// </summary>
    private static UI_PlayerIconUI m_uiPlayerIconInfo;
    public GameObject mUI_GetPVPRankAct;

    /// <summary>
    /// Built once in Creat; index i of all three arrays is the same chest, matching the threshold
    /// order mNum1, mNum2, mNum3, nNumMax.
    /// </summary>
    private UISprite[] RewardBoxPic;
    private UISprite[] FirstWinPic;
    private GameObject[] Reward;

    public CPvPMoreHero(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Every new panel replaces the static reference, so pvpRankAct points to the last one
        // constructed.
        pvpRankAct = this;
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // Restarting the timestamp makes the first Update-driven CalTime wait a full second after
        // activation.
        fTimeTemp = Time.time;
    }

    protected override void ActiveComplete()
    {
        // Creat runs before the base completion step, so the panel is populated before the base
        // class finishes its own work.
        Creat();

        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();

        mUI_GetPVPRankAct = FrameObj;
        m_UIinfo = mUI_GetPVPRankAct.GetComponent<UI_PvPMoreHeroUI>();

        // The double mark label gets the text of active 3 whenever that entry exists. It is shown
        // only when a weekday in m_Week equals today and the multiplier is not 1.0; for example,
        // m_Week {6,7}, today 7 and multiplier 2.0 show it.
        int nowWeek = GameUtility.GetInstance().GetWeekDayToday();
        CData_ActiveDouble_Element ActWeek = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(3);
        if (!ActWeek.GetError())
        {
            m_UIinfo.m_Label_DoubleMarkDec.text = ActWeek.m_ActiveDes;
            bool bshow = false;
            if (!ActWeek.GetError())
            {
                for (int i = 0; i < ActWeek.m_Week.Length; i++)
                    bshow |= ((ActWeek.m_Week[i] == nowWeek) && (ActWeek.m_Multiple != 1.0f));
            }

            m_UIinfo.m_Label_DoubleMarkDec.gameObject.SetActive(bshow);
        }

        SetScreenAdapt();
    }

    /// <summary>
    /// Returns early before InitView has bound m_UIinfo, and when the adapter uses camera FOV
    /// without full screen. Otherwise the title goes to its captured base plus the deltas, e.g.
    /// base (0,300,0) with deltas 20 and -10 gives (20,290,0).
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (null == m_UIinfo)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
        }
        float posX = m_TopTitleVec3.x + screenAdapt.m_fAdaptDeltaX;
        float posY = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float posZ = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(posX, posY, posZ);
    }

    public void Creat()
    {
        // The one-time setup below is guarded by BeCreate; the hour check, ShowUI, CalTime and the
        // coin bar that follow run on every call.
        if (!BeCreate)
        {
            m_UIinfo.m_GameObject_Player0.SetActive(false);

			// int.Parse throws if a configured value is not a whole number, so each parameter must
			// hold plain digits.
			CData_ParameterConfig_Element phData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPCD");
			if (!phData.GetError())
				nTimeCD = int.Parse(phData.m_Value) / 1000;

            phData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward4");
            if (!phData.GetError())
                nNumMax = int.Parse(phData.m_Value);

            phData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward3");
            if (!phData.GetError())
                mNum3 = int.Parse(phData.m_Value);

            phData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward2");
            if (!phData.GetError())
                mNum2 = int.Parse(phData.m_Value);

            phData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward1");
            if (!phData.GetError())
                mNum1 = int.Parse(phData.m_Value);

            RewardBoxPic = new UISprite[4]{m_UIinfo.m_Sprite_RewardBox0, m_UIinfo.m_Sprite_RewardBox1,
                m_UIinfo.m_Sprite_RewardBox2, m_UIinfo.m_Sprite_RewardBox3};

            FirstWinPic = new UISprite[4] { m_UIinfo.m_Sprite_FirstWin0, m_UIinfo.m_Sprite_FirstWin1,
                m_UIinfo.m_Sprite_FirstWin2, m_UIinfo.m_Sprite_FirstWin3};

            Reward = new GameObject[4] { m_UIinfo.m_GameObject_Reward0, m_UIinfo.m_GameObject_Reward1,
                m_UIinfo.m_GameObject_Reward2, m_UIinfo.m_GameObject_Reward3};

            //点击按钮
            UIEventListener.Get(m_UIinfo.m_Button_Close).bPlayBtnMusic = false;
            UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = Close;
            UIEventListener.Get(m_UIinfo.m_Button_Confirm).onClick = OnBtnConfirm;
            //跳转
            UIEventListener.Get(m_UIinfo.m_Button_Shop).onClick = OnBtnGetReward;
            UIEventListener.Get(m_UIinfo.m_Button_Help).onClick = OnBtnGetReward;
            UIEventListener.Get(m_UIinfo.m_Button_ConfirmPreview).onClick = OnBtnConfirmPreview;

            // A chest gets a click handler only when its PvpMoreHeroTotalWinReward key exists. The
            // mapped value is that chest's threshold, which OnBtnOpenReward uses to choose the
            // reward preview.
            for (int i = 0; i < RewardBoxPic.Length; i++)
            {
                string phKey = "PvpMoreHeroTotalWinReward" + (i + 1).ToString();
                phData = CData_ParameterConfig.GetInstance().GetValue_ByIndex(phKey);
                if (!phData.GetError())
                {
                    UIEventListener.Get(RewardBoxPic[i].gameObject).onClick = OnBtnOpenReward;
                    m_OpenRewardUIInfos.Add(RewardBoxPic[i].gameObject, int.Parse(phData.m_Value));
                }
            }


            // The chest loop effect loads asynchronously. PlayEff applies the chest visibility
            // itself because ShowUI may already have run before the asset arrives.
            Game.ResourceManager.Instance.AddTaskLoad(streffect2, PlayEff);

            //开宝箱奖励数据
            m_PVPMoreHeroLvAndNum.Clear();
            Dictionary<int, CData_PVPMoreHeroMain_Element> PVPMoreHeroMain = CData_PVPMoreHeroMain.GetInstance().GetAll();
            // Only the first element for each hero count is kept, so later elements with the same
            // m_BattleHeroNum are ignored.
            foreach (CData_PVPMoreHeroMain_Element Element in PVPMoreHeroMain.Values)
            {
                if (!m_PVPMoreHeroLvAndNum.ContainsKey(Element.m_BattleHeroNum))
                {
                    m_PVPMoreHeroLvAndNum.Add(Element.m_BattleHeroNum, Element.m_MainLv);
                }
            }
        }

        // The server time is shifted back 60 before conversion; if the resulting server-zone hour
        // is 5, the reward record is reset to 0 before the UI is drawn.
        int timeNow = (int)CTools.Instance().GetSeverTime() - 60;
        DateTime dateTime = CTools.Instance().TransTimeToServerZone(timeNow);
        if (dateTime.Hour == 5)
        {
            UnitySystemConf.SystemData.m_ucGetRewardRecord = 0;
        }

        // ShowUI runs first. CalTime can then reset the record during the reset hour and call
        // ShowUI again.
        ShowUI();
        CalTime();

        CResourceBar resourceBar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        resourceBar.ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
    }

    /// <summary>
    /// The tutorial id is parsed as a row position and matched against m_GetEnemyListInfos to
    /// return that row's UI_PVPRankItem. int.Parse throws on a non-numeric id; with no match the
    /// lookup falls back to the base class.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        foreach (var item in m_GetEnemyListInfos)
        {
            if (item.Value == int.Parse(id))
            {
                return item.Key.GetComponent<UI_PVPRankItem>();
            }
        }
        return base.GetGuideComponent(id, name);
    }

    /// <summary>
    /// For each empty slot, spawns the effect with a -15 degree X tilt, parents it to its chest at
    /// local zero, orders its rendering before the chest sprite and hides it. Each effect is then
    /// shown while the record is below that chest's threshold; with thresholds 1,3,5,7 and record
    /// 2, chest 0's effect is off and the other three are on.
    /// </summary>
    private void PlayEff(UnityEngine.Object obj)
    {
        if (null == obj)
            return;
        for (int i = 0; i < m_effect_baoxiangkeep.Length; i++)
        {
            if (m_effect_baoxiangkeep[i] == null)
            {
                m_effect_baoxiangkeep[i] = GameObject.Instantiate(obj, RewardBoxPic[i].transform.position,
                    Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                m_effect_baoxiangkeep[i].transform.parent = RewardBoxPic[i].transform;
                m_effect_baoxiangkeep[i].transform.localPosition = new Vector3(0, 0, 0);
                ChangeRenderQueue.SetGoBeforeTarget(m_effect_baoxiangkeep[i], RewardBoxPic[i]);
                m_effect_baoxiangkeep[i].SetActive(false);
            }
        }

        ShowbaoxiangkeepEffect(0, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.mNum1);
        ShowbaoxiangkeepEffect(1, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.mNum2);
        ShowbaoxiangkeepEffect(2, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.mNum3);
        ShowbaoxiangkeepEffect(3, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.nNumMax);
    }

    private GameObject effobjRewardShow;
    /// <summary>
    /// Created only when no instance exists. PlayAction destroys the old one first, so each reward
    /// reveal gets a fresh copy.
    /// </summary>
    private void PlayGetRewardEff(UnityEngine.Object obj)
    {
        if (null == obj)
            return;

        if (effobjRewardShow == null)
        {
            effobjRewardShow = GameObject.Instantiate(obj, m_UIinfo.m_GameObject_GetReward.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
            effobjRewardShow.transform.parent = m_UIinfo.m_GameObject_GetReward.transform;
            effobjRewardShow.transform.localPosition = new Vector3(0, 0, 0);
            ChangeRenderQueue.SetGoBeforeTarget(effobjRewardShow, m_UIinfo.m_Background_BuyConfirm);
        }
    }

    private GameObject effobj;
    /// <summary>
    /// Attaches the open effect to the Reward slot chosen by GetBaoXiangIndex when the asset
    /// arrives. Because loading is asynchronous, the index is read at callback time.
    /// </summary>
    private void PlayOpenEff(UnityEngine.Object obj)
    {
        if (null == obj)
            return;

        int nindex = GetBaoXiangIndex();
        if (effobj == null)
        {
            effobj = GameObject.Instantiate(obj, Reward[nindex].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
            effobj.transform.parent = Reward[nindex].transform;
            effobj.transform.localPosition = new Vector3(0, 0, 0);
            ChangeRenderQueue.SetGoBeforeTarget(effobj, m_UIinfo.m_Sprite_OpenEffect);
        }
    }

    private void ShowbaoxiangkeepEffect(int nIndex, bool bshow)
    {
        if (m_effect_baoxiangkeep[nIndex] != null)
            m_effect_baoxiangkeep[nIndex].SetActive(bshow);
    }

    /// <summary>
    /// The chest sprite and the first-win sprite of one slot are always toggled opposite each
    /// other, so exactly one of them is active.
    /// </summary>
    private void Showbaoxiangkeep(int nIndex, bool bshow)
    {
        RewardBoxPic[nIndex].gameObject.SetActive(bshow);
        FirstWinPic[nIndex].gameObject.SetActive(!bshow);
    }

    /// <summary>
    /// Finds the chest whose threshold exactly equals the record; with thresholds 1,3,5,7, record 5
    /// gives 2. A record matching none of them, such as 4, also gives 0, the same as a match on
    /// chest 0.
    /// </summary>
    public int GetBaoXiangIndex()
    {
        int index = 0;
        if (UnitySystemConf.SystemData.m_ucGetRewardRecord == mNum1)
            index = 0;
        else if (UnitySystemConf.SystemData.m_ucGetRewardRecord == this.mNum2)
            index = 1;
        else if (UnitySystemConf.SystemData.m_ucGetRewardRecord == this.mNum3)
            index = 2;
        else if (UnitySystemConf.SystemData.m_ucGetRewardRecord == this.nNumMax)
            index = 3;
        return index;
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// Hides both reward popups, then fills in the chests, counters, progress bar and hero tier
    /// text from SystemData.
    /// </summary>
    public void ShowUI()
    {
        m_UIinfo.m_GameObject_GetRewardPreview.SetActive(false);
        m_UIinfo.m_GameObject_GetReward.SetActive(false);

        CalCDTime();

        // The pending-reward flag is consumed here, so the open animation plays once. In that
        // branch the static chest sprites are not reset; PlayAction hides the opened chest itself.
        if (UnitySystemConf.SystemData.m_bPVPMoreHeroGetRew)
        {
            UnitySystemConf.SystemData.m_bPVPMoreHeroGetRew = false;
            Mgr.Instance.StartCoroutine(PlayAction());

            MusicPlayer.StartPlayMusic("pvpmorehero_getreward");
        }
        else
        {
            Showbaoxiangkeep(0, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum1);
            Showbaoxiangkeep(1, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum2);
            Showbaoxiangkeep(2, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum3);
            Showbaoxiangkeep(3, UnitySystemConf.SystemData.m_ucGetRewardRecord < nNumMax);

        }

        // The record is shown as a three-digit sprite name, e.g. 4 becomes "004".
        m_UIinfo.m_Sprite_Num.spriteName = UnitySystemConf.SystemData.m_ucGetRewardRecord.ToString("000");
        m_UIinfo.m_Label_ChallengeNum.text = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum.ToString();

        // Float division gives the fill fraction, e.g. 3 wins with nNumMax 7 gives about 0.43.
        m_UIinfo.m_MoreHeroTime.value = UnitySystemConf.SystemData.m_ucGetRewardRecord / (float)nNumMax;


        ShowbaoxiangkeepEffect(0, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.mNum1);
        ShowbaoxiangkeepEffect(1, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.mNum2);
        ShowbaoxiangkeepEffect(2, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.mNum3);
        ShowbaoxiangkeepEffect(3, UnitySystemConf.SystemData.m_ucGetRewardRecord < this.nNumMax);

        // Starts from the number of owned heroes and uses the configured battle hero count for the
        // player's level instead when that config row exists; the label shows the count minus 4.
        int heroNum = UnitySystemConf.SystemData.m_heroInfos.Count;
        CData_PVPMoreHeroMain_Element Element = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (!Element.GetError())
        {
            heroNum = Element.m_BattleHeroNum;
        }
        m_UIinfo.m_Label_HeroNum.text = (heroNum - 4).ToString();
        m_UIinfo.m_Label_HeroDec2.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
        m_UIinfo.m_Label_ChallengeNum.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
        int NextLevel = 0;
        int NextHeroNum = 0;
        // Takes the first entry whose hero count exceeds heroNum. With entries {5:10, 8:20, 12:30}
        // and heroNum 8, the next tier is 12 heroes at level 30 and the label shows 30 and 8. If
        // nothing is larger, NextLevel stays 0 and the label is hidden.
        foreach (KeyValuePair<int, int> kv in m_PVPMoreHeroLvAndNum)
        {
            if (heroNum < kv.Key)
            {
                NextHeroNum = kv.Key;
                NextLevel = kv.Value;
                break;
            }
        }
        CData_AttributeName_Element ph = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroNextLv");
        if (!ph.GetError())
        {
            m_UIinfo.m_Label_HeroDecNextLv.text = SystemTextManager.ModifyString(ph.m_Name, "%d", NextLevel, NextHeroNum - 4);
            m_UIinfo.m_Label_HeroDecNextLv.gameObject.SetActive(NextLevel != 0);
        }
    }

    /// <summary>
    /// Refreshes the counter sprite, progress bar and the two record-gated labels without touching
    /// chest sprites or effects.
    /// </summary>
    public void RefUI()
    {
        m_UIinfo.m_Sprite_Num.spriteName = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum.ToString("000");
        m_UIinfo.m_MoreHeroTime.value = UnitySystemConf.SystemData.m_ucGetRewardRecord / (float)nNumMax;
        m_UIinfo.m_Label_HeroDec2.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
        m_UIinfo.m_Label_ChallengeNum.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
    }

    public void CalCDTime()
    {
    }

    /// <summary>
    /// Runs about two seconds in all. It clears the old open effect and hides the chest's loop
    /// effect, loads the open effect after 0.5 s, hides the chest sprite after another 0.5 s, then
    /// after 1 s shows the reward panel, reloads the reward effect and replays its scale tween.
    /// GetBaoXiangIndex is re-read at each step.
    /// </summary>
    public IEnumerator PlayAction()
    {
        UnityEngine.Object.Destroy(effobj);
        effobj = null;

        ShowbaoxiangkeepEffect(GetBaoXiangIndex(), false);

        yield return new WaitForSeconds(0.5f);
        Game.ResourceManager.Instance.AddTaskLoad(streffect1, PlayOpenEff);

        yield return new WaitForSeconds(0.5f);
        Showbaoxiangkeep(GetBaoXiangIndex(), false);

        yield return new WaitForSeconds(1f);
        m_UIinfo.m_GameObject_GetReward.SetActive(true);

        UnityEngine.Object.Destroy(effobjRewardShow);
        effobjRewardShow = null;

        Game.ResourceManager.Instance.AddTaskLoad(streffect3, PlayGetRewardEff);

        TweenScale ts = m_UIinfo.m_GameObject_GetReward.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }
    }

    public void OnBtnConfirmPreview(GameObject go)
    {
        m_UIinfo.m_GameObject_GetRewardPreview.SetActive(false);
    }

    public void OnBtnConfirm(GameObject go)
    {
        m_UIinfo.m_GameObject_GetReward.SetActive(false);
    }

    // 添加对手列表
    private void AddEnemyList(int nRank)
    {
        // Clones the hidden Player0 template. Rows sit at y = 180 - 150 * n, so the first four
        // land at 180, 30, -120 and -270.
        GameObject PrefabPlayerList = (GameObject)GameObject.Instantiate(m_UIinfo.m_GameObject_Player0);
        PrefabPlayerList.transform.parent = m_UIinfo.m_GameObject_PlayerPos.transform;
        PrefabPlayerList.transform.localScale = Vector3.one;
        PrefabPlayerList.transform.localPosition = new Vector3(0, 180 + m_nHeroListNum * -150, 0f);
        PrefabPlayerList.SetActive(true);

        // The map stores the row position before the counter is incremented. The number sprite
        // below uses the incremented value, so the first row shows "001".
        m_GetEnemyListInfos.Add(PrefabPlayerList, m_nHeroListNum);

        m_nHeroListNum++;

        UIButton Btn_Challenge = PrefabPlayerList.transform.FindChild("m_Button_Challenge1").GetComponent<UIButton>();
        if (Btn_Challenge != null)
        {
            m_GetChallengeBtnInfos.Add(Btn_Challenge.gameObject, nRank);
            UIEventListener.Get(Btn_Challenge.gameObject).bPlayBtnMusic = false;
            UIEventListener.Get(Btn_Challenge.gameObject).onClick = OnBtnChallenge;
            // The challenge button is hidden and the win label is shown for competitors already
            // fought, so the two stay opposite. Indexing the competitor dictionary by nRank needs
            // nRank to be one of its keys, which ShowEnemy guarantees.
            Btn_Challenge.gameObject.SetActive(!CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_bHasFight);
        }

        Transform Btn_Check = PrefabPlayerList.transform.FindChild("Button_Player0");
        if (Btn_Check != null)
        {
            m_GetPlayerInfoBtnInfos.Add(Btn_Check.gameObject, nRank);
            UIEventListener.Get(Btn_Check.gameObject).onClick = OnBtnPlayer;
        }

        UILabel Label_Name = PrefabPlayerList.transform.FindChild("Label_Player0").GetComponent<UILabel>();
        if (Label_Name != null)
        {
            string name = CTools.Instance().GetStrTextTrim(CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_szSrcName);
            Label_Name.text = name;
        }
        UISprite sprite_Num = PrefabPlayerList.transform.FindChild("Sprite_PlayerNum0").FindChild("PlayerNum0").GetComponent<UISprite>();
        if (sprite_Num != null)
        {
            sprite_Num.spriteName = m_nHeroListNum.ToString("000");
        }
        UILabel Label_Score = PrefabPlayerList.transform.FindChild("Label_PlayerPower0").GetComponent<UILabel>();
        if (Label_Score != null)
        {
            Label_Score.text = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_uiPower.ToString();
        }
        UILabel Label_Level = PrefabPlayerList.transform.FindChild("Label_PlayerSTeam0").FindChild("Label_PlayerSTeamNum0").GetComponent<UILabel>();
        if (Label_Level != null)
        {
            int heroNum = 0;
            // Shows the hero count minus 5, floored at 0; e.g. 8 heroes shows 3.
            if (CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_heroInfos.Count > 5)
            {
                heroNum = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_heroInfos.Count - 5;
            }
            Label_Level.text = heroNum.ToString();
        }
        // 头像列表
        Transform HeadBg = PrefabPlayerList.transform.FindChild("PlayerIcon0");
        if (HeadBg != null)
        {
            // The icon comes from the prefab pool and is parented under PlayerIcon0. The frame
            // sprite is looked up with head type 2 and the competitor's frame ID.
            GameObject PrefabPlayerIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
            m_uiPlayerIconInfo = PrefabPlayerIcon.GetComponent<UI_PlayerIconUI>();
            PrefabPlayerIcon.transform.parent = HeadBg;
            PrefabPlayerIcon.transform.localScale = Vector3.one;
            PrefabPlayerIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
            PrefabPlayerIcon.SetActive(true);

            byte ucHeadID = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucHeadID;
            byte ucFrameID = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucFrameID;
            byte level = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucLevel;

            StaticMethod.SetPlayHeadPic(m_uiPlayerIconInfo.m_Sprite_PlayerHead, ucHeadID);
            m_uiPlayerIconInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, ucFrameID).m_HeadIcon;
            m_uiPlayerIconInfo.m_Label_LvNum.text = level.ToString();
            // The VIP mark needs a VIP level above 0 and is suppressed while
            // InitServerConfig.bIosReview is set.
            m_uiPlayerIconInfo.m_Sprite_Vip.gameObject.SetActive(
                CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucVIPLv > 0 && !InitServerConfig.bIosReview);

            m_GetPlayerIconInfos.Add(PrefabPlayerIcon, nRank);
        }
        UILabel Label_Win = PrefabPlayerList.transform.FindChild("Label_Win0").GetComponent<UILabel>();
        if (Label_Win != null)
        {
            m_WinLabelUIs.Add(Label_Win.gameObject, nRank);
            Label_Win.gameObject.SetActive(CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_bHasFight);
        }
        UISprite Spr_NpcMark = PrefabPlayerList.transform.FindChild("Sprite_NpcMark").GetComponent<UISprite>();
        if (Spr_NpcMark != null)
        {
            // Competitors with account ID 0 get the NPC mark.
            Spr_NpcMark.gameObject.SetActive(0u == CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_uiAccountID);
        }
    }

    /// <summary>
    /// Rebuilds the list from scratch. It destroys every tracked row, icon, info button, challenge
    /// button and win label and clears their maps, then adds one row per competitor sorted by
    /// ascending power, so the weakest appears at the top.
    /// </summary>
    public void ShowEnemy()
    {
        m_nHeroListNum = 0;
        foreach (var go in m_GetEnemyListInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetEnemyListInfos.Clear();

        foreach (var go in m_GetPlayerIconInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetPlayerIconInfos.Clear();

        foreach (var go in m_GetPlayerInfoBtnInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetPlayerInfoBtnInfos.Clear();

        foreach (var go in m_GetChallengeBtnInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetChallengeBtnInfos.Clear();

        foreach (var go in m_WinLabelUIs.Keys)
        {
            GameObject.Destroy(go);
        }
        m_WinLabelUIs.Clear();

        // The competitor dictionary is copied into a list so it can be sorted without changing
        // CPVPEnter's data.
        List<KeyValuePair<int, PoolHeroDataDB_Simple>> list = new List<KeyValuePair<int, PoolHeroDataDB_Simple>>(CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero);
        list.Sort((KeyValuePair<int, PoolHeroDataDB_Simple> s1, KeyValuePair<int, PoolHeroDataDB_Simple> s2) =>
        { return s1.Value.m_uiPower.CompareTo(s2.Value.m_uiPower); });

        foreach (var item in list)
        {
            AddEnemyList(item.Key);
        }
    }

    public void OnBtnPlayer(GameObject go)
    {
        // Passes the competitor key of the clicked row to the check panel; the indexer throws if
        // the object was never registered.
        int PlayerInfoIndex = m_GetPlayerInfoBtnInfos[go];

        Mgr.UI.Active(FrameID.FRAME_PVPMOREHEROCHECK, PlayerInfoIndex);
    }


    /// <summary>
    /// A null go means the call came from code, so the back sound is skipped. Closing also sets the
    /// PvP activity type back to -1 and clears the special coin from the resource bar.
    /// </summary>
    public void Close(GameObject go)
    {
        if (go != null)
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back));

        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
        GameObject.Destroy(PVPChoiceInfo);

        CPVPEnter.Instance().m_nPVPActTyp = -1;

        CResourceBar resourceBar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        resourceBar.ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    // 进入挑战
    public void OnBtnChallenge(GameObject go)
    {
        if (m_uiTime > 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10040);
            return;
        }

        if (UnitySystemConf.SystemData.m_PVPInfo.ucRestNum <= 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10073);
            return;
        }

        if (!m_GetChallengeBtnInfos.ContainsKey(go))
        {
            return;
        }

        MusicPlayer.StartPlayMusic("PKvs");

        m_nCurCompetitorRank = m_GetChallengeBtnInfos[go];
        CPVPEnter.Instance().m_nPVPActTyp = 3;
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
    }

    /// <summary>
    /// After a win, hides the first challenge button and shows the first win label mapped to the
    /// current competitor, matching the state AddEnemyList gives fought competitors.
    /// </summary>
    public void ShowWinUI()
    {
        foreach (var Info in m_GetChallengeBtnInfos)
        {
            if (Info.Value == m_nCurCompetitorRank)
            {
                Info.Key.SetActive(false);
                break;
            }
        }

        foreach (var Info in m_WinLabelUIs)
        {
            if (Info.Value == m_nCurCompetitorRank)
            {
                Info.Key.SetActive(true);
                break;
            }
        }
    }

    // 发送挑战消息
    public void SendChallengeMsg()
    {
        int teamNum = 0;
        teamNum = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;
        teamNum = teamNum + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;

        byte[] heros = new byte[teamNum];
        for (int i = 0; i < teamNum; i++)
        {
            if (i < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count)
            {
                heros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
            }
            else
            {
                heros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count];
            }
        }

        CSMsgRequestMultiPvpStart msg = new CSMsgRequestMultiPvpStart();
        msg.m_ucIndex = (byte)m_nCurCompetitorRank;
        msg.m_ucHeroNum = (byte)teamNum;
        msg.m_arrHeros = heros;

        object[] arg ={ msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MULTIPVP_START, arg);
    }

    //开奖励
    public void OnBtnOpenReward(GameObject go)
    {
        int bIndexAmount = m_OpenRewardUIInfos[go];
        m_UIinfo.m_GameObject_GetRewardPreview.SetActive(true);
        TweenScale ts = m_UIinfo.m_GameObject_GetRewardPreview.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }
        CData_AttributeName_Element ph = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroRewardPreviewTitle");
        if (!ph.GetError())
        {
            m_UIinfo.m_Label_Title1Preview.text = SystemTextManager.ModifyString(ph.m_Name, "%d", bIndexAmount);
        }

        string heroReward = string.Empty;
        //首胜奖励
        int index = 0;
        CData_PVPMoreHeroMain_Element Element = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (!Element.GetError())
        {
            switch (bIndexAmount)
            {
                case 1:
                    heroReward = Element.m_TotalWinShowReward1;
                    break;
                case 3:
                    heroReward = Element.m_TotalWinShowReward2;
                    break;
                case 5:
                    heroReward = Element.m_TotalWinShowReward3;
                    break;
                case 7:
                    heroReward = Element.m_TotalWinShowReward4;
                    break;
            }
            if (!string.IsNullOrEmpty(heroReward))
            {
                Dictionary<int, int> RewardList = new Dictionary<int, int>();
                // The reward string is "id/count" pairs separated by ';'. Pairs that do not split
                // into exactly two parts are skipped, and a repeated item id makes Add throw.
                foreach (string strtemp in heroReward.Split(';'))
                {
                    string[] strRewardInfo = strtemp.Split('/');
                    if (strRewardInfo.Length == 2)
                    {
                        RewardList.Add(int.Parse(strRewardInfo[0]), int.Parse(strRewardInfo[1]));
                    }
                }
                foreach (GameObject go2 in m_ItemUIInfos.Keys)
                {
                    GameObject.Destroy(go2);
                }
                m_ItemUIInfos.Clear();
                index = 0;
                int itemAmount = RewardList.Count;
                //是否活动期间
                CData_ActiveDouble_Element ActWeek = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(4);
                int nowWeek = GameUtility.GetInstance().GetWeekDayToday();
                bool bshow = false;
                if (!ActWeek.GetError())
                {
                    for (int i = 0; i < ActWeek.m_Week.Length; i++)
                        bshow |= ((ActWeek.m_Week[i] == nowWeek) && (ActWeek.m_Multiple != 1.0f));
                }
                foreach (KeyValuePair<int, int> kv in RewardList)
                {
                    int nMulti = 1;
                    if (bshow)
                    {
                        nMulti = 2;
                    }

                    if (kv.Key != 0)
                    {
                        GameObject PrefabItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                        PrefabItemIcon.transform.parent = m_UIinfo.m_RewardPosPreview.transform;
                        float fScale = 0.9f;
                        PrefabItemIcon.transform.localScale = new Vector3(fScale, fScale, fScale);
                        // Icons are centred on the anchor 100 apart. With 3 items, x is -100, 0
                        // and 100. itemAmount also counts id-0 entries that are not drawn, so such
                        // entries shift the row.
                        PrefabItemIcon.transform.localPosition = new Vector3(100 * index - 50 * (itemAmount - 1), 0, 0);
                        PrefabItemIcon.SetActive(true);

                        m_ItemUIInfos.Add(PrefabItemIcon, kv.Key);

                        // 探索石翻倍由后台决定，不用客户端判断
                        // 如果是银币  那么久翻倍 
                        if (kv.Key != 58)
                        {
                            nMulti = 1;
                        }

                        PrefabItemIcon.AddComponent<UIEquipPro>().SetItemPro(kv.Key);
                        PrefabItemIcon.GetComponent<UIEquipPro>().ShowNum((kv.Value * nMulti), true);
                        PrefabItemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_ItemName;
                        UIEventListener.Get(PrefabItemIcon).onPress = IconPress;
                        index++;
                    }

                }
            }
        }
    }

    //获取银币
    public void OnBtnGetReward(GameObject go)
    {
        UIShop Panel_Shop = Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP);
        Panel_Shop.m_curSelSource = UIShop.ShopSource.PvPMoreHero;
        Mgr.UI.Active(FrameID.FRAME_SHOP);

		CShopMgr Panel_ShopMgr = Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR);
		Panel_ShopMgr.ShowRed(7, true);
    }

    /// <summary>
    /// Rebuilds both default teams from owned hero IDs in dictionary order. The first 5 go to the
    /// first team, the next 15 to the second, and any beyond 20 are left out.
    /// </summary>
    public void SetMoreHero()
    {
        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam.Clear();

        int index = 0;
        foreach (int heroId in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            if (index < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(heroId);
            }
            else if (index < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam.Add(heroId);
            }
            index++;
        }
    }

    /// <summary>
    /// Builds the reward panel for the win being awarded now, record + 1, with the same parsing,
    /// doubling and layout rules as OnBtnOpenReward but placed under m_RewardPos.
    /// </summary>
    public void ShowAllReward(ChangeBagWrap.BagMsg[] BagChange)
    {
        CData_AttributeName_Element ph = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroRewardWinNum");
        if (!ph.GetError())
        {
            m_UIinfo.m_Label_WinNumTitle.text = SystemTextManager.ModifyString(ph.m_Name, "%d", (UnitySystemConf.SystemData.m_ucGetRewardRecord + 1));
        }

        string heroReward = string.Empty;
        CData_PVPMoreHeroMain_Element Element = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (!Element.GetError())
        {
            switch (UnitySystemConf.SystemData.m_ucGetRewardRecord + 1)
            {
                case 1:
                    heroReward = Element.m_TotalWinShowReward1;
                    break;
                case 3:
                    heroReward = Element.m_TotalWinShowReward2;
                    break;
                case 5:
                    heroReward = Element.m_TotalWinShowReward3;
                    break;
                case 7:
                    heroReward = Element.m_TotalWinShowReward4;
                    break;
            }
            if (!string.IsNullOrEmpty(heroReward))
            {
                Dictionary<int, int> RewardList = new Dictionary<int, int>();
                foreach (string strtemp in heroReward.Split(';'))
                {
                    string[] strRewardInfo = strtemp.Split('/');
                    if (strRewardInfo.Length == 2)
                    {
                        RewardList.Add(int.Parse(strRewardInfo[0]), int.Parse(strRewardInfo[1]));
                    }
                }
                foreach (GameObject go in m_ItemUIInfos.Keys)
                {
                    GameObject.Destroy(go);
                }
                m_ItemUIInfos.Clear();
                int index = 0;
                int itemAmount = RewardList.Count;

                //是否活动期间
                CData_ActiveDouble_Element ActWeek = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(4);
                int nowWeek = GameUtility.GetInstance().GetWeekDayToday();
                bool bshow = false;
                if (!ActWeek.GetError())
                {
                    for (int i = 0; i < ActWeek.m_Week.Length; i++)
                        bshow |= ((ActWeek.m_Week[i] == nowWeek) && (ActWeek.m_Multiple != 1.0f));
                }

                foreach (KeyValuePair<int, int> kv in RewardList)
                {
                    int nMulti = 1;
                    if (bshow)
                    {
                        nMulti = 2;
                    }

                    if (kv.Key != 0)
                    {
                        GameObject PrefabItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                        PrefabItemIcon.transform.parent = m_UIinfo.m_RewardPos.transform;
                        float fScale = 0.9f;
                        PrefabItemIcon.transform.localScale = new Vector3(fScale, fScale, fScale);
                        PrefabItemIcon.transform.localPosition = new Vector3(100 * index - 50 * (itemAmount - 1), 0, 0);
                        PrefabItemIcon.SetActive(true);

                        m_ItemUIInfos.Add(PrefabItemIcon, kv.Key);

                        // 探索石翻倍由后台决定，不用客户端判断
                        // 如果是银币  那么久翻倍 
                        if (kv.Key != 58)
                        {
                            nMulti = 1;
                        }

                        PrefabItemIcon.AddComponent<UIEquipPro>().SetItemPro(kv.Key);
                        PrefabItemIcon.GetComponent<UIEquipPro>().ShowNum((kv.Value * nMulti), true);
                        PrefabItemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_ItemName;
                        UIEventListener.Get(PrefabItemIcon).onPress = IconPress;
                        index++;
                    }
                }
            }
            return;
        }
    }


    /// <summary>
    /// Pressing an item icon opens its tip at the icon; releasing closes it.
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
    /// Works out the time left and which parts of the panel are visible from the server-zone hour,
    /// the reset hour and m_nPVPMoreHeroUpdataTime. Say reset hour 5 and update hour 20: at
    /// 14:30:15 the first branch gives 20 - 1 - 14 = 5 hours, at 22:00 the second gives 20 + 10 -
    /// 22 = 8, and at 03:00 the third gives 5 - 1 - 3 = 1.
    /// </summary>
    private void CalTime()
    {
        int iHour = CTools.Instance().GetResetHour();

        int timeNow = (int)CTools.Instance().GetSeverTime() - 60;
        DateTime dateTime = CTools.Instance().TransTimeToServerZone(timeNow);

        //多英雄白天
        int nDay = 0;
        // nMin runs from 0 to 59 and nSec from 1 to 60, counting down to the next full hour.
        int nMin = 59 - dateTime.Minute;
        int nSec = 60 - dateTime.Second;

        // 获取配置表准备时间之后的时间
        if (dateTime.Hour >= iHour && dateTime.Hour < GameAllEx.Instance.m_nPVPMoreHeroUpdataTime)
        {
            // 当前时间早于5点
            nDay = GameAllEx.Instance.m_nPVPMoreHeroUpdataTime - 1 - dateTime.Hour;
        }
        else if(dateTime.Hour < 24 && dateTime.Hour >= GameAllEx.Instance.m_nPVPMoreHeroUpdataTime)
        {
            // 当前时间晚于5点
            nDay = GameAllEx.Instance.m_nPVPMoreHeroUpdataTime + 10 - dateTime.Hour;
        }
        else
        {
            // 当前时间准备时间以内
            nDay = iHour - 1 - dateTime.Hour;
        }


        // bDayshow is true from the reset hour up to, but not including, the update hour. During
        // the reset hour itself the night label, list, countdown block and challenge text are
        // hidden and only the waiting label shows.
        bool bDayshow = dateTime.Hour >= iHour && dateTime.Hour < GameAllEx.Instance.m_nPVPMoreHeroUpdataTime;
        m_UIinfo.m_Label_LastTimeDay.gameObject.SetActive(!bDayshow);
        m_UIinfo.m_Label_LastTimeNight.gameObject.SetActive(bDayshow && dateTime.Hour != iHour);

        m_UIinfo.m_GameObject_PlayerPos.SetActive(dateTime.Hour != iHour);
        m_UIinfo.m_Label_Waitingtime.gameObject.SetActive(dateTime.Hour == iHour);

        m_UIinfo.m_GameObject_LastTimeMain.SetActive(dateTime.Hour != iHour);

        m_UIinfo.m_Label_HeroDec2.gameObject.SetActive(dateTime.Hour != iHour && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);

        // During the reset hour a nonzero record is cleared and the panel redrawn, so the chests
        // restart from zero.
        if (UnitySystemConf.SystemData.m_ucGetRewardRecord != 0 && dateTime.Hour == iHour)
        {
            UnitySystemConf.SystemData.m_ucGetRewardRecord = 0;
            ShowUI();
        }

        m_UIinfo.m_Label_ChallengeNum.gameObject.SetActive(dateTime.Hour != iHour && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);

        // Shows the largest nonzero unit. The seconds branch is reached only when nDay is at most
        // 0 and nMin is 0, and because Update calls this once a second, the tick with nSec equal
        // to 1 sends the refresh request.
        if (nDay > 0)
        {
            CData_AttributeName_Element ph = DataHelper.GetValue_ByIndex_AttributeName("PVPLastHour");
            m_UIinfo.m_Label_LastTimeNum.text = SystemTextManager.ModifyString(ph.m_Name, "%d", nDay);
        }
        else if(nMin > 0)
        {
            CData_AttributeName_Element ph = DataHelper.GetValue_ByIndex_AttributeName("PVPLastmin");
            m_UIinfo.m_Label_LastTimeNum.text = SystemTextManager.ModifyString(ph.m_Name, "%d", nMin);
        }
        else if (nSec > 0)
        {
            CData_AttributeName_Element ph = DataHelper.GetValue_ByIndex_AttributeName("PVPLastSec");
            m_UIinfo.m_Label_LastTimeNum.text = SystemTextManager.ModifyString(ph.m_Name, "%d", nSec);
            if (nSec == 1)
            {
                CPVPEnter.Instance().SendGetPVPMoreHeroMsg();
            }
        }
    }

    public override void Update()
    {
        // Time.time is compared with the last run, so CalTime runs at most once per second of game
        // time.
        if (Time.time - fTimeTemp > 1.0f)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}
