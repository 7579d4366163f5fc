/*
 * Holds the player's per-gun levels in one shared instance and answers questions about them by
 * combining those levels with the gun, gun-level, skill and master config tables. gunData is
 * indexed by gun ID minus one, and a level of 0 means the gun is not owned; nearly every query
 * starts from GetGunLvByID. Master level is not stored: it is the count of master rows whose
 * required total is met by the sum of all gun levels. The class also builds the attribute text for
 * the master panels, checks whether a gun can be advanced, and makes greyed-out materials for
 * models of guns that are not owned.
 */
using UnityEngine;
using System.Collections.Generic;


public class GunSkillData
{
    /// <summary>
    /// Created on the first GetInstance call and shared afterwards, so gunData filled by one caller
    /// is seen by every other caller.
    /// </summary>
    private static GunSkillData m_Instance = null;

    public static GunSkillData GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new GunSkillData();
        }

        return m_Instance;
    }

    /// <summary>
    /// Entry i holds the gun whose ID is i + 1; readers depend on that position, not on any ID
    /// stored in GunInfo.
    /// </summary>
    public List<GunInfo> gunData = new List<GunInfo>();

    public byte GetGunLvByID(int id)
    {
        // IDs of zero or below are read as gun 1, and IDs past the end of the list give level 0,
        // so the index stays in range. Example: with four entries, ID 0 reads gunData[0] and ID 5
        // returns 0.
        if (id <= 0)
        {
            id = 1;
        }

        if (gunData.Count < id)
        {
            return 0;
        }

        return gunData[id - 1].m_ucGunLv;
    }

    public bool GetBeHaveGun()
    {
        bool bGunHave = false;

        foreach (GunInfo gunInfo in gunData)
        {
            if (gunInfo.m_ucGunLv > 0)
            {
                bGunHave = true;
                break;
            }
        }
        return bGunHave;
    }

    public int GetBeHaveGunID()
    {
        // Returns the 1-based position of the first owned gun, or 0 when none is owned. Example:
        // levels [0, 0, 3, 0] stop the loop with id 3. All zeros leave id at Count + 1, and an
        // empty list leaves it at 1; both become 0 below.
        int id = 1;

        foreach (GunInfo gunInfo in gunData)
        {
            if (gunInfo.m_ucGunLv > 0)
                break;

            id += 1;
        }

        if (id > gunData.Count)
            id = 0;

        return id;
    }

    public bool IsGunHave(int gunID)
    {
        bool bGunHave = false;
        bGunHave = GetGunLvByID(gunID) > 0 ? true : false;
        return bGunHave;
    }

    //获取已经拥有枪械的枪械数量
    public int GetHaveGunCount()
    {
        int nCount = 0;

        foreach (GunInfo gunInfo in gunData)
        {
            if (gunInfo.m_ucGunLv > 0)
            {
                nCount += 1;
            }
        }

        return nCount;
    }

    //枪械总进阶，由枪械等级加总得出
    public int GetAllGunLV()
    {
        int nAllGunLv = 0;
        // Byte levels are summed into an int, so the total does not wrap at 255.
        for (int i = 0; i < gunData.Count; i++)
        {
            nAllGunLv += gunData[i].m_ucGunLv;
        }

        return nAllGunLv;
    }

    //判断是否为最大等级
    public bool IsLastGunLV(int gunID)
    {
        // The gun is at its last level when the level table has no row for the next level up.
        CData_GunSkillLevel_Element nextGunData = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv(gunID, GetGunLvByID(gunID) + 1);
        if (nextGunData.GetError())
        {
            return true;
        }

        return false;
    }

    //枪械总大师等级
    public int GetCurMasterLv()
    {
        // Master level is the number of thresholds met, so it does not depend on the dictionary's
        // order. Example: thresholds 5, 10 and 20 with a total of 12 give master level 2.
        int totalAllGunLv = GetAllGunLV();

        int nCurMasterLv = 0;
        Dictionary<int, CData_GunsMaster_Element> lData = CData_GunsMaster.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_GunsMaster_Element> item in lData)
        {
            if (item.Value.m_NeedTatalLv <= totalAllGunLv)
            {
                nCurMasterLv += 1;
            }
        }

        return nCurMasterLv;
    }

    //根据需要的枪械等级判断枪械中的大师等级
    public int GetCurMasterLvByGunLv(int gunLv)
    {
        // Same count as GetCurMasterLv but against a given total, which lets IsMasterUp compare
        // with the total one level earlier.
        int nCurMasterLv = 0;
        Dictionary<int, CData_GunsMaster_Element> lData = CData_GunsMaster.GetInstance().GetAll();
        foreach(KeyValuePair<int, CData_GunsMaster_Element> item in lData)
        {
            if (item.Value.m_NeedTatalLv <= gunLv)
            {
                nCurMasterLv += 1;
            }
        }
        return nCurMasterLv;
    }

    //判断大师是否升级
    public bool IsMasterUp()
    {
        int totalAllGunLv = GetAllGunLV();

        // With no gun levels there is no earlier total to compare against.
        if (totalAllGunLv == 0)
            return false;

        int nCurMasterLv = GetCurMasterLv();
        // A level-up is reported only when the latest single gun level crossed exactly one
        // threshold. Example: thresholds 5 and 10 at total 10 give 2 against 1 at total 9, so
        // true; at total 11 both give 2, so false.
        int nOldMastgerLv = GetCurMasterLvByGunLv(totalAllGunLv - 1);
        if (nCurMasterLv == nOldMastgerLv + 1)
            return true;
        return false;
    }

    //通过图腾ID获取枪械对应的名字
    public string GetGunNameByID(int gunID)
    {
        CData_Gunskill_Element gunSkillData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (gunSkillData.GetError())
        {
            return string.Empty;
        }

        int id = GetGunLvByID(gunID);

        // Once the gun's level reaches the row's evolution level, the evolved name replaces the
        // base name.
        if (id >= gunSkillData.m_EvolutionLv)
        {
            return gunSkillData.m_EvolutionGunName;
        }

        return gunSkillData.m_GunName;
    }

    //通过图腾ID获取枪械对应的名字
    public string GetGunName(int gunID, int level)
    {
        CData_Gunskill_Element gunSkillData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (gunSkillData.GetError())
        {
            return string.Empty;
        }

        // Same choice as GetGunNameByID, but for a level given by the caller, so a name can be
        // shown for a level the gun has not reached.
        int id = level;

        if (id >= gunSkillData.m_EvolutionLv)
        {
            return gunSkillData.m_EvolutionGunName;
        }

        return gunSkillData.m_GunName;
    }

    //枪械当前是否进化
    public bool IsgunEvolution(int gunID)
    {
        //是否进阶完成
        int nGunLv = GetGunLvByID(gunID);
        CData_Gunskill_Element gunSkillData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (gunSkillData.GetError())
        {
            return false;
        }

        // An unknown gun counts as not evolved; otherwise it is evolved once its level reaches the
        // row's evolution level.
        if (nGunLv >= gunSkillData.m_EvolutionLv)
        {
            return true;
        }
        return false;
    }

    //通过图腾ID获取对应的技能ID
    public int GetGunSkillIDByGunID(int gunID)
    {
        CData_Gunskill_Element gunSkillData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (gunSkillData.GetError())
        {
            return 0;
        }

        int nGunLv = GetGunLvByID(gunID);
        // The active skill switches to the evolution skill at the same level that switches the
        // name.
        if (nGunLv >= gunSkillData.m_EvolutionLv)
        {
            return gunSkillData.m_EvolutionKillID;
        }

        return gunSkillData.m_GunskillID;
    }

    //进化技能ID
    public int GetEvolutionGunSkillIDByGunID(int gunID)
    {
        CData_Gunskill_Element gunSkillData = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (gunSkillData.GetError())
        {
            return 0;
        }

        // Returns the evolution skill whatever the current level is, so the evolved skill can be
        // previewed before it is reached.
        return gunSkillData.m_EvolutionKillID;
    }

    //获取图腾对应的技能描述信息
    public string GetGunSkillDespByID(int gunID,bool bIsEvolution = false)
    {
        // The current skill is always looked up and then replaced when the evolved text is asked
        // for; the error check applies to whichever lookup was kept.
        CData_Skill_Element skillData = CData_Skill.GetInstance().GetValue_BySkillID(GetGunSkillIDByGunID(gunID));
        if (bIsEvolution == true)
        {
            skillData = CData_Skill.GetInstance().GetValue_BySkillID(GetEvolutionGunSkillIDByGunID(gunID));
        }
        if (skillData.GetError()) 
        {
            return string.Empty;
        }
        return skillData.m_SkillTipText;
    }

    public string GetGunHurtDespByIDAndGunLv(int gunID, int gunLv)
    {
        // The skill ID follows the gun's current level, evolved or not, while the level used in
        // the description comes from the caller.
        int skillID = GetGunSkillIDByGunID(gunID);

        return UIHeroSkills.GetInstance().CreatSkillDes(skillID, gunLv, true);
    }

    //是否达到最大的大师等级
    public bool IsLastMasterLv()
    {
        // Maximum master level means the master table has no row one above the current derived
        // master level.
        CData_GunsMaster_Element nextMasterData = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(GetCurMasterLv() + 1);
        if (nextMasterData.GetError())
        {
            return true;
        }

        return false;
    }

    //下一级大师等级需要的枪械等级
    public int GetNextMasterNeedLv()
    {
        CData_GunsMaster_Element nextMasterData = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(GetCurMasterLv() + 1);
        if (nextMasterData.GetError())
        {
            // 0 signals that no further master level exists.
            return 0;
        }

        return nextMasterData.m_NeedTatalLv;
    }

    //是否显示当前大师等级对应的属性
    //获取枪械大师显示的属性值。总枪械等级
    public string GetMasterPromotion(bool bIsCurMaster, bool bPopWindow = false)
    {
        // The value colour comes from the GunMainProValColor parameter and stays empty if that row
        // is missing.
        string effectColor = string.Empty;
        CData_ParameterConfig_Element valueEffectColor = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GunMainProValColor");
        if (!valueEffectColor.GetError())
        {
            effectColor = valueEffectColor.m_Value;
        }

        string masterProStr = string.Empty;

        // The row read is the base master level plus this offset: 0 for the current column, 1 for
        // the next column.
        int nCurMasterLv = bIsCurMaster ? 0 : 1;        //当前大师等级(0),下一级大师等级（1）

        // Example: at master level 3 without bPopWindow, the current column reads row 3 and the
        // next reads row 4; with bPopWindow they read rows 2 and 3.
        int TotalGunLv = bPopWindow ? GetCurMasterLv() - 1 : GetCurMasterLv();      //如果是升级成功，刚解锁最后一级大师等级，需要再减一级大师等级
        // A base of 0 still reads row 1 for the current column so its attribute names can be
        // listed. Example: master level 0 with bIsCurMaster true reads row 1 and prints " +   0"
        // for each attribute; with bIsCurMaster false it also reads row 1, but with real values.
        if (TotalGunLv == 0)
        {
            if (bIsCurMaster)
            {
                TotalGunLv = 1;
            }
        }

        CData_GunsMaster_Element masterData = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(TotalGunLv + nCurMasterLv);
        if (masterData.GetError())
        {
            return masterProStr;
        }

        // Up to 40 attribute slots are scanned, and only non-zero ones become lines.
        for (int i = 0; i < 40; i++)
        {
            if (masterData.GetEnumAttr(i) == 0)
            {
                continue;
            }
            // The attribute key is the enum member name minus its first three characters; the
            // display name from the attribute-name table replaces it when that row exists.
            string strName = ((CData_GunsMaster_Element.emAttr)i).ToString().Remove(0, 3);
            CData_AttributeName_Element attr = DataHelper.GetValue_ByIndex_AttributeName(strName);
            if (!attr.GetError())
            {
                strName = attr.m_Name;
            }
            masterProStr += strName;
            string strValue = string.Empty;
            // Values are replaced by zero only in the current column when row 1 was read from a
            // real base of 0, that is master level 0, or 1 when bPopWindow subtracts one.
            if ((GetCurMasterLv() != (bPopWindow ? 1 : 0)) || !bIsCurMaster)     //显示大师属性值
            {
                if (bIsCurMaster)
                {
                    // The current column is drawn in white, and the assignment carries over to the
                    // later lines of the same call.
                    effectColor = "FFFFFF";
                }
                // Each line is the name, then the value wrapped in [colour]...[-] markup, then a
                // newline.
                strValue = "[" + effectColor + "]   +" + masterData.GetEnumAttr(i) + "[-]"; //当前大师属性值 
            }
            else
            {
                strValue = " +   0";      //0级大师没有属性值
            }
            masterProStr += strValue;
            masterProStr += "\n";
        }

        return masterProStr;
    }

    //获取之前一级完整大师属性
    public string GetPreMasterPromotion(bool bShowColor = false)
    {
        string effectColor = string.Empty;
        CData_ParameterConfig_Element valueEffectColor = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GunMainProValColor");
        if (!valueEffectColor.GetError())
        {
            effectColor = valueEffectColor.m_Value;
        }

        string masterProStr = string.Empty;

        // At the maximum master level this returns an empty string.
        if (IsLastMasterLv())
            return masterProStr;

        int nBShowColor = bShowColor ? 1 : 0;
        // Reads the row below the current master level, or the current row when bShowColor is set,
        // and raises 0 to row 1. Example: master level 3 reads row 2, or row 3 with bShowColor.
        int TotalGunLv = GetCurMasterLv() - 1 + nBShowColor;
        if (TotalGunLv == 0)         //满级的切换时，进化材料为0，即当前没有大师等级，前一个等级定为1级
        {
            TotalGunLv = 1;
        }

        CData_GunsMaster_Element masterData = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(TotalGunLv);
        if (masterData.GetError())
        {
            return masterProStr;
        }

        for (int i = 0; i < 40; i++)
        {
            if (masterData.GetEnumAttr(i) == 0)
            {
                continue;
            }
            string strName = ((CData_GunsMaster_Element.emAttr)i).ToString().Remove(0, 3);
            CData_AttributeName_Element attr = DataHelper.GetValue_ByIndex_AttributeName(strName);
            if (!attr.GetError())
            {
                strName = attr.m_Name;
            }
            masterProStr += strName;
            string strValue = string.Empty;
            // At master level 0 every attribute is listed with zero; otherwise values are white
            // unless bShowColor keeps the configured colour.
            if (GetCurMasterLv() != 0)     //显示大师属性值
            {
                if (!bShowColor)
                {
                    effectColor = "FFFFFF";
                }
                strValue = "[" + effectColor + "]   +" + masterData.GetEnumAttr(i) + "[-]"; //当前大师属性值 
            }
            else
            {
                strValue = " +   0"; //0级大师没有属性值
            }
            masterProStr += strValue;
            masterProStr += "\n";
        }

        return masterProStr;
    }

    /// <summary>
    /// 判读图腾能否进阶
    /// </summary>
    /// <returns>能否进阶</returns>
    public int IsGunCanUp(int gunID)
    {
        // Returns 0 when the gun can be advanced, otherwise the code of the first failed check, in
        // this order: maximum level or missing row 10058, materials 10201, gold 10200, character
        // level 10067.
        int nGunLv = GunSkillData.GetInstance().GetGunLvByID(gunID); 
        int nIsGunMaxLv = CData_GunSkillLevel.GetInstance().GetValue_ByGunID(gunID).Count;
        // The gun counts as maxed when its level table has exactly one more row than its level,
        // and the row for the current level holds the cost of the next step. Example: five rows
        // and level 4 give 5 == 5, so it cannot advance.
        bool bIsLastGunLv = (nIsGunMaxLv == (nGunLv + 1));
        CData_GunSkillLevel_Element nextGunData = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv(gunID, nGunLv);
        if (nextGunData.GetError() || bIsLastGunLv)
        {
            return 10058;       //进化已满级，不能进化
        }

        // m_NeedItem1 and m_NeedItem2 hold an item ID at index 0 and the required count at index
        // 1; the counts are compared with bag amounts below.
        int useZhanHunNum = StaticMethod.GetItemNumInBag(nextGunData.m_NeedItem1[0]);        //战魂数量
        int useLingJingNum = StaticMethod.GetItemNumInBag(nextGunData.m_NeedItem2[0]);        //灵精数量
        int haveGold = UnitySystemConf.SystemData.m_uiGold;                                 //金币数量

        if (useZhanHunNum < nextGunData.m_NeedItem1[1] || useLingJingNum < nextGunData.m_NeedItem2[1])     //战魂数量不足
        {
            return 10201; //图腾材料不足
        }
        if (haveGold < nextGunData.m_Needmoney)     //金币不足
        {
            return 10200;   //金币不足
        }
        if (UnitySystemConf.SystemData.m_ucLevel < nextGunData.m_NeedLv)       //猎人等级不足
        {
            return 10067;       //角色等级不足
        }

        return 0;
    }

    //创建人物模型使用的材质
    public Material GetMaterialByActive(bool bActive, Material material)
    {
        Material m;
        // Owned guns keep the given material. Other guns get a new copy, leaving the given
        // material unchanged; the copy uses an outlined MatCap shader, a translucent black tint
        // and a fully transparent outline colour.
        if (bActive)
        {
            m = material;
        }
        else
        {
            m = new Material(material);
            m.shader = Shader.Find("MatCap/Detail Outlined Alpha");
            m.SetVector("_Color", new Color(0, 0, 0, 0.7647059f));
            Color c = m.GetColor("_OutlineColor");
            c.a = 0;
            m.SetVector("_OutlineColor", c);
        }

        return m;
    }
}
