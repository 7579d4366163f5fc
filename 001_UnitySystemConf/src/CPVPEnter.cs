/*
 * Drives the PVP entry screen. It builds one choice card per activity type and refreshes each
 * card's counters, red points and level gates from UnitySystemConf.SystemData. A card click goes
 * either to the ladder panel or, after an opponent request, to the multi-hero panel. Ranking
 * replies arrive in S2CGetPVP, which stores each list in its own dictionary and for most types
 * requests the next one, ending by opening the common rank list. RefTop5 draws the hall-of-fame
 * top five from the CHallFame panel's list, and a once-per-second Update keeps a countdown to
 * Sunday 20:00 server time. InitView must run before the other view methods, because they read
 * m_GetPVPEnterInfo and the slot arrays it fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MisaVia;

class CPVPEnter : UIBasePanel
{
    /// <summary>
    /// Counts the cards AddBtnUI has placed, since each new card sits 490 units to the right of the
    /// one before it.
    /// </summary>
    private int m_nPVPChoiceInfoNum = 0;
    /// <summary>
    /// Static handle set by the constructor and returned by Instance(), so the most recently
    /// constructed panel is the one all callers reach.
    /// </summary>
    public static CPVPEnter pvpEnter;
    private UI_PVPEnterUI m_GetPVPEnterInfo;
    /// <summary>
    /// Static and overwritten by every AddBtnUI call, so after InitView it refers to the last card
    /// built; the card for each type is kept in pvpList.
    /// </summary>
    private static UI_PVPChoiceUI m_uiPVPChoiceInfo;
    public GameObject mUI_GetPVPEnter;
    public int m_nPVPActTyp = -1;//竞技类型
    /// <summary>
    /// Time.time of the last tick in Update; since it starts at 0, the first tick runs once more
    /// than one second of game time has passed.
    /// </summary>
    private float fTimeTemp;
    /// <summary>
    /// m_LableNames, m_LableNoOnes, m_ObjPos and m_Sprite are parallel five-slot arrays filled in
    /// InitView; RefTop5 uses index i of each array for the i-th hall-of-fame entry.
    /// </summary>
    public UILabel[] m_LableNames;
    public UILabel[] m_LableNoOnes;
    public GameObject[] m_ObjPos;
    public UISprite[] m_Sprite;
    private string strDay = string.Empty;
    /// <summary>
    /// Player icons spawned by RefTop5, kept so the next refresh can destroy them before it creates
    /// new ones.
    /// </summary>
    public List<GameObject> m_listTop5 = new List<GameObject>();
    public Dictionary<int, PoolHeroDataDB> m_CompetitorInfos = new Dictionary<int, PoolHeroDataDB>();//竞技对手信息列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_CompetitorInfos_Simple = new Dictionary<int, PoolHeroDataDB_Simple>();//竞技对手信息简要版
    public Dictionary<int, PoolHeroDataDB_Simple> m_CompetitorInfos_Simple_MoerHero = new Dictionary<int, PoolHeroDataDB_Simple>();//竞技对手信息简要版
    /// <summary>
    /// Each TopTen and PointTopTen dictionary is replaced as a whole by S2CGetPVP with the list
    /// from the reply of the matching type.
    /// </summary>
    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen0Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//战力天下第一排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen1Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//竞技排行第一排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen2Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//胜率第一排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen3Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//单挑力量排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_TopTen4Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//神将数量排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen0Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//战力天下第一排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen1Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//竞技排行第一排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen2Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//胜率第一排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen3Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//单挑力量排行列表
    public Dictionary<int, PoolHeroDataDB_Simple> m_PointTopTen4Infos = new Dictionary<int, PoolHeroDataDB_Simple>();//神将数量排行列表
    public PoolHeroDataDB m_CompetitorInfo_MoreHero = new PoolHeroDataDB();
    public List<int> m_listMoreHeroFirstTeam = new List<int>();
    public List<int> m_listMoreHeroSecondTeam = new List<int>();
    public List<int> m_listMoreHeroFirstTeam_Enemy = new List<int>();
    public List<int> m_listMoreHeroSecondTeam_Enemy = new List<int>();
    /// <summary>
    /// Maps each card's PVP button to its activity type, so OnBtnCloose can tell which card was
    /// clicked.
    /// </summary>
    public Dictionary<GameObject, int> m_GetPVPEnterBtns = new Dictionary<GameObject, int>();//竞技入口
    /// <summary>
    /// Daily challenge total for type 1; UpdateView shows the remaining count as this value minus
    /// SystemData.m_ucPVPCount.
    /// </summary>
    private static int m_nMaxChallengeNum = 5;//国战每天可挑战数量
    public CPVPEnter(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        pvpEnter = this;
        bHistory = true;
        bFullScreenUI = true;
   }
   
   public static CPVPEnter Instance()
   {
        // Builds the panel on first use with the PVP enter frame and prefab; later calls return
        // pvpEnter, including an instance the constructor set directly.
        if(null == pvpEnter)
        {
            pvpEnter = new CPVPEnter( FrameID.FRAME_PVPENTER, Enum_PrefabName.UI_PVPEnter );
        }
        return pvpEnter;
    }

    protected override void InitView()
    {
        mUI_GetPVPEnter = FrameObj;
        m_GetPVPEnterInfo = mUI_GetPVPEnter.GetComponent<UI_PVPEnterUI>();

        // Reset so the first card lands at x = -460 and the second at x = 30.
        m_nPVPChoiceInfoNum = 0;
        // Cards are built for types 1 and 2 only. pvpList and m_GetPVPEnterBtns use
        // Dictionary.Add, which throws on a duplicate key, so building the same type twice on this
        // instance would throw.
        for (int i = 1; i < 3; ++i)//改为UI配置
        {
            AddBtnUI(i);
        }

        UIEventListener.Get(m_GetPVPEnterInfo.m_Button_close).onClick = Close;
        UIEventListener.Get(m_GetPVPEnterInfo.m_Famous).onClick = this.OnBtnOpenHallFame;

        // Runs here because SetScreenAdapt returns early until m_GetPVPEnterInfo is set.
        SetScreenAdapt();

        // Localized word for day, which CalTime puts after the day count; it stays empty if the
        // lookup reports an error.
        CData_AttributeName_Element tmpAtt = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (false == tmpAtt.GetError())
        {
            strDay = tmpAtt.m_Name;
        }

        // The slots are listed from 1 to 5, so index 0 holds the first hall-of-fame entry.
        m_LableNames = new UILabel[]
        {
            m_GetPVPEnterInfo.m_Label_HallframeName1,
            m_GetPVPEnterInfo.m_Label_HallframeName2,
            m_GetPVPEnterInfo.m_Label_HallframeName3,
            m_GetPVPEnterInfo.m_Label_HallframeName4,
            m_GetPVPEnterInfo.m_Label_HallframeName5
        };
        m_ObjPos = new GameObject[]
        {
            m_GetPVPEnterInfo.m_GameObject_Pos1,
            m_GetPVPEnterInfo.m_GameObject_Pos2,
            m_GetPVPEnterInfo.m_GameObject_Pos3,
            m_GetPVPEnterInfo.m_GameObject_Pos4,
            m_GetPVPEnterInfo.m_GameObject_Pos5
        };
        m_LableNoOnes = new UILabel[]
        {
            m_GetPVPEnterInfo.m_Label_NoOne1,
            m_GetPVPEnterInfo.m_Label_NoOne2,
            m_GetPVPEnterInfo.m_Label_NoOne3,
            m_GetPVPEnterInfo.m_Label_NoOne4,
            m_GetPVPEnterInfo.m_Label_NoOne5
        };
        m_Sprite = new UISprite[]
        {
            m_GetPVPEnterInfo.m_Sprite_BGBox1,
            m_GetPVPEnterInfo.m_Sprite_BGBox2,
            m_GetPVPEnterInfo.m_Sprite_BGBox3,
            m_GetPVPEnterInfo.m_Sprite_BGBox4,
            m_GetPVPEnterInfo.m_Sprite_BGBox5
        };
    }

    private bool bInitScreenAdapt = false;

    private Vector3 m_TopTitleVec3;

    public override void SetScreenAdapt()
    {
        // Returns until InitView has fetched the UI component.
        if (m_GetPVPEnterInfo == null)
        {
            return;
        }

        ScreenAdapt tmpUIRoot = GUIRoot.Instance.GetScreenAdapt();
        // With camera-FOV adaptation the title is left at its prefab position.
        if (tmpUIRoot.m_bUseCameraFov)
        {
            return;
        }

        // The prefab position is saved only once, and later calls add the offset to that saved
        // value, so repeated calls don't stack offsets. Example: a saved y of 300 and
        // m_fAdaptDeltaY of -20 give y 280 on every call.
        if (false == bInitScreenAdapt)
        {
            bInitScreenAdapt = true;


            m_TopTitleVec3 = m_GetPVPEnterInfo.m_TopTitle.transform.localPosition;
        }

        float x = m_TopTitleVec3.x;
        float y = 0.0f   //要加上的数值
                          + m_TopTitleVec3.y   // 资源预制     里面的偏移数值
                          + tmpUIRoot.m_fAdaptDeltaY;   //屏幕自适应上下移动值
        float z = m_TopTitleVec3.z;
        m_GetPVPEnterInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);


    }

    private void OnBtnOpenHallFame(GameObject go)
    {
        // Below level 10 only tip 11017 is shown and the hall of fame stays closed.
        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 11017, null);
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_HALLFAME, null, true, eUIPrioType.Prio_Default);
    }

    public void RefreshHallFrameRed()
    {
        if (m_GetPVPEnterInfo != null)
        {
            // The red point needs all three conditions: fewer than 5 kudos given, level 10 or
            // higher, and at least one entry in the hall-of-fame list. Example: 4 kudos, level 12
            // and two entries show it, while 5 kudos hides it.
            bool bOther = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos.Count > 0;
            m_GetPVPEnterInfo.m_Sprite_Famous.gameObject.SetActive(
                SystemGlobal.m_activity.m_ucGiveKudoCnt < 5 &&
                (UnitySystemConf.SystemData.m_ucLevel >= 10) &&
                bOther);
        }
    }
    //关闭界面
    public void Close(GameObject go)
    {
        // Deactivates first, which releases the PVP atlas. The UI manager then returns to the
        // previous link, and after that the city screen refreshes its reward hints.
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(FrameID.FRAME_PVPENTER, "");
        UI_CityMainLogic.Instance().ShowCanGetReward();
    }
    public void AddBtnUI(int nActType)//点击按钮
    {
        // Each card is a pooled UI_PVPChoice prefab placed under the entry panel's m_sPanel.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PVPChoice);
        go.SetActive(true);
        m_uiPVPChoiceInfo = go.GetComponent<UI_PVPChoiceUI>();
        go.transform.parent = m_GetPVPEnterInfo.m_sPanel.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(-460f + m_nPVPChoiceInfoNum * 490f, 0.0f, 0.0f);
        m_nPVPChoiceInfoNum++;
        // Type 1 shows the rank group. Type 2 shows the multi-hero group only while
        // m_ucGetRewardRecord is below 7, the same rule UpdateView applies again.
        m_uiPVPChoiceInfo.m_GameObject_PVPTypeRank.SetActive(1 == nActType);
        m_uiPVPChoiceInfo.m_GameObject_PVPTypeMoreHero.SetActive(2 == nActType && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
        // The cup sprite name is strKey followed by the type number, so type 2 uses
        // "yongye_jjc_cup_02".
        string tmpStr = strKey + nActType.ToString();
        string strbg = "yongye_jjc_bg5";
        UIDyAtlas.Instance.SetAtlas(m_uiPVPChoiceInfo.m_Sprite_cup, Enum_PrefabName.UI_Atlas_PVP, tmpStr);
        UIDyAtlas.Instance.SetAtlas(m_uiPVPChoiceInfo.m_Sprite_shadow1, Enum_PrefabName.UI_Atlas_PVP, strbg);
        UIDyAtlas.Instance.SetAtlas(m_uiPVPChoiceInfo.m_Sprite_shadow2, Enum_PrefabName.UI_Atlas_PVP, strbg);

        // Both Dictionary.Add calls throw on an existing key, so each type can be added only once
        // per instance.
        pvpList.Add(nActType, m_uiPVPChoiceInfo);
        m_GetPVPEnterBtns.Add(m_uiPVPChoiceInfo.m_Button_PVP, nActType);//添加按钮
        UIEventListener.Get(m_uiPVPChoiceInfo.m_Button_PVP).onClick = OnBtnCloose;
    }

     public override UnityEngine.Component GetGuideComponent(string id, string name)
     {
         // Guide ids are card types written as decimal text. int.Parse throws on any other text,
         // and a type that has no card falls back to the base lookup.
         if (pvpList != null && pvpList.ContainsKey(int.Parse(id)))
         {
             UI_PVPChoiceUI guideObj = pvpList[int.Parse(id)];
             return guideObj;
         }

         return base.GetGuideComponent(id, name);
     }
    
    /// <summary>
    /// AT_Start and AT_Rank share the value 1, so the AT_Start case in GoToPVPEnter handles the
    /// rank card.
    /// </summary>
    public enum ActivitiesType
    {
        AT_Start = 1,
        AT_Rank = 1,
        AT_MoreHero = 2,
        At_End = 3,
        At_ThePeak = 4,
    }

    /// <summary>
    /// One card per activity type, filled by AddBtnUI and walked by UpdateView and
    /// GetGuideComponent.
    /// </summary>
    public Dictionary<int, UI_PVPChoiceUI> pvpList = new Dictionary<int, UI_PVPChoiceUI>();
    string strKey = "yongye_jjc_cup_0";
    public void UpdateView()
    {
        RefreshHallFrameRed();

        // In the configured season text, %d is replaced by m_uiRankMatchNum.
        CData_AttributeName_Element pVPSeasonLabel = DataHelper.GetValue_ByIndex_AttributeName("PvPSeason");
        if (false == pVPSeasonLabel.GetError())
        {
            m_GetPVPEnterInfo.m_Label_PVP_Season.text = SystemTextManager.ModifyString(pVPSeasonLabel.m_Name, "%d", UnitySystemConf.SystemData.m_uiRankMatchNum);
        }

        int nActType = 0;
        int nRank = 0;
        foreach (var kv in pvpList)
        {
            // nRank is reset for each card, so only type 1 sets it before the rank label below is
            // written.
            nRank = 0;
            nActType = kv.Key;
            UI_PVPChoiceUI cpvpInfo = kv.Value as UI_PVPChoiceUI;
            if (1 == nActType)//竞技1
            {
                nRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                // Example: 5 allowed and an m_ucPVPCount of 2 give "3/5". The text is set, but
                // m_GameObject_LastTime is hidden on the next line.
                int nLastChallengeTime = m_nMaxChallengeNum - UnitySystemConf.SystemData.m_ucPVPCount;
                cpvpInfo.m_Label_LastTime.text = (nLastChallengeTime).ToString() + "/" + m_nMaxChallengeNum.ToString();
                cpvpInfo.m_GameObject_LastTime.gameObject.SetActive(false);

                //是否领取开宝箱奖励
                bool bGetFlagCanOpenMysteryBox = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).bGetFlagCanOpenMysteryBox();
                // The red point shows when the ladder panel reports that a box can be opened, or
                // when m_uiFirstWinDaily is 0.
                bool bShowFlag = (bGetFlagCanOpenMysteryBox || UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0);
                cpvpInfo.m_Sprite_PVPRedPoint.gameObject.SetActive(bShowFlag);

                cpvpInfo.m_GameObject_DoubleMark.SetActive(false);
                cpvpInfo.m_Label_PVPmoreTroop.gameObject.SetActive(false);
            }

            // Runs for every card: a rank of 0 shows the configured introduction text, and any
            // other rank shows the number. For type 2, nRank is still 0 here, because that card
            // reads the rank only in the block below.
            CData_AttributeName_Element rankIntroduceLabel = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction0");
            if (false == rankIntroduceLabel.GetError())
            {
                string tmpStr = rankIntroduceLabel.m_Name;
                if (nRank != 0)
                {
                    tmpStr = nRank.ToString();
                }
                cpvpInfo.m_Label_RankNum.text = tmpStr;
            }

            if (2 == nActType)//2多武将
            {
                nRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                int nLastChallengeTime = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum;
                cpvpInfo.m_Label_LastTimePvpMoreHero.text = (nLastChallengeTime).ToString();
                // Level 18 gates the type 2 card. Below it, only the level-limit label shows and
                // the button is hidden; at 18 or above, the remaining count, its text and the
                // button show.
                cpvpInfo.m_Label_LastTimePvpMoreHero.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 18);
                cpvpInfo.m_Label_LastTimePvpMoreHeroText.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 18);
                cpvpInfo.m_Label_LvLimit.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel < 18);
                cpvpInfo.m_Button_PVP.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 18);
                // The red point needs remaining attempts, a reward record below 7 and a server
                // hour other than 5. Example: 3 attempts left at 05:30 server time show no point.
                bool bShowFlag = (UnitySystemConf.SystemData.m_PVPInfo.ucRestNum > 0 && UnitySystemConf.SystemData.m_ucGetRewardRecord < 7 && CTools.Instance().GetServerTm().Hour != 5);
                cpvpInfo.m_Sprite_PVPRedPoint.gameObject.SetActive(bShowFlag);

                cpvpInfo.m_GameObject_PVPTypeMoreHero.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
                
                //diable Label_PVPmoreTroop
                cpvpInfo.m_Label_PVPmoreTroop.gameObject.SetActive(false);

                // The week list of double-activity 4 marks the double days. The mark shows when
                // today's weekday is in m_Week and m_Multiple is not 1; if the entry reports an
                // error, the mark stays off.
                CData_ActiveDouble_Element tmpActivityInfo = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(4);
                int nCurrWeekDay = GameUtility.GetInstance().GetWeekDayToday();
                bool bVal = false;
                if (false == tmpActivityInfo.GetError())
                {
                    for (int ii = 0; ii < tmpActivityInfo.m_Week.Length; ++ii)
                    {
                        bVal |= (tmpActivityInfo.m_Week[ii] == nCurrWeekDay && tmpActivityInfo.m_Multiple != 1);
                    }
                }
                if (bVal == true)
                {
                    cpvpInfo.m_GameObject_DoubleMark.SetActive(true);
                }
                else
                {
                    cpvpInfo.m_GameObject_DoubleMark.SetActive(false);
                }
            }

            // Type 4 turns its card into a coming-soon tile: the button and count are hidden and
            // the rules text is shown, with each literal "/n" in the configured text turned into a
            // newline.
            if (4 == nActType)//4即将到来
            {
                cpvpInfo.gameObject.SetActive(true);
                cpvpInfo.m_Button_PVP.gameObject.SetActive(false);
                cpvpInfo.m_GameObject_LastTime.SetActive(false);
                cpvpInfo.m_Label_ComingSoon.gameObject.SetActive(true);
                cpvpInfo.m_GameObject_DoubleMark.SetActive(false);
                cpvpInfo.m_Label_PVPmoreTroop.gameObject.SetActive(true);

                //显示异名聚首规则
                CData_AttributeName_Element tmpAtt = DataHelper.GetValue_ByIndex_AttributeName("PVPMoreTroopIntroduce");
                if (false == tmpAtt.GetError())
                {
                    cpvpInfo.m_Label_PVPmoreTroop.text = tmpAtt.m_Name.Replace("/n", "\n");
                }
            }
            // The sprites are set again on every refresh, with the same names AddBtnUI uses.
            string strkey = strKey + nActType.ToString();
            string strbg = "yongye_jjc_bg5";
            UIDyAtlas.Instance.SetAtlas(cpvpInfo.m_Sprite_cup, Enum_PrefabName.UI_Atlas_PVP, strkey);
            UIDyAtlas.Instance.SetAtlas(cpvpInfo.m_Sprite_shadow1, Enum_PrefabName.UI_Atlas_PVP, strbg);
            UIDyAtlas.Instance.SetAtlas(cpvpInfo.m_Sprite_shadow2, Enum_PrefabName.UI_Atlas_PVP, strbg);
        }
    }
    public void OnBtnCloose(GameObject go)
    {
        // The indexer throws KeyNotFoundException for any GameObject that AddBtnUI did not
        // register.
        int nActType = m_GetPVPEnterBtns[go];
        if (2 == nActType)
        {
            // For type 2, a true result from CheckTipLitPatch(true) ends the click here, and the
            // activity is not entered.
            if (MisaVia.LittlePackage.CheckTipLitPatch(true))
            {
                return;
            }
        }
        GoToPVPEnter((ActivitiesType)nActType);
    }
    public void GoToPVPEnter(ActivitiesType enActType)
    {
        // Type 1 opens the ladder panel directly, and types 3 and 4 do nothing.
        switch (enActType)
        {
            case ActivitiesType.AT_Start:
                Mgr.UI.Active(FrameID.UI_PVPLadding, null, true, eUIPrioType.Prio_Default);
                break;
            case ActivitiesType.At_End:
                break;
            case ActivitiesType.AT_MoreHero:
                // Below level 18 only tip 10089 appears. Otherwise the opponent request is sent
                // before the panel opens, and S2CMsgGetMoreHeroPVP later fills in the enemies.
                if (UnitySystemConf.SystemData.m_ucLevel < 18)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10089, null);
                    return;
                }
                SendGetPVPMoreHeroMsg();
                Mgr.UI.Active(FrameID.FRAME_PVPMOREHERO, null, true, eUIPrioType.Prio_Default);
                break;
            case ActivitiesType.At_ThePeak:
                break;
        }
    }

    public void SendGetPVPMoreHeroMsg()
    {
        // The request is sent with no fields set.
        CSMsgRequestMultiPvpOpponent sendInfo = new CSMsgRequestMultiPvpOpponent();
        object[] param = new object[] { sendInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MULTIPVP_OPPONENT, param);
    }

    public void SendGetGroupBattleHeroMsg()
    {
        CSMsgRequestGroupBattleOpponent sendInfo = new CSMsgRequestGroupBattleOpponent();
        object[] param = new object[] { sendInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_OPPONENT, param);
    }

    public void S2CMsgGetMoreHeroPVP(CSMsgResponseMultiPvpOpponent s)
    {
        // Stores the reply's dictionary by reference, then has the multi-hero panel draw the
        // enemies from it.
        m_CompetitorInfos_Simple_MoerHero = s.m_PlayerInfosB_Simple;
        Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowEnemy();
    }

    public void S2CMsgGetGroupBattle(CSMsgResponseGroupBattleOpponent s)
    {
        // Writes the same field as the multi-hero reply, so readers see whichever reply arrived
        // last; nothing is redrawn here.
        m_CompetitorInfos_Simple_MoerHero = s.m_PlayerInfosB_Simple;
    }

    //请求竞技排行信息
    public void SendGetPVPMsg(byte bType, uint uiAccountID = 0)
    {
        // bType selects the list the server returns and comes back as m_ucType in S2CGetPVP;
        // uiAccountID defaults to 0.
        C2SMsgGetPVP sendInfo = new C2SMsgGetPVP();
        sendInfo.m_ucType = bType;
        sendInfo.m_uiAccountID = uiAccountID;
        object[] param = new object[] { sendInfo };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_GetPVP, param);
    }
    //响应竞技排行信息
    public void S2CGetPVP(SCMsgGetPVP s)
    {
        // Dispatches on the returned type; any value not listed in a case is ignored.
        SCMsgGetPVP.PVPType T = (SCMsgGetPVP.PVPType)s.m_ucType;
        switch (T)
        {
            case SCMsgGetPVP.PVPType.eGPT_PlayerInRank:
                {
                    // An empty player lookup shows tip 10091. Otherwise the info panel opens with
                    // the first entry only, because the loop breaks after one pass.
                    if (s.m_PlayerInfosB_Simple.Count == 0)
                    {
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10091, null);
                        return;
                    }
                    Mgr.UI.Active(FrameID.FRAME_PLAYERINFO, null, true, eUIPrioType.Prio_Default);
                    foreach (var kv in s.m_PlayerInfosB_Simple)
                    {
                        CPlayerInfo.Instance().InitData(kv.Key, kv.Value as PoolHeroDataDB_Simple, true);
                        break;
                    }
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_CanAttack:
                {
                    // Opponent list for the ladder; the battle-report marker is shown when
                    // m_BattleReportFlag equals 1.
                    m_CompetitorInfos_Simple = s.m_PlayerInfosB_Simple;
                    CPVPRankAct.Instance().ShowEnemy();
                    CPVPRankAct.Instance().ShowBattleReportNew((UnitySystemConf.SystemData.m_BattleReportFlag == 1));

                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen0:
                {
                    m_TopTen0Infos = s.m_PlayerInfosB_Simple;

                    // bIsHallFame tells whether this reply is for the hall of fame. If it is, the
                    // list is shared with CHallFame by reference, and the top five are redrawn if
                    // this panel is active; if not, the TopTen chain goes on with type 5. The flag
                    // is cleared in both cases, so a single set flag covers one reply.
                    bool bIsHallFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame;
                    if (bIsHallFame)
                    {
                        Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos = m_TopTen0Infos;

                        if (Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).actived)
                        {
                            RefTop5();
                        }
                    }
                    else
                    {
                        Instance().SendGetPVPMsg(5);
                    }
                    Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame = false;
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen1:
                {
                    // Each step of the chain stores its list and requests the next type number,
                    // here 6, 7 and 8. The TopTen4 case ends the chain by opening the common rank
                    // list in RT_PVP mode.
                    m_TopTen1Infos = s.m_PlayerInfosB_Simple;
                    Instance().SendGetPVPMsg(6);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen2:
                {
                    m_TopTen2Infos = s.m_PlayerInfosB_Simple;
                    Instance().SendGetPVPMsg(7);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen3:
                {
                    m_TopTen3Infos = s.m_PlayerInfosB_Simple;
                    Instance().SendGetPVPMsg(8);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_TopTen4:
                {
                    m_TopTen4Infos = s.m_PlayerInfosB_Simple;
                    Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_PVP);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen0:
                {
                    // The point chain works the same way: it requests types 10 to 13 and opens the
                    // rank list in RT_PVPPoint mode from the PointTopTen4 case.
                    m_PointTopTen0Infos = s.m_PlayerInfosB_Simple;
                    Instance().SendGetPVPMsg(10);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen1:
                {
                    m_PointTopTen1Infos = s.m_PlayerInfosB_Simple;
                    Instance().SendGetPVPMsg(11);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen2:
                {
                    m_PointTopTen2Infos = s.m_PlayerInfosB_Simple;
                    Instance().SendGetPVPMsg(12);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen3:
                {
                    m_PointTopTen3Infos = s.m_PlayerInfosB_Simple;
                    Instance().SendGetPVPMsg(13);
                }
                break;
            case SCMsgGetPVP.PVPType.eGPT_PointTopTen4:
                {
                    m_PointTopTen4Infos = s.m_PlayerInfosB_Simple;
                    Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_PVPPoint);
                }
                break;
        }
    }
    protected override void ActiveComplete()
    {
        // InitRes runs base.ActiveComplete, UpdateView and CalTime before the sprites below are
        // set.
        InitRes();

        // Five background and title sprites are bound to the PVP atlas, which DeActive releases.
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_bgc1, Enum_PrefabName.UI_Atlas_PVP, "");
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_bgc2, Enum_PrefabName.UI_Atlas_PVP, "");
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_Title1, Enum_PrefabName.UI_Atlas_PVP, "");
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_Title2, Enum_PrefabName.UI_Atlas_PVP, "");
        UIDyAtlas.Instance.SetAtlas(m_GetPVPEnterInfo.m_Sprite_Title3, Enum_PrefabName.UI_Atlas_PVP, "");

        // Asks the hall-of-fame panel for fresh data; RefTop5 reads that panel's m_PlayerInfos.
        Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SendGetHallFameInfoMsg();
    }


    public void RefTop5()
    {
        // The icons from the last refresh are destroyed first, so repeated calls don't pile icons
        // under the slot positions.
        for (int i = 0; i < m_listTop5.Count; i++)
        {
            UnityEngine.Object.Destroy(m_listTop5[i]);
        }
        m_listTop5.Clear();

        int nNumTmp = 0;
        // Every slot starts as the placeholder, and slots that get an entry switch to the name
        // label below. With 3 entries, slots 4 and 5 keep the placeholder.
        for(int ii = 0; ii < m_LableNames.Length && ii < m_LableNoOnes.Length;++ii)
        {
            m_LableNoOnes[ii].gameObject.SetActive(true);
            m_LableNames[ii].gameObject.SetActive(false);
        }

        Dictionary<int, PoolHeroDataDB_Simple> dic = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos;
        // Entries are taken in the dictionary's enumeration order, stopping at five or at the
        // length of the shortest checked slot array.
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> kv in dic)
        {
            if (nNumTmp >= 5 || nNumTmp >= m_LableNames.Length || nNumTmp >= m_ObjPos.Length || nNumTmp >= m_LableNoOnes.Length)
            {
                break;
            }
            // OnBtnPlayer parses the account ID stored here as the sprite's name to find the
            // player.
            m_Sprite[nNumTmp].name = kv.Value.m_uiAccountID.ToString();
            UIEventListener.Get(m_Sprite[nNumTmp].gameObject).onClick = OnBtnPlayer;
            m_LableNames[nNumTmp].text = kv.Value.m_szSrcName;
            m_LableNoOnes[nNumTmp].gameObject.SetActive(false);
            m_LableNames[nNumTmp].gameObject.SetActive(true);

            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon);
            UI_PlayerIconUI ui_ph = go.GetComponent<UI_PlayerIconUI>();
            go.transform.parent = m_ObjPos[nNumTmp].transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0f, 0.0f, 0.0f);
            go.SetActive(true);

            int nHeadid = kv.Value.m_ucHeadID;
            int nFrameid = kv.Value.m_ucFrameID;
            int nLv = kv.Value.m_ucLevel;
            StaticMethod.SetPlayHeadPic(ui_ph.m_Sprite_PlayerHead, nHeadid);
            // The frame icon comes from head table type 2, keyed by the frame id.
            ui_ph.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nFrameid).m_HeadIcon;
            ui_ph.m_Label_LvNum.text = nLv.ToString();
            // The VIP marker shows for a VIP level above 0 unless InitServerConfig.bIosReview is
            // set.
            ui_ph.m_Sprite_Vip.gameObject.SetActive(kv.Value.m_ucVIPLv > 0 && InitServerConfig.bIosReview == false);

            m_listTop5.Add(go);
            nNumTmp++;
        }
    }

    public void OnBtnPlayer(GameObject go)
    {
        // uint.TryParse leaves 0 on failure, so a name that is not a number, or an ID of 0, opens
        // nothing.
        uint uiAccount = 0;uint.TryParse(go.name, out uiAccount);
        if (uiAccount != 0)
        {
            Dictionary<int, PoolHeroDataDB_Simple> dic = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos;
            // Linear search of the hall-of-fame list; the first match opens the info panel and
            // passes that entry's pool rank as the key.
            foreach (PoolHeroDataDB_Simple kv in dic.Values)
            {
                if (kv.m_uiAccountID == uiAccount)
                {
                    Mgr.UI.Active(FrameID.FRAME_PLAYERINFO, null, true, eUIPrioType.Prio_Default);
                    CPlayerInfo.Instance().InitData((int)kv.m_uiRankInPool, kv, true);
                    break;
                }
            }
        }
    }

    private void InitRes()
    {
        // Runs the load callback at once with a null object, which OnLoadComplete does not read.
        OnLoadComplete(null);
    }

    private void OnLoadComplete(GameObject obj)
    {
        // base.ActiveComplete runs before the view is filled.
        base.ActiveComplete();

        UpdateView();

        CalTime();
    }

    public override void DeActive()
    {
        // The PVP atlas is released only if the panel was active, and the base deactivation runs
        // in both cases.
        if (actived)
        {
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_PVP);
        }
        base.DeActive();
    }

    public override void Destory()
    {
        base.Destory();
    }
    /// <summary>
    /// 联赛赛季时间读秒
    /// </summary>
    private void CalTime()
    {
        // A nonzero m_ucRankMatchFlag blanks the countdown. CalTime sets the flag to 1 itself when
        // the count reaches zero, so every call after that shows nothing.
        if (UnitySystemConf.SystemData.m_ucRankMatchFlag != 0)
        {
            m_GetPVPEnterInfo.m_Label_PVP_Lefttime.text = string.Empty;
            return;
        }
        // The fields below count to 19:59:59, so the time is taken one second back to count to
        // 20:00:00.
        DateTime now = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime() - 1);
        int _currentDay = (int)now.DayOfWeek;       //当天情况
        // Days until Sunday: Monday (1) gives 6 and Saturday (6) gives 1. Sunday gives 7, which is
        // not below 7, so it becomes 0.
        int _day = 7 - _currentDay < 7 ? 7 - _currentDay : 0;

        int _hour = 0;
        // The target hour is 20. At 20:00 or later the hours wrap past midnight and one day is
        // taken off, with Sunday going to 6.
        if (20 > now.Hour)
        {
            _hour = 19 - now.Hour;
        }
        else
        {
            // Example: Sunday 21:00:00 server time is read as 20:59:59, so _hour is 43 - 20 = 23
            // and _day wraps from 0 to 6, shown as "6 <Day> 23:00:00".
            _hour = 23 + 20 - now.Hour;
            if (_day == 0)
            {
                _day = 6;
            }
            else
                _day = _day - 1;
        }

        // Example: Wednesday at 15:30:20 gives 4 days, 4 hours, 29 minutes and 40 seconds, shown
        // as "4 <Day> 04:29:40".
        int _min = 59 - now.Minute;
        int _second = 59 - now.Second;

        string time = string.Empty;
        // _day is between 0 and 6 here, so this branch always runs; the day part is left out on
        // the target day itself.
        if (_day >= 0)
        {
            if (_day > 0)
            {
                time = (_day) + " " + strDay + " ";
            }
            if (_hour < 10)
            {
                time = time + "0" + _hour.ToString() + ":";
            }
            else
            {
                time = time + _hour.ToString() + ":";
            }

            if (_min < 10)
            {
                time = time + "0" + _min.ToString() + ":";
            }
            else
            {
                time = time + _min.ToString() + ":";
            }

            if (_second < 10)
            {
                time = time + "0" + _second.ToString();
            }
            else
            {
                time = time + _second.ToString();
            }
        }
        m_GetPVPEnterInfo.m_Label_PVP_Lefttime.text = time;

        // Sunday 20:00:00 is read as 19:59:59, which gives all zeros: the label shows "00:00:00"
        // and the flag is set, so the next tick blanks the countdown.
        if (_day == 0 && _hour == 0 && _min == 0 && _second == 0)
        {
            UnitySystemConf.SystemData.m_ucRankMatchFlag = 1;
        }
    }

    public override void Update()
    {
        base.Update();
        // Ticks at most once per second of Time.time, which is scaled game time.
        if (Time.time - fTimeTemp > 1.0f)
        {
            CalTime();
            fTimeTemp = Time.time;

            // The 18:00:00 check uses server time taken 15 seconds back, so it matches on a tick
            // that falls within the second 18:00:15 server time.
            int nTmp1 = (int)CTools.Instance().GetSeverTime() - 15;
            DateTime time2 = CTools.Instance().TransTimeToServerZone(nTmp1);
            if (18 == time2.Hour && 0 == time2.Minute && 0 == time2.Second)
            {
                GameAllEx.Instance.SendGetPvpInfoMsg();//刷新一下PVP布阵数据
            }
        }
    }

    public void Clear()
    {
        // Empties only the four team ID lists; the opponent and ranking dictionaries keep their
        // contents.
        m_listMoreHeroFirstTeam.Clear();
        m_listMoreHeroSecondTeam.Clear();
        m_listMoreHeroFirstTeam_Enemy.Clear();
        m_listMoreHeroSecondTeam_Enemy.Clear();
    }
}
