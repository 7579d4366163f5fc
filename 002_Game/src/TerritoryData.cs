/*
 * Holds the client's view of territory exploration in a lazily created singleton. It caches
 * per-territory server info from the territory info reply and keeps a per-territory event counter.
 * Query methods combine cached begin times, a configured maximum duration and server time to give
 * remaining time, next-reward countdowns and status text. They also merge event and end rewards
 * into item-to-count dictionaries. ReqForTerritoryInfo sends the request and sets reqFlag, which
 * holds back event detection until SetTerritoryInfo stores the reply and, unless suppressed, opens
 * the territory frame.
 */
using System;
using System.Collections.Generic;

public class TerritoryData
{
    /// <summary>
    /// True from sending a request until SetTerritoryInfo handles the reply.
    /// </summary>
    bool reqFlag = false;            //请求标记
    /// <summary>
    /// Stored in seconds after the constructor converts it from configured minutes.
    /// </summary>
    public int m_nTerritoryMaxTime;    //领土最大时间
    /// <summary>
    /// realtimeSinceStartup of the last accepted request; SetTerritoryInfo puts it back to zero.
    /// </summary>
    float m_fLastReqTime = 0.0f;
    private static TerritoryData m_Instance;
    private Dictionary<int, TerritoryInfo> m_dicTerritory = new Dictionary<int, TerritoryInfo>();
    private Dictionary<int, bool> m_dicTerritoryBegin = new Dictionary<int, bool>();
    /// <summary>
    /// Per-territory counter: a territory needs an entry here before events are reported, each
    /// detected event adds one, and more than 100 stops reporting.
    /// </summary>
    private Dictionary<int, int> m_dicReqForEventInfo = new Dictionary<int, int>();
    private string m_strFinishTip = string.Empty;
    public int m_nTerritoryOpenLv = 1;            //领土开放等级
    private string m_strTerritoryState_Searching = string.Empty;
    private string m_strTerritoryState_Completed = string.Empty;
    /// <summary>
    /// Decides whether the next reply opens the territory frame.
    /// </summary>
    public bool openTerritory = true;

    public TerritoryData()
    {
        CData_ParameterConfig_Element parameterInfo = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryMaxTime");
        if (parameterInfo.GetError() == false)
        {
            // A failed parse leaves the out value at 0, so the maximum time becomes 0; "30" gives
            // 30 * 60 = 1800 seconds.
            if (int.TryParse(parameterInfo.m_Value, out m_nTerritoryMaxTime) == true)
            {
                m_nTerritoryMaxTime *= 60;
            }
        }

        CData_AttributeName_Element nameData = DataHelper.GetValue_ByIndex_AttributeName("AchievementLvUp2");
        m_strFinishTip = nameData.m_Name;
        m_strTerritoryState_Searching = DataHelper.GetValue_ByIndex_AttributeName("TerritoryText15").m_Name;
        m_strTerritoryState_Completed = DataHelper.GetValue_ByIndex_AttributeName("TerritoryText17").m_Name;
    }

