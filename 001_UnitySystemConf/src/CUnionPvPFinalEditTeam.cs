/*
 * Drives the guild PvP finals lineup screen, where the player fills three teams from their hero
 * roster, each with up to five starters, up to five reserves, one gun and one summon. RefreshView
 * loads the lineups from the server copy in CUnionPvpFinalData, or from a PlayerPrefs string when
 * the server copy holds no teams. It then builds one head per roster hero, tags each head with its
 * team and draws the team on the current tab. Clicks on roster heads and placed heads edit
 * per-team id lists, and every edit rebuilds the placed heads, pose greying, power total and tab
 * counters. Enter submits only the teams that have five starters, and the server reply saves every
 * team locally and closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;
using LitJson;
using System.Text;

/// <summary>
/// 布阵界面
/// </summary>
class CUnionPvpFinalEditTeam : UIBasePanel
{

    public UI_UnionPvPFinalEditTeamUI m_UIInfo;
    /// <summary>
    /// Roster heads keyed by hero id, one per hero in Data_HeroProperty's sorted list except the
    /// lead hero. SelHero finds a clicked hero by searching these values.
    /// </summary>
    private Dictionary<int, UI_SelHeroHeadUI> _heroHeadObj = new Dictionary<int, UI_SelHeroHeadUI>(); //界面中的英雄
    public GameObject[] m_buttonHero;                                    //英雄定位页签按钮
    public GameObject[] m_buttonTeam;                                    //英雄布阵页签按钮
    public GameObject[] m_teamRed;                                       //布阵队伍定位页签-红色
    public GameObject[] m_teamSelOn;                                     //布阵队伍定位页签-橙色
    public UILabel[] m_teamMainNum;                                      //布阵队伍定位页签-人数
    public UILabel[] m_teamHelpNum;                                      //布阵队伍定位页签-即将上阵人数
    public Transform[] m_mainHeroPos;                                    //初始队伍位置
    public Transform[] m_helpHeroPos;                                    //即将上阵队伍位置

    /// <summary>
    /// Summon id per team, indexed by the 0-based team tab; 0 means none chosen.
    /// </summary>
    private int[] _teamPet = new int[3];                  //队伍召唤兽
    private int[] _teamGun = new int[3];                  //队伍枪械
    /// <summary>
    /// Starter ids per team, kept in descending m_Sort order by AddHero; the lists are created by
    /// InitTeamData, so they are null between DeActive and the next RefreshView.
    /// </summary>
    private List<int>[] _teamMainHeroId = new List<int>[3];              //队伍初始数“Ids
    /// <summary>
    /// Reserve ids per team in the order they were added; a hero is used only when the team's five
    /// starter slots are full.
    /// </summary>
    private List<int>[] _teamHelpHeroId = new List<int>[3];              //队伍即将上阵数“Ids
    private const int _mainHeroCount = 5;                                //初始队伍上限
    private const int _teamCount = 3;                                    //队伍总数

    /// <summary>
    /// 0-based index of the team tab being edited. SetSummon, SetGun, AddHero and every refresh act
    /// on this team.
    /// </summary>
    private int _curTeamPage = 0;                   //当前布阵队伍定位
    /// <summary>
    /// Roster filter: 0 shows every hero, and 1 to 3 show only heroes whose m_Pose equals this
    /// value, following the order of m_buttonHero.
    /// </summary>
    private int _curHeroPosFlag = 0;                //当前英雄定位

    //队伍初始和即将上阵数据
    private Dictionary<int, GameObject> _teamMainHeroHeadObj = new Dictionary<int, GameObject>();
    /// <summary>
    /// Heads placed in the reserve slots, keyed by hero id, with the same lifetime as the starter
    /// heads.
    /// </summary>
    private Dictionary<int, GameObject> _teamHelpHeroHeadObj = new Dictionary<int, GameObject>();

    /// <summary>
    /// Keeps the last message built by SendMsgSetMyTeam after it is sent.
    /// </summary>
    public CSMsgReqFinalCommitMyTeam _tempMsg = new CSMsgReqFinalCommitMyTeam();
    /// <summary>
    /// True when the server copy had no team entries, so the lineups came from PlayerPrefs and a
    /// hero's team must be looked up in the local lists.
    /// </summary>
    private bool _beDataByLocal = false;

    /// <summary>
    /// offset
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_BottomVec3;

    public CUnionPvpFinalEditTeam(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        // Roster heads are destroyed rather than pooled, so CreateHeroHead builds them again on
        // the next refresh.
        foreach (KeyValuePair<int, UI_SelHeroHeadUI> hero in _heroHeadObj)
        {
            GameObject.Destroy(hero.Value.gameObject);
        }
        _heroHeadObj.Clear();
        ClearTeamHead();
        // Resets the team arrays, so nothing from this session remains in memory once the panel
        // closes.
        InitData();
    }

    /// <summary>
    /// Replaces the arrays with fresh ones. The list slots stay null until InitTeamData fills them.
    /// </summary>
    private void InitData()
    {
        _teamPet = new int[3];                  //队伍召唤兽
        _teamGun = new int[3];                  //队伍枪械
        _teamMainHeroId = new List<int>[3];              //队伍初始数“Ids
        _teamHelpHeroId = new List<int>[3];  
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        // Binds every button handler and caches the per-team widgets in arrays whose index matches
        // the 0-based team tab.
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPFinalEditTeamUI>();
        UIEventListener.Get(m_UIInfo.m_Back.gameObject).onClick = OnBtnClickClosed;
        //英雄定位
        m_buttonHero = new GameObject[] {m_UIInfo.m_Button_all,m_UIInfo.m_Button_near,
                                         m_UIInfo.m_Button_Middle,m_UIInfo.m_Button_far};
        foreach (GameObject heroPage in m_buttonHero)
        {
            UIEventListener.Get(heroPage).onClick = OnBtnClickHeroPage;
        }
        //布阵定位
        m_buttonTeam = new GameObject[] { m_UIInfo.m_Button_Team0,m_UIInfo.m_Button_Team1,m_UIInfo.m_Button_Team2 };
        m_teamRed = new GameObject[] { m_UIInfo.m_Sprite_TeamRed0.gameObject,m_UIInfo.m_Sprite_TeamRed1.gameObject,m_UIInfo.m_Sprite_TeamRed2.gameObject };
        m_teamSelOn = new GameObject[] { m_UIInfo.m_Sprite_TeamSelOn0.gameObject,m_UIInfo.m_Sprite_TeamSelOn1.gameObject,m_UIInfo.m_Sprite_TeamSelOn2.gameObject };
        m_teamMainNum = new UILabel[] { m_UIInfo.m_Label_MainTeamNum0,m_UIInfo.m_Label_MainTeamNum1,m_UIInfo.m_Label_MainTeamNum2 };
        m_teamHelpNum = new UILabel[] { m_UIInfo.m_Label_HelpTeamNum0, m_UIInfo.m_Label_HelpTeamNum1, m_UIInfo.m_Label_HelpTeamNum2 };

        foreach (GameObject team in m_buttonTeam)
        {
            UIEventListener.Get(team).onClick = OnBtnClickTeamPage;
        }
        //布阵,召唤,进阶
        UIEventListener.Get(m_UIInfo.m_Button_SelGun).onClick = OnBtnClickGun;
        UIEventListener.Get(m_UIInfo.m_Button_SelSummon).onClick = OnBtnClickSummon;
        UIEventListener.Get(m_UIInfo.m_Enter).onClick = OnBtnClickEnter;
        //布阵
        m_mainHeroPos = new Transform[] {m_UIInfo.m_Sprite_Hero5.transform,m_UIInfo.m_Sprite_Hero4.transform,
                            m_UIInfo.m_Sprite_Hero3.transform,m_UIInfo.m_Sprite_Hero2.transform,m_UIInfo.m_Sprite_Hero1.transform };
        // Reserve slots run from Hero10 down to Hero6, matching the starter row order.
        m_helpHeroPos = new Transform[] { m_UIInfo.m_Sprite_Hero10.transform,m_UIInfo.m_Sprite_Hero9.transform,
                            m_UIInfo.m_Sprite_Hero8.transform,m_UIInfo.m_Sprite_Hero7.transform,m_UIInfo.m_Sprite_Hero6.transform };
        //布阵信息提示面板
        UIEventListener.Get(m_UIInfo.m_Button_TeamUpdateInfoConfirm).onClick = OnBtnClickConfirmTeam;
        UIEventListener.Get(m_UIInfo.m_Button_TeamUpdateInfoCanel).onClick = OnBtnClickCanelTeam; 
        UIEventListener.Get(m_UIInfo.m_Button_TeamUpdateAllErrorConfirm).onClick = OnBtnClickAllTeamError; 
        SetScreenAdapt();
    }

    #region TIP INFO

    /// <summary>
    /// 队伍上阵提示面板
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickConfirmTeam(GameObject go)
    {
        // Submits from the warning panel even when some teams are incomplete; SendMsgSetMyTeam
        // includes only the teams that have five starters.
        SendMsgSetMyTeam();
    }
    /// <summary>
    /// 取消队伍上阵提示面板
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickCanelTeam(GameObject go)
    {
        ShowTeamTip(false);
    }
    /// <summary>
    /// 全部编队错误提示
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickAllTeamError(GameObject go)
    {
        ShowTeamTip(false);
    }
    /// <summary>
    /// 显示隐藏队伍上阵提示面板
    /// </summary>
    /// <param name="beShow"></param>
    private void ShowTeamTip(bool beShow)
    {
        if (m_UIInfo.m_GameObject_TeamUpdateInfo.activeSelf != beShow)
        {
            m_UIInfo.m_GameObject_TeamUpdateInfo.SetActive(beShow);
        }
    }

    /// <summary>
    /// Fills the warning panel. It collects the 1-based numbers of teams whose starter list is
    /// empty, holds only the lead hero, or has 2 to 4 heroes, and each such team gets a text entry.
    /// </summary>
    private void RefreshTeamTip()
    {
        List<int> noErrorTeam = new List<int>();
        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            int count = _teamMainHeroId[i].Count;
            if (_teamMainHeroId[i].Count == 0 ||
                (_teamMainHeroId[i].Count == 1 && _teamMainHeroId[i][0] == Data_HeroProperty.MainHeroID) ||
                (count > 1 && count < 5))
            {
                noErrorTeam.Add(i + 1);
            }

        }
        // When all three teams are listed, the panel shows the single "All" message and its own
        // confirm button, and it hides the m_TeamUpdateInfoType1 group.
        bool beAllError = noErrorTeam.Count == _teamCount;
        if (m_UIInfo.m_Button_TeamUpdateAllErrorConfirm.activeSelf != beAllError)
        {
            m_UIInfo.m_Button_TeamUpdateAllErrorConfirm.SetActive(beAllError);
        }
        if (m_UIInfo.m_TeamUpdateInfoType1.activeSelf == beAllError)
        {
            m_UIInfo.m_TeamUpdateInfoType1.SetActive(!beAllError);
        }
        string errorText = string.Empty;
        string errorKey = "UnionTeamUpErrorInfo";
        CData_AttributeName_Element element = new CData_AttributeName_Element();
        if (beAllError)
        {
            element = CData_AttributeName.GetInstance().GetValue_ByIndex(errorKey + "All");
            errorText = element.m_Name;
        }
        else
        {
            foreach (int team in noErrorTeam)
            {
                // The text key is the base key plus the team number, for example
                // "UnionTeamUpErrorInfo2" for the second team. Each entry ends with a newline.
                element = CData_AttributeName.GetInstance().GetValue_ByIndex(errorKey + team);
                errorText += element.m_Name + "\n";
            }

        }
        m_UIInfo.m_Label_TeamUpdateInfo.text = errorText;
    }


    /// <summary>
    /// 确认上阵信息--条件
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickEnter(GameObject go)
    {
        // Sends directly only when all three teams have exactly five starters. Otherwise it opens
        // the warning panel and fills its text.
        bool beCanSend = true;
        for (int teamIndex = 0; teamIndex < _teamMainHeroId.Length; teamIndex++)
        {
            if (_teamMainHeroId[teamIndex].Count != _mainHeroCount)
            {
                beCanSend = false;
                break;
            }
        }
        if (beCanSend)
        {
            SendMsgSetMyTeam();
        }
        else
        {
            ShowTeamTip(true);
            RefreshTeamTip();
        }
    }
    #endregion
    /// <summary>
    /// 召唤兽
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickSummon(GameObject go)
    {
        SelSummon selSummonPanel = Mgr.UI.Active(FrameID.FRAME_SUMMONLIST) as SelSummon;
        // Tells the summon list not to send its own change message, since the choice here only
        // applies to the lineup being edited.
        selSummonPanel.m_beSendMsgChangePet = false;
    }

    /// <summary>
    /// Ignores id 0 and stores the summon on the current tab's team, so switching tabs first
    /// changes which team receives it.
    /// </summary>
    public void SetSummon(int petId)
    {
        if (petId == 0)
        {
            return;
        }
        _teamPet[_curTeamPage] = petId;
        RefreshSummonButton();
    }

    /// <summary>
    /// Ignores id 0 and stores the gun on the current tab's team.
    /// </summary>
    public void SetGun(int gunId)
    {
        if (gunId == 0)
        {
            return;
        }
        _teamGun[_curTeamPage] = gunId;
        RefreshGunButton();
    }

    private void OnBtnClickGun(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SELGUN);
    }

    /// <summary>
    /// 布阵队伍切换
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickTeamPage(GameObject go)
    {
        // Takes the index of the clicked button. If no button matches, the current tab stays as it
        // was and the current team is redrawn.
        for (int index = 0; index < m_buttonTeam.Length; index++)
        {
            if (m_buttonTeam[index] == go)
            {
                _curTeamPage = index;
            }
        }
        RefreshCurTeamSet();
    }
    /// <summary>
    /// 英雄cx切换
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickHeroPage(GameObject go)
    {
        // The index of the clicked filter button becomes the pose filter: 0 is all, then near,
        // middle and far.
        for (int index = 0; index < m_buttonHero.Length; index++)
        {
            if (m_buttonHero[index] == go)
            {
                _curHeroPosFlag = index;
            }
        }
        SortHeroHead(_curHeroPosFlag);
    }
   
    private void OnBtnClickClosed(GameObject go)
    {
        DeActive();
    }

    public override void RefreshView()
    {
        base.RefreshView();
        // Hides the tip, loads the team data, builds and tags the roster heads, then draws the
        // current team. InitHero relies on the lists InitTeamData fills.
        InitShow();
        InitTeamPage();
        InitHero();
        RefreshCurTeamSet();
    }


    private void InitShow()
    {
      

        ShowTeamTip(false);
    }


    private void RefreshTeamPage()
    {
        for (int i = 0; i < _teamCount; i++)
        {
            // RefreshTeamButton takes a 1-based team number.
            int teamId = i + 1;
            RefreshTeamButton(teamId);
        }
    }
 

    #region show hero
    /// <summary>
    /// 初始化队伍布阵界面
    /// </summary>
    private void InitTeamPage()
    {
        InitTeamData();
        RefreshTeamPage();
    }

    /// <summary>
    /// Recreates the six lists, then copies the server teams in. Each entry goes to the slot named
    /// by its m_ucClientTeamID, and heroes past the fifth become reserves.
    /// </summary>
    private void InitTeamData()
    {
        for (int i = 0; i < _teamHelpHeroId.Length; i++)
        {
            _teamHelpHeroId[i] = new List<int>();
            _teamMainHeroId[i] = new List<int>();
        }

        CUnionPvpFinalData.CTeamHero[] teamHeroInfo = CUnionPvpFinalData.Instance().m_myTeamData.m_astTeamHero;
        // Stays true only if every entry in m_astTeamHero is null, and only then are the lineups
        // read from PlayerPrefs.
        _beDataByLocal = true;
        for (int i = 0; i < teamHeroInfo.Length; i++)
        {
            if (teamHeroInfo[i] == null)
            {
                continue;
            }
            else
            {
                _beDataByLocal = false;
            }
            // The client team id indexes the 3-element arrays directly, so the code expects it to
            // be 0, 1 or 2.
            int teamIdClient = (int)teamHeroInfo[i].m_ucClientTeamID;
            _teamGun[teamIdClient] = (int)teamHeroInfo[i].m_ucGunID;
            _teamPet[teamIdClient] = (int)teamHeroInfo[i].m_ucPetID;
            int heroNum = 0;
            foreach (SystemData.HeroInfo_Simple hero in teamHeroInfo[i].m_astHero)
            {
                if (heroNum < _mainHeroCount)
                {
                    _teamMainHeroId[teamIdClient].Add(hero.m_heroID);
                }
                else
                {
                    _teamHelpHeroId[teamIdClient].Add(hero.m_heroID);
                }
                heroNum++;
            }
        }
        if (_beDataByLocal)
        {
            GetTeamHeroByLocal();
        }
    }

    private void RefreshTeamButton(int teamId)
    {
      
        // Converts the 1-based number back to the array index and returns quietly for anything
        // outside 1 to 3.
        int teamIndex = teamId - 1;
        if (teamIndex < 0 || teamIndex >= _teamCount)
        {
            return;
        }

        // Both counters read "count/5", for example "3/5" starters and "0/5" reserves.
        m_teamMainNum[teamIndex].text = _teamMainHeroId[teamIndex].Count + "/" + _mainHeroCount;
        m_teamHelpNum[teamIndex].text = _teamHelpHeroId[teamIndex].Count + "/" + _mainHeroCount;

        bool beTeamSel = (_curTeamPage == teamIndex);
        if (m_teamSelOn[teamIndex].activeSelf != beTeamSel)
        {
            m_teamSelOn[teamIndex].SetActive(beTeamSel);
        }
        // The red marker shows while the team has fewer than five starters.
        bool beTeamFull = _teamMainHeroId[teamIndex].Count == _mainHeroCount;
        if (m_teamRed[teamIndex].activeSelf == beTeamFull)
        {
            m_teamRed[teamIndex].SetActive(!beTeamFull);
        }
    }




    /// <summary>
    /// Each roster head is tagged with its team number, taken from the local lists when the data
    /// came from PlayerPrefs and from CUnionPvpFinalData otherwise. The heads are then laid out
    /// under the current filter.
    /// </summary>
    private void InitHero()
    {
        CreateHeroHead();
        int team;
        foreach (KeyValuePair<int, UI_SelHeroHeadUI> hero in _heroHeadObj)
        {
            team = 0;
            if (_beDataByLocal)
            {
                team = GetHeroTeamByLocal(hero.Key);
            }
            else
            {
                team = CUnionPvpFinalData.Instance().GetHeroTeam(hero.Key);
            }
            RefreshHeroHead(hero.Key, team);
        }
        SortHeroHead(_curHeroPosFlag);
    }

    /// <summary>
    /// Returns the 1-based team that holds the hero, checking starters before reserves, or 0 when
    /// no team holds it.
    /// </summary>
    private int GetHeroTeamByLocal(int heroId)
    {
        int team = 0;
        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            if (_teamMainHeroId[i].Contains(heroId))
            {
                return i + 1;
            }
        }
        for (int i = 0; i < _teamHelpHeroId.Length; i++)
        {
            if (_teamHelpHeroId[i].Contains(heroId))
            {
                return i + 1;
            }
        }
        return team;
    }


    private void CreateHeroHead()
    {
        // Adds heads only for ids that have none yet, so repeated refreshes in one session don't
        // duplicate them.
        foreach (int heroId in Data_HeroProperty.GetData().m_HeroListSort)
        {
            if (heroId != Data_HeroProperty.m_MainHeroID && !_heroHeadObj.ContainsKey(heroId))
            {
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, m_UIInfo.m_HeroGroup);
                UI_SelHeroHeadUI ui = go.GetComponent<UI_SelHeroHeadUI>();
                _heroHeadObj.Add(heroId, ui);
            }
        }
    }

    /// <summary>
    /// Lays out the visible heads in a grid five wide, 163 units apart, with rows 190 units lower.
    /// For example, the seventh visible hero (havaNum 6) sits at (163, -190). The position is set
    /// before the filter check, so hidden heads share the spot of the next visible head.
    /// </summary>
    private void SortHeroHead(int posType)
    {
        int havaNum = 0;

        foreach (int heroId in Data_HeroProperty.GetData().m_HeroListSort)
        {
            if (heroId != Data_HeroProperty.m_MainHeroID)
            {
                // Indexes _heroHeadObj directly, so every id in the sorted list except the lead
                // hero must already have a head from CreateHeroHead.
                _heroHeadObj[heroId].transform.localPosition = new Vector3((havaNum % 5) * 163, (havaNum / 5) * (-190), 0);
                bool beActive = posType == 0 || posType == CData_Hero.GetInstance().GetValue_ByID(heroId).m_Pose;
                if (beActive)
                {
                    havaNum++;
                }
                if (_heroHeadObj[heroId].gameObject.activeSelf != beActive)
                {
                    _heroHeadObj[heroId].gameObject.SetActive(beActive);
                }
            }
        }
    }

    private void RefreshHeroHead(int heroId, int teamId)
    {
        if (!_heroHeadObj.ContainsKey(heroId))
        {
            return;
        }
        UI_SelHeroHeadUI hero = _heroHeadObj[heroId];
        CData_Hero_Element heroE = CData_Hero.GetInstance().GetValue_ByID(heroId);
        hero.m_Hero_HeadIcon.spriteName = heroE.m_HeadPic;
        // Star sprites are numbered from stage minus one, so stage 1 uses "battleUI_star_0".
        hero.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage - 1);
        hero.m_Sprite_quality.spriteName = StaticMethod.QualityRimName((byte)UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
        hero.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel.ToString();

        string heroColor = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
        // The quality colour tag wraps the name, and "[-]" closes the colour again.
        hero.m_Label_HeroName.text = heroColor + heroE.m_Name + "[-]";
        hero.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[heroId].GetFinalAbility().ToString();

        hero.m_heroskilltype.spriteName = heroE.m_PowerSkillTypePic;
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroId);
        hero.m_Sprite_LvS.spriteName = "HeroLogoStar" + element.m_StarHeroLogo;

        bool beMain = heroId == Data_HeroProperty.MainHeroID;
        hero.m_Sprite_LvMain.gameObject.SetActive(beMain);
        hero.m_Sprite_LvS.gameObject.SetActive(!beMain);

        UILabel typeLabel = hero.m_Label_PowerSkillInfoText;
        typeLabel.text = heroE.m_PowerSkillTypeText;
        typeLabel.applyGradient = true;
        int[] typeColors = heroE.m_PowerSkillTypeColar;
        // The gradient needs six 0–255 values: RGB for the top, then RGB for the bottom. With any
        // other count it logs and returns, which also skips the sprite, click binding and team
        // marker set below.
        if (typeColors.Length != 6)
        {
            ILog.WarnFormat("color error,heroId={0}", heroId);
            return;
        }
        // Each channel is scaled to 0–1. For example, 255 gives 1.0 and 51 gives 0.2.
        typeLabel.gradientTop = new Color(typeColors[0] / 255.0f, typeColors[1] / 255.0f, typeColors[2] / 255.0f);
        typeLabel.gradientBottom = new Color(typeColors[3] / 255.0f, typeColors[4] / 255.0f, typeColors[5] / 255.0f);

        hero.m_heroskilltype.enabled = true;

        // Camp type 1 uses the dark logo set, and any other camp uses the light one.
        string refreshHeroLogImgSprXhnName = 1 != heroE.m_CampType ? "herologolight_" + heroE.m_HeroSing : "herologodark_" + heroE.m_HeroSing;
        hero.m_Sprite_HeroSing.spriteName = refreshHeroLogImgSprXhnName;

        // Clicking a roster head adds it to the current team or removes it; SelHero decides which.
        UIEventListener.Get(hero.gameObject).onClick = SelHero;
        StaticMethod.PressHeroIcon(hero.gameObject, heroId);
        RefreshHeroHeadTeam(heroId, teamId);
    }


    /// <summary>
    /// Shows the marker for the 1-based team number and hides the other two, so 0 clears all three.
    /// </summary>
    private void RefreshHeroHeadTeam(int heroId, int teamId)
    {
        if (!_heroHeadObj.ContainsKey(heroId))
        {
            return;
        }
        UI_SelHeroHeadUI hero = _heroHeadObj[heroId];
        GameObject[] spTeam = new GameObject[] { hero.m_Sprite_Team1.gameObject, hero.m_Sprite_Team2.gameObject, hero.m_Sprite_Team3.gameObject};
        for (int i = 0; i < spTeam.Length;i++)
        {
            bool beActive = teamId - 1 == i;
            if (spTeam[i].activeSelf != beActive)
            {
                spTeam[i].SetActive(beActive);
            }
        }
    }

    /// <summary>
    /// Destroys every placed starter and reserve head and empties both maps. The roster heads are
    /// not touched.
    /// </summary>
    private void ClearTeamHead()
    {
        foreach (KeyValuePair<int, GameObject> mainHero in _teamMainHeroHeadObj)
        {
            GameObject.Destroy(mainHero.Value);
        }
        _teamMainHeroHeadObj.Clear();

        foreach (KeyValuePair<int, GameObject> helpHero in _teamHelpHeroHeadObj)
        {
            GameObject.Destroy(helpHero.Value);
        }
        _teamHelpHeroHeadObj.Clear();
    }

    /// <summary>
    /// 切换队伍布阵
    /// </summary>
    private void RefreshCurTeamSet()
    {
        RefreshTeamHero();
        RefreshGunButton();
        RefreshSummonButton();
    }
    /// <summary>
    /// 布阵英雄
    /// </summary>
    private void RefreshTeamHero()
    {
        // Placed heads are rebuilt on every edit, so the two maps always reflect the current tab
        // only.
        ClearTeamHead();


        int mainHeroNum = 0;
        // Counts starters per pose; the slot is m_Pose - 1, so the poses are expected to be 1 to
        // 3.
        int[] pose = new int[3];
        // This is the team's own list, not a copy, so adding the lead hero to an empty team stores
        // it as that team's starter.
        List<int> mainHeroList = _teamMainHeroId[_curTeamPage];
        if (_teamMainHeroId[_curTeamPage].Count == 0)
        {
            mainHeroList.Add(Data_HeroProperty.MainHeroID);
        }

        foreach (int hero in mainHeroList)
        {
            if (SystemData.m_heroInfos.ContainsKey(hero))
            {
                int posIndex = mainHeroNum;
                // The n-th starter goes into slot n of m_mainHeroPos, up to five slots.
                GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_mainHeroPos[posIndex].gameObject);
                UIherohead herohead = heroHead.AddComponent<UIherohead>();
                herohead.SetHeroHead(hero, 0, false, false, false);
                UIEventListener.Get(heroHead).onClick = CancelHero;
                _teamMainHeroHeadObj.Add(hero, heroHead);
                mainHeroNum++;

                CData_Hero_Element hero_Element = CData_Hero.GetInstance().GetValue_ByID(hero);
                pose[hero_Element.m_Pose - 1]++;
            }
        }

        // Greys every roster head whose pose already has three starters on this team and whitens
        // the rest, matching the three-per-pose limit in AddHero.
        foreach (KeyValuePair<int, UI_SelHeroHeadUI> heroUI in _heroHeadObj)
        {
            if (SystemData.m_heroInfos.ContainsKey(heroUI.Key))
            {
                CData_Hero_Element hero_Element = CData_Hero.GetInstance().GetValue_ByID(heroUI.Key);
                for (int i = 0; i < pose.Length; i++)
                {
                    if (hero_Element.m_Pose == i + 1)
                    {
                        if (pose[i] >= 3)
                        {
                            heroUI.Value.m_Hero_HeadIcon.color = Color.grey;
                        }
                        else
                        {
                            heroUI.Value.m_Hero_HeadIcon.color = Color.white;
                        }
                    }
                }
            }
        }





        mainHeroNum = 0;
        foreach (int hero in _teamHelpHeroId[_curTeamPage])
        {
            if (SystemData.m_heroInfos.ContainsKey(hero))
            {
                int posIndex = mainHeroNum;
                GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_helpHeroPos[posIndex].gameObject);
                UIherohead herohead = heroHead.AddComponent<UIherohead>();
                herohead.SetHeroHead(hero, 0, false, false, false);
                UIEventListener.Get(heroHead).onClick = CancelHero;
                _teamHelpHeroHeadObj.Add(hero, heroHead);
                mainHeroNum++;

            }
        }

        // The shown battle value is the sum of m_FinalAbility over starters and reserves that are
        // still in the player's hero data.
        int totalPower = 0;
        foreach (int hero in _teamMainHeroId[_curTeamPage])
        {
            if (SystemData.m_heroInfos.ContainsKey(hero))
            {
                totalPower += Data_HeroProperty.GetData().m_Data[hero].m_FinalAbility;
            }
        }
        foreach (int hero in _teamHelpHeroId[_curTeamPage])
        {
            if (SystemData.m_heroInfos.ContainsKey(hero))
            {
                totalPower += Data_HeroProperty.GetData().m_Data[hero].m_FinalAbility;
            }
        }
        m_UIInfo.m_Label_BattleValue.text = totalPower.ToString();

        // Updates all three tab counters and markers, not only the current tab's.
        RefreshTeamPage();
    }


    private void RefreshGunButton()
    {
        // The gun entry is looked up even when no gun is chosen (id 0). Only the label visibility
        // below depends on the choice.
        CData_Gunskill_Element gunE = CData_Gunskill.GetInstance().GetValue_ByGunID(_teamGun[_curTeamPage]);
        m_UIInfo.m_Sprite_SelGun.spriteName = gunE.m_GunPic;

        int level = GunSkillData.GetInstance().GetGunLvByID(_teamGun[_curTeamPage]);
        m_UIInfo.m_Label_SelGunLevel.text = level.ToString();

        m_UIInfo.m_Label_SelGun.text = gunE.m_GunName;


        // With a gun chosen the name label shows, and with none the m_Label_SelGunB label shows
        // instead.
        bool beSelGun = _teamGun[_curTeamPage] != 0;
        if (m_UIInfo.m_Label_SelGun.gameObject.activeSelf != beSelGun)
        {
            m_UIInfo.m_Label_SelGun.gameObject.SetActive(beSelGun);
        }
        if (m_UIInfo.m_Label_SelGunB.gameObject.activeSelf == beSelGun)
        {
            m_UIInfo.m_Label_SelGunB.gameObject.SetActive(!beSelGun);
        }
    }
    private void RefreshSummonButton()
    {
        bool beSelPet = _teamPet[_curTeamPage] != 0;
        // Reads the summon's level-1 table entry for its picture and name. The shown level comes
        // from the player's summon data, or 0 when the player doesn't own it.
        CData_Pet_Element element = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(_teamPet[_curTeamPage], 1);
        m_UIInfo.m_Sprite_SummonIcon.spriteName = element.m_PetHeadPic;
        m_UIInfo.m_Label_SummonName.text = element.m_Name;
        int petLevel = 0;
        if (LeadSummon.Instance().m_SummonInfo.ContainsKey(_teamPet[_curTeamPage]))
        {
            petLevel = LeadSummon.Instance().m_SummonInfo[_teamPet[_curTeamPage]].m_ucPetLevel;
        }
        m_UIInfo.m_Label_SummonLevel.text = petLevel.ToString();
        // The icon shows when a summon is chosen, and the lock sprite shows when none is.
        if (m_UIInfo.m_Sprite_SummonIcon.gameObject.activeSelf != beSelPet)
        {
            m_UIInfo.m_Sprite_SummonIcon.gameObject.SetActive(beSelPet);
        }
        if (m_UIInfo.m_Sprite_SummonIconLock.gameObject.activeSelf == beSelPet)
        {
            m_UIInfo.m_Sprite_SummonIconLock.gameObject.SetActive(!beSelPet);
        }
    }
    /// <summary>
    /// Maps the clicked roster head to its hero id. The hero is added when it isn't placed on the
    /// current tab, even if it sits in another team, and removed when it is.
    /// </summary>
    private void SelHero(GameObject go)
    {
        bool beSel = false;
        int heroId = 0;
        foreach (KeyValuePair<int, UI_SelHeroHeadUI> hero in _heroHeadObj)
        {
            if (hero.Value.gameObject == go)
            {
                heroId = hero.Key;
                beSel = !_teamMainHeroHeadObj.ContainsKey(hero.Key) && !_teamHelpHeroHeadObj.ContainsKey(hero.Key);
                break;
            }
        }
        // An id of 0 means the clicked object isn't a roster head, so nothing changes.
        if (heroId == 0)
        {
            return;
        }
        SelOrCancelHero(heroId, beSel);
        RefreshTeamHero();
    }

    /// <summary>
    /// Maps a clicked placed head back to its hero id, searching starters before reserves, and
    /// always removes the hero from the current team.
    /// </summary>
    private void CancelHero(GameObject go)
    {
        int heroId = 0;
        foreach (KeyValuePair<int,GameObject> hero in _teamMainHeroHeadObj)
        {
            if (hero.Value == go)
            {
                heroId = hero.Key;
                break;
            }
        }
        if (heroId ==0)
        {
            foreach (KeyValuePair<int, GameObject> hero in _teamHelpHeroHeadObj)
            {
                if (hero.Value == go)
                {
                    heroId = hero.Key;
                    break;
                }
            }
        }
        if (heroId == 0)
        {
            return;
        }
        SelOrCancelHero(heroId, false);
        RefreshTeamHero();
    }



    /// <summary>
    ///参战或者撤销参战
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="beSel"></param>
    private void SelOrCancelHero(int heroId, bool beSel)
    {
        // Only heroes with a roster head can be edited, which excludes the lead hero.
        if (!_heroHeadObj.ContainsKey(heroId))
        {
            return;
        }
        bool beSucess = true;
        if (beSel)
        {
            // Fills the starter list first and uses the reserve list only once five starters are
            // set.
            if (_teamMainHeroId[_curTeamPage].Count < _mainHeroCount)
            {
                beSucess = AddHero(_teamMainHeroId[_curTeamPage], heroId, true);
            }
            else
            {
                beSucess = AddHero(_teamHelpHeroId[_curTeamPage], heroId, false);
            }
            if (beSucess)
            {
                // After a successful add, the hero is removed from any other team that held it.
                ResolveClashHero(heroId);
            }
        }
        else
        {
            // Removal uses the placed-head maps to tell starter from reserve, so it only ever
            // edits the current tab's lists.
            if (_teamMainHeroHeadObj.ContainsKey(heroId))
            {
                _teamMainHeroId[_curTeamPage].Remove(heroId);
                CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroId);
                // Dropping a starter leaves fewer than three of its pose, so every roster head of
                // that pose is whitened again.
                foreach (KeyValuePair<int, UI_SelHeroHeadUI> hero in _heroHeadObj)
                {
                    CData_Hero_Element elementNew = CData_Hero.GetInstance().GetValue_ByID(hero.Key);
                    if (elementNew.m_Pose == element.m_Pose)
                    {
                        hero.Value.m_Hero_HeadIcon.color = Color.white;
                    }
                }
            }
            else if (_teamHelpHeroHeadObj.ContainsKey(heroId))
            {
                _teamHelpHeroId[_curTeamPage].Remove(heroId);
            }
        }
        // Removal leaves beSucess true, so the head's team marker is cleared. A failed add leaves
        // the marker as it was.
        if (beSucess)
        {
            if (beSel)
            {
                RefreshHeroHeadTeam(heroId, _curTeamPage + 1);
            }
            else
            {
                RefreshHeroHeadTeam(heroId, 0);
            }
        }
    }

    /// <summary>
    /// Adds a hero to a starter list (beLimit true), keeping descending m_Sort order and at most
    /// three of a pose, or appends it to a reserve list of at most five. It returns false and shows
    /// a tip when a limit is hit or the hero's table entry reports an error.
    /// </summary>
    private bool AddHero(List<int> heroList, int heroId, bool beLimit)
    {
        CData_Hero_Element heroE = CData_Hero.GetInstance().GetValue_ByID(heroId);
        if (heroE.GetError())
        {
            return false;
        }
        int posNum = 0;
        int index = heroList.Count;
        if (beLimit)
        {
            index = 0;
            // The insert point is the first hero with a lower m_Sort, while the pose count covers
            // every starter in the list.
            for (int i = 0; i < heroList.Count; i++)
            {
                CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroList[i]);
                if (element.m_Pose == heroE.m_Pose)
                {
                    posNum++;
                }
                // For example, with starter sorts [9, 7, 4] and a new sort of 5, the index steps
                // past 9 and 7 and stops at 4, so the result is [9, 7, 5, 4]. Equal sorts go after
                // the existing hero.
                if (index == i && heroE.m_Sort <= element.m_Sort)
                {
                    index++;
                }
            }
        }
        // The pose limit counts only starters, so a fourth hero of a pose can still go in as a
        // reserve once the starter slots are full.
        if (beLimit && posNum >= 3)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax, 0);
            return false;
        }
        if (!beLimit && heroList.Count >= _mainHeroCount)
        {
            // The tip receives the reserve cap of 5 as its format argument.
            object[] param = new object[] {_mainHeroCount};
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10087, param);
            return false;
        }

        heroList.Insert(index, heroId);
        return true;

    }

    //处理布阵冲突--最前面队伍优先
    private void ResolveClashHero(int heroId)
    {
        for (int i = 0; i < _teamCount; i++)
        {
            if (_curTeamPage == i)
            {
                continue;
            }
            if (_teamMainHeroId[i].Contains(heroId))
            {
                _teamMainHeroId[i].Remove(heroId);
                break;
            }
            if (_teamHelpHeroId[i].Contains(heroId))
            {
                _teamHelpHeroId[i].Remove(heroId);
                break;
            }
        }
    }


    /// <summary>
    /// Builds the submit message from only the teams that have five starters, packed from slot 0
    /// up. For example, if teams 0 and 2 are full, they are sent as team ids 0 and 1 with client
    /// ids 0 and 2, and m_ucTeamNum is 2.
    /// </summary>
    private void SendMsgSetMyTeam()
    {
        int teamIndex = 0;
        CSMsgReqFinalCommitMyTeam msg = new CSMsgReqFinalCommitMyTeam();

        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            if (_teamMainHeroId[i].Count == _mainHeroCount)
            {
                //正式队伍和客户端队伍的差别
                //正式队伍只显示有布阵的队伍
                //专式对单把客户端对应的对伍下储存的数组改变了
                msg.m_TeamData.m_astTeamHero[teamIndex] = new CUnionPvpFinalData.CTeamHero();
                msg.m_TeamData.m_astTeamHero[teamIndex].m_ucTeamID = (byte)teamIndex;       //正式
                msg.m_TeamData.m_astTeamHero[teamIndex].m_ucClientTeamID = (byte)i;         //客户端
                // Summon and gun ids are sent as single bytes.
                msg.m_TeamData.m_astTeamHero[teamIndex].m_ucPetID = (byte)_teamPet[i];
                msg.m_TeamData.m_astTeamHero[teamIndex].m_ucGunID = (byte)_teamGun[i];
                // Hero entries list the five starters first and then the reserves, the same split
                // InitTeamData uses when it reads the server data back.
                int heroNum = (byte)(_teamMainHeroId[i].Count + _teamHelpHeroId[i].Count);
                msg.m_TeamData.m_astTeamHero[teamIndex].m_ucHeroNum = (byte)heroNum;
                msg.m_TeamData.m_astTeamHero[teamIndex].m_astHero = new SystemData.HeroInfo_Simple[heroNum];
                for (int heroIndex = 0; heroIndex < heroNum; heroIndex++)
                {
                    int heroId = 0;
                    if (heroIndex < _mainHeroCount)
                    {
                        heroId = _teamMainHeroId[i][heroIndex];
                    }
                    else
                    {
                        heroId = _teamHelpHeroId[i][heroIndex - _mainHeroCount];
                    }
                    SystemData.HeroInfo_Simple hero = msg.m_TeamData.m_astTeamHero[teamIndex].m_astHero[heroIndex] = new SystemData.HeroInfo_Simple();
                    hero.m_heroID = heroId;
                }
                teamIndex++;
            }
          
        }
        msg.m_TeamData.m_ucTeamNum = (byte)teamIndex;
        object[] args = new object[] { msg };
      
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM, args);
        // Kept after sending; nothing here reads it back.
        _tempMsg = msg;
    }


    /// <summary>
    /// recive send msg
    /// </summary>
    /// <param name="pack"></param>
    public void ReceiveMsgSetMyTeam(Packet pack)
    {
        CUnionPvpFinalShowTeam showTeamPanel = Mgr.UI.GetPanel<CUnionPvpFinalShowTeam>(FrameID.FRAME_UNIONPVPFINALSHOWTEAM);
        if (showTeamPanel.Actived)
        {
            showTeamPanel.SendMsgGetMyTeam();
            showTeamPanel.ClearObj();
        }
        SaveTeamHero();
        DeActive();
    }
    /// <summary>
    /// local save
    /// </summary>
    private void SaveTeamHero()
    { 
        /*
         * string keyIndex = 队伍客户端ID ／ 队伍英雄总数 ／ 初始队伍英雄 ／ 即将上阵英雄  ／ 枪械 ／ 召唤兽 / 队伍客户端ID ………… //
         */

        string ppKey = JsonHashIDs.UnionPvpFinalDefTeam + SystemData.uID;
        // Writes each team in order as index/count/starters…/reserves…/gun/summon/. For example,
        // team 0 with starters 11 and 12, gun 3 and no summon becomes "0/2/11/12/3/0/". Incomplete
        // teams are saved too, unlike in the server message.
        string ppValue = string.Empty;
        for (int i = 0; i < _teamMainHeroId.Length; i++)
        {
            int teamIndex =i;
            ppValue += teamIndex + "/";

            int heroNum = _teamMainHeroId[i].Count + _teamHelpHeroId[i].Count;
            ppValue += heroNum + "/";

            foreach (int hero in _teamMainHeroId[i])
            {
                ppValue += hero + "/";
            }
            foreach (int hero in _teamHelpHeroId[i])
            {
                ppValue += hero + "/";
            }
            int gun = _teamGun[i];
            ppValue += gun + "/";
            int pet = _teamPet[i];
            ppValue += pet + "/";
        }
        // The key joins JsonHashIDs.UnionPvpFinalDefTeam with the player's uID, so each account
        // keeps its own lineup.
        PlayerPrefs.SetString(ppKey, ppValue);
    }
    /// <summary>
    /// local get
    /// </summary>
    private void GetTeamHeroByLocal()
    {
        string ppKey = JsonHashIDs.UnionPvpFinalDefTeam + SystemData.uID;
        string ppValue = PlayerPrefs.GetString(ppKey);
        // Reads the string written by SaveTeamHero back through a running index. GetIntByArr
        // yields 0 once the values run out, so an empty or short string gives zero-hero teams.
        int[] teamList = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(ppValue, '/'));
        int index = 0;
        for (int i = 0; i < _teamCount; i++)
        {
            // The stored team index picks the target lists, so the saved string decides which tab
            // each team fills.
            int teamIndex = GetIntByArr(teamList, ref index);
            int heroNum = GetIntByArr(teamList, ref index);
            if (heroNum !=0)
            {
                for (int heroIndex = 0; heroIndex < heroNum; heroIndex++)
                {
                    int hero = GetIntByArr(teamList, ref index);
                    // Heroes the player no longer has are skipped, but they keep their position,
                    // so the fifth saved hero still ends the starter range.
                    if (SystemData.m_heroInfos.ContainsKey(hero))
                    {
                        if (heroIndex < _mainHeroCount)
                        {
                            _teamMainHeroId[teamIndex].Add(hero);
                        }
                        else
                        {
                            _teamHelpHeroId[teamIndex].Add(hero);
                        }
                    }
                }
            }
            // The gun and summon values are read only to move past them; they aren't applied to
            // _teamGun or _teamPet.
            GetIntByArr(teamList, ref index);   //枪械
            GetIntByArr(teamList, ref index);   //召唤兽
        }
    }

    /// <summary>
    /// Returns the value at the index and advances it, or returns 0 without advancing when the
    /// index is past the end.
    /// </summary>
    private int GetIntByArr(int[] list,ref int index)
    {
        if (index >= list.Length)
        {
            return 0;
        }
        int value = list[index];
        index++;
        return value;
    }

    #endregion
    public override void SetScreenAdapt()
     {
        base.SetScreenAdapt();
        // Returns if the panel view hasn't been bound yet, since there are no anchors to move.
        if (null == m_UIInfo)
        {
            return;
        }

        /// 不需要改变镜头视角时，使用wegit适配
        ScreenAdapt sreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // When the camera FOV handles adaptation and full-screen mode is off, the widgets keep
        // their authored positions.
        if (!sreenAdapt.m_bUseFullScreen && sreenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // Caches the anchors' original positions once, so each later call offsets from that
        // baseline instead of adding up shifts.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_BottomCenter.transform.localPosition;
        }
        // The top anchor moves by the adaptation deltas on both axes, while the bottom anchor
        // moves only down by the Y delta.
        float fxTemp = m_TopVec3.x + sreenAdapt.m_fAdaptDeltaX;
        float fyTemp = m_TopVec3.y + sreenAdapt.m_fAdaptDeltaY;
        float fzTemp = m_TopVec3.z;
        m_UIInfo.m_Anchor_Top.transform.localPosition = new Vector3(fxTemp, fyTemp, fzTemp);

        fxTemp = m_BottomVec3.x;
        fyTemp = m_BottomVec3.y - sreenAdapt.m_fAdaptDeltaY;
        fzTemp = m_BottomVec3.z;
        m_UIInfo.m_Anchor_BottomCenter.transform.localPosition = new Vector3(fxTemp, fyTemp, fzTemp);
    }
}
