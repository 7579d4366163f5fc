/*
 * Holds the property objects of the owned heroes and the team-wide bonus arrays that feed them. A
 * lazily created singleton keeps a map from hero ID to Class_HeroProperty. The Refresh*Pro methods
 * rebuild 66-slot bonus arrays from config tables (lord level, gun master level, owned suits,
 * treasures), and the RefreshHeroBy* methods then recount every hero and report any change in
 * total power. Total power counts only heroes present in SystemData.m_heroInfos. Init has to run
 * after m_heroInfos is filled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ND.Framework.Base;
using ND.Common;
using LC.Core;
//------------------------------------------------
/// <summary>
/// 全体主角属性数据
/// </summary>
public class Data_HeroProperty
{  
	/// <summary>
	/// Singleton instance, created on the first GetData call and replaced by Clear.
	/// </summary>
	private static Data_HeroProperty _Data;
    //存储角色数据
    public Dictionary<int, Class_HeroProperty> m_Data = new Dictionary<int, Class_HeroProperty>();
    public float[] m_suitAddPro = null;         //全体角色针对衣柜提供的属性信息
    /// <summary>
    /// Gun-master bonus indexed by hero attribute, rebuilt by RefreshGunSkillAdd on this instance.
    /// </summary>
    public float[] m_gunSkillMasterPro = null;
    public float[] m_nobilityPro = null;        //每个角色统计总属性前会被修改
    public float[] m_treasurePro = null;        //每个角色统计总属性前会被修改
    /// <summary>
    /// Last total power shown; ShowTotalPowerChange compares the new total against it to detect a
    /// change.
    /// </summary>
    public int m_TotalPower = 0;
    /// <summary>
    /// Hero IDs ordered by m_ListSort from highest to lowest, rebuilt by SortHeroList.
    /// </summary>
    public List<int> m_HeroListSort = new List<int>();
    /// <summary>
    /// ClearCacheHero removes these IDs from m_Data (except the main hero) and then empties this
    /// map.
    /// </summary>
    public Dictionary<int, Class_HeroProperty> m_cacheHero = new Dictionary<int, Class_HeroProperty>();

    public static int m_MainHeroID = 1;
    public static int MainHeroID
    {
        get
        {
            return m_MainHeroID;
        }
        set
        {
            m_MainHeroID = value;
        }
    }

    /// <summary>
    /// Resolves the model resource name from the main hero ID, cast to byte, and the current
    /// fashion ID.
    /// </summary>
    public static string MainHeroName
    {
        get
        {
            return MisaVia.LittlePackage.getMainHeroModelResName((byte)MainHeroID, UnitySystemConf.SystemData.m_stFashion.m_ucFashionID,false);
        }
    }

    /// <summary>
    /// Copies the first 40 lord attribute slots onto hero attribute indices by matching enum names.
    /// A lord slot whose name also exists in CData_Hero_Element.emAttr goes to that hero index, and
    /// every other slot is dropped. For example, if lord slot 3 and hero slot 10 share a name,
    /// PropAdd[10] receives m_EnumAttr[3]. Hero slots with no match stay 0.
    /// </summary>
    public float[] LordAddPro(int nLordLv)
    {
        float[] PropAdd = new float[66];
        CData_Lords_Element lords = CData_Lords.GetInstance().GetValue_ByLordLv(nLordLv);

        for (int i = 0; i < 40; ++i)
        {
            string eName = ((CData_Lords_Element.emAttr)i).ToString();
            if (Enum.IsDefined(typeof(CData_Hero_Element.emAttr), eName))
            {
                int index = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), eName);
                PropAdd[index] = lords.m_EnumAttr[i];
            }
        }
        return PropAdd;
    }
    public void RefreshLordAdd()
    {
        // Stores into the singleton through GetData, not necessarily into this instance.
        float[] Add = LordAddPro(UnitySystemConf.SystemData.m_ucCommandLv);
        GetData().m_nobilityPro = Add;
    }
    
    /// <summary>
    /// 刷新枪魂额外总属性
    /// </summary>
    public void RefreshGunSkillAdd()
    {
        // Unlike the other Refresh*Pro methods, this one stores into this instance's field.
        int curmasterLv = GunSkillData.GetInstance().GetCurMasterLv();
        m_gunSkillMasterPro = GunSkillAddPro(curmasterLv);
    }

    /// <summary>
    /// Uses the same name-matching scheme as LordAddPro, but reads the gun-master table for the
    /// given master level.
    /// </summary>
    public float[] GunSkillAddPro(int masterLv)
    {
        float[] PropAdd = new float[66];
        CData_GunsMaster_Element gunsmaster = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(masterLv);
        for (int i = 0; i < 40; ++i)
        {
            string eName = ((CData_GunsMaster_Element.emAttr)i).ToString();
            if (Enum.IsDefined(typeof(CData_Hero_Element.emAttr), eName))
            {
                int index = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), eName);
                PropAdd[index] = gunsmaster.m_EnumAttr[i];
            }
        }
        return PropAdd;
    }

    /// <summary>
    /// Reads m_uiHaveFashion as a bitmask in which bit n means suit n is owned. Each pass tests the
    /// low bit and then halves the mask. An owned suit's m_EnumAttr is read as (attribute index,
    /// amount) pairs that are added into PropAdd. For example, mask 5 (binary 101) over three suits
    /// adds suits 0 and 2.
    /// </summary>
    public float[] SuitAddPro(uint m_uiHaveFashion)
    {
        float[] PropAdd = new float[66];  //临时存储单个主角属性
        Dictionary<int, CData_Suit_Element> suitData = CData_Suit.GetInstance().GetAll();
        int suitIndexId = 0;//标记衣柜中的哪套装备
        for (int suitid = 0; suitid < suitData.Values.Count; suitid++)
        {
            if (m_uiHaveFashion % 2 == 1)
            {
                // Suit IDs are taken as 0 to count-1 in bit order, whatever the keys of the
                // dictionary are.
                CData_Suit_Element suit = CData_Suit.GetInstance().GetValue_BySuitID(suitIndexId);
                int[] PropsAndAddNums = suit.m_EnumAttr;
                for (int attrNum = 0; attrNum < PropsAndAddNums.Length; attrNum += 2)
                {
                    PropAdd[PropsAndAddNums[attrNum]] += PropsAndAddNums[attrNum + 1];
                }
            }
            m_uiHaveFashion = m_uiHaveFashion / 2;
            suitIndexId++;
        }
        return PropAdd;
    }
    public void RefreshSuitPro()
    {
        float[] Add = SuitAddPro(UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion);
        GetData().m_suitAddPro = Add;
    }

    public float[] TreasureAddPro(List<byte> m_vecTreasure)
    {

        float[] PropAdd = new float[66];
        // A null or empty list returns an all-zero array.
        if (m_vecTreasure == null || m_vecTreasure.Count==0)
        {
            return PropAdd;
        }
        Dictionary<int, Dictionary<int, CData_Treasure_Element>> allTreasure = CData_Treasure.GetInstance().GetAll();
        
        // Treasure type keys are 1-based: key k reads m_vecTreasure[k-1], the chip ID held for
        // that type. The list needs at least as many entries as the highest key.
        foreach (var byTreasure in allTreasure)
        {
            //遍历个人宝物
            int m_treasureType_Chipid = m_vecTreasure[byTreasure.Key-1];
            foreach (var byTypeChip in byTreasure.Value)
            {
                //遍历单种宝物对应的碎片id
                if (byTypeChip.Value.m_TreasureChipID == m_treasureType_Chipid)
                {
                    // Reads the attributes as (index, amount) pairs. Only the first element whose
                    // chip ID matches contributes, because of the break that follows.
                    for (int i = 0; i < byTypeChip.Value.m_EnumAttr.Length; i+=2)
                    {
                        PropAdd[byTypeChip.Value.m_EnumAttr[i]] += byTypeChip.Value.m_EnumAttr[i + 1];
                    }
                    break;
                }
            }
        }
        return PropAdd;
    }
    public void RefreshTreasurePro()
    {
        // When no treasure list is loaded, the refresh is skipped and m_treasurePro keeps its
        // previous value.
        if (UnitySystemConf.SystemData.m_vecTreasure == null)
            return;
        float[] Add = TreasureAddPro(UnitySystemConf.SystemData.m_vecTreasure);
        GetData().m_treasurePro = Add;
    }

    /// <summary>
    /// 角色界面统计属性，有的话留下
    /// </summary>
    public void RefreshHeroByGunMaster()
    {
        // Rebuilds the shared array first. Each hero is then passed null for its gun-master
        // addition and recounted, and power is compared last so that it sees the new totals.
        RefreshGunSkillAdd();
        foreach (Class_HeroProperty hero in m_Data.Values)
        {
            hero.SetGunMasterAdd(null);
            hero.CountAllBasePro();
        }
        ShowTotalPowerChange();
    }
    /// <summary>
    /// Follows the same sequence as RefreshHeroByGunMaster, applied here to lord level; the suit
    /// and treasure variants below do the same.
    /// </summary>
    public void RefreshHeroByLoadChange()
    {
        RefreshLordAdd();
        foreach (Class_HeroProperty hero in m_Data.Values)
        {
            hero.SetLordsAdd(null);
            hero.CountAllBasePro();
        }
        ShowTotalPowerChange();
    }
    public void RefreshHeroBySuitChange()
    {
        RefreshSuitPro();
        foreach (Class_HeroProperty hero in m_Data.Values)
        {
            hero.SetSuitAdd(null);
            hero.CountAllBasePro();
        }
        ShowTotalPowerChange();
    }
    public void RefreshHeroByTreasureChange()
    {
        RefreshTreasurePro();
        foreach (Class_HeroProperty hero in m_Data.Values)
        {
            hero.SetTreasureAdd(null);
            hero.CountAllBasePro();
        }
        ShowTotalPowerChange();
    }
    /// <summary>
    /// Recounts the heroes linked to heroId by relationship config. If an entry's master is heroId,
    /// all of that entry's related heroes are collected. Otherwise, if heroId is among the entry's
    /// related heroes, the master and all of the related heroes are collected.
    /// </summary>
    public void RefreshHeroByRelationShip(int heroId)
    {

        // Does nothing for a hero that has no property entry.
        if (!m_Data.ContainsKey(heroId))
        {
            return;
        }
        List<int> heroIdList = new List<int>();

        // Outer keys are relation groups; because of the break below, only the first entry of each
        // group is examined.
        Dictionary<int, Dictionary<int, CData_RelationShip_Element>> allRelationShipData = CData_RelationShip.GetInstance().GetAll();

        //遍历所有关系fieldId
        foreach (KeyValuePair<int, Dictionary<int, CData_RelationShip_Element>> airelationShipData in allRelationShipData)
        {
            //遍历单个关系Id
            foreach (KeyValuePair<int, CData_RelationShip_Element> individualRelationShipData in airelationShipData.Value)
            {
                //1.对于主导英雄进行遍历，如果id匹配，将全体羁绊英雄添加
                if(individualRelationShipData.Value.m_RelationMaster ==heroId)
                {
                    int[] heroList = individualRelationShipData.Value.m_RelationHero;
                    for (int i = 0; i < heroList.Length; i++)
                    {
                        // The Contains checks keep heroIdList free of duplicates.
                        if (!heroIdList.Contains(heroList[i]))
                            heroIdList.Add(heroList[i]);
                    }
                }
                else//2.对于羁绊英雄进行遍历，如果id匹配，将此条信息里的全体羁绊英雄和主导英雄都添加
                {
                    int[] heroList = individualRelationShipData.Value.m_RelationHero;
                    for (int i = 0; i < heroList.Length; i++)
                    {
                        if (heroList[i] == heroId)
                        {
                            if (!heroIdList.Contains(individualRelationShipData.Value.m_RelationMaster))
                                heroIdList.Add(individualRelationShipData.Value.m_RelationMaster);
                            for (int j = 0; j < heroList.Length; j++)
                            {
                                if (!heroIdList.Contains(heroList[j]))
                                    heroIdList.Add(heroList[j]);
                            }
                            break;
                        }
                    }
                }
                break;//由于一条信息为一个主导英雄和他对应的一组羁绊英雄，所以暂时不考虑想一个英雄能对应多组羁绊
            }
        }

        //挑找出来的需要刷新的英雄
        foreach (int curheroId in heroIdList)
        {
            //如果没有此角色
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(curheroId))
            {
                continue;
            }
            this.m_Data[curheroId].SetRelationshipAdd();
            this.m_Data[curheroId].CountAllBasePro();
        }
    }
    
    //定义返回数据
	public static Data_HeroProperty GetData () 
    {
        // Creates the singleton on first access and returns the same object afterwards.
        if (_Data == null)
        {
            _Data = new Data_HeroProperty();
        }
        return _Data;
	}

    /// <summary>
    /// Maps every hero ID in the singleton's m_Data to its m_FinalAbility, whether or not that hero
    /// is in m_heroInfos.
    /// </summary>
    public static Dictionary<int, int> GetHeroAbility()
    {
        Dictionary<int, int> dir = new Dictionary<int, int>();
        foreach (var v in GetData().m_Data)
        {
            int add = v.Value.m_FinalAbility;
            dir.Add(v.Key, add);
        }

        return dir;
    }
    /// <summary>
    /// Sums abilities only for heroes that are also in SystemData.m_heroInfos.
    /// </summary>
    public int TotalAbility()
    {
        int sum_Add = 0;
        foreach (var v in GetHeroAbility())
        {
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(v.Key))
            {
                continue;
            }
            sum_Add += v.Value;
        }
        return sum_Add;
    }

    /// <summary>
    /// Adds the four highest abilities among the non-main heroes, then the main hero's ability. For
    /// example, other abilities 10, 50, 30, 20 and 40 sort ascending; the loop takes indices 4 down
    /// to 1 (50+40+30+20=140) and stops at index 0, which is below Count-4.
    /// </summary>
    public int TopAbility()
    {
        int sumAdd = 0;
        ArrayList sortedList = new ArrayList();
        foreach (var v in m_Data)
        {
            if (v.Key == Data_HeroProperty.MainHeroID)
            {
                continue;//mainHero的战力最后单独加
            }
            int addNum = v.Value.m_FinalAbility;
            sortedList.Add(addNum);
        }

        sortedList.Sort();

        for (int i = sortedList.Count - 1; i >= 0; --i)
        {
            if (i < sortedList.Count - 4)
            {
                break;
            }

            sumAdd += (int)sortedList[i];
        }
        // If the main hero is missing, a warning is logged and only the top-four sum is returned.
        if (!m_Data.ContainsKey(Data_HeroProperty.MainHeroID))
        {
            ILog.WarnFormat("data error,MainHeroID={0}，m_Data.Count={1}", Data_HeroProperty.MainHeroID, m_Data.Count);
            return sumAdd;
        }
        sumAdd += m_Data[Data_HeroProperty.MainHeroID].m_FinalAbility;//mainHero的战力最后单独加
        return sumAdd;
    }


    /// <summary>
    /// Acts only when the total differs from m_TotalPower. Outside battle scenes it opens the power
    /// panel with the previous total; it then stores the new total and refreshes the city main
    /// panel.
    /// </summary>
    public void ShowTotalPowerChange()
    {
        int result = TotalAbility();//战斗力
        if (m_TotalPower != result)
        {
            //减少战力在战斗场景不需要单独出，在场景变化时需要出，只有增加战力需要单独出一次
            if (UISceneLoading.Instance.m_SceneType != SceneType.battle && UISceneLoading.Instance.m_SceneType != SceneType.initBattle)
            {
                Mgr.UI.Active(FrameID.FRAME_TOTALPOWER, m_TotalPower, true);
            }
            m_TotalPower = result;
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshTotalPower();
        }
    }

    /// <summary>
    /// Builds a fresh property for each hero in m_heroInfos, replacing any existing entry. It then
    /// sorts and records total power without showing the change panel.
    /// </summary>
    public void Init()
    {
        foreach(KeyValuePair<int, UnitySystemConf.SystemData.HeroKeyInfo> iter in UnitySystemConf.SystemData.m_heroInfos)
        {
            Class_HeroProperty property = new Class_HeroProperty();
            property.Init(iter.Key);
            if (m_Data.ContainsKey(iter.Key))
                m_Data[iter.Key] = property;
            else
                m_Data.Add(iter.Key, property);
        }

        SortHeroList();
        m_TotalPower = TotalAbility();
    }

    /// <summary>
    /// Replaces or adds the hero's property, recounts the heroes linked to it by relationship, then
    /// re-sorts. Total power is not recomputed here.
    /// </summary>
    public void AddHero(int id)
    {
        Class_HeroProperty property = new Class_HeroProperty();
        property.Init(id);
        if (m_Data.ContainsKey(id))
            m_Data[id] = property;
        else
            m_Data.Add(id, property);

        RefreshHeroByRelationShip(id);

        SortHeroList();
    }

    /// <summary>
    /// Uses m_ListSort both as the sort key and as the lookup key. If two heroes share a key, only
    /// the first one seen appears in the list. The ascending sort combined with Insert(0) gives
    /// descending order: keys 3, 1 and 2 for heroes A, B and C produce [A, C, B].
    /// </summary>
    public void SortHeroList()
    {
        ArrayList sortedList = new ArrayList();
        Dictionary<ulong, int> sortedHeroList = new Dictionary<ulong, int>();
        m_HeroListSort = new List<int>();

        foreach(Class_HeroProperty attr in m_Data.Values)
        {
            if(!sortedList.Contains(attr.m_ListSort))
                sortedList.Add(attr.m_ListSort);
            if(!sortedHeroList.ContainsKey(attr.m_ListSort))
                sortedHeroList.Add(attr.m_ListSort, attr.m_heroInfo.m_ID);
        }
        sortedList.Sort();

        for (int i = 0; i < sortedList.Count; ++i )
        {
            int heroId = sortedHeroList[(ulong)sortedList[i]];
            m_HeroListSort.Insert(0, heroId);
        }
    }

    /// <summary>
    /// Empties this instance and then replaces the singleton with a new object, so later GetData
    /// calls return an empty instance.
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
    /// Runs only when the cache is non-empty. It removes cached heroes from m_Data (keeping the
    /// main hero) and clears the cache. If the main hero is owned, it resets that hero to level 1
    /// and re-initializes its property. Finally it recomputes total power and the sort order.
    /// </summary>
    public void ClearCacheHero()
    {
        if (this.m_cacheHero.Count > 0)
        {
            foreach (KeyValuePair<int, Class_HeroProperty> heroInfo in this.m_cacheHero)
            {
                if (this.m_Data.ContainsKey(heroInfo.Key) == true && heroInfo.Key != Data_HeroProperty.MainHeroID)
                {
                    this.m_Data.Remove(heroInfo.Key);
                }
            }
            this.m_cacheHero.Clear();
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.MainHeroID))
            {
                UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroLevel = 1;
                Class_HeroProperty heroProperty = GetData().m_Data[Data_HeroProperty.MainHeroID];
                heroProperty.Init(Data_HeroProperty.MainHeroID);
                heroProperty.RefreshSortBase();
            }
            
            this.m_TotalPower = this.TotalAbility();
            SortHeroList();
        }
    }
    /// <summary>
    /// Sums four per-set 66-slot rows into one total array, which SuitCharmProAdd exposes.
    /// </summary>
    public class SuitCharmPro
    {
        private const int charmCount = 4;
        private float[,] charmPro1 = new float[charmCount, 66];
        private float[] charmProAll = new float[66];//每套羁绊对整体的提升属性
        public SuitCharmPro()
        {

        }
        public float[] SuitCharmProAdd
        {
            get
            {
                return charmProAll;
            }
        }
        /// <summary>
        /// Each total slot i becomes charmPro1[0,i] + charmPro1[1,i] + charmPro1[2,i] +
        /// charmPro1[3,i].
        /// </summary>
        public void CountAllPro()
        {
            for (int i = 0; i < charmProAll.Length; i++)
            {
                float temp = 0.0f;
                for (int j = 0; j < charmCount; j++)
                {
                    temp += charmPro1[j, i];
                }
                charmProAll[i] = temp;
            }
        }

        public void RefreshSuitCharmPro(int index,byte[] m_vecAura)
        {
            
            CountAllPro();

        }
        /// <summary>
        /// Calls RefreshSuitCharmPro once for each of the four sets, then recomputes the totals.
        /// </summary>
        public void Init(byte[] m_vecAura)
        {
            for (int i = 0; i < charmCount; i++)
            {
                RefreshSuitCharmPro(i, m_vecAura);
            }
            CountAllPro();
        }
    }
}
