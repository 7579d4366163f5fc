/*
 * Builds treasure attribute bonus text and upgrade checks from the treasure configuration and the
 * player's saved chip counts per treasure. One lazily created instance is shared, and it keeps no
 * state of its own. GetPromoteByTreasureIDAndChip finds the config row for a chip and the row
 * before it. GetPromoteStringByTreaElement then turns their attribute pairs into one text line per
 * bonus. GetCurChip maps a one-based treasure ID onto the saved chip counts, and
 * GetCurActivateTreasure and IsItemEnoughForUpgrade both build on it. IsItemEnoughForUpgrade takes
 * an ID one below the config key, the same form GetCurActivateTreasure returns.
 */
using System.Collections.Generic;
using Game;
/// <summary>
/// 宝物数据类
/// </summary>
public class TreasureData
{
    private static TreasureData m_Instance;
    /// <summary>
    /// 获取宝物数据实例
    /// </summary>
    public static TreasureData GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new TreasureData();
        }
        return m_Instance;
    }
    /// <summary>
    /// 获取宝物提示信息
    /// </summary>
    /// <param name="treaID"></param>
    /// <param name="chipID"></param>
    /// <returns></returns>
    public string GetPromoteByTreasureIDAndChip(int treaID, int chipID)
    {
        // An empty string is returned whenever the current or previous config row reports an
        // error.
        string errStr = string.Empty;
        CData_Treasure_Element treaElemCur = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(treaID, chipID);
        if (treaElemCur.GetError())
        {
            return errStr;
        }
        // Only treasure 1, chip 1 has no predecessor, so its full bonus values are listed rather
        // than a difference.
        if (IsFirstChip(treaID, chipID))
        {
            return GetPromoteStringByTreaElement(treaElemCur, null);
        }

        int tmpID = treaID;
        int tmpChip = chipID;
        // Treasure 3, chip 4 compares against treasure 3, chip 3. Treasure 3, chip 1 compares
        // against treasure 2, chip 1, because only the ID is stepped back.
        if (1 == chipID)
        {
            tmpID--;
        }
        else
        {
            tmpChip--;
        }

        CData_Treasure_Element treaElemPre = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(tmpID, tmpChip);
        if (treaElemPre.GetError())
        {
            return errStr;
        }
        return GetPromoteStringByTreaElement(treaElemCur, treaElemPre);
    }

    private bool IsFirstChip(int treaID, int chipID)
    {
        return (1 == chipID && 1 == treaID);
    }
    /// <summary>
    /// 根据两个数据元素计算宝物属性
    /// </summary>
    /// <param name="treaElemCur"></param>
    /// <param name="treaElemPre"></param>
    public string GetPromoteStringByTreaElement(CData_Treasure_Element treaElemCur, CData_Treasure_Element treaElemPre)
    {
        string treasureProMoteStr = string.Empty;
        if (treaElemPre == null)
        {//如果是第一个宝物，则直接用现在的属性计算
            // m_EnumAttr holds pairs: an attribute enum at each even index and its value at the
            // following odd index, so the loop visits the values only.
            for (int i = 1; i < treaElemCur.m_EnumAttr.Length; i += 2)
            {
                if (treaElemCur.m_EnumAttr[i] != 0)
                {
                    // The enum name, minus its first three characters, is the key for the
                    // display-name lookup, and the shared "ShowTreasureName" entry is put in front
                    // of it.
                    string attrTmp = ((CData_Hero_Element.emAttr)treaElemCur.m_EnumAttr[i - 1]).ToString().Remove(0, 3);
                    string showTreasureAttr = DataHelper.GetValue_ByIndex_AttributeName("ShowTreasureName").m_Name;
                    showTreasureAttr += DataHelper.GetValue_ByIndex_AttributeName(attrTmp).m_Name;
                    if (treasureProMoteStr != string.Empty)
                        treasureProMoteStr += '\n';
                    treasureProMoteStr += showTreasureAttr;
                    treasureProMoteStr += "   + ";
                    treasureProMoteStr += treaElemCur.m_EnumAttr[i];
                }
            }
        }
        else
        {//不是第一个宝物，则计算两个宝物属性之间的差值
            // The previous row is read at the same indices, so it needs at least as many entries
            // as the current one.
            for (int i = 1; i < treaElemCur.m_EnumAttr.Length; i += 2)
            {
                if (treaElemPre.m_EnumAttr[i] != treaElemCur.m_EnumAttr[i])
                {
                    string attrTmp = ((CData_Hero_Element.emAttr)treaElemCur.m_EnumAttr[i - 1]).ToString().Remove(0, 3);
                    string showTreasureAttr = DataHelper.GetValue_ByIndex_AttributeName("ShowTreasureName").m_Name;
                    showTreasureAttr += DataHelper.GetValue_ByIndex_AttributeName(attrTmp).m_Name;
                    if (treasureProMoteStr != string.Empty)
                        treasureProMoteStr += '\n';
                    treasureProMoteStr += showTreasureAttr;
                    treasureProMoteStr += "   + ";
                    // A value of 150 after 100 gives a line ending "   + 50". Attributes whose
                    // value is unchanged produce no line.
                    treasureProMoteStr += (treaElemCur.m_EnumAttr[i] - treaElemPre.m_EnumAttr[i]);
                }
            }
        }
        return treasureProMoteStr;
    }

    /// <summary>
    /// 获取当前激活宝物ID
    /// </summary>
    /// <returns></returns>
    public int GetCurActivateTreasure()
    {
        int index = 1;
        Dictionary<int, Dictionary<int, CData_Treasure_Element>> dict = CData_Treasure.GetInstance().GetAll();
        // This assumes the treasure keys run from 1 to Count without gaps, since dict[i] is read
        // directly.
        for (int i = 1;i <= dict.Count ;i ++)
        {
            if (dict[i].Count > GetCurChip(i))
            {
                index = i;
                break;
            }
        }
        // Treasure 1 with all 5 chips active and treasure 2 with 2 of 5 stops at i = 2 and returns
        // 1. If no treasure is incomplete, index stays 1 and the result is 0.
        return index - 1;
    }
    /// <summary>
    /// 根据当前宝物ID获取已激活碎片数
    /// </summary>
    /// <param name="curTrea"></param>
    /// <returns></returns>
    public int GetCurChip(int curTrea)
    {
        // Turns the one-based ID into an index into m_vecTreasure, so 0 and 1 both read the first
        // entry.
        if (curTrea >= 1)
        {
            curTrea--;
        }
        return UnitySystemConf.SystemData.m_vecTreasure[curTrea];
    }

    /// <summary>
    /// 传入宝物ID，判断宝物升级材料是否足够
    /// </summary>
    /// <param name="treasureID"></param>
    /// <returns></returns>
    public int IsItemEnoughForUpgrade(int treasureID)
    {
        Dictionary<int, CData_Treasure_Element> treaElem = CData_Treasure.GetInstance().GetValue_ByTreasureID(treasureID + 1);
        int curHasChip = GetCurChip(treasureID + 1);
        // Returns -1 when the treasure has no config rows or every chip is already active.
        if (treaElem.Count == 0 || treaElem.Count <= curHasChip)//treasureID + 1 即当前宝物
        {
            return -1;
        }

        // Chip keys start at 1, so with 2 chips active the next chip's row is key 3. The needed
        // item ID is returned if the bag holds too few of it, otherwise 0.
        if (StaticMethod.GetItemNumInBag(treaElem[curHasChip + 1].m_NeedItemID) < treaElem[curHasChip + 1].m_NeedItemNum)
        {
            int ItemID = treaElem[curHasChip + 1].m_NeedItemID;
            return ItemID;
        }
        return 0;
    }
}
