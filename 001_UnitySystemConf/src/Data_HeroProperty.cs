/*
 * Keeps one shared map of per-hero property objects keyed by hero ID, plus account-wide 66-slot
 * attribute tables built from lord level, gun-master level, owned-fashion bits and treasure chips.
 * Each RefreshHeroBy method rebuilds one table first. It then has every hero in m_Data reset that
 * addition and recount its base values, and finally compares the summed ability with m_TotalPower.
 * Init fills m_Data from SystemData.m_heroInfos, AddHero inserts a single hero, and SortHeroList
 * rebuilds the display order. All state lives on the instance returned by GetData, which Clear
 * replaces.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using MisaVia;


public class Data_HeroProperty
{
    /// <summary>
    /// Created lazily by GetData and swapped for a new instance by Clear.
    /// </summary>
    static Data_HeroProperty _Data = null;

    public static int m_MainHeroID = 1;
    public static int MainHeroID
    {
        get { return m_MainHeroID; }
        set { m_MainHeroID = value; }
    }

    public static string MainHeroName
    {
        get
        {
            return LittlePackage.getMainHeroModelResName((byte)MainHeroID, UnitySystemConf.SystemData.m_stFashion.m_ucFashionID, false);
        }
    }

    /// <summary>
    /// These four tables are null until their Refresh method runs.
    /// </summary>
    public float[] m_suitAddPro;

	public float[] m_gunSkillMasterPro;

    public float[] m_nobilityPro;
    public float[] m_treasurePro;

    /// <summary>
    /// May hold IDs absent from m_heroInfos; TotalAbility skips those entries.
    /// </summary>
    public Dictionary<int, Class_HeroProperty> m_Data = new Dictionary<int, Class_HeroProperty>();

    public List<int> m_HeroListSort = new List<int>();

    /// <summary>
    /// ClearCacheHero removes these IDs from m_Data, except the main hero.
    /// </summary>
    public Dictionary<int, Class_HeroProperty> m_cacheHero = new Dictionary<int, Class_HeroProperty>();

    public int m_TotalPower = 0;

    /// <summary>
    /// Copies lord attributes into hero attribute slots by matching enum names. For j from 0 to 39,
    /// if the lord enum name for j also names a hero attribute, that hero slot takes m_EnumAttr[j];
    /// for example, if lord value 3 and hero value 7 share a name, pro[7] = m_EnumAttr[3]. A j with
    /// no lord name formats as digits, which IsDefined never matches as a name, so it is skipped.
    /// Hero enum values must stay below 66.
    /// </summary>
    public float[] LordAddPro(int nLordLv)
    {
        float[] pro = new float[66];
        CData_Lords_Element element = CData_Lords.GetInstance().GetValue_ByLordLv(nLordLv);

        for (int j = 0; j < 40; ++j)
        {
            string strEnumKey = ((CData_Lords_Element.emAttr)j).ToString();
            if (System.Enum.IsDefined(typeof(CData_Hero_Element.emAttr), strEnumKey) == true)
            {
                int enumKey = (int)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), strEnumKey);
                pro[enumKey] = element.m_EnumAttr[j];
            }          
        }

        return pro;
    }

    public void RefreshLordAdd()
    {
        // Stores the result on the GetData instance, not necessarily on this one.
        float[] pro = LordAddPro(UnitySystemConf.SystemData.m_ucCommandLv);

        GetData().m_nobilityPro = pro;
    }

    public void RefreshGunSkillAdd()
    {
		int level = GunSkillData.GetInstance().GetCurMasterLv();
		m_gunSkillMasterPro = GunSkillAddPro(level);
    }

	/// <summary>
	/// Same name-matching copy as LordAddPro, applied to the gun-master row for masterLv.
	/// </summary>
	public float[] GunSkillAddPro(int masterLv)
	{
		float[] pro = new float[66];
		CData_GunsMaster_Element element = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(masterLv);
		
		for (int j = 0; j < 40; ++j)
		{
			string strEnumKey = ((CData_GunsMaster_Element.emAttr)j).ToString();
			if (System.Enum.IsDefined(typeof(CData_Hero_Element.emAttr), strEnumKey) == true)
			{
				int enumKey = (int)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), strEnumKey);
				pro[enumKey] = element.m_EnumAttr[j];
			}          
		}

        return pro;
    }

    /// <summary>
    /// Treats the argument as a bit set: bit i selects the suit with ID i, which adds its
    /// (attribute index, value) pairs from m_EnumAttr, and repeated indices add up. Only as many
    /// bits as the table has suits are read. For example, mask 5 (binary 101) with three suits adds
    /// suits 0 and 2.
    /// </summary>
    public float[] SuitAddPro(uint m_uiHaveFashion)
    {
        float[] pro = new float[66];

        Dictionary<int, CData_Suit_Element> dictValue = CData_Suit.GetInstance().GetAll();
        int index = 0;
        for (int i = 0; i < dictValue.Values.Count; i++)
        {
            if (m_uiHaveFashion % 2 == 1)
            {
                CData_Suit_Element suit = CData_Suit.GetInstance().GetValue_BySuitID(index);
                int[] array = suit.m_EnumAttr;
                for (int j = 0; j < array.Length; j += 2)
                {
                    pro[array[j]] += array[j + 1];
                }
            }
            m_uiHaveFashion /= 2;
            ++index;
        }

        return pro;
    }
		
    public void RefreshSuitPro()
    {
        float[] arr = SuitAddPro(UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion);
        GetData().m_suitAddPro = arr;
    }

    /// <summary>
    /// Null or empty input gives an all-zero array. Otherwise each outer table key is a 1-based
    /// position (key 2 reads m_vecTreasure[1]). The first element under that key whose chip ID
    /// matches adds its pairs, so the list needs an entry for every key.
    /// </summary>
    public float[] TreasureAddPro(List<byte> m_vecTreasure)
    {
        float[] pro = new float[66];

        if (null == m_vecTreasure || m_vecTreasure.Count==0)
        {
            return pro;
        }

        Dictionary<int, Dictionary<int, CData_Treasure_Element>> dictValue = CData_Treasure.GetInstance().GetAll();
        foreach (var posChip in dictValue)
        {
            int treasureChipID = m_vecTreasure[posChip.Key - 1];
            foreach (var elementPair in posChip.Value)
            {
                if (elementPair.Value.m_TreasureChipID == treasureChipID)
                {
                    for (int j = 0; j < elementPair.Value.m_EnumAttr.Length; j += 2)
                    {
                        int iProIndex = elementPair.Value.m_EnumAttr[j];
                        pro[iProIndex] += elementPair.Value.m_EnumAttr[j + 1];
                    }
                    break;
                }
            }
        }

        return pro;
    }
    public void RefreshTreasurePro()
    {
        if (UnitySystemConf.SystemData.m_vecTreasure == null)
            return;

        float[] arr = TreasureAddPro(UnitySystemConf.SystemData.m_vecTreasure);
        GetData().m_treasurePro = arr;
    }

    /// <summary>
    /// The table is rebuilt before the hero loop, and the total is compared once at the end. The
    /// three methods below follow the same order for their own tables.
    /// </summary>
    public void RefreshHeroByGunMaster()
    {
        RefreshGunSkillAdd();

        foreach (Class_HeroProperty hero in m_Data.Values)
        {
			hero.SetGunMasterAdd(null);
            hero.CountAllBasePro(null);
        }

		ShowTotalPowerChange();
    }

    public void RefreshHeroByLoadChange()
    {
        RefreshLordAdd();

        foreach (Class_HeroProperty hero in m_Data.Values)
        {
            hero.SetLordsAdd(null);
            hero.CountAllBasePro(null);
        }

		ShowTotalPowerChange();
    }

    public void RefreshHeroBySuitChange()
    {
        RefreshSuitPro();

        foreach (Class_HeroProperty hero in m_Data.Values)
        {
            hero.SetSuitAdd(null);
            hero.CountAllBasePro(null);
        }

		ShowTotalPowerChange();
    }


    public void RefreshHeroByTreasureChange()
    {
        RefreshTreasurePro();

        foreach (Class_HeroProperty hero in m_Data.Values)
        {
            hero.SetTreasureAdd(null);
            hero.CountAllBasePro(null);
        }

		ShowTotalPowerChange();
    }

    /// <summary>
    /// Does nothing if heroId is not in m_Data. It recounts linked heroes but does not call
    /// ShowTotalPowerChange.
    /// </summary>
    public void RefreshHeroByRelationShip(int heroId)
    {
        if (!m_Data.ContainsKey(heroId))
        {
            return;
        }

        List<int> pList = new List<int>();
        Dictionary<int, Dictionary<int, CData_RelationShip_Element>> dictValue = CData_RelationShip.GetInstance().GetAll();
        // Both branches break, so only the first entry of each group is checked. If heroId is its
        // master, all related heroes are collected; if heroId is among them, the master and all of
        // them are. pList keeps each ID once.
        foreach (var elementPair in dictValue)
        {
            foreach (var ele in elementPair.Value)
            {
                if (ele.Value.m_RelationMaster == heroId)
                {
                    int[] arr = ele.Value.m_RelationHero; 
                    for (int i = 0; i < arr.Length; ++i)
                    {
                        if (!pList.Contains(arr[i]))
                        {
                            pList.Add(arr[i]);
                        }
                        
                    }
                    break;
                }
                else
                {
                    int[] arr = ele.Value.m_RelationHero;
                    for (int i=0;i<arr.Length;++i)
                    {
                        if (arr[i] == heroId)
                        {
                            if (!pList.Contains(ele.Value.m_RelationMaster))
                            {
                                pList.Add(ele.Value.m_RelationMaster);
                            }
                            for (int j = 0; j < arr.Length; ++j)
                            {
                                if (!pList.Contains(arr[j]))
                                {
                                    pList.Add(arr[j]);
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }

       // m_Data is indexed directly, so every collected ID that is in m_heroInfos needs an m_Data
       // entry.
       for (int i=0;i< pList.Count;++i)
        {
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(pList[i]))
            {
                m_Data[pList[i]].SetRelationshipAdd(null);
                m_Data[pList[i]].CountAllBasePro(null);
            }
        }
    }

    public static Data_HeroProperty GetData()
    {
        if (_Data == null)
            _Data = new Data_HeroProperty();

        return _Data;
    }

    public static Dictionary<int, int> GetHeroAbility()
    {
        Dictionary<int, int> pDict = new Dictionary<int, int>();
        int nAbility;

        foreach (KeyValuePair<int, Class_HeroProperty> keyPair in GetData().m_Data)
        {
            nAbility = keyPair.Value.m_FinalAbility;
            pDict.Add(keyPair.Key, nAbility);
        }
            

        return pDict;
    }

    public int TotalAbility()
    {
        int nAbility = 0;
        Dictionary<int, int> res = GetHeroAbility();
        foreach (KeyValuePair<int, int> keyPair in res)
        {
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(keyPair.Key))
            {
                nAbility += keyPair.Value;
            }
        }

        return nAbility;
    }

    /// <summary>
    /// Adds the four highest abilities among non-main heroes to the main hero's ability. For
    /// example, others at 10, 50, 30, 20, 40 give 50+40+30+20 = 140, plus the main hero. With fewer
    /// than four others, all are summed. If the main hero is missing, a warning is logged and only
    /// that sum is returned.
    /// </summary>
    public int TopAbility()
    {
        int nAbility = 0;

        ArrayList list = new ArrayList();
        int top;
        foreach (KeyValuePair<int, Class_HeroProperty> keyPair in m_Data)
        {
            if (keyPair.Key != MainHeroID)
            {
                top = keyPair.Value.m_FinalAbility;
                list.Add(top);
            }
        }

        list.Sort();
        for (int i = list.Count-1; i >= 0; --i)
        {
			if(i < list.Count - 4)
			{
				break;
			}
			
            nAbility += (int)list[i];
        }

        if (!m_Data.ContainsKey(Data_HeroProperty.MainHeroID))
        {
            ILog.WarnFormat("data error,MainHeroID={0}，m_Data.Count={1}", Data_HeroProperty.MainHeroID, m_Data.Count);
            return nAbility;
        }
       nAbility += m_Data[Data_HeroProperty.MainHeroID].m_FinalAbility;
        return nAbility;
    }

	/// <summary>
	/// Does nothing when the total is unchanged. Active receives the previous total, so
	/// m_TotalPower is updated after it. The popup is skipped in battle and initBattle scenes, but
	/// the city panel is refreshed either way.
	/// </summary>
	public void ShowTotalPowerChange()
	{
		int pvpForce = TotalAbility();
        if (m_TotalPower != pvpForce)
        {
            if (UISceneLoading.Instance.m_SceneType != SceneType.battle && UISceneLoading.Instance.m_SceneType != SceneType.initBattle)
            {
                Mgr.UI.Active(FrameID.FRAME_TOTALPOWER, m_TotalPower, true, eUIPrioType.Prio_Default); 
            }
            m_TotalPower = pvpForce;
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshTotalPower();
        }
	}

    /// <summary>
    /// Creates or replaces an entry for each hero in m_heroInfos and leaves other entries in place.
    /// It then sets m_TotalPower as the baseline, so later ShowTotalPowerChange calls react only to
    /// changes made after this point.
    /// </summary>
    public void Init()
    {
        foreach (var itr in UnitySystemConf.SystemData.m_heroInfos)
        {
            Class_HeroProperty pClassPor = new Class_HeroProperty();
            pClassPor.Init(itr.Key, null);

            if (m_Data.ContainsKey(itr.Key))
            {
                m_Data[itr.Key] = pClassPor;
            }
            else
            {
                m_Data.Add(itr.Key, pClassPor);
            }
        }

		SortHeroList();

        m_TotalPower = TotalAbility();
    }

    public void AddHero(int id)
    {
        Class_HeroProperty pClassPor = new Class_HeroProperty();
        pClassPor.Init(id, null);
        if (m_Data.ContainsKey(id))
        {
            m_Data[id] = pClassPor;
        }
        else
        {
            m_Data.Add(id, pClassPor);
        }
        RefreshHeroByRelationShip(id);
        SortHeroList();
   }
	
	/// <summary>
	/// Keeps each distinct m_ListSort key with the first hero ID seen for it, sorts the keys
	/// ascending and inserts each at the front; for example, keys 5, 9, 7 yield IDs in order 9, 7,
	/// 5. Later heroes sharing a key are left out.
	/// </summary>
	public void SortHeroList()
	{
        ArrayList sortList = new ArrayList();
        Dictionary<ulong, int> pSortDict = new Dictionary<ulong, int>();
        m_HeroListSort =  new List<int>();

        foreach (Class_HeroProperty result in m_Data.Values)
        {
            if (!sortList.Contains(result.m_ListSort))
            {
                sortList.Add(result.m_ListSort);
            }

            if (!pSortDict.ContainsKey(result.m_ListSort))
            {
                pSortDict.Add(result.m_ListSort, result.m_heroInfo.m_ID);
            }
        }

        sortList.Sort();
        for (int i = 0; i < sortList.Count; ++i)
        {
            int heroId = pSortDict[(ulong)sortList[i]];
            m_HeroListSort.Insert(0,heroId);
        }
	}
	
	/// <summary>
	/// Empties this object, then installs a fresh singleton. Holders of this object keep the
	/// emptied copy, and the m_TotalPower reset below applies to it, not to the new instance.
	/// </summary>
	public void Clear()
	{
		m_Data.Clear();
		m_suitAddPro = null;
		m_nobilityPro = null;
		m_treasurePro = null;
		m_HeroListSort.Clear();
	
		_Data = new Data_HeroProperty();

        m_TotalPower = 0;
	}
	
	/// <summary>
	/// Acts only on a non-empty cache. It resets the main hero to level 1 and reinitialises it,
	/// then recomputes m_TotalPower without a popup. The main hero must be in m_Data for the direct
	/// index below.
	/// </summary>
	public void ClearCacheHero()
	{
		if(m_cacheHero.Count > 0)
		{
			foreach(KeyValuePair<int, Class_HeroProperty> pair in m_cacheHero)
			{
				if(m_Data.ContainsKey(pair.Key) && pair.Key != MainHeroID)
				{
					m_Data.Remove(pair.Key);
				}
			}
			
			m_cacheHero.Clear();

            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(MainHeroID))
            {
                UnitySystemConf.SystemData.m_heroInfos[MainHeroID].m_heroLevel = 1;

                Class_HeroProperty pClassPor = GetData().m_Data[MainHeroID];

                pClassPor.Init(MainHeroID, null);
                pClassPor.RefreshSortBase();
            }
			
            m_TotalPower = TotalAbility();

			SortHeroList();
		}
	}

    /// <summary>
    /// SuitCharmProAdd returns the sum array itself, so later CountAllPro calls are visible to
    /// callers holding it.
    /// </summary>
    public class SuitCharmPro
    {
        float[,] charmPro1 = new float[4, 66];
        float[] charmProAll = new float[66];
        const int charmCount = 4;

        public float[] SuitCharmProAdd
        {
            get { return charmProAll; }
        }

        /// <summary>
        /// charmProAll[i] becomes the sum of charmPro1[0..3, i]; for example, 1, 2, 0, 4 in a
        /// column give 7.
        /// </summary>
        public void CountAllPro()
        {
            for (int i = 0; i < charmProAll.Length; i++)
            {
                float sum = 0;
                for (int j = 0; j < charmCount; j++)
                {
                    sum += charmPro1[j, i];
                }
                charmProAll[i] = sum;
            }
        }

        public void RefreshSuitCharmPro(int index, byte[] m_vecAura)
        {
            CountAllPro();
        }

        public void Init(byte[] m_vecAura)
        {
            for (int i = 0; i < charmCount; ++i)
            {
                RefreshSuitCharmPro(i, m_vecAura);
            }

            CountAllPro();
        }
    }
}
