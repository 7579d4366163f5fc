/*
 * Shows a full-screen grid of hero cards, with one card for the main hero and one for each
 * hero-add entry. The first time it opens with hero data, it builds the cards, sorts them into
 * m_ArrangeOrder and lays them out four to a row; later opens only refresh and re-sort them. Tab
 * buttons filter the grid by stance (1, 2 or 3), show everything, or swap the grid for
 * recommended-team rows that are built once and cached. ActiveComplete runs Create before Open, so
 * m_UIInfo, the click handlers, m_bar_list and m_ArrangeOrder exist before any card is laid out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class UIheroList : UIBasePanel
{
    public UI_herolistUI m_UIInfo = null;
    /// <summary>
    /// Set in the constructor, so Instance returns the most recently constructed panel.
    /// </summary>
    private static UIheroList _Script;
    /// <summary>
    /// Keyed by hero ID, with the main hero under MainHeroID. InitHeroList destroys every card
    /// object here and empties the map.
    /// </summary>
    public Dictionary<int, UIHeroListInfo> m_heroInfo = new Dictionary<int, UIHeroListInfo>();
    /// <summary>
    /// Keyed by team ID. Rows are only added here; CloseRecommend hides them rather than removing
    /// them.
    /// </summary>
    public Dictionary<int, GameObject> m_Recommenddic = new Dictionary<int, GameObject>();
    public UIScrollBar m_bar_list = null;
    /// <summary>
    /// Holds the same cards as m_heroInfo, but in display order. Its length is set in GetHeroNum
    /// and matched to the card count in CreatHeroInfo.
    /// </summary>
    public UIHeroListInfo[] m_ArrangeOrder = null;//排序保存的数组
    /// <summary>
    /// Label colour for a tab that is not selected; the selected tab's label is white.
    /// </summary>
    private Color _buttonSelColor = new Color(199.0f / 255.0f, 188.0f / 255.0f, 177.0f / 255.0f);
    /// <summary>
    /// Filled by SetRecommend for each head icon it creates; RefishHead walks it to tint each icon
    /// by ownership.
    /// </summary>
    public Dictionary<GameObject, int> m_HeroHeadDic = new Dictionary<GameObject, int>();//图标和英雄ID
    /// <summary>
    /// Replaced on every SetRecommend call, so it holds the name labels of the last team row that
    /// was built.
    /// </summary>
    public UILabel[] HeroNameR = null;
    /// <summary>
    /// False until CreatHeroInfo has run. InitHeroList clears it so the next InitCreatHeroList
    /// rebuilds the cards instead of refreshing them.
    /// </summary>
    private bool bInit;
    /// <summary>
    /// The currently selected tab. It stays null until CreatHeroInfo runs, and DeActive relies on
    /// that to tell whether the list has been built.
    /// </summary>
    public UIButton m_curButton;
    public UIheroList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
       : base(id, resName, impower)
    {
        _Script = this;
        bHistory = true;
        bFullScreenUI = true;
    }
    /// <summary>
    /// Create must come first because Open lays cards out with m_UIInfo and m_bar_list. The
    /// resource bar is activated after the list is shown.
    /// </summary>
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        Open();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }
    void Create()
    {
        if (!BeCreate)
        {
            m_UIInfo = this.FrameObj.GetComponent<UI_herolistUI>();
            Initialization();
            SetScreenAdapt();
        }
    }
    public static UIheroList Instance
    {
        get
        {
            return _Script;
        }
    }

    public int m_heroNum;
    /// <summary>
    /// Set whenever CreatHeroInfo shows a card and cleared by CreatArrangeOrder. RefreshList
    /// re-sorts only when this flag is set or the tutorial asks for it.
    /// </summary>
    public bool m_needRealign = false;
    /// <summary>
    /// Leaves m_ArrangeOrder untouched. Because bInit is false afterwards, the next
    /// InitCreatHeroList runs CreatHeroInfo, which replaces the array.
    /// </summary>
    public void InitHeroList()
    {
        bInit = false;
        foreach (UIHeroListInfo info in m_heroInfo.Values)
        {
            GameObject.Destroy(info.gameObject);
        }
        m_heroInfo.Clear();

    }
    /// <summary>
    /// Lets the title's starting position be captured once, so repeated calls offset from that base
    /// instead of adding up. For example, with a base y of 300 and a delta of 40, every call gives
    /// 340 rather than 340 and then 380.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
    public override void SetScreenAdapt()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        // When the layout is not full screen and camera-FOV adaptation is on, the title keeps its
        // current position.
        if (false == sa.m_bUseFullScreen && true == sa.m_bUseCameraFov)
        {
            return;
        }
        if (false == bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }

        float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }
    void GetHeroNum()
    {
        // Used only to give m_ArrangeOrder a starting length.
        m_heroNum = CData_HeroAdd.GetInstance().GetAll().Count + 1;
        // The length is the hero-add count plus one slot for the main hero, until CreatHeroInfo
        // matches it to the card count.
        m_ArrangeOrder = new UIHeroListInfo[m_heroNum];
    }
    public void Open()
    {
        // Without hero data nothing is built and bInit stays false, so a later Open still builds
        // the cards.
        if (null == UnitySystemConf.SystemData.m_heroInfos)
            return;
        InitCreatHeroList();
    }

    public void InitCreatHeroList()
    {

        if (bInit == false)
        {
            CreatHeroInfo();
            bInit = true;
        }
        else
        {
            RefreshList();
        }


    }
    public void CreatHeroInfo()
    {
        // The main hero's card is created first, under MainHeroID.
        GameObject hero_info = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HerolistInfo, m_UIInfo.m_heroList);
        UIHeroListInfo listInfo = hero_info.AddComponent<UIHeroListInfo>();
        listInfo.Initialization();
        m_heroInfo.Add(Data_HeroProperty.MainHeroID, listInfo);
        listInfo.ShowView(Data_HeroProperty.MainHeroID);
        m_needRealign = true;
        m_curButton = m_UIInfo.m_AllButton.GetComponent<UIButton>();
        foreach (CData_HeroAdd_Element heroadd in CData_HeroAdd.GetInstance().GetAll().Values)
        {
            int heroID = heroadd.m_ID;
            UIHeroListInfo newlistinfo;
            // A hero-add ID that already has a card reuses and re-shows that card. This covers an
            // ID equal to MainHeroID and avoids the exception Dictionary.Add throws on a duplicate
            // key.
            if (m_heroInfo.ContainsKey(heroID))
            {
                newlistinfo = m_heroInfo[heroID];
            }
            else
            {
                hero_info = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HerolistInfo, m_UIInfo.m_heroList);
                newlistinfo = hero_info.AddComponent<UIHeroListInfo>();
                newlistinfo.Initialization();
                m_heroInfo.Add(heroID, newlistinfo);
            }
            newlistinfo.ShowView(heroID);
            m_needRealign = true;
            m_curButton = m_UIInfo.m_AllButton.GetComponent<UIButton>();
        }
        // Sized to the real card count, which can be smaller than m_heroNum. For example, 10
        // entries with one equal to MainHeroID give m_heroNum 11 but an array of 10.
        m_ArrangeOrder = new UIHeroListInfo[m_heroInfo.Count];
        // CopyTo follows the dictionary's enumeration order; CreatArrangeOrder sets the display
        // order that follows.
        m_heroInfo.Values.CopyTo(m_ArrangeOrder, 0);//克隆出新的
        CreatArrangeOrder();//先排序
        // The All tab starts as the selection, so its button is disabled to stop it being clicked
        // again.
        m_curButton.isEnabled = false;
        Arrange();
    }
    /// <summary>
    /// An id of "1" maps to the main hero's card. Any other id returns that hero's card only if the
    /// hero is in SystemData and a card exists. Every other case, including an empty list, falls
    /// through to the base lookup.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
        {
            if (m_heroInfo.Count > 0)
            {
                if (id.Equals("1"))
                {
                    if (m_heroInfo.ContainsKey(Data_HeroProperty.MainHeroID))
                    {
                        UIHeroListInfo heroinfo = m_heroInfo[Data_HeroProperty.MainHeroID];
                        return heroinfo.m_UIInfo;
                    }

                }
                else
                {
                    int addID = 0;
                    // A non-numeric id leaves addID at 0, so it only gets past the next check if 0
                    // is a key of m_heroInfos.
                    int.TryParse(id, out addID);
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(addID) == false)
                    {
                        return null;
                    }

                    if (m_heroInfo.ContainsKey(int.Parse(id)))
                    {
                        UIHeroListInfo heroinfo = m_heroInfo[int.Parse(id)];
                        return heroinfo.m_UIInfo;
                    }
                    else
                    {
                        // The hero is owned but has no card yet, so the warning is logged and the
                        // base lookup is used.
                        ILog.Warn("There is no key in m_heroInfo  key:" + id);

                    }
                }

            }
        }
        return base.GetGuideComponent(id, name);
    }

    /// <summary>
    /// Owned heroes refresh their current info and the rest refresh their soul stones, then every
    /// card refreshes its view. ArrangeAll then resets the tab to All, hides the recommendations
    /// and lays out the grid again.
    /// </summary>
    public void RefreshList()//刷新英雄盒子的星级
    {
        foreach (KeyValuePair<int, UIHeroListInfo> s in m_heroInfo)
        {
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(s.Key))
            {
                m_heroInfo[s.Key].RefreshCurInfo();
            }
            else
            {
                m_heroInfo[s.Key].RefreshSoulStone();
            }
            m_heroInfo[s.Key].RefreshView();
        }
        if (m_needRealign || CTutorial.IsRefreshHeroList())
        {
            CreatArrangeOrder();
        }
        if (null != m_UIInfo)
        {
            ArrangeAll(null);
        }
    }
    /// <summary>
    /// Runs a bubble sort that puts the highest m_curGist first, with the main hero counted as
    /// ulong.MaxValue so it always ends up in front. Cards swap only when the next value is
    /// strictly greater, so equal values keep their order. For example, [5, main, 9] becomes [main,
    /// 5, 9] and then [main, 9, 5] in the first pass.
    /// </summary>
    void CreatArrangeOrder()//排序
    {
        for (int i = 0; i < m_ArrangeOrder.Length; i++)//遍历数组
        {
            for (int j = 0; j < m_ArrangeOrder.Length - 1; j++)//比较后面一个序号与前面的哪个序号大
            {
                ulong preg = m_ArrangeOrder[j].m_curGist;
                if (m_ArrangeOrder[j].m_heroID == Data_HeroProperty.MainHeroID)
                {
                    preg = ulong.MaxValue;
                }
                ulong nextg = m_ArrangeOrder[j + 1].m_curGist;
                if (m_ArrangeOrder[j + 1].m_heroID == Data_HeroProperty.MainHeroID)
                {
                    nextg = ulong.MaxValue;//主角放最前面
                }
                if (nextg > preg)
                {
                    UIHeroListInfo info = m_ArrangeOrder[j + 1];
                    m_ArrangeOrder[j + 1] = m_ArrangeOrder[j];
                    m_ArrangeOrder[j] = info;
                }//pre与pos互换位置
            }

        }
        m_needRealign = false;
    }
    /// <summary>
    /// Places card i in column i % 4 and row i / 4, at x = -400 + col·230 and y = 170 − row·280.
    /// For example, i = 5 gives column 1, row 1, at (-170, -110). It records the slot in m_showPos
    /// and scrolls back to the top.
    /// </summary>
    void Arrange()//排序后排列顺序
    {
        for (int i = 0; i < m_ArrangeOrder.Length; i++)
        {
            if (m_ArrangeOrder[i] != null)
            {

                m_ArrangeOrder[i].gameObject.SetActive(true);
                m_ArrangeOrder[i].gameObject.transform.localPosition = new Vector3(-400 + (i % 4) * 230, 170 - (i / 4) * 280, 0);
                m_ArrangeOrder[i].m_showPos = i;
            }
        }
        m_bar_list.value = 0;
    }
    /// <summary>
    /// Looks through Data_HeroProperty's m_HeroListSort one entry at a time for the ID.
    /// </summary>
    bool IsHadHero(int nHeroID)//是否拥有英雄
    {
        bool bHadHero = false;
        List<int> tmpHeroListSort = Data_HeroProperty.GetData().m_HeroListSort;
        for (int i = 0; i < tmpHeroListSort.Count; ++i)
        {
            if (nHeroID == tmpHeroListSort[i])
            {
                bHadHero = true;
                break;
            }
        }
        return bHadHero;
    }

    /// <summary>
    /// A separate pos counter packs the matching cards into consecutive grid slots, so hidden cards
    /// leave no gaps. m_showPos is left at its value from the All layout.
    /// </summary>
    void ShowStance(int pose)
    {
        int pos = 0;
        for (int i = 0; i < m_ArrangeOrder.Length; i++)
        {
            if (m_ArrangeOrder[i].GetComponent<UIHeroListInfo>().m_stancePose == pose)
            {
                m_ArrangeOrder[i].gameObject.SetActive(true);
                m_ArrangeOrder[i].gameObject.transform.localPosition = new Vector3(-400 + (pos % 4) * 230, 170 - (pos / 4) * 280, 0);
                pos = pos + 1;
            }
            else
            {
                m_ArrangeOrder[i].gameObject.SetActive(false);
            }
        }
        m_bar_list.value = 0;
    }
    /// <summary>
    /// The GameObject parameter is there only to fit the UIEventListener onClick signature. Every
    /// tab handler re-enables the previous tab's button before disabling its own, so only the
    /// current tab cannot be clicked.
    /// </summary>
    void ArrangeAll(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_AllButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        // 英雄列表所有按钮修改底图
        SelAllButtonEffect(true);
        SelForButtonEffect(false);
        SelMidButtonEffect(false);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        Arrange();
    }
    /// <summary>
    /// Shows only cards with stance 1.
    /// </summary>
    void ArrangeFrontRow(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_ForButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        // 英雄列表所有按钮修改底图
        SelAllButtonEffect(false);
        SelForButtonEffect(true);
        SelMidButtonEffect(false);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        ShowStance(1);
    }
    /// <summary>
    /// Shows only cards with stance 2.
    /// </summary>
    void ArrangeMiddleRow(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_MidButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        // 英雄列表所有按钮修改底图
        SelAllButtonEffect(false);
        SelForButtonEffect(false);
        SelMidButtonEffect(true);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        ShowStance(2);
    }
    /// <summary>
    /// Shows only cards with stance 3.
    /// </summary>
    void ArrangeBackRow(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_BackButton.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        // 英雄列表所有按钮修改底图
        SelAllButtonEffect(false);
        SelForButtonEffect(false);
        SelMidButtonEffect(false);
        SelBackButtonEffect(true);
        SelRecommendkButtonEffect(false);
        CloseRecommend();
        ShowStance(3);
    }


    //英雄列表推荐
    void CloseRecommend()
    {
        foreach (int _s in m_Recommenddic.Keys)
        {
            m_Recommenddic[_s].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Does not call CloseRecommend, because ShowHerolistRecommend hides all hero cards and then
    /// shows the cached rows.
    /// </summary>
    void HerolistRecommend(GameObject go)
    {
        m_curButton.isEnabled = true;
        m_curButton = m_UIInfo.m_BackRecommend.GetComponent<UIButton>();
        m_curButton.isEnabled = false;
        SelAllButtonEffect(false);
        SelForButtonEffect(false);
        SelMidButtonEffect(false);
        SelBackButtonEffect(false);
        SelRecommendkButtonEffect(true);
        ShowHerolistRecommend();

    }
    void ShowHerolistRecommend()
    {
        for (int i = 0; i < m_ArrangeOrder.Length; i++)
        {
            m_ArrangeOrder[i].gameObject.SetActive(false);
        }
        CreatRecommend();
        foreach (int _s in m_Recommenddic.Keys)
        {
            m_Recommenddic[_s].SetActive(true);
        }
    }

    UI_herolistRecommendUI m_UI_herolistRecommendUI;
    /// <summary>
    /// Builds a row only for teams not yet cached. m_UI_herolistRecommendUI must be assigned before
    /// SetRecommend, which reads it. Layout and head tinting run on every call, so ownership
    /// changes show up.
    /// </summary>
    void CreatRecommend()
    {
        Dictionary<int, CData_HeroTeam_Element> herotem = CData_HeroTeam.GetInstance().GetAll();
        foreach (CData_HeroTeam_Element Herolist in herotem.Values)
        {
            if (!m_Recommenddic.ContainsKey(Herolist.m_HeroTeamID))
            {
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_herolistRecommend, m_UIInfo.m_heroList);
                m_UI_herolistRecommendUI = go.GetComponent<UI_herolistRecommendUI>();
                CData_HeroTeam_Element herot = CData_HeroTeam.GetInstance().GetValue_ByHeroTeamID(Herolist.m_HeroTeamID);
                m_UI_herolistRecommendUI.m_Label_hrlTitle.text = herot.m_TeamName;
                m_UI_herolistRecommendUI.m_Label_hlrDecTip.text = herot.m_TeamDescript;
                go.SetActive(true);
                SetRecommend(Herolist.m_HeroTeamID);
                m_Recommenddic.Add(Herolist.m_HeroTeamID, go);
            }
        }
        ArrangeRecommend();
        RefishHead();
    }
    void SelAllButtonEffect(bool sel)
    {
        m_UIInfo.m_AllButtonSelBG.SetActive(sel);
        m_UIInfo.m_AllButtonNotSelBG.SetActive(!sel);
        if (sel == true)
        {
            m_UIInfo.m_Label_All.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_All.color = _buttonSelColor;
        }
    }
    void SelForButtonEffect(bool sel)
    {
        m_UIInfo.m_ForButtonSelBG.SetActive(sel);
        m_UIInfo.m_ForButtonNotSelBG.SetActive(!sel);
        if (sel == true)
        {
            m_UIInfo.m_Label_For.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_For.color = _buttonSelColor;
        }
    }
    void SelMidButtonEffect(bool sel)
    {
        m_UIInfo.m_MidButtonSelBG.SetActive(sel);
        m_UIInfo.m_MidButtonNotSelBG.SetActive(!sel);
        if (sel == true)
        {
            m_UIInfo.m_Label_Mid.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_Mid.color = _buttonSelColor;
        }
    }
    void SelBackButtonEffect(bool sel)
    {
        m_UIInfo.m_BackButtonSelBG.SetActive(sel);
        m_UIInfo.m_BackButtonNotSelBG.SetActive(!sel);
        if (sel == true)
        {
            m_UIInfo.m_Label_Back.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_Back.color = _buttonSelColor;
        }
    }
    void SelRecommendkButtonEffect(bool sel)
    {
        m_UIInfo.m_BackRecommendSelBG.SetActive(sel);
        m_UIInfo.m_RecommendNotSelBG.SetActive(!sel);
        if (sel == true)
        {
            m_UIInfo.m_Label_Recommend.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_Recommend.color = _buttonSelColor;
        }
    }
    /// <summary>
    /// Stacks the rows downward in dictionary order at y = 260 − n·160. For example, the third row
    /// (n = 2) sits at y = -60.
    /// </summary>
    void ArrangeRecommend()
    {
        int recommednum = 0;
        foreach (int _i in m_Recommenddic.Keys)
        {
            m_Recommenddic[_i].transform.localPosition = new Vector3(-55, -recommednum * 160 + 260, 0);
            recommednum++;
        }
    }
    /// <summary>
    /// Fills at most four slots; team heroes past the fourth are skipped. A hero's name is written
    /// only when its config lookup reports no error, and the level, star and level-background
    /// elements of each head are hidden.
    /// </summary>
    void SetRecommend(int ID)
    {
        CData_HeroTeam_Element herot = CData_HeroTeam.GetInstance().GetValue_ByHeroTeamID(ID);
        GameObject[] m_recomlistgo = new GameObject[4] {
        m_UI_herolistRecommendUI.m_GameObject_heropos1,
        m_UI_herolistRecommendUI.m_GameObject_heropos2,
        m_UI_herolistRecommendUI.m_GameObject_heropos3,
        m_UI_herolistRecommendUI.m_GameObject_heropos4};
        HeroNameR = new UILabel[4] {
        m_UI_herolistRecommendUI.m_Label_HeroName1,
        m_UI_herolistRecommendUI.m_Label_HeroName2,
        m_UI_herolistRecommendUI.m_Label_HeroName3,
        m_UI_herolistRecommendUI.m_Label_HeroName4};
        for (int i=0;i<herot.m_HeroCfg.Length;i++)
        {
            if(i<HeroNameR.Length)
            {
                GameObject HeroheadGo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, m_recomlistgo[i]);
                // Dictionary.Add keyed by the new head object, so every icon gets its own entry.
                m_HeroHeadDic.Add(HeroheadGo, herot.m_HeroCfg[i]);
                CData_Hero_Element hero_cfg = CData_Hero.GetInstance().GetValue_ByID(herot.m_HeroCfg[i]);
                if (!hero_cfg.GetError())
                    HeroNameR[i].text = hero_cfg.m_Name.ToString();
                HeroheadGo.SetActive(true);
                UIherohead herohead = HeroheadGo.AddComponent<UIherohead>();
                UI_HeroHead2UI ui = herohead.GetComponent<UI_HeroHead2UI>();
                herohead.SetHeroHead(herot.m_HeroCfg[i], 0, false, false, false);
                ui.m_Label_lv.gameObject.SetActive(false);
                ui.m_Sprite_StarLv.gameObject.SetActive(false);
                ui.m_Sprite_lvbg.gameObject.SetActive(false);
            }      
        }
    }
    /// <summary>
    /// Owned heroes get their head set up again and tinted white; heroes not owned are tinted
    /// black.
    /// </summary>
    void RefishHead()
    {
        foreach (KeyValuePair<GameObject, int> headicon in m_HeroHeadDic)
        {
            UI_HeroHead2UI UI_HeroHead2 = headicon.Key.GetComponent<UI_HeroHead2UI>();
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(headicon.Value))
            {
                UIherohead herohead = headicon.Key.AddComponent<UIherohead>();
                herohead.SetHeroHead(headicon.Value, 0, false, false, false);
                UI_HeroHead2.m_Hero_HeadIcon.color = Color.white;
            }
            else
            {
                UI_HeroHead2.m_Hero_HeadIcon.color = Color.black;
            }
        }
    }
    /// <summary>
    /// On the map scene, the resource bar is closed unless the map frame's main list is open, and
    /// the panel closes through ShowLastLinkAndClosePanel. In any other scene it falls back to
    /// DeActive.
    /// </summary>
    public void CloseHeroList(GameObject go)
    {
        if (UISceneLoading.Instance.m_SceneType == SceneType.map)
            if (!Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend)
            {
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
            }
        if (UISceneLoading.Instance.m_SceneType == SceneType.map)
        {
            Mgr.UI.ShowLastLinkAndClosePanel(this.frameID);
            return;
        }

        DeActive();
    }

    public override void DeActive()
    {
		// Once the list is built, resets to the All tab before hiding, so the next open starts
		// unfiltered with recommendations hidden.
		if (null != m_curButton)
			ArrangeAll(null);
        base.DeActive();
        // Runs after base.DeActive, setting the global touch-move flag back to true and playing
        // the back-button sound.
        SystemGlobal.m_CollegeTouchMove = true;
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
    }
    /// <summary>
    /// Runs once from Create. It wires each tab to its handler, sets the visuals with All selected,
    /// caches the scroll bar and sizes m_ArrangeOrder through GetHeroNum.
    /// </summary>
    void Initialization()
    {
        // The close button's own click sound is turned off, since DeActive plays the back sound
        // when the panel closes.
        UIEventListener.Get(m_UIInfo.m_CloseButton).bPlayBtnMusic = false;
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = CloseHeroList;
        UIEventListener.Get(m_UIInfo.m_AllButton).onClick = ArrangeAll;
        SelAllButtonEffect(true);
        UIEventListener.Get(m_UIInfo.m_ForButton).onClick = ArrangeFrontRow;
        SelForButtonEffect(false);
        UIEventListener.Get(m_UIInfo.m_MidButton).onClick = ArrangeMiddleRow;
        SelMidButtonEffect(false);
        UIEventListener.Get(m_UIInfo.m_BackButton).onClick = ArrangeBackRow;
        SelBackButtonEffect(false);
        UIEventListener.Get(m_UIInfo.m_BackRecommend).onClick = HerolistRecommend;
        SelRecommendkButtonEffect(false);
        m_bar_list = m_UIInfo.m_Scroll_Bar_hero.GetComponent<UIScrollBar>();
        GetHeroNum();
    }

}