    public static TerritoryData GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new TerritoryData();
        }
        
        return m_Instance;
    }

    public void SetReqTerritoryInfoFlag(bool state)
    {
        reqFlag = state;
    }

    //获取数据中领土数据个数
    public int GetTerritoryCount()
    {
        // The outer dictionary's key count is the number of configured territories, so an empty
        // table gives 0 either way.
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> dicDatas = CData_TerritoryReward.GetInstance().GetAll();

        if (dicDatas.Count == 0)
        {
            return 0;
        }
        return dicDatas.Count;
    }

    //获取领土Info
    public TerritoryInfo GetTerritoryInfo(int territoryID)
    {
        if (m_dicTerritory.ContainsKey(territoryID))
        {
            return m_dicTerritory[territoryID];
        }
        return null;
    }

    //是否领土事件触发(准备领取)
    public bool IsTerritoryEventOccured(int territoryID)
    {
        //收到探险信息之前，不算事件触发
        if (reqFlag)
        {
            return false;
        }

        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
        {
            return false;
        }

        if (m_dicReqForEventInfo.ContainsKey(territoryID) == false)
        {
            return false;
        }

        // True only when exactly one second remains in the current cycle; e.g. gap 300, begin
        // 1000, server 1299: 300 - 299 % 300 = 1.
        bool isOccured = (GetNextgetRewardTimeValue(territoryID) == 1);
        if (isOccured)
        {
            m_dicReqForEventInfo[territoryID]++;
        }

        // A territory stops reporting events once its counter passes 100, until SetTerritoryState
        // or SetTerritoryInfo resets it to a count of zero or less.
        if (m_dicReqForEventInfo[territoryID] > 100)
        {
            return false;
        }

        return isOccured;
    }

    //获取可领取奖励数
    public int HasRewardNum(int territoryID)
    {
        string rewardDate = string.Empty;
        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
        {
            return 0;
        }

        // Counts cached events, so a territory missing from the cache has none.
        return info.m_vecEvent.Count;
    }

    //下次领取奖励时间
    public string GetNextgetRewardTime(int territoryID)
    {
        string rewardTime = string.Empty;

        uint gap = GetNextgetRewardTimeValue(territoryID);
        DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
        // Shows only minutes and seconds: a gap of 75 gives "01:15", and 3700 gives "01:40"
        // because the hour is dropped.
        rewardTime = dt.AddSeconds(Convert.ToDouble(gap)).ToString("mm:ss");

        return rewardTime;
    }

    //下次领取奖励时间
    public uint GetNextgetRewardTimeValue(int territoryID)
    {
        uint nextRewardTime = 0;

        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
        {
            return nextRewardTime;
        }

        uint gap = (uint)info.m_nGap;
        uint beginTime = m_dicTerritory[territoryID].m_uiBeginTime;
        uint cur = CTools.Instance().GetSeverTime();
        // The result always lies between 1 and gap; e.g. gap 300, begin 1000, server 1420: elapsed
        // 420, 420 % 300 = 120, so 180 seconds remain.
        uint nowgap = gap - (cur - beginTime) % gap;
        nextRewardTime = nowgap;

        return nextRewardTime;
    }

    //获取领土描述
    public string GetDescriptionByID(int territoryID)
    {
        CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (element.GetError())
        {
            return string.Empty;
        }

        return element.m_TerritoryDec;
    }

    //获取可以探索领土的英雄ID列表(默认对已经探索返回的英雄去重)
    public List<Int32> GetCanExploreHeroList()
    {
        List<Int32> exploreHeroList = new List<Int32>();
        List<Int32> ownedHeros = new List<int>();
        List<UInt32> beginedHeros = new List<uint>();

        // Every hero listed in any cached territory counts as already sent, so it is left out of
        // the result.
        foreach (KeyValuePair<Int32, TerritoryInfo> pair in m_dicTerritory)
        {
            beginedHeros.AddRange(pair.Value.m_vecHeroID);
        }

        foreach (KeyValuePair<Int32, UnitySystemConf.SystemData.HeroKeyInfo> pair in UnitySystemConf.SystemData.m_heroInfos)
        {
            ownedHeros.Add(pair.Key);
        }

        foreach (int item in ownedHeros)
        {
            if (!beginedHeros.Contains((uint)item))
            {
                exploreHeroList.Add(item);
            }
        }

        return exploreHeroList;
    }

    //获取事件描述
    public string GetEventDescription(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
        {
            return string.Empty;
        }

        string eventDes = string.Empty;
        List<TerritoryEvent> info = m_dicTerritory[territoryID].m_vecEvent;
        int i = 0;

        foreach (TerritoryEvent varEvent in info)
        {
            CData_TerritoryEvent_Element eventDate = CData_TerritoryEvent.GetInstance().GetValue_ByEventID(varEvent.m_ucID);
            // An event is skipped when the event, hero or item lookup fails, and only events that
            // are kept advance the No. counter.
            if (eventDate.GetError())
            {
                continue;
            }

            CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID((int)varEvent.m_uiHeroID);
            if (heroData.GetError())
            {
                continue;
            }

            CData_Item_Element itemData = CData_Item.GetInstance().GetValue_ByItemID((int)varEvent.m_uiItemID);
            if (itemData.GetError())
            {
                continue;
            }

            string heroName = CTools.Instance().GetStrTextTrim(heroData.m_Name);
            // The event text takes the hero name as {0}, the item name as {1} and the count as
            // {2}; lines come out as "No.1 ...\nNo.2 ...\n".
            string des = string.Format(eventDate.m_EventDis, heroName, itemData.m_ItemName, varEvent.m_uiItemCount);

            eventDes += "No." + (i + 1) + " ";
            eventDes += des;
            eventDes += '\n';

            i++;
        }

        return eventDes;
    }

    //获取领土名字
    public string GetTerritoryName(int territoryID)
    {
        CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (element.GetError())
        {
            return string.Empty;
        }

        return element.m_Name;
    }
    
    //获取事件发生的时间
    public string GetEventOccurTm(int territoryID, int eventID)
    {
        string tmStr = string.Empty;

        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
        {
            return tmStr;
        }

        Int32 vipLv = UnitySystemConf.SystemData.m_ucVipLv;
        CData_Vip_Element vipElement = CData_Vip.GetInstance().GetValue_ByVipLv(vipLv);
        if (vipElement.GetError())
        {
            return tmStr;
        }

        int interval = vipElement.m_TerritorySpace;
        uint beginTM = m_dicTerritory[territoryID].m_uiBeginTime;
        // eventID is zero-based: begin 1000, interval 600 and eventID 0 give 1600, and eventID 1
        // gives 2200.
        uint occurTM = (uint)(beginTM + interval * (eventID + 1));

        // Builds the Unix epoch; seconds added to it are then turned into local clock time.
        DateTime dtstart = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime convertedDate = dtstart.AddSeconds((double)occurTM).ToLocalTime();

        string template = "[{0}:{1}:{2}]";
        // Components are not zero-padded, so 9:05:03 prints as [9:5:3].
        tmStr = string.Format(template, convertedDate.Hour, convertedDate.Minute, convertedDate.Second);
        return tmStr;
    }

    //获取领土探索英雄列表
    public List<uint> GetExploreHeroList(int territoryID)
    {
        List<uint> heroID = new List<uint>();
        if (m_dicTerritory.ContainsKey(territoryID))
        {
            // Returns the cached list itself, so changes made by the caller also change the cache;
            // an unknown territory gets a new empty list.
            heroID = m_dicTerritory[territoryID].m_vecHeroID;
        }
        
        return heroID;
    }

    //清除领土探索英雄列表数据
    public void ClearExploreHeroList(int territoryID)
    {
        if (m_dicTerritory.ContainsKey(territoryID))
        {
            // Clears the cached list in place, which makes those heroes show up again in
            // GetCanExploreHeroList.
            m_dicTerritory[territoryID].m_vecHeroID.Clear();
        }
    }

    //获取事件发生的领土奖励(同种奖励合并)
    public Dictionary<uint, uint> GetEventReward(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
        {
            return null;
        }

        Dictionary<uint, uint> rewardDict = new Dictionary<uint, uint>();
        List<TerritoryEvent> varEvent = m_dicTerritory[territoryID].m_vecEvent;

        foreach (TerritoryEvent var in varEvent)
        {
            if (rewardDict.ContainsKey(var.m_uiItemID))
            {
               // Counts for the same item are summed: events giving item 5 twice, with 2 and 3,
               // produce {5: 5}.
               uint a = rewardDict[var.m_uiItemID] += var.m_uiItemCount;
               rewardDict[var.m_uiItemID] = a;
            }
            else
            {
                rewardDict.Add(var.m_uiItemID, var.m_uiItemCount);
            }
        }

        return rewardDict;
    }

    //获得领土所有事件发生的领土奖励+探索结束的领土奖励
    public Dictionary<uint, uint> GetAllReward(int territoryID)
    {
        Dictionary<uint, uint> rewardDict = new Dictionary<uint, uint>();
        Dictionary<uint, uint> rewardDict2 = new Dictionary<uint, uint>();

        // Both helpers return null for a territory that is not cached, so the method then returns
        // null as well.
        rewardDict = GetEventReward(territoryID);
        rewardDict2 = GetExploreEndReward(territoryID);

        if (rewardDict2 != null)
        {
            foreach (KeyValuePair<uint, uint> reward2 in rewardDict2)
            {
                // An item already present from events has the explore-end amount for the same
                // item added to its event count.
                if (!rewardDict.ContainsKey(reward2.Key))
                {
                    rewardDict.Add(reward2.Key, reward2.Value);
                }
                else
                {
                    rewardDict[reward2.Key] += reward2.Value;
                }
            }
        }

        return rewardDict;
    }

    //获得领土探索完成后的领土奖励(同种奖励不合并)
    public Dictionary<uint, uint> GetExploreEndReward(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
        {
            return null;
        }

        Dictionary<uint, uint> rewardDict = new Dictionary<uint, uint>();
        List<AwardItemInfo> rewardList = m_dicTerritory[territoryID].m_vecReward;

        if (rewardList != null)
        {
            foreach (AwardItemInfo reward in rewardList)
            {
                // A repeated item ID adds its amount to the earlier entry, so duplicates end up
                // summed.
                if (rewardDict.ContainsKey(reward.uiItemID))
                {
                    uint a = rewardDict[reward.uiItemID] += reward.uiItemNum;
                    rewardDict[reward.uiItemID] = a;
                }
                else
                {
                    rewardDict.Add(reward.uiItemID, reward.uiItemNum);
                }
            }
        }

        return rewardDict;
    }
   
    //探索开始时间
    public uint GetExploreBeginTm(int terrritoryID)
    {
  		if (!m_dicTerritory.ContainsKey(terrritoryID))
        {
            return 0;
        }

        return m_dicTerritory[terrritoryID].m_uiBeginTime;
    }

    //设置领土开始探索的标记
    public void SetTerritoryState(int territoryID, bool state)
    {
        if (!m_dicTerritoryBegin.ContainsKey(territoryID))
        {
            m_dicTerritoryBegin.Add(territoryID, state);
        }

        // Setting the counter to zero both creates the entry that IsTerritoryEventOccured needs
        // and lets the next SetTerritoryInfo refill it from the reply's event count.
        m_dicTerritoryBegin[territoryID] = state;

        if (!m_dicReqForEventInfo.ContainsKey(territoryID))
        {
            m_dicReqForEventInfo.Add(territoryID, 0);
        }

        m_dicReqForEventInfo[territoryID] = 0;
    }
    
    //是否有探索数据
    public bool IsHasTerritoryData()
    {
        return m_dicTerritory != null && m_dicTerritory.Count > 0;
    }

    //设置领土信息
    public void SetTerritoryInfo(CCSMsgResponseGetTerritoryInfo ru)
    {
        List<TerritoryInfo> vecTerritory = ru.m_vecTerritory;

        reqFlag = false;
        m_fLastReqTime = 0.0f;
        // The cache is rebuilt from this reply, but counters for territories missing from it are
        // kept.
        m_dicTerritory.Clear();

        foreach (TerritoryInfo info in vecTerritory)
        {   
            // If the reply repeats a territory ID, the first entry wins.
            if (!m_dicTerritory.ContainsKey(info.m_ucID))
            {
                m_dicTerritory.Add(info.m_ucID, info);
            }

			if (!m_dicReqForEventInfo.ContainsKey(info.m_ucID))
            {
                m_dicReqForEventInfo.Add(info.m_ucID, info.m_vecEvent.Count);
            }
            else
            {
                // A counter that already holds a nonzero value is kept, so event counts from
                // earlier replies carry over.
                if (m_dicReqForEventInfo[info.m_ucID] == 0)
                {
                    m_dicReqForEventInfo[info.m_ucID] = info.m_vecEvent.Count;
                }
            }

        }

        // ReqAndNotOpenTerritory sets this flag to false, so a reply to that request updates the
        // data without opening the frame.
        if (openTerritory == false)
        {
            return;
        }

        if (Mgr.UI.Actived(FrameID.FRAME_TERRITORY) == false)
        {
            Mgr.UI.Active(FrameID.FRAME_TERRITORY, null, true, eUIPrioType.Prio_Default);
        }
    }

    //领取后服务器不会再发送了，客户端自动删除
    public void SetTerritoryReward(byte ucID)
    {
        if (m_dicReqForEventInfo.ContainsKey(ucID))
        {
            // Without a counter entry, IsTerritoryEventOccured returns false for this territory
            // until SetTerritoryState or SetTerritoryInfo adds one again.
            m_dicReqForEventInfo.Remove(ucID);
        }
    }

    //请求探险领土数据，但不打开界面详细的
    public void ReqAndNotOpenTerritory()
    {
        ReqForTerritoryInfo();
        // This must come after ReqForTerritoryInfo, which sets openTerritory to true; if the
        // request is throttled, the flag still ends up false.
        openTerritory = false;
    }

    //给服务器发领土数据信息
    public void SendForTerritoryInfoMsg()
    {
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> territoryDates = CData_TerritoryReward.GetInstance().GetAll();
        // Checks configured territories and sends at most one silent request, for the first one
        // that is running, has an event pending and is not over.
        foreach (Int32 lvl in territoryDates.Keys)
        {
            int territroyID = lvl;
            uint beginTime = GetInstance().GetExploreBeginTm(territroyID);
            if (beginTime == 0)
            {
                // Skips only this territory when it has no begin time.
                continue;
            }

            if (GetInstance().GetRemainTm(territroyID).TotalSeconds > 0)
            {
                if (GetInstance().IsTerritoryEventOccured(territroyID))
                {
                    if (!GetInstance().IsTerritoryOver(territroyID))
                    {
                        GetInstance().ReqAndNotOpenTerritory();
                        break;
                    }
                }
            }
        }
    }

    //发送请求
    public void ReqForTerritoryInfo()
    {
        // Since m_fLastReqTime starts at zero and a reply resets it to zero, the two-second window
        // is measured from startup until the first request and again after each reply.
        if (UnityEngine.Time.realtimeSinceStartup - m_fLastReqTime < 2f)//2s内忽略重复请求，移除快速点击出现两次请求的情况
        {
            return;
        }
        m_fLastReqTime = UnityEngine.Time.realtimeSinceStartup;
        openTerritory = true;
        reqFlag = true;
        CSMsgRequestGetTerritoryInfo info = new CSMsgRequestGetTerritoryInfo();
        object[] param = { info };
        AppInvoker.CallServer(1210, param);
    }

    //领土是否已经探索中
    public bool IsTerritoryExploring(int territoryID)
    {
        if (m_dicTerritory.Count == 0)
        {
            return false;
        }

        if (!m_dicTerritory.ContainsKey(territoryID))
        {
            return false;
        }

        // A territory counts as exploring when the last reply included it.
        return true;
    }

    //领土是否已经探索完成
    public bool IsTerritoryOver(int territoryID)
    {
        TimeSpan ts = GetRemainTm(territoryID);
        // Days are not checked, only hours, minutes and seconds: 30 s remaining gives false, and
        // -5 s gives true; a territory that is not cached gives a zero span and so counts as over.
        if (0 >= ts.Hours && 0 >= ts.Minutes && 0 >= ts.Seconds)
        {
            return true;
        }
        return false;
    }

    //领土探索剩余时间
    public TimeSpan GetRemainTm(int territoryID)
    {
        uint uiBeginTM = GetInstance().GetExploreBeginTm(territoryID);
        if (uiBeginTM == 0)
        {
            // No begin time gives a zero span, which IsTerritoryOver treats as finished.
            return new TimeSpan();
        }

        TimeSpan ts;
        int maxTime = m_nTerritoryMaxTime;
        DateTime dtstart = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime convertedDate = dtstart.AddSeconds((double)uiBeginTM).ToLocalTime();
        DateTime convertedNowDate = dtstart.AddSeconds((double)CTools.Instance().GetSeverTime()).ToLocalTime();
        ts = convertedNowDate - convertedDate;

        // The maximum seconds become a TimeSpan, e.g. 1800 becomes 0 h 30 m 0 s; the result turns
        // negative once the time since begin goes past it.
        TimeSpan ts2 = new TimeSpan(maxTime / 3600, (maxTime % 3600) / 60, maxTime % 60);
        TimeSpan ret = ts2 - ts;
        return ret;
    }

    //领土是否开始探险
    public bool IsTerritoryCanExplore(int territoryID)
    {
        CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (element.GetError())
        {
            return false;
        }

        // The level requirement is read from the row for hero count 1.
        return (element.m_NeedLv <= UnitySystemConf.SystemData.m_ucLevel);
    }

    //当前试验是否可以领土探险
    public bool IsNowCanExploreTerritory()
    {
        if (UnitySystemConf.SystemData.m_ucLevel < m_nTerritoryOpenLv)
        {
            return false;
        }

        // Only territories 1 to 4 are checked here; the loop stops at the first one that is free
        // to start or already finished.
        for (int i = 1; i < 5; i++)
        {
            if ((IsTerritoryCanExplore(i) && !IsTerritoryExploring(i)) ||
                (IsTerritoryExploring(i) && IsTerritoryOver(i)))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsNowCanExploreTerritory(int territoryID)
    {
        if (UnitySystemConf.SystemData.m_ucLevel < m_nTerritoryOpenLv)
        {
            return false;
        }

        if (IsTerritoryCanExplore(territoryID) && !IsTerritoryExploring(territoryID))
        {
            return true;
        }
        return false;
    }

    //当期可以领取的奖励总数
    public int GetTerritoryRewardNum()
    {
        int num = 0;
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> territoryDates = CData_TerritoryReward.GetInstance().GetAll();
        foreach (Int32 lvl in territoryDates.Keys)
        {
            int territroyID = lvl;
            num += GetInstance().HasRewardNum(territroyID);
        }

        return num;
    }

    //获取领土状态
    public string GetTerritoryState()
    {
        // Territories 1 to 5 are checked in order and the first match decides the result, so
        // territory 1 finished with rewards returns the completed text even while territory 2 is
        // still exploring.
        for (int i = 1; i <= 5; ++i)
        {
            if (IsTerritoryExploring(i) && !IsTerritoryOver(i))
            {
                //正在探险
                return m_strTerritoryState_Searching;
            }
            else if (IsTerritoryOver(i))
            {
                if (HasRewardNum(i) > 0)
                {
                    //已完成探险
                    return m_strTerritoryState_Completed;
                }
            }
        }

        return string.Empty;
    }

    //获取临近完成时间
    public string GetNearingCompletionTimeStr()
    {
        Double finishTime = Double.MaxValue;
        string finishTimeStr = string.Empty;
        for (int i = 1; i <= 5; ++i)
        {
            //已经有完成的，返回空
            if (TerritoryData.GetInstance().IsTerritoryExploring(i) && TerritoryData.GetInstance().IsTerritoryOver(i))
            {
                return finishTimeStr;
            }

            //没有探险，跳过
            if (!TerritoryData.GetInstance().IsTerritoryExploring(i))
            {
                continue;
            }

            //已经完成，跳过
            if (TerritoryData.GetInstance().IsTerritoryOver(i))
            {
                continue;
            }

            uint beginTime = TerritoryData.GetInstance().GetExploreBeginTm(i);
            if (beginTime == 0)
            {
                continue;
            }

            TimeSpan ts = TerritoryData.GetInstance().GetRemainTm(i);
            //帧数原因，可能会出现那么一点点剩余时间
            if (ts.TotalSeconds < 1.5)
            {
                continue;
            }

            if (ts.TotalSeconds < finishTime)
            {
                finishTime = ts.TotalSeconds;
                finishTimeStr = StaticMethod.formatTimeSpanString(ts);
            }
        }

        return finishTimeStr;
    }
}
