/*
 * Caches the server's territory exploration data and answers UI questions about it: which
 * territories are running, the time left, next event timing, rewards and status text.
 * ReqForTerritoryInfo sends the request, throttled to once per two seconds, and reqFlag marks a
 * request in flight. SetTerritoryInfo then replaces the cached territories from the server
 * response. Static config tables supply names, descriptions, level gates and the maximum
 * exploration time; the constructor reads these once for the lazily created single instance. Times
 * are server seconds since 1970-01-01, read through CTools and converted to local time where
 * shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TerritoryData
{
    /// <summary>
    /// Set while a territory request is waiting; IsTerritoryEventOccured answers false until
    /// SetTerritoryInfo clears it.
    /// </summary>
    private bool reqFlag = false;
    public int m_nTerritoryMaxTime;   //? 探险总时间
    /// <summary>
    /// Realtime of the last sent request, used for the two-second throttle; reset to 0 when a
    /// response arrives.
    /// </summary>
    private float m_fLastReqTime;
    private static TerritoryData m_Instance;
    /// <summary>
    /// Creates the single instance on first call, which runs the constructor's config reads.
    /// </summary>
    public static TerritoryData GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new TerritoryData();
        return m_Instance;
    }

    /// <summary>
    /// Territories from the latest server response, keyed by ID; presence here is what
    /// IsTerritoryExploring tests.
    /// </summary>
    private Dictionary<int, TerritoryInfo> m_dicTerritory = new Dictionary<int, TerritoryInfo>();

    private Dictionary<int, bool> m_dicTerritoryBegin = new Dictionary<int, bool>();
    /// <summary>
    /// Per-territory counter for IsTerritoryEventOccured: seeded from the event count, reset to 0
    /// by SetTerritoryState and removed by SetTerritoryReward.
    /// </summary>
    private Dictionary<int, int> m_dicReqForEventInfo = new Dictionary<int, int>();
    private string m_strFinishTip=string.Empty;
    public int m_nTerritoryOpenLv = 1;

    private string m_strTerritoryState_Searching = string.Empty;
    private string m_strTerritoryState_Completed = string.Empty;

    /// <summary>
    /// When false, the next SetTerritoryInfo leaves the territory frame closed.
    /// </summary>
    public bool openTerritory = true;

    public TerritoryData()
    {
        // On a config error or an unparsable value, m_nTerritoryMaxTime stays 0, so GetRemainTm
        // goes negative at once and every running territory counts as over.
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryMaxTime");
        if (!element.GetError())
        {
            if (int.TryParse(element.m_Value, out m_nTerritoryMaxTime))
                m_nTerritoryMaxTime *= 60; //? 分钟转秒
        }
        CData_AttributeName_Element finishTipCfg = DataHelper.GetValue_ByIndex_AttributeName("AchievementLvUp2");
        m_strFinishTip = finishTipCfg.m_Name;

        // State labels returned by GetTerritoryState.
        m_strTerritoryState_Searching = DataHelper.GetValue_ByIndex_AttributeName("TerritoryText15").m_Name;
        m_strTerritoryState_Completed = DataHelper.GetValue_ByIndex_AttributeName("TerritoryText17").m_Name;
    }

    public void SetReqTerritoryInfoFlag(bool state)
    {
        reqFlag = state;
    }

    /// <summary>
    /// 拥有领域总数
    /// </summary>
    /// <returns></returns>
    public int GetTerritoryCount()
    {
        // Counts territory entries in the reward table regardless of what the player holds; the
        // empty check returns the same 0.
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> kDatatable = CData_TerritoryReward.GetInstance().GetAll();
        if (kDatatable.Count == 0)
        {
            return 0;
        }
        return kDatatable.Count;
    }
    /// <summary>
    /// 获取领域
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public TerritoryInfo GetTerritoryInfo(int territoryID)
    {
        if (m_dicTerritory.ContainsKey(territoryID))
        {
            return m_dicTerritory[territoryID];
        }
        return null;
    }

    /// <summary>
    /// 是否产生事件
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public bool IsTerritoryEventOccured(int territoryID)
    {
        // Returns false while a request is pending, for unknown territories, and for territories
        // with no counter entry.
        if (reqFlag)
            return false;

        TerritoryInfo kInfo = GetTerritoryInfo(territoryID);
        if (kInfo == null)
            return false;

        if (!m_dicReqForEventInfo.ContainsKey(territoryID))
            return false;

        // True only in the second where one second remains before the next event, for example with
        // a 600 second gap at 599 elapsed. Each true result adds one to the counter; once the
        // counter passes 100, the answer stays false until SetTerritoryState resets it.
        bool retState = GetNextgetRewardTimeValue(territoryID) == 1;
        if (retState)
        {
            m_dicReqForEventInfo[territoryID]++;
        }
        if (m_dicReqForEventInfo[territoryID] > 100)
            return false;

        return retState;
    }

    /// <summary>
    /// 获得探险事件个数
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public int HasRewardNum(int territoryID)
    {
        string strRet = string.Empty;
        TerritoryInfo kInfo = GetTerritoryInfo(territoryID);
        if (kInfo == null)
        {
            return 0;
        }

        // Number of events recorded so far for the territory, or 0 when it is unknown.
        return kInfo.m_vecEvent.Count;
    }

    /// <summary>
    /// 获取下个事件时间
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public string GetNextgetRewardTime(int territoryID)
    {
        string time = string.Empty;
        uint nNextTime = this.GetNextgetRewardTimeValue(territoryID);
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
        // The seconds are shown as minutes and seconds only; for example, 500 gives "08:20".
        time = startTime.AddSeconds(nNextTime).ToString("mm:ss");

        return time;
    }

    /// <summary>
    /// 获取下个事件时间
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public uint GetNextgetRewardTimeValue(int territoryID)
    {
        uint time = 0;
        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
            return time;

        // Seconds until the next event, in a cycle of m_nGap measured from the start time, in the
        // range 1 to gap. For example, gap 600, start 1000 and server time 2300 give 1300 elapsed,
        // remainder 100 and a result of 500. Returns 0 for an unknown territory.
        uint gap = (uint)info.m_nGap;
        uint beginTime = m_dicTerritory[territoryID].m_uiBeginTime;
        uint servTime = CTools.Instance().GetSeverTime();
        uint value = (gap - (servTime - beginTime)%gap);
        time = value;

        return time;
    }

    /// <summary>
    /// 获取领域描述
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public string GetDescriptionByID(int territoryID)
    {
        // Territory text comes from the reward row for hero count 1; an error row gives an empty
        // string.
        CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID,1);
        if (element.GetError())
            return string.Empty;
        return element.m_TerritoryDec;
    }
    /// <summary>
    /// 能探险的卡牌列表
    /// </summary>
    /// <returns></returns>
    public List<int> GetCanExploreHeroList()
    {
        List<int> list = new List<int>();
        List<int> lstAllHeroID = new List<int>();
        List<uint> lstTerrHeroID = new List<uint>();

        // Hero IDs found in any territory are excluded, so the result is every hero in m_heroInfos
        // that is not in one of those lists.
        foreach (KeyValuePair<int, TerritoryInfo> kv in m_dicTerritory)
        {
            lstTerrHeroID.AddRange(kv.Value.m_vecHeroID);
        }

        foreach (KeyValuePair<int,UnitySystemConf.SystemData.HeroKeyInfo> _kv in UnitySystemConf.SystemData.m_heroInfos)
        {
            lstAllHeroID.Add(_kv.Key);
        }


        foreach (int id in lstAllHeroID)
        {
            if (!lstTerrHeroID.Contains((uint)id))
            {
                list.Add(id);
            }
        }

        return list;
    }

    /// <summary>
    /// 事件描述
    /// </summary>
    /// <returns></returns>
    public string GetEventDescription(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
            return string.Empty;
        string evToStr = string.Empty;
        List<TerritoryEvent> infos = m_dicTerritory[territoryID].m_vecEvent;
        int i = 0;
        // An event whose event, hero or item config entry fails is skipped, and i counts only
        // listed events, so numbering stays consecutive. Each line is "No.n " followed by
        // m_EventDis filled with the hero name, item name and count, ending with a newline.
        foreach (TerritoryEvent info in infos)
        {
            CData_TerritoryEvent_Element eventInfo = CData_TerritoryEvent.GetInstance().GetValue_ByEventID((int)info.m_ucID);
            if (eventInfo.GetError())
                continue;

            CData_Hero_Element heroInfo = CData_Hero.GetInstance().GetValue_ByID((int)info.m_uiHeroID);
            if (heroInfo.GetError())
                continue;

            CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID((int)info.m_uiItemID);
            if (itemInfo.GetError())
                continue;

            string strHeroName = CTools.Instance().GetStrTextTrim(heroInfo.m_Name);

            string showStr = string.Format(eventInfo.m_EventDis,strHeroName,itemInfo.m_ItemName,info.m_uiItemCount);
            evToStr += "No." + (i+1) + " ";
            evToStr += showStr;
            evToStr += '\n';
            i++;
        }

        return evToStr;
    }

    /// <summary>
    /// 领域名字
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public string GetTerritoryName(int territoryID)
    {
        CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (element.GetError())
            return string.Empty;
        return element.m_Name;
    }
    /// <summary>
    /// 获取事件出现时间
    /// </summary>
    /// <param name="eventID"></param>
    /// <returns></returns>
    public string GetEventOccurTm(int territoryID,int eventID )
    {
        string strTm = string.Empty;
        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
        {
            return strTm;
        }

        // Event spacing comes from the VIP config row for the player's VIP level.
        int Vip = UnitySystemConf.SystemData.m_ucVipLv;
        CData_Vip_Element element = CData_Vip.GetInstance().GetValue_ByVipLv(Vip);
        if (element.GetError())
            return strTm;

        int nTmSpa = element.m_TerritorySpace;

        uint beginTm = m_dicTerritory[territoryID].m_uiBeginTime;
        // Event eventID happens (eventID+1) spacings after the start; for example, start 1000,
        // spacing 300 and eventID 2 give 1900.
        uint OccurTm = beginTm + (uint)(nTmSpa*(eventID+1));

        DateTime startTime = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime OccurTime = startTime.AddSeconds(OccurTm).ToLocalTime();

        string strFormat = "[{0}:{1}:{2}]";
        // Parts are not zero padded, so 9:05:03 shows as "[9:5:3]".
        strTm = string.Format(strFormat, OccurTime.Hour, OccurTime.Minute, OccurTime.Second);

        return strTm;
    }

    /// <summary>
    /// 探险中的卡牌
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public List<uint> GetExploreHeroList(int territoryID)
    {
        List<uint> list = new List<uint>();
        if (m_dicTerritory.ContainsKey(territoryID))
        {
            // Returns the stored list itself, so changes by the caller reach the cached territory;
            // unknown IDs get a new empty list.
            list = m_dicTerritory[territoryID].m_vecHeroID;
        }
        return list;
    }

    public void ClearExploreHeroList(int territoryID)
    {
        if (m_dicTerritory.ContainsKey(territoryID))
        {
           m_dicTerritory[territoryID].m_vecHeroID.Clear() ;
        }
    }

    /// <summary>
    /// 获得事件获得的奖励
    /// </summary>
    /// <returns></returns>
    public Dictionary<uint, uint> GetEventReward(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
            return null;
        // Counts of the same item across events are summed; for example, two events giving item 5
        // with counts 3 and 4 make {5: 7}. Returns null for an unknown territory.
        Dictionary<uint, uint> reds = new Dictionary<uint, uint>();

        List<TerritoryEvent> info = m_dicTerritory[territoryID].m_vecEvent;
        foreach (TerritoryEvent ev in info)
        {
            if (reds.ContainsKey(ev.m_uiItemID))
            {
                uint nNum = reds[ev.m_uiItemID] + ev.m_uiItemCount;
                reds[ev.m_uiItemID] = (uint)nNum;
            }
            else
            {
                reds.Add(ev.m_uiItemID, ev.m_uiItemCount);
            }
        }

        return reds;
    }

    /// <summary>
    /// 受到所有奖励
    /// </summary>
    /// <returns></returns>
    public Dictionary<uint, uint> GetAllReward(int territoryID)
    {
        Dictionary<uint, uint> recDict = new Dictionary<uint, uint>();

        // For an unknown territory, both parts are null and null is returned.
        recDict = this.GetEventReward(territoryID);
        Dictionary<uint, uint> endRewards = this.GetExploreEndReward(territoryID);
        if (endRewards != null)
        {
            foreach (var var in endRewards)
            {
                // For an item found in both sources the event and completion counts are added
                // together.
                if (!recDict.ContainsKey(var.Key))
                {
                    recDict.Add(var.Key, var.Value);
                }
                else
                {
                    recDict[var.Key] += var.Value;
                }
            }
        }

        return recDict;
    }
    /// <summary>
    /// 探险完成奖励
    /// </summary>
    /// <returns></returns>
    public Dictionary<uint, uint> GetExploreEndReward(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
            return null;
        Dictionary<uint, uint> reds = new Dictionary<uint, uint>();

        // Same merging as GetEventReward, applied to the completion reward list; a null list gives
        // an empty dictionary.
        List<AwardItemInfo> info = m_dicTerritory[territoryID].m_vecReward;
        if (info != null )
        {
            foreach (AwardItemInfo var in info)
            {
                if (reds.ContainsKey(var.uiItemID))
                {
                    uint nNum = reds[var.uiItemID] + var.uiItemNum;
                    reds[var.uiItemID] = (uint)nNum;
                }
                else
                {
                    reds.Add(var.uiItemID, var.uiItemNum);
                }
            }
        }
       
        return reds;
    }
    /// <summary>
    /// 开始探险时间
    /// </summary>
    /// <param name="terrritoryID"></param>
    /// <returns></returns>
    public uint GetExploreBeginTm(int terrritoryID)
    {
        if (!m_dicTerritory.ContainsKey(terrritoryID))
        {
            return 0;
        }
        // 0 means the territory is not in the cache, and callers treat it as not exploring.
        return m_dicTerritory[terrritoryID].m_uiBeginTime;
    }

    /// <summary>
    /// 设置探险状态
    /// </summary>
    /// <param name="territoryID"></param>
    /// <param name="state"></param>
    public void SetTerritoryState(int territoryID,bool state)
    {
        // Also resets the event counter to 0, so IsTerritoryEventOccured starts counting again for
        // this territory.
        if (!m_dicTerritoryBegin.ContainsKey(territoryID))
        {
            m_dicTerritoryBegin.Add(territoryID, state);
        }
        m_dicTerritoryBegin[territoryID] = state;

        if (!m_dicReqForEventInfo.ContainsKey(territoryID))
        {
            m_dicReqForEventInfo.Add(territoryID, 0);
        }
        m_dicReqForEventInfo[territoryID] = 0;
    }
    /// <summary>
    /// 是否有数据
    /// </summary>
    /// <returns></returns>
    public bool IsHasTerritoryData()
    {
        if (m_dicTerritory != null && m_dicTerritory.Count > 0)
            return true;
        return false;
    }

    #region net
    /// <summary>
    /// 领域信息
    /// </summary>
    /// <param name="ru"></param>
    public void SetTerritoryInfo(CCSMsgResponseGetTerritoryInfo ru)
    {
        List<TerritoryInfo> infos = ru.m_vecTerritory;

        reqFlag = false;
        m_fLastReqTime = 0f;

        // The cache is replaced wholesale, so a territory missing from the response no longer
        // counts as exploring. Duplicate IDs keep the first entry.
        m_dicTerritory.Clear();

        foreach (TerritoryInfo info in infos)
        {
            if (!m_dicTerritory.ContainsKey((int)info.m_ucID))
                m_dicTerritory.Add((int)info.m_ucID,info);
            // Counters survive across responses: a new territory starts at its event count, and an
            // existing counter at 0 is raised to the event count.
            if (!m_dicReqForEventInfo.ContainsKey((int)info.m_ucID))
            {
                m_dicReqForEventInfo.Add((int)info.m_ucID,info.m_vecEvent.Count);
            }
            else
            {
                if (m_dicReqForEventInfo[(int)info.m_ucID] == 0)
                    m_dicReqForEventInfo[(int)info.m_ucID] = info.m_vecEvent.Count;
            }
        }
     
        if (!openTerritory)
            return;

        // Opens the territory frame unless ReqAndNotOpenTerritory asked for a silent refresh.
        if (!Mgr.UI.Actived(FrameID.FRAME_TERRITORY))
        {
            Mgr.UI.Active(FrameID.FRAME_TERRITORY, null, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// 过滤领取奖励
    /// </summary>
    /// <param name="ucID"></param>
    public void SetTerritoryReward(byte ucID)
    {
        // Removing the counter makes IsTerritoryEventOccured answer false for this territory until
        // SetTerritoryState or SetTerritoryInfo adds it back.
        if (m_dicReqForEventInfo.ContainsKey(ucID))
        {
            m_dicReqForEventInfo.Remove(ucID);
        }
    }

    /// <summary>
    /// 请求 不打开界面
    /// </summary>
    public void ReqAndNotOpenTerritory()
    {
        // ReqForTerritoryInfo sets openTerritory to true, so it must be cleared afterwards; it is
        // cleared even when the request was throttled.
        this.ReqForTerritoryInfo();
        openTerritory = false;
    }

    public void SendForTerritoryInfoMsg()
    {
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> kDatatable = CData_TerritoryReward.GetInstance().GetAll();
        foreach (int key in kDatatable.Keys)
        {
            int MapID = key;
            uint nExploreBeginTm = TerritoryData.GetInstance().GetExploreBeginTm(MapID);
            // Territories not being explored are skipped; the remaining ones are still checked.
            if (nExploreBeginTm == 0)
            {
                continue;
            }
            TimeSpan timespan = TerritoryData.GetInstance().GetRemainTm(MapID);
            // IsTerritoryEventOccured raises that territory's counter whenever it answers true. At
            // most one silent request is sent per call.
            if (timespan.TotalSeconds > 0 && 
                TerritoryData.GetInstance().IsTerritoryEventOccured(MapID) &&
                !TerritoryData.GetInstance().IsTerritoryOver(MapID))
            {
                TerritoryData.GetInstance().ReqAndNotOpenTerritory();
                break;
            }
        }
    }

    public void ReqForTerritoryInfo()
    {
        // Requests within two seconds of real time of the previous one are dropped.
        if (Time.realtimeSinceStartup - m_fLastReqTime < 2)
        {
            return;
        }
        m_fLastReqTime = Time.realtimeSinceStartup;

        openTerritory = true;
        // Marks the request as in flight; SetTerritoryInfo clears it when the response is applied.
        reqFlag = true;
        CSMsgRequestGetTerritoryInfo msg = new CSMsgRequestGetTerritoryInfo();
        object[] data = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_TERRITORY_INFO, data);
    }
    #endregion

    /// <summary>
    /// 领域是否探险中
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public bool IsTerritoryExploring(int territoryID)
    {
        if (m_dicTerritory.Count == 0 || !m_dicTerritory.ContainsKey(territoryID))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 探险是否结束
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public bool IsTerritoryOver(int territoryID)
    {
        TimeSpan remainTm = GetRemainTm(territoryID);

        // Also true for the empty span GetRemainTm returns when the territory has no start time.
        if (0>=remainTm.Hours && 0 >= remainTm.Minutes && 0 >= remainTm.Seconds)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取探险剩余时间
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public TimeSpan GetRemainTm(int territoryID)
    {
        uint nExploreBeginTm = GetInstance().GetExploreBeginTm(territoryID);
        if (nExploreBeginTm == 0)
        {
            return new TimeSpan();
        }

        TimeSpan elapsed;
        // Both times are built on the same 1970-01-01 base and converted to local time, so only
        // their difference matters.
        DateTime startTime = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime processBeginTime = startTime.AddSeconds(nExploreBeginTm).ToLocalTime();
        DateTime nowTime = startTime.AddSeconds(CTools.Instance().GetSeverTime()).ToLocalTime();
        elapsed = nowTime - processBeginTime;

        int nMaxTM = m_nTerritoryMaxTime;
        // Remaining time is the configured maximum minus the elapsed time; for example, 7200
        // seconds as 2:00:00 minus 30 minutes elapsed gives 1:30:00. The result goes negative once
        // the maximum has passed.
        TimeSpan maxDuration = new TimeSpan(nMaxTM/ 3600, nMaxTM % 3600 / 60, nMaxTM % 60);

        return maxDuration - elapsed;
    }
    /// <summary>
    /// 领域是否可以探险
    /// </summary>
    /// <param name="territoryID"></param>
    /// <returns></returns>
    public bool IsTerritoryCanExplore(int territoryID)
    {
        CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (element.GetError())
            return false;

        // The territory row for hero count 1 sets the required player level.
        return element.m_NeedLv <= UnitySystemConf.SystemData.m_ucLevel;
    }
    /// <summary>
    /// 现在是否可以探险
    /// </summary>
    /// <returns></returns>
    public bool IsNowCanExploreTerritory()
    {
        if (UnitySystemConf.SystemData.m_ucLevel < m_nTerritoryOpenLv)
            return false;
        // Territory IDs 1 to 4 are checked; one that can be started, or one whose exploration has
        // ended, makes the result true.
        for (int i = 1; i <5; i++)
        {
            if ((IsTerritoryCanExplore(i) && !IsTerritoryExploring(i))
                || (IsTerritoryExploring(i) && IsTerritoryOver(i)))
                return true;
        }

        return false;
    }

    /// <summary>
    /// 现在是否可以探险
    /// </summary>
    /// <returns></returns>
    public bool IsNowCanExploreTerritory(int territoryID)
    {
        if (UnitySystemConf.SystemData.m_ucLevel < m_nTerritoryOpenLv)
            return false;

        // A territory already in the cache counts as not startable, even if its time is over.
        if ((IsTerritoryCanExplore(territoryID) && !IsTerritoryExploring(territoryID)))
            return true;

        return false;
    }
    /// <summary>
    /// 获取探险的提示红点
    /// </summary>
    /// <returns></returns>
    public int GetTerritoryRewardNum()
    {
        int nEventNum = 0;
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> kDatatable = CData_TerritoryReward.GetInstance().GetAll();
        // Sums event counts across all reward-table territories for the red-dot count.
        foreach (int key in kDatatable.Keys)
        {
            int MapID = key;
            nEventNum += TerritoryData.GetInstance().HasRewardNum(MapID);
        }

        return nEventNum;
    }

    public string GetTerritoryState()
    {
        // Within IDs 1 to 5, the first territory that is running gives the searching label, and
        // one that is over with events gives the completed label. IsTerritoryOver is true for
        // uncached IDs, but HasRewardNum is 0 for them, so they yield nothing.
        for (int i = 1; i <= 5; i++)
        {
            if (IsTerritoryExploring(i) && !IsTerritoryOver(i))
            {
                return m_strTerritoryState_Searching;
            }
            else if (IsTerritoryOver(i) && HasRewardNum(i) > 0)
            {
                return m_strTerritoryState_Completed;
            }
        }

        return string.Empty;
    }

    public string GetNearingCompletionTimeStr()
    {
        double dTmp = double.MaxValue;
        string strRet = string.Empty;
        for (int i = 1; i <= 5; i++)
        {
            // Any cached territory whose time is over ends the search with an empty string.
            if (GetInstance().IsTerritoryExploring(i) && GetInstance().IsTerritoryOver(i))
                 return strRet;
            else if (GetInstance().IsTerritoryExploring(i) && !GetInstance().IsTerritoryOver(i))
            {
                uint nExploreBeginTm = GetInstance().GetExploreBeginTm(i);
                if (nExploreBeginTm == 0)
                {
                    continue;
                }

                TimeSpan remainTm = GetInstance().GetRemainTm(i);
                // Territories less than 1.5 seconds from the end are skipped; the shortest
                // remaining time above that is formatted by StaticMethod.formatTimeSpanString.
                if (remainTm.TotalSeconds < 1.5f)
                {
                    continue;
                }

                if (remainTm.TotalSeconds < dTmp)
                {
                    dTmp = remainTm.TotalSeconds;
                    strRet = StaticMethod.formatTimeSpanString(remainTm);
                }
            }
        }
        return strRet;
    }
}
