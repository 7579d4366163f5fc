/*
 * Loads the spring hunting map configuration table into a shared dictionary keyed by unique ID.
 * Each entry carries a route group number, a map name, player scale and facing, three monster
 * slots (model, scale, facing and base scale) and a chest model with scale and facing. Init clears
 * the table and requests "SpringHuntingMapCfg.unity3d" from ConfFact with LoadData as the
 * callback. The text overload reads data lines column by column, and the byte overload reads
 * elements that Serialize wrote until the Packet is used up. Every insert goes through _addItem,
 * which refuses repeated IDs, and GetValue_ByID answers an unknown ID with a new element whose
 * error flag is still true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_SpringHuntingMapCfg : CData_VirBase
{
    /// <summary>
    /// Keyed by m_ID. It is written only through _addItem, and GetAll returns the same object, so
    /// outside changes show up in later lookups.
    /// </summary>
    private Dictionary<int, CData_SpringHuntingMapCfg_Element> m_Data = new Dictionary<int, CData_SpringHuntingMapCfg_Element>();

    private static CData_SpringHuntingMapCfg m_Instance;
    /// <summary>
    /// The instance is built on first use and reused, so Init, both loaders and all readers work on
    /// one m_Data.
    /// </summary>
    public static CData_SpringHuntingMapCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SpringHuntingMapCfg();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing before the request lets Init be called again to reload. Without it, every ID
    /// already present would be logged as a repeat and the text load would stop at its first line.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the shared instance, not to this, so the loaded rows always
        // land in the singleton's dictionary.
        ConfFact.ReqConf("SpringHuntingMapCfg.unity3d", CData_SpringHuntingMapCfg.GetInstance().LoadData);
    }
    // 读取
    public override void LoadData(string szText)
    {
        // The outer index is the line and the inner index the column. A column number means the
        // same field in the header lines and in every data line.
        string[][] m_TableArray = SystemTextManager.GetTableArray(szText);
        int line;
        // Data lines begin at index 3; the lines above are not turned into entries.
        for (line = 3; line < m_TableArray.Length; line++)
        {
            // A first cell holding only a line break marks an empty line, which is skipped without
            // logging.
            if (m_TableArray[line][0].Equals("\n"))
            {
                continue;
            }
            CData_SpringHuntingMapCfg_Element element = new CData_SpringHuntingMapCfg_Element();
            // Set before parsing. An element that throws part-way is dropped, so every stored
            // element reports GetError() false.
            element.SetError(false);
            // Column cursor, advanced once per field and once more past a blank spacer column. The
            // fields below must match the table's column order exactly.
            int row = 0;
            string szRow;
            string szType;
            try
            {
                // 唯一ID
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                // When both the header name and type at this column are empty, the column counts
                // as a spacer and the value comes from the next one: headers ID, blank, RoadGroup
                // read the route group from column 2. Only one spacer per field is passed over.
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szID = m_TableArray[line][row];
                // Removes line-break characters that the first cell of a line can carry, as the
                // blank-line test above shows.
                szID = szID.Replace("\n", "");
                // An empty cell or text like "7a" makes Convert.ToInt32 throw FormatException,
                // which ends the whole load.
                element.m_ID = Convert.ToInt32(szID);
                row++;
                // 使用路线组
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szRoadGroup = m_TableArray[line][row];
                // Must be a whole number; Convert.ToInt32 rejects "3.0" with FormatException.
                element.m_RoadGroup = Convert.ToInt32(szRoadGroup);
                row++;
                // 游戏内容地图
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szRoadMapName = m_TableArray[line][row];
                // Strings are kept exactly as written, so an empty cell stores an empty string and
                // can never raise FormatException.
                element.m_RoadMapName = szRoadMapName;
                row++;
                // 玩家模型缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szPlayerScale = m_TableArray[line][row];
                // InvariantCulture fixes '.' as the decimal mark, so "0.8" reads as 0.8 even where
                // the device locale writes 0,8.
                element.m_PlayerScale = float.Parse(szPlayerScale, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 玩家面向方向
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szPlayerFaceTo = m_TableArray[line][row];
                // OnGetStringArray splits the cell with ';' as separator, and StringToFloatArr
                // turns the parts into floats. No element count is checked, so facings in
                // different lines can differ in length.
                element.m_PlayerFaceTo = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szPlayerFaceTo, ';'));
                row++;
                // 怪物模型
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonModel1 = m_TableArray[line][row];
                // Stored verbatim like the map name; nothing here checks that a model by this name
                // exists.
                element.m_MonModel1 = szMonModel1;
                row++;
                // 怪物模型缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonScale1 = m_TableArray[line][row];
                // Parsed the same way as the player scale. Slots 1 to 3 each read model, scale,
                // facing and base scale in that order, so adding a column to one slot shifts every
                // later field.
                element.m_MonScale1 = float.Parse(szMonScale1, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 怪物面向方向
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonFaceTo1 = m_TableArray[line][row];
                // Same ';'-separated float form as the player facing.
                element.m_MonFaceTo1 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szMonFaceTo1, ';'));
                row++;
                // 怪物基础缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonBaseScale1 = m_TableArray[line][row];
                // Kept apart from m_MonScale1; this loader stores both numbers as read and does
                // not combine them.
                element.m_MonBaseScale1 = float.Parse(szMonBaseScale1, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 怪物模型
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonModel2 = m_TableArray[line][row];
                // Slot 2 starts here and repeats the four-column layout of slot 1.
                element.m_MonModel2 = szMonModel2;
                row++;
                // 怪物模型缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonScale2 = m_TableArray[line][row];
                element.m_MonScale2 = float.Parse(szMonScale2, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 怪物面向方向
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonFaceTo2 = m_TableArray[line][row];
                // Parsed like the slot 1 facing.
                element.m_MonFaceTo2 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szMonFaceTo2, ';'));
                row++;
                // 怪物基础缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonBaseScale2 = m_TableArray[line][row];
                element.m_MonBaseScale2 = float.Parse(szMonBaseScale2, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 怪物模型
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonModel3 = m_TableArray[line][row];
                // Slot 3 starts here, again model, scale, facing, base scale.
                element.m_MonModel3 = szMonModel3;
                row++;
                // 怪物模型缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonScale3 = m_TableArray[line][row];
                element.m_MonScale3 = float.Parse(szMonScale3, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 怪物面向方向
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonFaceTo3 = m_TableArray[line][row];
                element.m_MonFaceTo3 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szMonFaceTo3, ';'));
                row++;
                // 怪物基础缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szMonBaseScale3 = m_TableArray[line][row];
                // Last monster column; the chest columns follow directly.
                element.m_MonBaseScale3 = float.Parse(szMonBaseScale3, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 宝箱模型
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szChestModel = m_TableArray[line][row];
                // Chest model name, stored verbatim with no lookup.
                element.m_ChestModel = szChestModel;
                row++;
                // 宝箱模型缩放
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szChestScale = m_TableArray[line][row];
                // Float parse with InvariantCulture, as for the monster scales; a blank cell
                // throws FormatException here.
                element.m_ChestScale = float.Parse(szChestScale, System.Globalization.CultureInfo.InvariantCulture);
                row++;
                // 宝箱面向方向
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szChestFaceTo = m_TableArray[line][row];
                // Final column read for a line; the header must extend at least this far.
                element.m_ChestFaceTo = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szChestFaceTo, ';'));
                row++;
                // A repeated ID ends the text load at that line: later lines are not read and
                // earlier entries stay.
                if (!this._addItem(element.m_ID, element))
                {
                    break;
                }
            }
            catch (FormatException e)
            {
                string szData = m_TableArray[line][row];
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[2][row];
                string strErr = "error:table[SpringHuntingMapCfg]row[" + szRow + "] line[" + line + "] data[" + szData +
                        "] change[" + szType + "]error!";
                Debug.LogError(strErr);
                strErr = e.Message;
                // Stops at the first malformed cell instead of skipping it, so one bad value hides
                // every line after it.
                break;
            }
            if (m_Data.Count == 0)
            {
                string strErr = "error:table[SpringHuntingMapCfg size =0 error!";
                Debug.LogError(strErr);
                break;
            }
        }
    }
    // 插入一项
    bool _addItem(int ID, CData_SpringHuntingMapCfg_Element element)
    {
        // The first element stored for an ID is kept; a second one is logged and refused with
        // false.
        if (m_Data.ContainsKey(ID))
        {
            string strErr = "error:table[SpringHuntingMapCfg]ID[" + ID + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }
    // 获得整个列表
    // <ID, element>
    public Dictionary<int, CData_SpringHuntingMapCfg_Element> GetAll()
    {
        // The live dictionary, not a copy.
        return m_Data;
    }
    // 获取单个SpringHuntingMapCfgValue
    // ID : SpringHuntingMapCfgValue
    public CData_SpringHuntingMapCfg_Element GetValue_ByID(int ID)
    {
        // An unknown ID produces a fresh element instead of null, with m_bError true and zero or
        // null fields, so callers can test GetError().
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        CData_SpringHuntingMapCfg_Element element = new CData_SpringHuntingMapCfg_Element();
        return element;
    }
    // 反序列化
    public override void LoadData(byte[] bytes)
    {
        // Keeps reading elements while Position is below Size; each UnSerialize call has to
        // consume exactly one element.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_SpringHuntingMapCfg_Element element = new CData_SpringHuntingMapCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // Return value ignored: a repeated ID is logged and skipped, and reading goes on with
            // the next element.
            _addItem(element.m_ID, element);
        }
    }
    // 序列化
    public override void Serialize(ref Packet sPack)
    {
        // Elements are written back to back in dictionary order with no separator or count; the
        // reader relies on the element field order alone.
        foreach (KeyValuePair<int, CData_SpringHuntingMapCfg_Element> itvar in m_Data)
        {
            itvar.Value.Serialize(ref sPack);
        }
    }
}
