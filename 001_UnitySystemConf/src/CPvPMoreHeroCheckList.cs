/*
 * Shows another arena player's multi-hero lineup. Active stores the rank passed in, and
 * ActiveComplete uses it to fetch that competitor's simple data from CPVPEnter. It then binds the
 * close button and fills in the name, total power and hero heads. AddTeam treats the first five
 * entries of the hero dictionary as the starting team, shown in descending order of each hero's
 * configured sort value, and every later entry as bench. Each head is placed by a shared running
 * counter and kept in m_HeroHead so Close can destroy them all before deactivating.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 查看竞技场多英雄玩家界面类
/// </summary>
class CPvPMoreHeroCheckList : UIBasePanel
{
    /// <summary>
    /// Each constructor call overwrites this, so it points at the most recently constructed panel.
    /// </summary>
    public static CPvPMoreHeroCheckList playerInfo = null;

    //显示头像个数
    private int m_nHeroHeadNum = 0;
    //玩家信息
    public PoolHeroDataDB_Simple m_PlayerInfo_Simple = new PoolHeroDataDB_Simple();
    public int m_nRank = 0;		//排行
    //英雄头像
    public List<GameObject> m_HeroHead = new List<GameObject>();
    private GameObject HeroHead = null;
    public bool m_bbRankList = true;

    private UI_PvPMoreHeroCheckListUI m_GetPVPPlayerInfo = null;
    public GameObject mUI_GetPVPPlayer = null;
    //构造函数
    public CPvPMoreHeroCheckList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        playerInfo = this;
    }

    /// <summary>
    /// 激活UI
    /// </summary>
    /// <param name="arg">参数</param>
    public override void Active(object arg)
    {

        // arg must be a boxed int, or this cast throws; the value is the key for the competitor
        // lookup in ActiveComplete.
        m_nRank = (int)arg;

        base.Active(arg);

    }

    protected override void ActiveComplete()
    {
        m_PlayerInfo_Simple = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[m_nRank];
        // Creat must run before ShowUI, because it assigns m_GetPVPPlayerInfo, which ShowUI writes
        // to.
        Creat();
        base.ActiveComplete();



        ShowUI();
    }



    /// <summary>
    /// 创建界面并绑定关闭事件
    /// </summary>
    public void Creat()
    {
        // The component lookup and close binding run only while BeCreate is false.
        if (BeCreate == false)
        {
            mUI_GetPVPPlayer = FrameObj;
            m_GetPVPPlayerInfo = mUI_GetPVPPlayer.GetComponent<UI_PvPMoreHeroCheckListUI>();
            //查看玩家英雄的页面关闭按钮的事件
            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Close).onClick = Close;

        }

    }


    /// <summary>
    /// 休眠函数
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();

    }

    /// <summary>
    /// 显示玩家信息
    /// </summary>
    public void ShowUI()
    {
        m_GetPVPPlayerInfo.m_Label_PlayerName.text = m_PlayerInfo_Simple.m_szSrcName;
        m_GetPVPPlayerInfo.m_Label_AllPowerValue.text = m_PlayerInfo_Simple.m_uiPower.ToString();
        //显示阵容
        AddTeam();
    }




    /// <summary>
    /// 显示阵容
    /// </summary>
    private void AddTeam()
    {
        Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple> df = new Dictionary<int, UnitySystemConf.SystemData.HeroInfo_Simple>();
        int nTeam = 0;
        // Reset so that head positions restart at the first slot each time the lineup is shown.
        m_nHeroHeadNum = 0;
        //按照英雄服务器的排序重新排序
        foreach (var val in m_PlayerInfo_Simple.m_heroInfos)
        {
            // Stops after five entries; entries whose config lookup fails are skipped but still
            // count toward the five.
            if (nTeam > 4)		//一阵容只需要显示的武将
                break;
            CData_Hero_Element ChDH = CData_Hero.GetInstance().GetValue_ByID(val.Key);
            if (ChDH.GetError() == false)
            {
                // Keyed by the hero's sort value, so two starters with the same m_Sort make Add
                // throw.
                df.Add(ChDH.m_Sort, val.Value);
            }
            nTeam++;
        }

        List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>> myList = new List<KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple>>(df);
        myList.Sort(delegate(KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> s1, KeyValuePair<int, UnitySystemConf.SystemData.HeroInfo_Simple> s2)
        {
            // The reversed comparison gives descending order, e.g. sort values 3, 9, 5 are shown
            // as 9, 5, 3.
            return s2.Key.CompareTo(s1.Key);
        });

        foreach (var sdf in myList)
        {
            AddHeroDefList_Simple(sdf.Value.m_heroID, true);
        }
        //显示替补武将
        int nTeam1 = 0;
        foreach (var val in m_PlayerInfo_Simple.m_heroInfos.Keys)
        {
            nTeam1++;
            // nTeam1 is incremented before this test, so it passes from the sixth entry on, after
            // the five starters taken above.
            if (nTeam1 > 5)		//一阵容只需要显示的武将
                AddHeroDefList_Simple(val, false);
        }
    }

    /// <summary>
    /// 添加阵容头像
    /// </summary>
    /// <param name="nHeroID">英雄id</param>
    /// <param name="bIsFristTeam">是否为首发阵容</param>
    public void AddHeroDefList_Simple(int nHeroID, bool bIsFristTeam)
    {
        //英雄
        UnitySystemConf.SystemData.HeroInfo_Simple ChHeroData = m_PlayerInfo_Simple.m_heroInfos[nHeroID];

        float fScale = 0.8f;
        // Slot spacing is the 120-unit head width scaled by 0.8, giving 96.
        float fxValue = 120 * fScale;
        //克隆出来的武将头像
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        HeroHead.transform.parent = bIsFristTeam ? m_GetPVPPlayerInfo.m_FristTeamGroupPos.transform : m_GetPVPPlayerInfo.m_BenchTeamGroupPos.transform;

        int Row = m_nHeroHeadNum;
        if (m_nHeroHeadNum >= 5)
            Row = m_nHeroHeadNum - (m_nHeroHeadNum + 1) / 6 * 5 - (m_nHeroHeadNum + 1) / 6 + 1;

        int nLine = 0;
        if (m_nHeroHeadNum >= 5)
            nLine = (m_nHeroHeadNum - 5) / 6;
        //玩家阵容
        HeroHead.transform.localPosition = new Vector3(fxValue * Row, -fxValue * nLine, 0);
        HeroHead.transform.localScale = new Vector3(fScale, fScale, fScale);
        HeroHead.SetActive(true);
        //添加到备战队伍中
        m_HeroHead.Add(HeroHead);
        // Starters and bench share this counter, so bench heads begin at 5 only when all five
        // starters were added.
        m_nHeroHeadNum++;
        //同步武将头像
        UIherohead cUIherohead = HeroHead.AddComponent<UIherohead>();
        cUIherohead.SetHeroHeadEx_Simple(ChHeroData);
        //添加事件
        StaticMethod.PressHeroIcon(HeroHead, ChHeroData.m_heroID);		//玩家信息界面弹出功能
    }


    /// <summary>
    /// 查看玩家英雄的页面关闭按钮的事件
    /// </summary>
    /// <param name="go">按钮对象</param>
    public void Close(GameObject go)
    {
        //删除备战队伍中的英雄头像
        foreach (GameObject Head in m_HeroHead)
        {
            UnityEngine.Object.Destroy(Head);
        }

        // Clearing after destroying keeps the list from holding destroyed objects when the panel
        // is shown again.
        m_HeroHead.Clear();
        DeActive();
    }
}
