/*
 * Builds a hero's combat attributes and power score by filling one row per source in a parts-by-66
 * table, m_heroAllProperty. The rows come from config tables and from either the local player's
 * hero data or a PvP snapshot (PoolHeroDataDB). Init runs the fill steps in a fixed order;
 * CountAllBasePro then sums the rows into the Base, Add and BaseToAll rows and applies a VIP
 * scale, and Count turns BaseToAll into m_heroFinalProperty and m_FinalAbility. RefreshData redoes
 * only the rows one kind of change touches, then reruns the same totals and the list sort weight.
 * Static helpers build the Cheats attribute arrays and share the level-growth formula with
 * HeroProperty.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;

[System.Serializable]
public class Class_HeroProperty
{
    /// <summary>
    /// Hero data source for every later lookup: SystemData.m_heroInfos for the local player, or the
    /// PvP snapshot's dictionary. Init can switch it back to the local one.
    /// </summary>
    public Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> m_HeroInfos;
    /// <summary>
    /// Hero table row loaded by AttributeFromHero. Its m_ID is the key every other fill step uses,
    /// so it must be set before them.
    /// </summary>
    public CData_Hero_Element m_heroInfo;
    public CData_HeroQuality_Element m_heroQuality;
    public CData_HeroEquip_Element m_heroEquip;
    /// <summary>
    /// Hero level. Growth is applied for m_level - 1 steps, so level 1 adds no growth.
    /// </summary>
    public int m_level;
    /// <summary>
    /// Power score from FinalAbility, truncated to int. ListSort packs it into the sort weight.
    /// </summary>
    public int m_FinalAbility;
    /// <summary>
    /// Sort weight from ListSort. RefreshSortBase compares a new weight against it to decide
    /// whether the hero list must be re-sorted.
    /// </summary>
    public ulong m_ListSort;

    private void LogAllProperty()
    {
    }
    public void Init(int m_heroId, PoolHeroDataDB pvpInfo = null)
    {
        //英雄基础信息
        if (pvpInfo == null)
        {

            m_HeroInfos = SystemData.m_heroInfos;
            
            m_playerName = SystemData.m_strName;
        }
        else
        {
            
            m_HeroInfos = pvpInfo.m_heroInfos;
            m_playerName = pvpInfo.m_szSrcName;
        }
		// If the hero is missing from the snapshot but owned locally, everything switches to local
		// data and pvpInfo is dropped. The relationship, suit, gun master, lords, treasure, cheats
		// and VIP steps then read local sources as well.
		UnitySystemConf.SystemData.HeroKeyInfo heroInfo;
		m_HeroInfos.TryGetValue(m_heroId, out heroInfo);
		if (heroInfo == null && SystemData.m_heroInfos.ContainsKey(m_heroId))
		{
			m_HeroInfos = SystemData.m_heroInfos;
			heroInfo = m_HeroInfos[m_heroId];
			pvpInfo = null;
		}

        // Hero in neither table: returns with every row unfilled and m_heroInfo left unset.
        if (heroInfo == null)
        {
            return;
        }
        
        // Fill order matters. AttributeFromHero sets m_heroInfo, which all later steps read.
        // AttributeFromHeroEquip fills m_equip and EquipIntensifyAll fills m_heroEquipIntensify,
        // and EquipAll reads both. SetCheatsPro sets the Cheats ability that Count needs.
        m_level = heroInfo.m_heroLevel;
        //基础英雄属性
        AttributeFromHero(m_heroId);
        //英雄品质属性
        AttributeFromHeroQuality();
        //英雄装备属性
        AttributeFromHeroEquip();
        //装备强化属性
        EquipIntensifyAll();
        //装备属性
        EquipAll();
        //技能
        SetSkillAdd();
        //羁绊
        SetRelationshipAdd(pvpInfo);
        //时装
        SetSuitAdd(pvpInfo);
        //枪械大师
        SetGunMasterAdd(pvpInfo);
        //贵族
        SetLordsAdd(pvpInfo);
        //化身
        SetTreasureAdd(pvpInfo);
        //天赋
        SetCheatsPro(pvpInfo);
        // Totals run only after all rows are in. This also sets m_FinalAbility, which ListSort
        // then packs into m_ListSort.
        CountAllBasePro(pvpInfo);
        LogAllProperty();
        m_ListSort = ListSort(m_heroInfo.m_ID);
    }
    /// <summary>
    /// 英雄基础属性
    /// </summary>
    /// <param name="heroId"></param>
    public void AttributeFromHero(int heroId)
    {
        // Row 0 is Enum_PropertyPart.Hero.
        int m_BasicType = 0;

        m_heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroId);
        // A bad row is only logged; its values are still copied below.
        if (m_heroInfo.GetError())
        {
            ILog.WarnFormat("Hero.CSV error,id={0}", heroId);
        }

        // The hero table's attributes already follow the global 66-column layout, so they copy
        // index for index with no name mapping.
        for (int index = 0; index < 66; ++index)
        {
            m_heroAllProperty[m_BasicType, index] = m_heroInfo.m_EnumAttr[index];   
        }
    }
    /// <summary>
    /// 英雄品质属性
    /// </summary>
    public void AttributeFromHeroQuality()
    {
        // The quality level stored in hero data selects the quality row for this hero.
        int id = m_heroInfo.m_ID;
        int m_heroQualityLv = m_HeroInfos[id].m_heroQuality;

        int m_QualityType = 1;

        m_heroQuality = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(id, m_heroQualityLv);
        if (m_heroQuality.GetError())
        {
            ILog.WarnFormat("HeroQuality.CSV error,id={0},heroQualityLv={1}", id, m_heroQualityLv);
        }

        // Row 1 is Enum_PropertyPart.HeroQuality. Its ability feeds FinalAbility as info_ability.
        m_Ability[m_QualityType] = m_heroQuality.m_Ability;

        // The quality table has its own 40-entry attribute enum, matched to hero columns by name;
        // Enum.Parse throws if a name has no hero counterpart. Only the mapped columns are
        // written, because the row is not cleared first.
        for (int index = 0; index < 40; ++index)
        {
            string enumName = ((CData_HeroQuality_Element.emAttr)index).ToString();
            int enumValue = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), enumName);
            m_heroAllProperty[m_QualityType, enumValue] = m_heroQuality.m_EnumAttr[index];   
        }
    }
    /// <summary>
    /// 英雄装备属性
    /// </summary>
    public void AttributeFromHeroEquip()
    {
        int id = m_heroInfo.m_ID;
        // The equip stage (m_heroStage) selects the stage row for this hero.
        int m_heroEquipLv = m_HeroInfos[id].m_heroStage;

        int m_EquipType = 2;

        m_heroEquip = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(id, m_heroEquipLv);
        if (m_heroEquip.GetError())
        {
            ILog.WarnFormat("HeroEquip.CSV error,id={0},heroEquipLv={1}", id, m_heroEquipLv);
        }

        // Cleared first because the loop below writes only columns whose names exist in the hero
        // enum; any other column would keep old values.
        ClearData(m_EquipType);

        m_Ability[m_EquipType] = m_heroEquip.m_Ability;

        for (int index = 0; index < 41; ++index)
        {
            string enumName = ((CData_HeroEquip_Element.emAttr)index).ToString();
            // Names missing from the hero enum are skipped here rather than letting Enum.Parse
            // throw.
            if (Enum.IsDefined(typeof(CData_Hero_Element.emAttr), enumName))
            {
                int enumValue = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), enumName);
                m_heroAllProperty[m_EquipType, enumValue] = m_heroEquip.m_EnumAttr[index];   
            }
        }

        // This stage's five item IDs fill m_equip slot by slot, and AttributeFromItem later reads
        // slot N. A missing item row is only logged.
        int[] tempItemId = new int[5];
        tempItemId = new int[]{m_heroEquip.m_EquipID1, m_heroEquip.m_EquipID2, m_heroEquip.m_EquipID3, m_heroEquip.m_EquipID4, m_heroEquip.m_EquipID5};
        for (int i = 0; i < tempItemId.Length; i ++)
        {
            m_equip[i] = CData_Item.GetInstance().GetValue_ByItemID(tempItemId[i]); 
            if (m_equip[i].GetError())
            {
                ILog.WarnFormat("no equip,csv error,id={0}", tempItemId[i]);
            }
        }
    }
    /// <summary>
    /// 强化属性
    /// </summary>
    public void EquipIntensifyAll()
    {
        int id = m_heroInfo.m_ID;
        // Per-slot intensify levels; the list must hold at least five entries.
        int[] intenLvPvp = m_HeroInfos[id].m_heroEquipIntensify.ToArray();
        for (int type = 0; type < 5; type++)
        {
            // The table type is slot + 1, so slot 0 reads type 1.
            Dictionary<int, CData_EquipIntensify_Element> intensifyRows = CData_EquipIntensify.GetInstance().GetValue_ByType(type + 1);
            foreach (CData_EquipIntensify_Element tempX in intensifyRows.Values)
            {
                // An error row ends the whole method, so later slots keep whatever they held.
                if (tempX.GetError())
                {
                    ILog.WarnFormat("EquipIntensify.CSV error");
                    return;
                }
                // Every row whose level matches is applied. If none matches, the slot keeps its
                // previous intensify row and its property row is not rewritten.
                if (tempX.m_IntenLv == intenLvPvp[type]) //强化等级
                {
                    m_heroEquipIntensify[type] = tempX;
                    AttributeFromEquipIntensify(type);
                }
            }
        }
    }
    /// <summary>
    /// 强化加成
    /// </summary>
    /// <param name="index"></param>
    public void AttributeFromEquipIntensify(int index)
    {
        // Slots map to rows 9..13 (EquipIntensify1..5); for example, slot 2 writes row 11.
        int m_EquipIntensifyType = 9 + index;
        m_Ability[m_EquipIntensifyType] = m_heroEquipIntensify[index].m_Ability;
        // Needs m_heroEquipIntensify[index] already set. Names map to hero columns, and because
        // the row is not cleared, columns the intensify row does not list keep earlier values.
        for (int i = 0; i < m_heroEquipIntensify[index].m_EnumAttr.Length; ++i)
        {
            int enumValue = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), ((CData_EquipIntensify_Element.emAttr)i).ToString());
            m_heroAllProperty[m_EquipIntensifyType, enumValue] = m_heroEquipIntensify[index].m_EnumAttr[i];   
        }
    }
    /// <summary>
    /// 装备属性
    /// </summary>
    public void EquipAll()
    {
        int id = m_heroInfo.m_ID;
        // m_heroEquips is a bitmask with bit N for slot N. For example, 5 (binary 101) applies
        // item attributes to slots 0 and 2 and clears slots 1, 3 and 4.
        int isWornPvP = m_HeroInfos[id].m_heroEquips;
        int[] tempItemId = new int[5];
        tempItemId = new int[]{m_heroEquip.m_EquipID1, m_heroEquip.m_EquipID2, m_heroEquip.m_EquipID3, m_heroEquip.m_EquipID4, m_heroEquip.m_EquipID5};
        // Runs once for each of the five slots; the lowest remaining bit decides the current slot.
        for (int type = 0; type < tempItemId.Length; type++)
        {
            if (isWornPvP % 2 == 1)//是否佩戴
            { 
                AttributeFromItem(type);
            }
            else
            {
                ClearEquip(type);
            }
            // Shifts right one bit so the next slot's bit becomes the lowest.
            isWornPvP /= 2;
        }
    }
    /// <summary>
    /// 装备提升属性
    /// </summary>
    /// <param name="index"></param>
    public void AttributeFromItem(int index)
    {
        // Slots map to rows 3..7 (HeroCurEquip1..5).
        int equipAttr = 3 + index;

        CData_Item_Element tempItem = m_equip[index];
        CData_Equip_Element tempEquip = CData_Equip.GetInstance().GetValue_ByEquipID(tempItem.m_ItemID);
        // On a bad equip row this returns before clearing, so the slot's previous values and
        // ability stay in place.
        if (tempEquip.GetError())
        {
            ILog.Warn("equip is incorrect, id: " + tempItem.m_ItemID);
            return;
        }
        ClearData(equipAttr);
        m_Ability[equipAttr] = tempEquip.m_Ability;
        for (int id = 0; id < tempEquip.m_EnumAttr.Length; id++)
        {
            // Zero entries are skipped. The row was cleared above, so attributes this item does
            // not list stay at zero.
            if (!tempEquip.GetError() && tempEquip.m_EnumAttr[id] != 0)
            {
                int a1 = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), ((CData_Equip_Element.emAttr)id).ToString());
                int a2 = tempEquip.m_EnumAttr[id];

                // Each value is raised by the same slot's intensify percent: a2 + (int)(a2 * a3 /
                // 100f). For example, a2 = 120 and a3 = 15 add 18, giving 138. This reads
                // m_heroEquipIntensify[index], which is why intensify rows must be loaded before
                // EquipAll.
                CData_EquipIntensify_Element EquipIntensify = m_heroEquipIntensify[index];
                int a3 = EquipIntensify.m_Percent;
                int newProperty = (int)(a2 * a3 / 100f);
                m_heroAllProperty[equipAttr, a1] = a2 + newProperty;
            }
        }
    }
    /// <summary>
    /// 清除没穿装备时的属性数据
    /// </summary>
    /// <param name="index"></param>
    public void ClearEquip(int index)
    {
        // Zeroes both the ability and all 66 columns of the slot row (3..7), so an unworn item
        // adds nothing to the sums.
        int equipAttr = 3 + index;

        m_Ability[equipAttr] = 0;
        for (int i = 0; i < 66; i++)
        {
            m_heroAllProperty[equipAttr, i] = 0f;
        }
    }
    /// <summary>
    /// 克隆基础属性
    /// </summary>
    /// <param name="m_proPart"></param>
    /// <param name="m_HeroProperty"></param>
    private void CloneBasePro(int m_proPart, HeroProperty m_HeroProperty)
    {
        // Copies one part's row and ability into a HeroProperty's named fields. CopyToBase and
        // CopyToAdd choose which row.
        int m_type = m_proPart;
        m_HeroProperty.m_Ability = m_Ability[m_proPart];
        m_HeroProperty.m_HpGrowth = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_HpGrowth];
        m_HeroProperty.m_AttGrowth = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_AttGrowth];
        m_HeroProperty.m_LightDefGrowth = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_LightDefGrowth];
        m_HeroProperty.m_DarkDefGrowth = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DarkDefGrowth];
        m_HeroProperty.m_AttSpeed = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_AttSpeed];
        m_HeroProperty.m_Mp = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_Mp];
        m_HeroProperty.m_MpTimeGrowth = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_MpTimeGrowth];
        m_HeroProperty.m_MpTimeGrowthPer = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_MpTimeGrowthPer];
        m_HeroProperty.m_Hp = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_Hp];
        m_HeroProperty.m_Att = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_Att];
        m_HeroProperty.m_LightDef = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_LightDef];
        m_HeroProperty.m_DarkDef = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DarkDef];
        m_HeroProperty.m_LightThrough = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_LightThrough];
        m_HeroProperty.m_DarkThrough = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DarkThrough];
        m_HeroProperty.m_HitOdds = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_HitOdds];
        m_HeroProperty.m_Dodge = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_Dodge];
        m_HeroProperty.m_Sorb = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_Sorb];
        m_HeroProperty.m_Crit = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_Crit];
        m_HeroProperty.m_CritSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_CritSub];
        m_HeroProperty.m_CritMultAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_CritMultAdd];
        m_HeroProperty.m_CritMultSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_CritMultSub];
        m_HeroProperty.m_TreatAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_TreatAdd];
        m_HeroProperty.m_BeTreatAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_BeTreatAdd];

        m_HeroProperty.m_HpPer = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_HpPer];
        m_HeroProperty.m_AttPer = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_AttPer];
        m_HeroProperty.m_LightDefPer = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_LightDefPer];
        m_HeroProperty.m_DarkDefPer = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DarkDefPer];

        //属性
        m_HeroProperty.m_LightHurtAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_LightHurtAdd];
        m_HeroProperty.m_DarkHurtAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DarkHurtAdd];
        m_HeroProperty.m_LightHurtSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_LightHurtSub];
        m_HeroProperty.m_DarkHurtSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DarkHurtSub];
        //状态抗性
        m_HeroProperty.m_FloatRes = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_FloatRes];
        m_HeroProperty.m_SilenceRes = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_SilenceRes];
        m_HeroProperty.m_DizzyRes = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DizzyRes];
        m_HeroProperty.m_PushRes = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_PushRes];
        m_HeroProperty.m_Block = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_Block];
        m_HeroProperty.m_RealDamage = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_RealDamage];

        m_HeroProperty.m_BaseMp = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_BaseMp];
        m_HeroProperty.m_HpPassGrowth = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_HpPassGrowth];
        m_HeroProperty.m_MpPassGrowth = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_MpPassGrowth];

        m_HeroProperty.m_HumanHurtAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_HumanHurtAdd];
        m_HeroProperty.m_BloodHurtAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_BloodHurtAdd];
        m_HeroProperty.m_WolfHurtAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_WolfHurtAdd];
        m_HeroProperty.m_DevilHurtAdd = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DevilHurtAdd];
        m_HeroProperty.m_HumanHurtSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_HumanHurtSub];
        m_HeroProperty.m_BloodHurtSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_BloodHurtSub];
        m_HeroProperty.m_WolfHurtSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_WolfHurtSub];
        m_HeroProperty.m_DevilHurtSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_DevilHurtSub];

        m_HeroProperty.KickOffRes = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_KickOffRes];
        m_HeroProperty.BitOffRes = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_BitOffRes];
        m_HeroProperty.ComboSuss = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ComboSuss];
        m_HeroProperty.ComboRes = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ComboRes];
        m_HeroProperty.TotalHurtSub = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_TotalHurtSub];

        m_HeroProperty.ElementAdd1 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementAdd1];
        m_HeroProperty.ElementAdd2 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementAdd2];
        m_HeroProperty.ElementAdd3 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementAdd3];
        m_HeroProperty.ElementAdd4 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementAdd4];
        m_HeroProperty.ElementAdd5 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementAdd5];
        m_HeroProperty.ElementAdd6 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementAdd6];

        m_HeroProperty.ElementSub1 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementSub1];
        m_HeroProperty.ElementSub2 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementSub2];
        m_HeroProperty.ElementSub3 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementSub3];
        m_HeroProperty.ElementSub4 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementSub4];
        m_HeroProperty.ElementSub5 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementSub5];
        m_HeroProperty.ElementSub6 = m_heroAllProperty[m_type, (int)CData_Hero_Element.emAttr.EA_ElementSub6];

        // After the fields are set, takes a value copy of the target's m_CurPro array as
        // m_originalPro, so later edits to m_CurPro do not reach the snapshot.
        m_HeroProperty.m_originalPro = (float[])m_HeroProperty.m_CurPro.Clone();
    }
    /// <summary>
    /// 保留一位小数
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static float KeepOnePoint(float value)
    {
        // Truncates toward zero rather than rounding: 3.27 → 32.7 → 32 → 3.2, and -3.27 gives
        // -3.2.
        return (int)(value * 10) / 10.0f;
    }
    private float FinalAbility(PoolHeroDataDB pvpInfo = null)
    {

        // The hero must be in m_HeroInfos. Its quality drives the multiplier at the end.
        SystemData.HeroKeyInfo heroInfo = m_HeroInfos[m_heroInfo.m_ID];
        int quality = heroInfo.m_heroQuality;
        float info_ability = m_Ability[(int)Enum_PropertyPart.HeroQuality];
        float currentequip_ability = m_Ability[(int)Enum_PropertyPart.EquipPre];
        float skill_ability = 0f;
        // skill_ability sums the abilities of the five worn-item rows (3..7). Slots cleared by
        // ClearEquip add 0.
        skill_ability += m_Ability[(int)Enum_PropertyPart.HeroCurEquip1]
                        + m_Ability[(int)Enum_PropertyPart.HeroCurEquip2]
                        + m_Ability[(int)Enum_PropertyPart.HeroCurEquip3]
                        + m_Ability[(int)Enum_PropertyPart.HeroCurEquip4]
                        + m_Ability[(int)Enum_PropertyPart.HeroCurEquip5];
        float equipup_ability = 0f;//装备强化
        equipup_ability += m_Ability[(int)Enum_PropertyPart.EquipIntensify1]
                        + m_Ability[(int)Enum_PropertyPart.EquipIntensify2]
                        + m_Ability[(int)Enum_PropertyPart.EquipIntensify3]
                        + m_Ability[(int)Enum_PropertyPart.EquipIntensify4]
                        + m_Ability[(int)Enum_PropertyPart.EquipIntensify5];
        float relation_ability = 0f;//羁绊
        // Levels of the relationships SetRelationshipAdd found active; each level is weighted by
        // 100 below.
        foreach (var relation in m_RelationShipLv)
        {
            relation_ability += relation;
        }
       
        Dictionary<int, CData_SuitCharm_Element> m_suitCharms = new Dictionary<int, CData_SuitCharm_Element>();
        m_suitCharms = CData_SuitCharm.GetInstance().GetAll();

        float suitCharm_ability = 0f;
        // Keys are copied in the dictionary's enumeration order, and the last one picks the charm
        // row whose maxima scale the ratios. An empty table makes the index -1 and throws.
        int[] m_rank = new int[m_suitCharms.Keys.Count];
        m_suitCharms.Keys.CopyTo(m_rank, 0);
        int charmId = m_rank[m_rank.Length - 1];

        CData_SuitCharm_Element suitCharm = m_suitCharms[charmId];
        int idTypeTemp = (int)Enum_PropertyPart.ProAdd;
        // Reads four stats from the ProAdd row, which only SetProAdd writes.
        float maxAtt = m_heroAllProperty[idTypeTemp, (int)CData_Hero_Element.emAttr.EA_Att];
        float maxHp = m_heroAllProperty[idTypeTemp, (int)CData_Hero_Element.emAttr.EA_Hp];
        float maxLightDef = m_heroAllProperty[idTypeTemp, (int)CData_Hero_Element.emAttr.EA_LightDef];
        float maxDarkDef = m_heroAllProperty[idTypeTemp, (int)CData_Hero_Element.emAttr.EA_DarkDef];
        
        // Each stat's ratio to its maximum is summed and multiplied by 350. For example, all four
        // at half their maxima give 2 × 350 = 700.
        suitCharm_ability = (maxAtt / suitCharm.m_AddMaxAtt + maxHp / suitCharm.m_AddMaxHp + maxLightDef / suitCharm.m_AddMaxLightDef + maxDarkDef / suitCharm.m_AddMaxDarkDef) * 350;
        // Command level, owned fashions and treasure levels come from SystemData even when pvpInfo
        // is given; of these inputs, only the gun master level is taken from the snapshot.
        float command_ability = UnitySystemConf.SystemData.m_ucCommandLv;//封地官等级

        //已解锁时装
        uint haveFA = UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion;
        // CountBit of the owned-fashion mask gives the number of unlocked fashions, worth 50 each.
        float HaveNum = CTools.Instance().CountBit((int)haveFA);

        float skillad_millity = 0;
        // Skill levels are added after the quality multiplier, at 50 per level.
        foreach (var skillLv in heroInfo.m_heroSkills)
        {
            skillad_millity += skillLv;
        }


        //宝物
        int treauseNum = 0;
        foreach (byte item in UnitySystemConf.SystemData.m_vecTreasure)
        {
            treauseNum += item;
        }
        int BhouseLv = 0;
        if (pvpInfo == null)
        {
            BhouseLv = GunSkillData.GetInstance().GetCurMasterLv();
        }
        else
        {
            BhouseLv = pvpInfo.m_ucGunMasterLv;
        }
        // Gun master level 0 or any other level must have a row in the gun master table, whose
        // ability is added unscaled.
        CData_GunsMaster_Element gunMaster = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(BhouseLv);
        int gulMasterAbility = gunMaster.m_Ability;
        //秘传技能
        int cheats_ability = m_Ability[(int)Enum_PropertyPart.Cheats];
        
        // The quality multiplier uses integer division. Quality 30 → 3 → (1000 + 150) / 1000 =
        // 1.15; quality 10..19 gives 1.0; quality below 10 gives 0.925.
        float Ability = ((m_level * 100) + info_ability + currentequip_ability + skill_ability + equipup_ability
            + relation_ability * 100 + suitCharm_ability + command_ability * 60 + HaveNum * 50 + treauseNum * 50
            + gulMasterAbility + cheats_ability) * (1000 + 75 * (quality / 10 - 1)) / 1000 + skillad_millity * 50;

        return Ability;
    }
    /// <summary>
    /// 技能升级刷新战力
    /// </summary>
    /// <param name="m_id"></param>
    public void AbilityBySkillUp(int m_id)
    {
        // The parameter is ignored; this recomputes with local data only (no pvpInfo).
        m_FinalAbility = (int)FinalAbility();
    }

    public float GetFinalAbility()
    {
        // Returns the stored int score as a float.
        return m_FinalAbility;
    }
    /// <summary>
    /// 计算最终属性
    /// </summary>
    /// <param name="property">基础属性</param>
    /// <param name="grow">成长属性</param>
    /// <param name="lv">英雄等级</param>
    /// <param name="Percent">属性添加指数</param>
    /// <returns></returns>
    public static float FinalPro(float property, float grow, float lv, float percent)
    {
        // percent is per thousand. For example, property 100, grow 10, lv 4 and percent 200 give
        // (100 + 40) × 1200 / 1000 = 168.
        return (property + grow * lv) * (1000 + percent) / 1000;
    }
    /// <summary>
    /// 计算最终属性
    /// </summary>
    /// <param name="pvpInfo"></param>
    private void Count(PoolHeroDataDB pvpInfo = null)
    {
        // Reads the BaseToAll row, after VIP scaling.
        int m_proPart = (int)Enum_PropertyPart.BaseToAll;
        // Growth counts from level 1, so level 5 gives 4 growth steps.
        int lv = m_level - 1;

        // Ability is computed first, from m_Ability and rows already filled; it does not depend on
        // the final attributes below.
        m_FinalAbility = (int)FinalAbility(pvpInfo);

        for (int index = 0; index < 66; ++index)
        {
            // Only names in Enum_HeroAllPro get growth and per-thousand scaling; every other
            // column copies BaseToAll as is.
            string typeName = ((CData_Hero_Element.emAttr)index).ToString();
            if (!Enum.IsDefined(typeof(Enum_HeroAllPro), typeName))
            {
                m_heroFinalProperty[index] = m_heroAllProperty[m_proPart, index];
                continue;
            }
            float finalPro = 0;
            switch ((Enum_HeroAllPro)Enum.Parse(typeof(Enum_HeroAllPro), typeName))
            {
                case Enum_HeroAllPro.EA_Hp:
                    finalPro = FinalPro(m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_Hp], m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_HpGrowth], lv, m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_HpPer]);
                    break;
                case Enum_HeroAllPro.EA_Att:
                    finalPro = FinalPro(m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_Att], m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_AttGrowth], lv, m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_AttPer]);
                    break;
                case Enum_HeroAllPro.EA_LightDef:
                    finalPro = FinalPro(m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_LightDef], m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_LightDefGrowth], lv, m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_LightDefPer]);
                    break;
                case Enum_HeroAllPro.EA_DarkDef:
                    finalPro = FinalPro(m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_DarkDef], m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_DarkDefGrowth], lv, m_heroAllProperty[m_proPart, (int)CData_Hero_Element.emAttr.EA_DarkDefPer]);
                    break;
            }
            m_heroFinalProperty[index] = finalPro;
        }
    }
    /// <summary>
    /// 计算额外属性加成
    /// </summary>
    private void CountExtraAdd()
    {
        // Each Enum_ExtraAdd member's name is parsed as an Enum_PropertyPart, and that whole row
        // is added onto m_heroFinalProperty. Enum.Parse throws for a name with no
        // Enum_PropertyPart member.
        for (int extraAdd = 0; extraAdd < Enum.GetValues(typeof(Enum_ExtraAdd)).Length; ++extraAdd)
        {
            int extraAddPart = (int)Enum.Parse(typeof(Enum_PropertyPart), ((Enum_ExtraAdd)extraAdd).ToString());
            for (int index = 0; index < 66; ++index)
            {
                m_heroFinalProperty[index] += m_heroAllProperty[extraAddPart, index];
            }
        }
    }
    /// <summary>
    /// 计算最终属性
    /// </summary>
    /// <param name="m_HeroProperty"></param>
    public static void Count2(HeroProperty m_HeroProperty)
    {
        // Uses the same formula as Count, but on a HeroProperty's own fields. heroLevel 1, as set
        // by CopyToAdd, means no growth.
        float fLv = m_HeroProperty.heroLevel - 1f;

        m_HeroProperty.maxHp = FinalPro(m_HeroProperty.m_Hp, m_HeroProperty.m_HpGrowth, fLv, m_HeroProperty.m_HpPer);
        m_HeroProperty.maxAtt = FinalPro(m_HeroProperty.m_Att, m_HeroProperty.m_AttGrowth, fLv, m_HeroProperty.m_AttPer);
        m_HeroProperty.maxLightDef = FinalPro(m_HeroProperty.m_LightDef, m_HeroProperty.m_LightDefGrowth, fLv, m_HeroProperty.m_LightDefPer);
        m_HeroProperty.maxDarkDef = FinalPro(m_HeroProperty.m_DarkDef, m_HeroProperty.m_DarkDefGrowth, fLv, m_HeroProperty.m_DarkDefPer);   

    }
    public void CloneBase(HeroProperty m_HeroProperty)
    {
        //赋值与英雄无关的数据
        string themeName = m_heroInfo.m_Name;
        // Hero IDs 1 and 2 show the player name instead of the table name: the local name, or the
        // PvP source name set in Init.
        if (m_heroInfo.m_ID == 1 || m_heroInfo.m_ID == 2)
        {
            themeName = m_playerName;
        }
        m_HeroProperty.heroName = themeName;
        m_HeroProperty.heroID = m_heroInfo.m_ID;
        m_HeroProperty.heroPic = m_heroInfo.m_HeadPic;
        m_HeroProperty.heroUnitName = m_heroInfo.m_UnitName;
        m_HeroProperty.m_CraneProfeb = m_heroInfo.m_CraneProfeb;
        m_HeroProperty.m_CraneScale = m_heroInfo.m_CraneScale;
        m_HeroProperty.heroType = m_heroInfo.m_HeroSing;
        m_HeroProperty.PoseType = m_heroInfo.m_Pose;
        m_HeroProperty.sex = m_heroInfo.m_Sex;
        m_HeroProperty.CampType = m_heroInfo.m_CampType;
        m_HeroProperty.Nation = m_heroInfo.m_Nation;
        m_HeroProperty.Family = m_heroInfo.m_Family;
        m_HeroProperty.Element = m_heroInfo.m_Element;
        m_HeroProperty.Weapon = m_heroInfo.m_Weapon;
    }
    public void CopyToBase(HeroProperty m_HeroProperty)
    {
        //上面的一些基础信息
        CloneBase(m_HeroProperty);
        // The Base row keeps the real level so Count2 applies growth.
        m_HeroProperty.heroLevel = m_level;
        //下边包括基础属性加成
        CloneBasePro((int)Class_HeroProperty.Enum_PropertyPart.Base, m_HeroProperty);
    }
    public void CopyToAdd(HeroProperty m_HeroProperty)
    {
        //上面的一些基础信息
        CloneBase(m_HeroProperty);
        // Level 1 makes Count2 apply no growth to the Add row's bonus values.
        m_HeroProperty.heroLevel = 1;
        //下边包括额外所有属性
        CloneBasePro((int)Class_HeroProperty.Enum_PropertyPart.Add, m_HeroProperty);
    }
    public void CountAllBasePro(PoolHeroDataDB pvpInfo = null)
    {
        int m_proParts = Enum.GetValues(typeof(Enum_PropertyPart)).Length;

        // For each column, rows 0..2 (Hero, HeroQuality, EquipPre) form Base, rows 3..21 (worn
        // items through Cheats) form Add, and every row before Base forms BaseToAll. The three
        // total rows are excluded, so rerunning never double counts; this relies on the enum
        // order.
        for (int j = 0; j < 66; ++j)
        {
            float baseSum = 0f;
            float sum = 0f;

            for (int i = 0; i < m_proParts; ++i)
            {
                if (i < (int)Enum_PropertyPart.Base)
                {
                    if (i < (int)Enum_PropertyPart.HeroCurEquip1)
                        baseSum += m_heroAllProperty[i, j];
                    sum += m_heroAllProperty[i, j];   
                }
                
            }
            m_heroAllProperty[(int)Enum_PropertyPart.Base, j] = baseSum;
            m_heroAllProperty[(int)Enum_PropertyPart.Add, j] = sum - baseSum;
            m_heroAllProperty[(int)Enum_PropertyPart.BaseToAll, j] = sum;
        }
        // VIP scaling comes after the sums and before Count, so it reaches final values but not
        // the Base or Add rows.
        SetVIPExtraPro(pvpInfo);
        Count(pvpInfo);
    }
    /// <summary>
    /// 清除没穿装备时的属性数据
    /// </summary>
    /// <param name="index"></param>
    public void ClearData(int m_part)
    {
        // Zeroes only the row's columns; that part's m_Ability entry is left as it was.
        for (int i = 0; i < 66; i++)
        {
            m_heroAllProperty[m_part, i] = 0f;
        }
    }
    public void RefreshData(Enum_RefreshType m_type, int index = 0)
    {

        // Needs Init to have run. Every branch ends in the same recount using local data.
        int id = m_heroInfo.m_ID;
        UnitySystemConf.SystemData.HeroKeyInfo heroInfo = m_HeroInfos[id];
        TaskFrame.TaskCloseType taskType = TaskFrame.TaskCloseType.None;
        switch (m_type)
        {
            // A new stage reloads the stage row and its item IDs, then reapplies worn items
            // because their rows come from m_equip.
            case Enum_RefreshType.EquipUp:
                AttributeFromHeroEquip();
                EquipAll();
                break;
            // Applies the slot's item without checking its worn bit.
            case Enum_RefreshType.WearEquip:
                AttributeFromItem(index);
                break;
            case Enum_RefreshType.Evolution:
                //最后一个10级，检查羁绊是否需要刷新
                if (m_heroQuality.m_UnlockPowerSkillRate != 0)
                {
                    // m_heroQuality still holds the quality row loaded before this change when
                    // this is read.
                    m_HeroInfos[id].m_uiSkillID = (uint)m_heroQuality.m_PowerSkillId;
                    ILog.Debug("---" + m_heroQuality.m_PowerSkillId);
                }
                // AttributeFromHeroQuality reloads the same row itself.
                m_heroQuality = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(id, heroInfo.m_heroQuality);
                AttributeFromHeroQuality();
                // Quality levels that are multiples of 10 also refresh relationship bonuses
                // through Data_HeroProperty.
                if (heroInfo.m_heroQuality % 10 == 0)
                {
                    Data_HeroProperty.GetData().RefreshHeroByRelationShip(id);
                }
                break;
            case Enum_RefreshType.LevelUp:
                // Only the level changes here; Count applies the growth during the recount below.
                m_level = heroInfo.m_heroLevel;
                break;
            case Enum_RefreshType.Intensify:
                Dictionary<int, CData_EquipIntensify_Element> intensifyRows = CData_EquipIntensify.GetInstance().GetValue_ByType(index + 1);
                int[] intenLvPvp = heroInfo.m_heroEquipIntensify.ToArray();
                // The first matching row is kept; with no match, the previous intensify row stays.
                foreach (CData_EquipIntensify_Element tempX in intensifyRows.Values)
                {
                    if (tempX.m_IntenLv == intenLvPvp[index]) //强化等级
                    {
                        m_heroEquipIntensify[index] = tempX;
                        break;
                    }
                }
                AttributeFromEquipIntensify(index);
                // Worn item values depend on the intensify percent, so all five slots are
                // reapplied.
                EquipAll();
                taskType = TaskFrame.TaskCloseType.equipIntensify;
                break;
            case Enum_RefreshType.SkillLVUp:
                SetSkillAdd();
                break;
            case Enum_RefreshType.Cheats:
                SetCheatsPro();
                break;
        }
        // Dragon and NULL have no case and come straight here.
        CountAllBasePro();
        Data_HeroProperty.GetData().ShowTotalPowerChange();
        // Only Intensify sets a task type, and it reports progress 1 to the task frame if that
        // frame is open.
        if (taskType != TaskFrame.TaskCloseType.None)
        {
            TaskFrame frm = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (frm != null)
            {
                frm.RefreshTask(new int[] { (int)taskType }, new int[] { 1 }, true);
            }
        }


        // Re-sorts the hero list only if the weight changed.
        RefreshSortBase();
    }
    
    /// <summary>
    /// 龙设计取消
    /// </summary>
    public void SetDragonAdd()
    {
        
    }
    /// <summary>
    /// 技能
    /// </summary>
    private void SetSkillAdd()
    {
        //清除
        {
            // Built fresh on each call, but it replaces the Skill row only if some skill has a
            // level above 0.
            float[] m_skillPro = new float[66];

            int m_proArr = (int)Enum_PropertyPart.Skill;
            int m_id = m_heroInfo.m_ID;
            int[] m_nSkillLv = m_HeroInfos[m_id].m_heroSkills.ToArray();
            bool isCh = false;
            int nIndex = 0;
            // With more than four level entries the first one is skipped, and the rest map to
            // m_BornSkill from index 1. Five entries: positions 1..4 use BornSkill[1..4]. Four
            // entries: positions 0..3 use BornSkill[1..4].
            if (m_nSkillLv.Length > 4)
            {
                nIndex = 1;
            }
            for (int m_indexHeroSkill = nIndex; m_indexHeroSkill < m_nSkillLv.Length; m_indexHeroSkill++)
            {

                // Skills at level 0 add nothing and do not set isCh.
                if (m_nSkillLv[m_indexHeroSkill] > 0)
                {
                    int m_tempSkillId = m_heroInfo.m_BornSkill[m_indexHeroSkill - nIndex + 1];
                    CData_Skill_Element m_temSkill = CData_Skill.GetInstance().GetValue_BySkillID(m_tempSkillId);//现在技能表格
                    if (m_temSkill.GetError())
                    {
                        ILog.WarnFormat("Skill.CSV error,id={0}", m_tempSkillId);
                    }

                    // Only SpellEffType 4 skills contribute attributes; any other learned skill
                    // just sets isCh.
                    if (m_temSkill.m_SpellEffType == 4)
                    {
                        int[] GetEffs = new int[] { m_temSkill.m_EffectID1, m_temSkill.m_EffectID2, m_temSkill.m_EffectID3 };
                        foreach (int item in GetEffs)
                        {
                            // A zero effect ID marks an empty effect slot.
                            if (item == 0)
                                continue;
                            // The effect's state is taken at this skill's level.
                            StateBase stateIs = StateLogic.Instance().GetStateAcc(item, m_nSkillLv[m_indexHeroSkill]);
                            CData_effect_Element stateKexist = stateIs.m_effectInfo;
                            string[] aWords = new string[] { stateKexist.m_Layer1AttrID1, stateKexist.m_Layer1AttrID2, stateKexist.m_Layer1AttrID3 };
                            foreach (var s in aWords)
                            {
                                // An empty string or "0" marks an unused attribute slot. Other
                                // names get an "EA_" prefix and must name a hero attribute, or
                                // Enum.Parse throws.
                                if (s == string.Empty || s == "0")
                                    continue;
                                int getTypeOfwqord = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), "EA_" + s);
                                AccountBase.CAccountArg arg = new AccountBase.CAccountArg();
                                arg.m_id = stateKexist.m_Layer1AttrValue1;
                                arg.m_v1 = stateKexist.m_Layer1Para1;
                                arg.m_v2 = stateKexist.m_Layer1Para2;
                                arg.m_v3 = stateKexist.m_Layer1Para3;
                                arg.m_baseNum = stateKexist.m_BaseNum;
                                arg.m_lvup = stateKexist.m_LvupNum;
                                arg.m_level = m_nSkillLv[m_indexHeroSkill];
                                arg.m_beCrit = stateIs.beCrit;
                                // Values for the same attribute from several effects or skills add
                                // up.
                                int ttt = AccountBase.Instance().GetAccountFun(arg);
                                m_skillPro[getTypeOfwqord] += ttt;
                            }
                        }

                    }

                    isCh = true;

                }
            }
            // If no skill is above level 0, the Skill row keeps what it held before.
            if (isCh)
            {
                for (int i = 0; i < m_skillPro.Length; ++i)
                {
                    m_heroAllProperty[m_proArr, i] = m_skillPro[i];
                }
            }
        }

    }
    /// <summary>
    ///  //羁绊
    /// </summary>
    public void SetRelationshipAdd(PoolHeroDataDB pvpInfo = null)
    {
        //清除
        {
            // Accumulates every active relationship's attributes before the row is replaced at the
            // end.
            float[] m_AddProperty = new float[66];
            int m_addProPart = (int)Enum_PropertyPart.RelationShip;

            int m_id = m_heroInfo.m_ID;
            int[] m_relationshipId = m_heroInfo.m_RelationShip;
            // Rebuilt on each call; FinalAbility sums these levels.
            m_RelationShipLv.Clear();
            for (int indexRe = 0; indexRe < m_relationshipId.Length; indexRe++)//找到所有关系表的羁绊ID
            {
                // The ID list ends at the first zero.
                if (m_relationshipId[indexRe] == 0)
                {
                    break;
                }
                
                Dictionary<int, CData_RelationShip_Element> m_Relation = CData_RelationShip.GetInstance().GetValue_ByRelationID(m_relationshipId[indexRe]);
                // No rows for an ID: logs and returns, leaving the Relationship row as it was and
                // the level list holding only relationships handled so far.
                if (m_Relation.Count <= 0)
                {
                    ILog.WarnFormat("no m_RelationshipId---{0}---,error", m_relationshipId[indexRe]);
                    return;
                }
                // The row keyed 0 supplies the IDs of the heroes this relationship requires.
                int[] m_CardId = m_Relation[0].m_RelationHero;
                bool m_isRequest = true;
                int m_RelationshipLv = 0;
                if (pvpInfo == null)
                {
                    // Local data: every required hero must be owned, or the relationship adds
                    // nothing.
                    for (int index = 0; index < m_CardId.Length; ++index)//获取关系英雄条件ID
                    {
                        if (m_HeroInfos.ContainsKey(m_CardId[index]) == false)//武将列表里是否有该武将有的话已经拥有满足该羁绊条件
                        {
                            m_isRequest = false;
                            break;
                        }
                    }

                    if (m_isRequest)
                    {
                        int m_HeroQuality = m_HeroInfos[m_id].m_heroQuality;//找到自己的品质
                        // The lowest quality among this hero and the required heroes is turned
                        // into the relationship level by GetQualityColor.
                        int m_Quality = Int32.MaxValue;
                        for (int i = 0; i < m_CardId.Length; i++)//找到条件英雄的品质
                        {
                            int cardQuality = m_HeroInfos[m_CardId[i]].m_heroQuality;
                            if (cardQuality < m_Quality)
                            {
                                m_Quality = cardQuality;
                            }
                        }
                        int MinQuality = 0;
                        if (m_HeroQuality < m_Quality)
                        {
                            MinQuality = m_HeroQuality;
                        }
                        else
                        {
                            MinQuality = m_Quality;
                        }

                        m_RelationshipLv = StaticMethod.GetQualityColor(MinQuality);
                    }
                }

                else
                {
                    // PvP: the level is read from the snapshot by relationship position, and
                    // m_isRequest stays true.
                    m_RelationshipLv = pvpInfo.m_heroInfos[m_id].m_ucRelationLevel[indexRe];
                }
                if (m_isRequest)
                {
                    foreach (CData_RelationShip_Element mR in m_Relation.Values)//找到指定羁绊的等级
                    {
                        // Each row whose level equals the computed level records that level and
                        // adds its attributes.
                        if (mR.m_RelationLv == m_RelationshipLv)
                        {
                            m_RelationShipLv.Add(m_RelationshipLv);
                            // m_EnumAttr holds (column index, value) pairs, and pairs with index 0
                            // are skipped. For example, [5, 30, 0, 0] adds 30 to column 5.
                            for (int index = 0; index < mR.m_EnumAttr.Length; index += 2)
                            {
                                int enumKey = mR.m_EnumAttr[index];
                                int enumValue = mR.m_EnumAttr[index + 1];
                                if (enumKey > 0)
                                {
                                    m_AddProperty[enumKey] += enumValue;
                                }

                            }
                        }
                    }
                   
                }

            }
            // Replaces the whole Relationship row, so columns no relationship lists become 0.
            for (int i = 0; i < m_AddProperty.Length; ++i)
            {
                m_heroAllProperty[m_addProPart, i] = m_AddProperty[i];
            }
        }

    }
    /// <summary>
    /// 时装
    /// </summary>
    public void SetSuitAdd(PoolHeroDataDB pvpInfo = null)
    {
        float[] m_SuitAdd;

        // Local data: uses the shared cached array, built by RefreshSuitPro when it is null. The
        // array is read directly and needs at least 66 entries.
        if (pvpInfo == null)
        {
            m_SuitAdd = Data_HeroProperty.GetData().m_suitAddPro;
            if (m_SuitAdd == null)
            {
                Data_HeroProperty.GetData().RefreshSuitPro();
            }
            m_SuitAdd = Data_HeroProperty.GetData().m_suitAddPro;
        }
        else
        {
            // PvP: computed from the snapshot's owned-fashion mask.
            m_SuitAdd = Data_HeroProperty.GetData().SuitAddPro(pvpInfo.m_stFashion.m_uiHaveFashion);
        }
        int m_SuitPart = (int)Enum_PropertyPart.Suit;
        for (int i = 0; i < 66; ++i)
        {
            m_heroAllProperty[m_SuitPart, i] = m_SuitAdd[i];
        }
    }
    /// <summary>
    /// 造化添加
    /// </summary>
    public void SetProAdd(PoolHeroDataDB pvpInfo = null)
    {
        // Fills the ProAdd row that FinalAbility reads for the charm ratios.
        int m_proPart = (int)Enum_PropertyPart.ProAdd;
        ushort[] proArr;
        float[] m_proAdd = new float[40];

      if (pvpInfo != null)
        {
            proArr = pvpInfo.m_stFashion.m_vecRandAttr;
        }
        else
        {
            proArr = UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr;
        }

        // A null source becomes four zeros; otherwise the source needs at least four entries.
        if (proArr == null)
        {
            proArr = new ushort[4];
        }

        // The four values go into slots 0..3 of a 40-entry array in Lords attribute order; the
        // other slots stay 0.
        m_proAdd[1] = proArr[1];
        m_proAdd[3] = proArr[3];
        m_proAdd[0] = proArr[0];
        m_proAdd[2] = proArr[2];


        // Lords attribute names are mapped to hero columns by name; Enum.Parse throws on a name
        // with no hero counterpart.
        for (int index = 0; index < 40; ++index)
        {
            string enumName = ((CData_Lords_Element.emAttr)index).ToString();
            int enumValue = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), enumName);
            m_heroAllProperty[m_proPart, enumValue] = m_proAdd[index];
        }

    }
    /// <summary>
    /// 枪械大师
    /// </summary>
    public void SetGunMasterAdd(PoolHeroDataDB pvpInfo = null)
    {
        int m_gmPart = (int)Enum_PropertyPart.GunMaster;

        float[] m_GmAdd;

        // Same cache pattern as SetSuitAdd; PvP values come from the snapshot's gun master level.
        if (pvpInfo == null)
        {
            m_GmAdd = Data_HeroProperty.GetData().m_gunSkillMasterPro;
            if (m_GmAdd == null)
            {
                Data_HeroProperty.GetData().RefreshGunSkillAdd();
            }
            m_GmAdd = Data_HeroProperty.GetData().m_gunSkillMasterPro;
        }
        else
        {
            m_GmAdd = Data_HeroProperty.GetData().GunSkillAddPro(pvpInfo.m_ucGunMasterLv);
        }
            
        for (int index = 0; index < 66; ++index)
        {
            m_heroAllProperty[m_gmPart, index] = m_GmAdd[index];
        }
    }
    /// <summary>
    /// 获取加成属性集到LordsAdd m_heroAllProperty[m_lordspart]下
    /// </summary>
    public void SetLordsAdd(PoolHeroDataDB pvpInfo = null)
    {
        int m_lordspart = (int)Enum_PropertyPart.Lords;

        float[] m_LordAdd;

        // Local data uses the cached m_nobilityPro; PvP values come from the snapshot's command
        // level.
        if (pvpInfo == null)
        {
            m_LordAdd = Data_HeroProperty.GetData().m_nobilityPro;
            if (m_LordAdd == null)
            {
                Data_HeroProperty.GetData().RefreshLordAdd();
            }
            m_LordAdd = Data_HeroProperty.GetData().m_nobilityPro;
            
        }
        else
        {
            m_LordAdd = Data_HeroProperty.GetData().LordAddPro(pvpInfo.m_ucCommandLv);
        }
        for (int i = 0; i < 66; ++i)
        {
            m_heroAllProperty[m_lordspart, i] = m_LordAdd[i];
        }
    }
    /// <summary>
    /// 化身
    /// </summary>
    public void SetTreasureAdd(PoolHeroDataDB pvpInfo = null)
    {
        //清除
        {
            int m_addTresure = (int)Enum_PropertyPart.Treasure;
            float[] m_TresureAdd;
            // Same cache pattern; PvP values come from the snapshot's treasure levels.
            if (pvpInfo == null)
            {
                m_TresureAdd = Data_HeroProperty.GetData().m_treasurePro;
                if (m_TresureAdd == null)
                {
                    Data_HeroProperty.GetData().RefreshTreasurePro();
                }
                m_TresureAdd = Data_HeroProperty.GetData().m_treasurePro;
            }
            else
            {
                m_TresureAdd = Data_HeroProperty.GetData().TreasureAddPro(pvpInfo.m_vecTreasure);
                
            }
            for (int i = 0; i < 66; ++i)
            {
                
                m_heroAllProperty[m_addTresure, i] = m_TresureAdd[i];

            }

        }

    }
    public void SetCheatsPro(PoolHeroDataDB pvpInfo = null)
    {
        int m_mijichuanshuo = (int)Class_HeroProperty.Enum_PropertyPart.Cheats;
        int m_attrLen = 66;
        SystemData.HeroKeyInfo heroInfo = null;
        // If the hero is missing from the chosen source, this returns and the Cheats row and
        // ability keep their previous values.
        if (pvpInfo == null)
        {
            if (m_HeroInfos.ContainsKey(m_heroInfo.m_ID))
            {
                heroInfo = m_HeroInfos[m_heroInfo.m_ID];
            }
            else
            {
                return;
            }
        }
        else
        {
            if (pvpInfo.m_heroInfos!=null && pvpInfo.m_heroInfos.ContainsKey(m_heroInfo.m_ID))
            {
                heroInfo = pvpInfo.m_heroInfos[m_heroInfo.m_ID];
            }
            else
            {
                return;
            }
        }
        
        // Attributes and ability are both taken from the same hero info.
        int[] m_cheatsPro = GetCheatsAllPro(heroInfo);

        m_Ability[m_mijichuanshuo] = GetCheatsAbility(heroInfo);


        for (int i = 0; i < m_attrLen; i++)
        {
            m_heroAllProperty[m_mijichuanshuo, i] = m_cheatsPro[i];
        }
    }
    /// <summary>
    /// 额外加成
    /// </summary>
    /// <param name="pvpInfo"></param>
    private void SetVIPExtraPro(PoolHeroDataDB pvpInfo){
        int part = (int)Enum_PropertyPart.BaseToAll;

        int vipExp = 0;
        // VIP experience comes from local data, or from the snapshot when one is given.
        if(pvpInfo == null)
            vipExp = UnitySystemConf.SystemData.m_ucVipExp;
        else
            vipExp = (int)pvpInfo.m_uiVIPExp;
        int vipLv = StaticMethod.CalcuVIPLevel(vipExp);
        // VIP level 0 leaves the totals unchanged.
        if (vipLv < 1)
            return;

        CData_Vip_Element vipAttrs = CData_Vip.GetInstance().GetValue_ByVipLv(vipLv);
        // Scales four fixed BaseToAll columns by the VIP row's percent.
        int[] vipAddPros = new[] { 9, 10, 11, 12 };
        for (int i = 0; i < vipAddPros.Length; i++)
        {
            // Truncates to int, then applies an integer percent. For example, 1234.7 → 1234; with
            // an add of 10, 1234 × 110 / 100 = 1357.
            int tmpPro = (int)m_heroAllProperty[part, vipAddPros[i]];
            tmpPro = tmpPro * (100 + vipAttrs.m_AttributeAdd) / 100;
            m_heroAllProperty[part, vipAddPros[i]] = tmpPro;
        }
    }
    /// <summary>
    /// 获取秘传战力
    /// </summary>
    /// <param name="m_hero"></param>
    /// <returns></returns>
    private int GetCheatsAbility(SystemData.HeroKeyInfo heroInfo)
    {
        int ability = 0;
        Dictionary<int, CData_HeroCheats_Element> m_cheatsSkill = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroInfo.m_heroID);
        int m_cheatsSkillNum = 0;
        foreach (var s in m_cheatsSkill)
        {
            // SkillType is 1-based into m_vecCheatSkill. The first type out of range stops the
            // loop, so later rows are skipped.
            int curId = s.Value.m_SkillType - 1;
            if (curId < 0 || curId >= heroInfo.m_vecCheatSkill.Count)
            {
                break;
            }
            int curLv = heroInfo.m_vecCheatSkill[curId];
            // Each row's ability is multiplied by that skill's level.
            ability += s.Value.m_Ability * curLv;
            ++m_cheatsSkillNum;
        }
        // The ability of the hero's current order row is added once.
        CData_HeroCheatsOder_Element currentCheatsOdlerInfo = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroInfo.m_heroID, heroInfo.m_ucCheatOrder);
        ability += currentCheatsOdlerInfo.m_Ability;
        return ability;
    }
    /// <summary>
    /// 获取秘传属性
    /// </summary>
    /// <param name="m_hero"></param>
    /// <returns></returns>
    public static int[] GetCheatsAllPro(SystemData.HeroKeyInfo heroInfo)
    {
        // Element-wise sum of the skill array and the order array, over 66 columns.
        int[] att = new int[66];
        int[] skillAdd = GetCheatsAddProAll(heroInfo);
        int[] Atk = GetCheatsOderPro(heroInfo.m_heroID, heroInfo.m_ucCheatOrder);
        for (int i = 0; i < att.Length; ++i)
        {
            att[i] = skillAdd[i] + Atk[i];
        }
        return att;
    }
    /// <summary>
    /// 获取所有秘传加成属性
    /// </summary>
    /// <param name="m_hero"></param>
    /// <returns></returns>
    public static int[] GetCheatsAddProAll(SystemData.HeroKeyInfo heroInfo)
    {
        int[] att = new int[66];
        Dictionary<int, CData_HeroCheats_Element> m_cheatsSkill = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroInfo.m_heroID);
        foreach (var s in m_cheatsSkill)
        {
            int lv;
            int curId = s.Value.m_SkillType - 1;
            // Levels come from m_vecCheatSkill[SkillType - 1]. The first type past the end of the
            // list stops the loop.
            if (curId >= heroInfo.m_vecCheatSkill.Count)
            {
                break;
            }
            lv = heroInfo.m_vecCheatSkill[curId];
            int[] tempA = GetCheatsAddPro(heroInfo.m_heroID, s.Value.m_SkillType, lv);
            for (int i = 0; i < att.Length; ++i)
            {
                att[i] += tempA[i];
            }

        }
        return att;
    }
    /// <summary>
    /// 获取秘传顺序加成属性
    /// </summary>
    /// <param name="m_cheatsAtk">顺序</param>
    /// <param name="m_hero">英雄</param>
    public static int[] GetCheatsOderPro(int heroId, int oderLv)
    {
        int[] att = new int[66];
        CData_HeroCheatsOder_Element m_cheatsOderInfo = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, oderLv);
        // The 40 order attributes are mapped by name and zeros are skipped. Values are assigned,
        // so two entries mapping to one column keep the later value.
        for (int key = 0; key < 40; ++key)
        {
            if (m_cheatsOderInfo.m_EnumAttr[key] != 0)
            {
                string enumName = ((CData_HeroCheatsOder_Element.emAttr)key).ToString();
                int enumValue = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), enumName);
                att[enumValue] = m_cheatsOderInfo.m_EnumAttr[key];
            }
        }

        return att;
    }
    /// <summary>
    /// 获取名字对应秘传属性加成 码值等级-1，从0开始
    /// </summary>
    /// <param name="m_name"></param>
    public static int[] GetCheatsAddPro(int heroId, int skillType, int lv)
    {
        // Reads this hero's row for one skill type.
        CData_HeroCheats_Element m_cheatsSkill = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, skillType);
        int[] att = new int[66];
        for (int key = 0;
             key < 40;
             ++key)
        {
            if (m_cheatsSkill.m_EnumAttr[key] != 0)
            {
                string enumName = ((CData_HeroCheats_Element.emAttr)key).ToString();
                int enumValue = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), enumName);
                // Values scale with level: 12 at level 3 gives 36, and level 0 gives 0.
                att[enumValue] = m_cheatsSkill.m_EnumAttr[key] * lv;
            }
        }

        return att;
    }

    /// <summary>
    /// Overwrites one part's ability. The next Count reads it through FinalAbility.
    /// </summary>
    public void SetAbility(Enum_PropertyPart part, int val)
    {
        m_Ability[(int)part] = val;
    }
    public Class_HeroProperty Clone()
    {
        // Shallow copy: the arrays, list and dictionary are shared, so edits to the clone's
        // m_heroAllProperty also show in the original.
        return (Class_HeroProperty)this.MemberwiseClone();
    }
    public static float MaxHP(int m_heroId)
    {
        // Indexes m_Data directly, so the hero must be present. Att checks first and returns 0
        // instead.
        return Data_HeroProperty.GetData().m_Data[m_heroId].m_heroFinalProperty[(int)CData_Hero_Element.emAttr.EA_Hp];
    }
    public static float Att(int m_heroId)
    {
        int m_damageTime = (int)CData_Hero_Element.emAttr.EA_Att;
        float attack = 0;
        // Missing hero: logs a warning and returns 0.
        if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroId) == false)
        {
            ILog.Warn("get hero id error,heroId=" + m_heroId);
            return attack;
        }
        attack = Data_HeroProperty.GetData().m_Data[m_heroId].m_heroFinalProperty[m_damageTime];
        
        return attack;
    }
    /// <summary>
    /// 武将排列权重
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public ulong ListSort(int heroId)
    {
        ulong rank = 0;
        SystemData.HeroKeyInfo heroInfo = m_HeroInfos[heroId];
        // Packs weights by decimal place: level × 10^15, quality/10 × 10^13, stage × 10^11,
        // ability × 10^4, then ID. For example, level 50, quality 35, stage 4, ability 12345 and
        // ID 101 give 50,030,400,123,450,101. Fields stay separate only while ability < 10^7, ID <
        // 10^4, stage < 100 and quality/10 < 100.
        rank = (ulong)heroInfo.m_heroLevel * 1000000000000000 + (ulong)(heroInfo.m_heroQuality / 10) * 10000000000000 + (ulong)heroInfo.m_heroStage * 100000000000 + (ulong)m_FinalAbility * 10000 + (ulong)heroInfo.m_heroID;
        // The main hero gets the largest possible weight.
        if (heroInfo.m_heroID == Data_HeroProperty.MainHeroID)
        {
            rank = ulong.MaxValue;
        }
        return rank;
    }

    public void RefreshSortBase()
    {
        ulong rank = ListSort(m_heroInfo.m_ID);
        // Sorting runs only when the weight actually changed.
        if (m_ListSort != rank)
        {
            m_ListSort = rank;
            Data_HeroProperty.GetData().SortHeroList();
        }
    }
    /// <summary>
    /// 装备1-5级
    /// </summary>
    public CData_Item_Element[] m_equip = new CData_Item_Element[5];
    /// <summary>
    /// 强化等级
    /// </summary>
    public CData_EquipIntensify_Element[] m_heroEquipIntensify = new CData_EquipIntensify_Element[5];
    /// <summary>
    /// 羁绊人数
    /// </summary>
    public List<int> m_RelationShipLv = new List<int>();
    /// <summary>
    /// 武将时装
    /// </summary>
    public CData_Suit_Element m_Suit = new CData_Suit_Element();
    /// <summary>
    /// 时装组合的时装
    /// </summary>
    public CData_SuitCharm_Element m_SuitCharm = new CData_SuitCharm_Element();
    
    /// <summary>
    /// 领主
    /// </summary>
    public CData_Lords_Element m_Lords = new CData_Lords_Element();

    /// <summary>
    /// One ability per part, indexed by Enum_PropertyPart; FinalAbility reads selected entries.
    /// </summary>
    private int[] m_Ability = new int[Enum.GetValues(typeof(Enum_PropertyPart)).Length];

    /// <summary>
    /// One row per part, with 66 columns in CData_Hero_Element.emAttr order. The last three rows
    /// hold the totals written by CountAllBasePro.
    /// </summary>
    public float[,] m_heroAllProperty = new float[Enum.GetValues(typeof(Enum_PropertyPart)).Length, 66];
    /// <summary>
    /// Output of Count: growth-scaled values for the four main stats, BaseToAll copies for the
    /// rest.
    /// </summary>
    public float[] m_heroFinalProperty = new float[66];

    /// <summary>
    /// Set by Init from local data or the PvP source name, and shown by CloneBase for hero IDs 1
    /// and 2.
    /// </summary>
    private string m_playerName = string.Empty;
    /// <summary>
    /// 所有属性段
    /// </summary>
    public enum Enum_PropertyPart : int
    {
        /// <summary>
        /// Member order matters. CountAllBasePro treats members before HeroCurEquip1 as base and
        /// members before Base as summed; item slots are 3 + slot and intensify slots are 9 + slot.
        /// </summary>
        Hero,
        HeroQuality,
        EquipPre,
        HeroCurEquip1,
        HeroCurEquip2,
        HeroCurEquip3,
        HeroCurEquip4,
        HeroCurEquip5,
        Skill,
        EquipIntensify1,
        EquipIntensify2,
        EquipIntensify3,
        EquipIntensify4,
        EquipIntensify5,
        RelationShip,
        Suit,
        Lords,
        ProAdd,
        GunMaster,
        Treasure,
        Dragon,
        Cheats,
        Base,
        Add,
        BaseToAll
    }

    public enum Enum_HeroAllPro : int
    {
        /// <summary>
        /// These names must equal hero attribute names, because Count matches them by name.
        /// </summary>
        EA_Hp,
        EA_Att,
        EA_LightDef,
        EA_DarkDef
    }
    public enum Enum_ExtraAdd : int
    {
        /// <summary>
        /// CountExtraAdd parses these names into Enum_PropertyPart.
        /// </summary>
        Suit, Lords, SuitCharm
    }
    public enum Enum_RefreshType
    {
        /// <summary>
        /// Dragon and NULL have no case in RefreshData and only trigger the recount.
        /// </summary>
        EquipUp,
        WearEquip,
        Evolution,
        SkillLVUp,
        LevelUp,
        Intensify,
        Dragon,
        Cheats,
        NULL
    }
}
