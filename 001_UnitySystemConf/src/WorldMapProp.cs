/*
 * Client-side model of the campaign world map, built on the stage config singletons
 * CData_EctypeCfg and CData_EctypeStoryCfg. InitMapData indexes every difficulty-1 stage by
 * ability, chapter, flag group and stage ID into m_MapData. PassCount, GetPassID, GetShowPass,
 * GetShowFlagPassByFlagId and the flag star methods read that index without checking keys, so Init
 * must run first. The selection state (pass, map, grid, pass type) picks which map the schedule
 * and count members read. Progress checks compare against the current map and index in
 * UnitySystemConf.SystemData. Per-chapter server responses in m_worldMapData supply star, enter,
 * buy and award data, and the setters write into those stored arrays and fields in place.
 */
using System;
using System.Collections.Generic;


internal class WorldMapProp
{

    public class EnterPassCount
    {
        public Dictionary<int, int> m_countDic = new Dictionary<int, int>();         //key:地图ID，value：通过次数
    }

    /// <summary>
    /// Starts at -1 until SetPassID runs. Config, PassIndex, Achieve and Difficulty look this ID up
    /// again on every read.
    /// </summary>
    public int m_passID = -1;
    private int m_gridID = 0;
    public int PassID
    {
        get
        {
            return m_passID;
        }
    }
    public int GridID
    {
        get
        {
            return m_gridID;
        }
    }
    /// <summary>
    /// Starts at 1. Together with PassType2Num it chooses the m_MapData entry that PassCount,
    /// GetPassID and the schedule methods read.
    /// </summary>
    private int m_mapID = 1;
    public int MapID
    {
        get
        {
            return m_mapID;
        }
    }
    public int PassIndex
    {
        get
        {
            return Config.m_index;
        }
    }
    /// <summary>
    /// Yields 1 only when the story config of the current pass has m_EctypeAbility 3, and 0 for any
    /// other value.
    /// </summary>
    public int Achieve
    {
        get
        {
            if (CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_passID).m_EctypeAbility != 3)
            {
                return 0;
            }
            return 1;
        }
    }
    /// <summary>
    /// Not cached: each read is a fresh table lookup, so a change to m_passID shows up right away
    /// in every derived property.
    /// </summary>
    public CData_EctypeCfg_Element Config
    {
        get
        {
            return GetConfig(m_passID);
        }
    }
    public Dictionary<int, List<CData_EctypeCfg_Element>> m_dictChapterIDList = new Dictionary<int, List<CData_EctypeCfg_Element>>();                                  //key: ChapterID
    public Dictionary<int, List<CData_EctypeCfg_Element>> m_dictEctypeAbilityList = new Dictionary<int, List<CData_EctypeCfg_Element>>();                               //key: EctypeAbility
    /// <summary>
    /// Filled only by InitMapData. Lookups through the Dictionary indexer on a missing key throw
    /// KeyNotFoundException, which is why some readers check ContainsKey level by level first.
    /// </summary>
    public Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>>> m_MapData = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>>>();  //key1: EctypeAbility(普通，精英,  成就)，key2:ChapterID(地图TypeID)， key3：EctypeGID（通关标记ID），key4：EctypeID
    public Dictionary<int, CData_EctypeCfg_Element> GetFlagDictById(int passId)
    {
        // Resolves the pass's ability, chapter and flag group from its story config, then returns
        // the shared inner dictionary, not a copy. It logs a warning and returns null when the
        // story row reports an error or any level of m_MapData is absent.
        CData_EctypeStoryCfg_Element storyConfig = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (storyConfig.GetError())
        {
            ILog.WarnFormat("EctypeCfg.csv error,{0} pass miss", passId);
            return null;
        }

        if (!m_MapData.ContainsKey(storyConfig.m_EctypeAbility) || !m_MapData[storyConfig.m_EctypeAbility].ContainsKey(storyConfig.m_ChapterID) || !m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID].ContainsKey(storyConfig.m_EctypeGID))
        {
            ILog.WarnFormat("passId={0}, pass miss", passId);
            return null;
        }
        return m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID][storyConfig.m_EctypeGID];
    }


    public List<CData_EctypeCfg_Element> GetDictChaperIDListByID(int nChaperID)
    {
        // Builds the chapter cache lazily on the first call from every story row, with no
        // difficulty filter, unlike m_MapData. If the story table is empty, the build is retried
        // on each call.
        if (m_dictChapterIDList.Count == 0)
        {
            Dictionary<int,CData_EctypeStoryCfg_Element> dictConfig = CData_EctypeStoryCfg.GetInstance().GetAll();
            foreach (var item in dictConfig.Values)
            {
                if (!m_dictChapterIDList.ContainsKey(item.m_ChapterID))
                {
                    m_dictChapterIDList[item.m_ChapterID] = new List<CData_EctypeCfg_Element>();
                }
                CData_EctypeCfg_Element itemElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(item.m_EctypeID);
                m_dictChapterIDList[item.m_ChapterID].Add(itemElement);
            }
        }

        // A known chapter returns the cached list itself, so callers that modify it change the
        // cache. An unknown chapter gets a new empty list.
        if (m_dictChapterIDList.ContainsKey(nChaperID))
        {
            return m_dictChapterIDList[nChaperID];
        }
        return new List<CData_EctypeCfg_Element>();

    }
    private PassTypeEnmu m_passType = PassTypeEnmu.General;
    public void SetSceneID(int SceneID)
    {
        // Only used by GetSceneID, and only when SystemGlobal.isMorePVP() is true.
        m_RandomSceneID = SceneID;
    }
    public int GetSceneID()
    {
        // Normally the scene comes from the Config of Mgr.Prop.WorldMap. In the isMorePVP case,
        // the ID stored by SetSceneID replaces it.
        int nSceneId = Mgr.Prop.WorldMap.Config.m_SceneID;
        if (SystemGlobal.isMorePVP())
        {
            nSceneId = m_RandomSceneID;
        }

        return nSceneId;
    }

    public string GetSceneName(int SceneID)
    {
        // Returns an empty string when the scene row reports an error.
        string SceneName = string.Empty;
        CData_EctypeScene_Element scene_Element = CData_EctypeScene.GetInstance().GetValue_ByID(SceneID);
        if (!scene_Element.GetError())
        {
            SceneName = scene_Element.m_SceneName;
        }

        return SceneName;
    }
    public int m_RandomSceneID = 0;

    public int MustSelHeroID { get; set; }

    public byte IsMustSelCountOk(int[] heros)
    {
        // Only nullness is checked: a null array gives 1, and any array, even an empty one, gives
        // 0.
        if (heros == null)
            return 1;
        return 0;
    }

    public MapSource BeEnterMap = MapSource.none;
    public void InitMapData()
    {
        // Runs only while m_MapData is empty, so later calls keep the first build even if the
        // tables change.
        if (m_MapData.Count == 0)
        {
            Dictionary<int, CData_EctypeCfg_Element> dictEctypeCfg = CData_EctypeCfg.GetInstance().GetAll();
            foreach (var item in dictEctypeCfg.Values)
            {
                // Only difficulty-1 rows enter the index. Stages of any other difficulty are
                // invisible to every method that reads m_MapData.
                if (item.m_EctypeDifficulty != 1)
                {
                    continue;
                }
                CData_EctypeStoryCfg_Element storyConfig = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.m_EctypeID);
                // Rows without a valid story row are skipped, because the story row supplies all
                // three outer keys.
                if (storyConfig.GetError())
                {
                    continue;
                }

                // Each nesting level is created on first use, so the following lookups through the
                // indexer cannot miss.
                if (!m_MapData.ContainsKey(storyConfig.m_EctypeAbility))
                    m_MapData.Add(storyConfig.m_EctypeAbility, new Dictionary<int, Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>>());

                if (!m_MapData[storyConfig.m_EctypeAbility].ContainsKey(storyConfig.m_ChapterID))
                    m_MapData[storyConfig.m_EctypeAbility].Add(storyConfig.m_ChapterID, new Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>>());

                if (!m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID].ContainsKey(storyConfig.m_EctypeGID))
                    m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID].Add(storyConfig.m_EctypeGID, new Dictionary<int, CData_EctypeCfg_Element>());


                if (!m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID][storyConfig.m_EctypeGID].ContainsKey(item.m_EctypeID))
                    m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID][storyConfig.m_EctypeGID].Add(item.m_EctypeID, item);


                m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID][storyConfig.m_EctypeGID][item.m_EctypeID] = item;

            }
        }



    }

    public void Init()
    {
        // Must run before any method that indexes m_MapData directly.
        InitMapData();
    }



    public void SetPassID(int passID)
    {
        m_passID = passID;
    }

    public void SetGridID(int gridID)
    {
        m_gridID = gridID;
    }

    public int GetGridID()
    {
        return m_gridID;
    }

    public void SetMapID(int mapID)
    {
        m_mapID = mapID;
    }

    public CData_EctypeCfg_Element GetConfig(int nEctypeID)
    {
        return CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
    }

    //取当前进度和最大进度最小的一个
    public int GetPassSchedule()
    {
        // When the selected map is the player's current map for this pass type, it returns the
        // current stage index; otherwise it returns PassCount. For example, with current ordinary
        // map 3 at index 5, General type and MapID 3 give 5, while MapID 2 gives the pass count of
        // map 2. Pass types other than General and Elite always return PassCount.
        if (m_passType == PassTypeEnmu.General)
        {
            if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == MapID)
                return UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
        }
        else if (m_passType == PassTypeEnmu.Elite)
        {
            if (UnitySystemConf.SystemData.m_ucNowEliteMapID == MapID)
                return UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex;
        }
        return PassCount;
    }

    public int GetNextPassSchedule()
    {
        // Same as GetPassSchedule, but on the current map it adds one, pointing at the next stage.
        // Off the current map it still returns PassCount unchanged.
        if (m_passType == PassTypeEnmu.General)
        {
            if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == MapID)
                return UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        }
        else if (m_passType == PassTypeEnmu.Elite)
        {
            if (UnitySystemConf.SystemData.m_ucNowEliteMapID == MapID)
                return UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }
        return PassCount;
    }

    public void AddOrUpdatePassSchedule(int count)
    {
        // Stores the star count for the current PassID, in place, into the stored server data.
        SetEctypeStarCount(PassID, count);
    }
    public int PassCount
    {
        get
        {
            // Sums the stages of every flag group on the selected map. It throws if Init has not
            // indexed that type and map.
            int count = 0;
            foreach (var item in m_MapData[PassType2Num][m_mapID])
            {
                count += item.Value.Count;
            }

            return count;
        }
    }

    public int GetPassID(int passIndex)
    {
        // Returns the first stage, in dictionary enumeration order, whose m_index equals
        // passIndex, or -1 when none matches.
        foreach (var item in m_MapData[PassType2Num][m_mapID].Values)
        {
            foreach (var sub in item.Values)
            {
                if (sub.m_index == passIndex)
                {
                    return sub.m_EctypeID;
                }
            }
        }
        return -1;
    }

    //取大地图上显示的关卡
    public CData_EctypeCfg_Element GetShowPass(int mapId, int mapType)
    {
        // Picks the stage to show on the big map. For mapType 1 it uses ordinary progress and key
        // 1; for any other value it uses the EctypeType.Elite key and elite progress. The target
        // index is the current index plus one.
        CData_EctypeCfg_Element cfginfo = new CData_EctypeCfg_Element();
        Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> ectypeData;
        int NowMapID = 0;
        int NowEctypeIndex = 0;
        if (mapType == 1)
        {
            ectypeData = m_MapData[mapType][mapId];
            NowMapID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
            NowEctypeIndex = (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1);
        }
        else
        {
            ectypeData = m_MapData[(int)EctypeType.Elite][mapId];
            NowMapID = UnitySystemConf.SystemData.m_ucNowEliteMapID;
            NowEctypeIndex = (UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1);
        }

        // On the current map it looks for the stage at the target index. For example, at ordinary
        // map 2 index 4, it looks for m_index 5 on map 2.
        if (mapId == NowMapID)
        {
            CData_EctypeCfg_Element lastCfgInfo = new CData_EctypeCfg_Element();
            foreach (var item in ectypeData)
            {
                foreach (var sub in item.Value)
                {
                    lastCfgInfo = sub.Value;
                    if (NowEctypeIndex == sub.Value.m_index)
                    {
                        cfginfo = sub.Value;
                        // This break leaves only the inner loop, so later flag groups are still
                        // enumerated, but cfginfo changes only on another match.
                        break;
                    }
                }
            }
            // If no match was assigned, it falls back to the last stage enumerated, for example
            // when the whole map is already cleared.
            if (cfginfo.GetError())
            {
                cfginfo = lastCfgInfo;
            }
        }
        else if (mapId < NowMapID)
        {
            // Maps before the current one show their last enumerated stage.
            foreach (var item in ectypeData)
            {
                foreach (var sub in item.Value)
                {
                    cfginfo = sub.Value;
                }
            }
        }
        else
        {
            // Maps after the current one show the first stage of the first flag group; both breaks
            // stop after one element.
            foreach (var item in ectypeData)
            {
                foreach (var sub in item.Value)
                {
                    cfginfo = sub.Value;
                    break;
                }
                break;
            }
        }
        return cfginfo;
    }

    //根据flag标记取关卡
    public CData_EctypeCfg_Element GetShowFlagPass(int passId)
    {
        // Picks the stage to show inside the pass's own flag group. It returns a new empty element
        // when the story row errors or the group is missing from m_MapData.
        CData_EctypeStoryCfg_Element storyConfig = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeCfg_Element cfginfo = new CData_EctypeCfg_Element();
        if (storyConfig.GetError())
        {
            return cfginfo;
        }

        if (!m_MapData.ContainsKey(storyConfig.m_EctypeAbility) || !m_MapData[storyConfig.m_EctypeAbility].ContainsKey(storyConfig.m_ChapterID) || !m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID].ContainsKey(storyConfig.m_EctypeGID))
        {
            return cfginfo;
        }

        Dictionary<int, CData_EctypeCfg_Element> flagData = m_MapData[storyConfig.m_EctypeAbility][storyConfig.m_ChapterID][storyConfig.m_EctypeGID];

        int NowDefaultMap = storyConfig.m_ChapterID;
        int nowEctypeIndex = 0;
        int nowEctypeSchedule = 0;
        // Ability 1 uses ordinary progress and any other ability uses elite progress.
        // nowEctypeIndex holds a map ID here, compared with the chapter below.
        if (storyConfig.m_EctypeAbility == 1)
        {
            nowEctypeIndex = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
            nowEctypeSchedule = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        }
        else
        {
            nowEctypeIndex = UnitySystemConf.SystemData.m_ucNowEliteMapID;
            nowEctypeSchedule = UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }


        // In the current chapter it stops at the stage whose m_index equals the current index plus
        // one, or ends on the last one if none does. In any other chapter it always ends on the
        // last enumerated stage.
        if (NowDefaultMap == nowEctypeIndex)
        {
            foreach (var item in flagData)
            {
                cfginfo = item.Value;
                if (nowEctypeSchedule == item.Value.m_index)
                {
                    break;
                }
            }

        }
        else
        {
            foreach (var item in flagData)
            {
                cfginfo = item.Value;
            }
        }


        return cfginfo;
    }

    //根据flagId取关卡
    public CData_EctypeStoryCfg_Element GetShowFlagPassByFlagId(int passType, int mapId, int flagId)
    {
        CData_EctypeStoryCfg_Element storyInfo = new CData_EctypeStoryCfg_Element();
        // Indexes m_MapData directly, so an unknown type, map or flag throws.
        Dictionary<int, CData_EctypeCfg_Element> flagData = m_MapData[passType][mapId][flagId];
        int NowDefaultMap = 0;
        int nowEctypeSchedule = 0;
        if (passType == 1)
        {
            NowDefaultMap = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
            nowEctypeSchedule = UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
        }
        else
        {
            NowDefaultMap = UnitySystemConf.SystemData.m_ucNowEliteMapID;
            nowEctypeSchedule = UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
        }


        // Keys of the flag group are stage IDs. Each is mapped to its story row, then to its stage
        // config, to compare m_index with the next index. The last story row read is returned when
        // nothing matches.
        if (mapId == NowDefaultMap)
        {
            foreach (var item in flagData)
            {
                storyInfo = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.Key);
                CData_EctypeCfg_Element ectypeInfo = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(storyInfo.m_EctypeID);
                if (nowEctypeSchedule == ectypeInfo.m_index)
                {
                    break;
                }
            }
        }
        else
        {

            // Off the current map it returns the story row of the last key. An empty group leaves
            // key at 0, so row 0 is looked up.
            int key = 0;
            foreach (var item in flagData)
            {
                key = item.Key;

            }
            storyInfo = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(key);
        }
        return storyInfo;
    }

    //判断对应的PASS是否解锁
    public bool GetEctypeBeUnlock(int passId)
    {
        // Encodes progress as map × 1000 + index and returns true only for the single stage whose
        // chapter × 1000 + m_index equals it. For example, ordinary map 3 index 7 gives 3007,
        // which unlocks chapter 3 m_index 7 but not m_index 6. This relies on indexes staying
        // below 1000.
        bool bReturn = false;
        CData_EctypeStoryCfg_Element storyConfig = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (storyConfig.GetError())
        {
            return bReturn;

        }
        int nowSchedule = 0;
        if (storyConfig.m_EctypeAbility == 1)
        {
            nowSchedule = (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID) * 1000 + (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex);
        }
        else if (storyConfig.m_EctypeAbility == 2)
        {
            nowSchedule = (UnitySystemConf.SystemData.m_ucNowEliteMapID) * 1000 + (UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex);
        }
        else if (storyConfig.m_EctypeAbility == (int)EctypeFlagType.Achieve)  //精英成就
        {
            // Achievement stages skip the encoding and use the elite achievement bit, but only
            // once world data for that chapter has arrived.
            if (m_worldMapData.ContainsKey(storyConfig.m_ChapterID))
            {
                return GetEliteAchFinish(passId);
            }
            else
            {
                return bReturn;
            }
        }

        // Abilities other than 1, 2 and Achieve reach here with nowSchedule 0, so the result is
        // true only if the stage also encodes to 0.
        CData_EctypeCfg_Element Ectypecfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        int ectypeSchedule = (storyConfig.m_ChapterID) * 1000 + (Ectypecfg.m_index);

        return (nowSchedule) == ectypeSchedule;//当前进度=关卡进度
    }

    /// <summary>
    /// Keyed by the response's m_ucType. The star, enter, buy and award methods look this key up
    /// with a chapter or map ID.
    /// </summary>
    public Dictionary<int, CCSMsgResponseWorld> m_worldMapData = new Dictionary<int, CCSMsgResponseWorld>();

    public void SetWorldMapWrap(CCSMsgResponseWorld data)
    {
        // The initial 1 is overwritten at once. A response with an existing type replaces the
        // stored one.
        int nIndex = 1;
        nIndex = data.m_ucType;
        if (!m_worldMapData.ContainsKey(nIndex))
        {
            m_worldMapData.Add(nIndex, data);
            return;
        }
        m_worldMapData[nIndex] = data;
    }

    //获取副本中星数
    public int GetEctypeStarCount(int passId)
    {
        // Reads two bits at the stage's m_index via StaticMethod.GetTwoBit from the normal or
        // elite pass array. It gives 0 when the chapter has no data or the ability is neither
        // Normal nor Elete.
        int nStarCount = 0;
        CData_EctypeStoryCfg_Element info = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeCfg_Element infoEct = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(info.m_ChapterID))
        {
            if (info.m_EctypeAbility == (int)EctypeFlagType.Normal)
            {
                nStarCount = StaticMethod.GetTwoBit(m_worldMapData[info.m_ChapterID].m_ucNormalPass, infoEct.m_index);
            }
            else if (info.m_EctypeAbility == (int)EctypeFlagType.Elete)
            {
                nStarCount = StaticMethod.GetTwoBit(m_worldMapData[info.m_ChapterID].m_ucElitePass, infoEct.m_index);
            }
        }
        return nStarCount;
    }

    public void SetEctypeStarCount(int passId, int count)
    {
        // Same selection as GetEctypeStarCount, but it writes. The local array is the same object
        // held by the stored response, so the change stays. Nothing happens for an unloaded
        // chapter.
        CData_EctypeCfg_Element Ectypecfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element info = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(info.m_ChapterID))
        {
            if (info.m_EctypeAbility == (int)EctypeFlagType.Normal)
            {
                byte[] stcunt = m_worldMapData[info.m_ChapterID].m_ucNormalPass;
                StaticMethod.SetTwoBit(stcunt, Ectypecfg.m_index, count);
            }
            else if (info.m_EctypeAbility == (int)EctypeFlagType.Elete)
            {
                byte[] stcunt = m_worldMapData[info.m_ChapterID].m_ucElitePass;
                StaticMethod.SetTwoBit(stcunt, Ectypecfg.m_index, count);
            }
        }
    }

    public int GetFlagStarCount(int passId)
    {
        // Sums stored stars over every stage in the pass's flag group. It throws if the group is
        // not indexed.
        int nStarCount = 0;
        CData_EctypeStoryCfg_Element info = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        Dictionary<int, CData_EctypeCfg_Element> flagData = m_MapData[info.m_EctypeAbility][info.m_ChapterID][info.m_EctypeGID];
        foreach (var item in flagData.Values)
        {
            nStarCount += GetEctypeStarCount(item.m_EctypeID);
        }
        return nStarCount;
    }

    public int GetFlagStarCountByFlag(int flagId)
    {
        int nStarCount = 0;
        // Matches on m_EctypeGID alone across every story row. Rows with the same flag ID in other
        // chapters or abilities are added too.
        Dictionary<int, CData_EctypeStoryCfg_Element> flagData = CData_EctypeStoryCfg.GetInstance().GetAll();
        foreach (var item in flagData.Values)
        {
            if (item.m_EctypeGID == flagId)
            {
                nStarCount += GetEctypeStarCount(item.m_EctypeID);
            }
        }

        return nStarCount;
    }

    public int GetFlagTotalStarCount(int passId)
    {
        // Allows three stars per stage in the flag group, so a group of 4 stages gives 12.
        int nStarCount = 0;
        CData_EctypeStoryCfg_Element info = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        Dictionary<int, CData_EctypeCfg_Element> flagData = m_MapData[info.m_EctypeAbility][info.m_ChapterID][info.m_EctypeGID];

        nStarCount = flagData.Count * 3;
        return nStarCount;
    }

    //获取地图中总星数
    public int GetMapStarCount(int mapId, int mapType)
    {
        // Counts only stages already reached, meaning mapId × 1000 + m_index − 1 is at most
        // current map × 1000 + current index. For example, at ordinary map 2 index 4 (2004), map 2
        // counts m_index 1 to 5, map 1 counts everything and map 3 counts nothing. Other map types
        // give 0.
        int nStarCount = 0;
        if (!m_MapData.ContainsKey(mapType) || !m_MapData[mapType].ContainsKey(mapId))
        {
            return nStarCount;
        }
        Dictionary<int, Dictionary<int, CData_EctypeCfg_Element>> flagData = m_MapData[mapType][mapId];
        foreach (var item in flagData.Values)
        {
            foreach (var sub in item.Values)
            {
                if (mapType == (int)EctypeType.General)
                {
                    if ((mapId * 1000 + sub.m_index - 1) <= (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex))
                    {
                        nStarCount += GetEctypeStarCount(sub.m_EctypeID);
                    }
                }
                else if (mapType == (int)EctypeType.Elite)
                {
                    if ((mapId * 1000 + sub.m_index - 1) <= (UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex))
                    {
                        nStarCount += GetEctypeStarCount(sub.m_EctypeID);
                    }
                }
            }
        }
        return nStarCount;
    }
    //获取副本进入次数
    public int GetEctypeEnterNum(int passId)
    {
        // This is the configured base from the stage table; used entries are read separately by
        // GetEctypeEnterCount.
        CData_EctypeCfg_Element info = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);

        int BaseCount = info.m_EnterNum; //次数基数
        return BaseCount;
    }

    public int GetEctypeEnterCount(int passId)
    {
        // Only elite stages in a loaded chapter have a stored count, read as two bits at m_index
        // from m_ucEliteCount. Otherwise it returns 0.
        int nEnterCount = 0;
        CData_EctypeCfg_Element info = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element infoStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(infoStory.m_ChapterID) && infoStory.m_EctypeAbility == (int)EctypeFlagType.Elete)
        {
            byte[] TempArry = m_worldMapData[infoStory.m_ChapterID].m_ucEliteCount;
            nEnterCount = StaticMethod.GetTwoBit(TempArry, info.m_index);
        }
        return nEnterCount;
    }

    public void SetEctypeEnterCount(int passId, int count)
    {
        // Writes the elite enter count in place into the stored response; other abilities and
        // unloaded chapters are ignored.
        CData_EctypeCfg_Element info = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element infoStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(infoStory.m_ChapterID) && infoStory.m_EctypeAbility == (int)EctypeFlagType.Elete)
        {
            byte[] TempArry = m_worldMapData[infoStory.m_ChapterID].m_ucEliteCount;
            StaticMethod.SetTwoBit(TempArry, info.m_index, count);
        }
    }

    public int GetEliteBuyCount(int passId)
    {
        // One byte per stage, indexed by m_index − 1, so m_index is 1-based here. An index past
        // the array throws.
        int nEliteBuyCount = 0;
        CData_EctypeCfg_Element info = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element infoStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(infoStory.m_ChapterID) && infoStory.m_EctypeAbility == (int)EctypeFlagType.Elete)
        {
            byte[] TempArry = m_worldMapData[infoStory.m_ChapterID].m_ucEliteBuy;
            nEliteBuyCount = TempArry[info.m_index - 1];
        }
        return nEliteBuyCount;
    }

    public void SetEctypeBuyCount(int passId, int count)
    {
        CData_EctypeCfg_Element info = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element infoStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (m_worldMapData.ContainsKey(infoStory.m_ChapterID) && infoStory.m_EctypeAbility == (int)EctypeFlagType.Elete)
        {
            byte[] TempArry = m_worldMapData[infoStory.m_ChapterID].m_ucEliteBuy;
            // The byte cast keeps only the low 8 bits in the default unchecked context, so 300 is
            // stored as 44.
            TempArry[info.m_index - 1] = (byte)count;
        }
    }

    //精英副本成就信息
    public CSMsgResponseEliteFlag m_EliteAchFlag = new CSMsgResponseEliteFlag();
    /// <summary>
    /// Sends an empty elite flag request under ID_C2S_REQ_ELITE_FLAG. The reply is not handled in
    /// this class; m_EliteAchFlag is expected to be filled elsewhere.
    /// </summary>
    public void Send_EctypeEliteAchData()
    {
        CSMsgRequestEliteFlag req = new CSMsgRequestEliteFlag();
        object[] param = { req };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ELITE_FLAG, param);
    }
    public bool GetEliteAchFinish(int passId)
    {
        // Accepts only achievement stages whose chapter is between 1 and the number of per-chapter
        // arrays.
        bool bReturn = false;
        CData_EctypeCfg_Element info = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element infoStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (infoStory.m_ChapterID > 0 && infoStory.m_ChapterID <= m_EliteAchFlag.m_ucEliteFlag.Length && infoStory.m_EctypeAbility == (int)EctypeFlagType.Achieve)
        {
            byte[] TempArry = m_EliteAchFlag.m_ucEliteFlag[infoStory.m_ChapterID - 1];
            // Tests bit m_index − 1 in that chapter's byte array.
            bReturn = CTools.Instance().GetFlagStateForByteArray(TempArry, (ulong)(info.m_index - 1));
        }
        return bReturn;
    }

    public void SetEliteAchFinish(int passId)
    {
        // Same bounds as GetEliteAchFinish. It sets the stage's bit in place and never clears it.
        CData_EctypeCfg_Element info = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        CData_EctypeStoryCfg_Element infoStory = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (infoStory.m_ChapterID > 0 && infoStory.m_ChapterID <= m_EliteAchFlag.m_ucEliteFlag.Length && infoStory.m_EctypeAbility == (int)EctypeFlagType.Achieve)
        {
            byte[] TempArry = m_EliteAchFlag.m_ucEliteFlag[infoStory.m_ChapterID - 1];
            CTools.Instance().SetFlagStateForByteArray(TempArry, (ulong)(info.m_index - 1));
        }
    }

    public UInt32 GetBloodParty(int mapId)
    {
        // Returns 0 for any map.
        UInt32 retResult = 0;

        return retResult;
    }

    public void RemoveBloodParty(int mapId)
    {

    }

    public UInt32[] GetBoxID(int mapId)
    {
        // Always a new two-element array of zeros.
        UInt32[] retResult = new uint[2];

        return retResult;
    }

    public void RemoveBox(int mapId, UInt32 boxId)
    {

    }

    /// <summary>
    /// Returns the raw award bitmask of the chapter for General or Elite, or 0 when the chapter is
    /// unloaded or the type is neither.
    /// </summary>
    public UInt32 GetStarAward(int mapId, int mapType)
    {
        UInt32 retResult = 0;
        if (m_worldMapData.ContainsKey(mapId))
        {
            if (mapType == (int)EctypeType.General)
            {
                retResult = m_worldMapData[mapId].m_uiNormalAward;
            }
            else if (mapType == (int)EctypeType.Elite)
            {
                retResult = m_worldMapData[mapId].m_uiEliteAward;
            }
        }

        return retResult;
    }

    public bool GetStarAwardByIndex(int mapId, int mapType, int index)
    {
        bool retResult = false;
        if (m_worldMapData.ContainsKey(mapId))
        {
            if (mapType == (int)EctypeType.General)
            {
                // Tests one bit, for example index 2 tests mask 4. An int shift uses only the low
                // five bits of its count, so index 32 tests bit 0.
                retResult = (m_worldMapData[mapId].m_uiNormalAward & (1 << index)) != 0;
            }
            else if (mapType == (int)EctypeType.Elite)
            {
                retResult = (m_worldMapData[mapId].m_uiEliteAward & (1 << index)) != 0;
            }
        }

        return retResult;
    }

    public void SetStarAward(int mapId, int mapType, int index)
    {
        // ORs the bit into the stored mask, so an award is only ever marked, never cleared, here.
        if (m_worldMapData.ContainsKey(mapId))
        {
            if (mapType == (int)EctypeType.General)
            {
                m_worldMapData[mapId].m_uiNormalAward |= (UInt32)(1 << index);
            }
            else if (mapType == (int)EctypeType.Elite)
            {
                m_worldMapData[mapId].m_uiEliteAward |= (UInt32)(1 << index);
            }
        }
    }

    public void InitEctypeCount()
    {
        // Replaces each chapter's elite enter counts with a new zeroed array of
        // ONECHAPTERSECTIONNUMELITE bytes, resetting them all at once.
        foreach (var item in m_worldMapData)
        {
            item.Value.m_ucEliteCount = new byte[(int)OtherDefine.ONECHAPTERSECTIONNUMELITE];
        }
    }

    public int MaxStarCount
    {
        get
        {
            // Three stars for each stage on the selected map, matching GetFlagTotalStarCount.
            return PassCount * 3;
        }
    }

    public PassTypeEnmu PassType
    {
        get
        {
            return m_passType;
        }
        set
        {
            m_passType = value;
        }
    }
    public bool IsRepeat { get; set; }
    public int SelHeroID
    {
        get
        {
            return m_selHeroID;
        }
        set
        {
            m_selHeroID = value;
        }
    }
    private int m_selHeroID = 0;

    public EctypeType Difficulty
    {
        get
        {
            // Casts the current stage's difficulty number straight to EctypeType; the value is not
            // checked.
            return (EctypeType)Config.m_EctypeDifficulty;
        }
    }
    public SweepWrap Sweep
    {
        get
        {
            return m_sweep;
        }
        set
        {
            m_sweep = value;
        }
    }
    public int SweepCount
    {
        get
        {
            return m_sweepCount;
        }
        set
        {
            m_sweepCount = value;
        }
    }
    private SweepWrap m_sweep = null;
    private int m_sweepCount = 0;
    /// <summary>
    /// Used as the first key into m_MapData, so PassTypeEnmu values must equal the ability keys
    /// built by InitMapData.
    /// </summary>
    public int PassType2Num
    {
        get
        {
            return (int)m_passType;
        }
    }
}
