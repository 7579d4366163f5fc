/*
 * Loads the suit table into a shared dictionary keyed by suit ID. Each entry holds a hero ID,
 * name, description, icon, unlock item and count, model name and rotation, and three attribute
 * type/value pairs. Init clears the table and requests "Suit.unity3d" from ConfFact with LoadData
 * as the callback. The text overload reads data lines from index 3, passes name and description
 * through CLanguage.getLanStr and copies the six attribute numbers into m_EnumAttr. A
 * FormatException or repeated ID stops the text load and a short line is logged and skipped, while
 * the byte overload reads elements written by Serialize and only drops repeats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_Suit : CData_VirBase
{
    /// <summary>
    /// Keyed by m_SuitID; only _addItem writes to it, and GetAll returns this same object.
    /// </summary>
    private Dictionary<int, CData_Suit_Element> m_Data = new Dictionary<int, CData_Suit_Element>();

    private static CData_Suit m_Instance;
    /// <summary>
    /// Built on the first call and reused, so every caller reads one table.
    /// </summary>
    public static CData_Suit GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Suit();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing first lets a later Init reload without every existing suit ID being logged as a
    /// repeat. Rows arrive once the LoadData callback runs.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback targets the shared instance, not this, so rows always land in the
        // singleton's dictionary.
        ConfFact.ReqConf("Suit.unity3d", CData_Suit.GetInstance().LoadData);
    }
    // 读取
    public override void LoadData(string szText)
    {
        // One inner array per line, one entry per column; header and data lines share column
        // numbers.
        string[][] m_TableArray = SystemTextManager.GetTableArray(szText);
        int line;
        // Lines before index 3 are never turned into suits.
        for (line = 3; line < m_TableArray.Length; line++)
        {
            // A first cell that is exactly a line break marks an empty line.
            if (m_TableArray[line][0].Equals("\n"))
            {
                continue;
            }
            CData_Suit_Element element = new CData_Suit_Element();
            // Set before parsing. A suit that throws part-way is discarded, so stored suits report
            // GetError() false.
            element.SetError(false);
            // Column cursor shared by header and data lines, moving one step per field plus one
            // past each spacer column.
            int row = 0;
            string szRow;
            string szType;
            try
            {
                // 套装编号
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                // When the name and type at this column are both empty, the column is a spacer and
                // the value is taken from the next column. The test runs once, so only one spacer
                // is passed per field.
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                // The '>' lets an index equal to the header length through, and that read then
                // throws IndexOutOfRangeException, which the handler below catches by skipping the
                // line. When this test does trigger, the line is logged and skipped without being
                // added.
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szSuitID = m_TableArray[line][row];
                // Read without stripping line breaks. An empty or non-numeric cell throws
                // FormatException and ends the load.
                element.m_SuitID = Convert.ToInt32(szSuitID);
                row++;
                // 对应英雄编号
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                // For example, with headers SuitID, blank, HeroID, this test sees the blank column
                // 1 and the hero ID is read from column 2.
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szHeroID = m_TableArray[line][row];
                element.m_HeroID = Convert.ToInt32(szHeroID);
                row++;
                // 套装名称
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szSuitName = m_TableArray[line][row];
                element.m_SuitName = szSuitName;
                // The table cell is replaced by what CLanguage.getLanStr returns, so m_SuitName
                // holds the converted text rather than the raw cell.
                element.m_SuitName = CLanguage.getLanStr(element.m_SuitName);
                row++;
                // 套装描述
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szSuitInfo = m_TableArray[line][row];
                element.m_SuitInfo = szSuitInfo;
                // Converted the same way as the name, overwriting the raw cell.
                element.m_SuitInfo = CLanguage.getLanStr(element.m_SuitInfo);
                row++;
                // 套装图标
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szSuitIcon = m_TableArray[line][row];
                // Icon name kept verbatim, with no lookup or conversion.
                element.m_SuitIcon = szSuitIcon;
                row++;
                // 解锁消耗道具ID
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szSuitUnlockItem = m_TableArray[line][row];
                // Integer only; a blank cell here throws FormatException and stops loading.
                element.m_SuitUnlockItem = Convert.ToInt32(szSuitUnlockItem);
                row++;
                // 消耗道具数量
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szItemNum = m_TableArray[line][row];
                // Stored as any integer; no lower or upper bound is checked here.
                element.m_ItemNum = Convert.ToInt32(szItemNum);
                row++;
                // 模型名称
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szUnitName = m_TableArray[line][row];
                // Model name stored as written.
                element.m_UnitName = szUnitName;
                row++;
                // 模型旋转
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szUnitRotation = m_TableArray[line][row];
                // OnGetStringArray splits the cell with ';' as separator and StringToFloatArr
                // converts the parts; the value count is not checked.
                element.m_UnitRotation = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szUnitRotation, ';'));
                row++;
                // 属性1填写对应枚举属性编号
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szAttrType1 = m_TableArray[line][row];
                element.m_AttrType1 = Convert.ToInt32(szAttrType1);
                // Each of the six attribute numbers is also copied into m_EnumAttr, at a slot
                // given by a TUITY_AttrType value. An index outside the array's six slots throws
                // IndexOutOfRangeException, which drops this line.
                element.AddEnumAttr((int)TUITY_AttrType.Table_AttrType0, element.m_AttrType1);
                row++;
                // 属性1数值
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szVal1 = m_TableArray[line][row];
                element.m_Val1 = Convert.ToInt32(szVal1);
                // Values fill the slots in column order (type 1, value 1, type 2, value 2, type 3,
                // value 3) under Table_AttrType0 to Table_AttrType5.
                element.AddEnumAttr((int)TUITY_AttrType.Table_AttrType1, element.m_Val1);
                row++;
                // 属性2填写对应枚举属性编号
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szAttrType2 = m_TableArray[line][row];
                element.m_AttrType2 = Convert.ToInt32(szAttrType2);
                element.AddEnumAttr((int)TUITY_AttrType.Table_AttrType2, element.m_AttrType2);
                row++;
                // 属性2数值
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szVal2 = m_TableArray[line][row];
                element.m_Val2 = Convert.ToInt32(szVal2);
                element.AddEnumAttr((int)TUITY_AttrType.Table_AttrType3, element.m_Val2);
                row++;
                // 属性3填写对应枚举属性编号
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szAttrType3 = m_TableArray[line][row];
                element.m_AttrType3 = Convert.ToInt32(szAttrType3);
                element.AddEnumAttr((int)TUITY_AttrType.Table_AttrType4, element.m_AttrType3);
                row++;
                // 属性3数值
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    XDebug.singleton.AddLog("error:table[Suit]row[", szRow, "] line[", line, "] is null error!");
                    continue;
                }
                string szVal3 = m_TableArray[line][row];
                element.m_Val3 = Convert.ToInt32(szVal3);
                // Last column read for a suit; a data line shorter than this is skipped by the
                // IndexOutOfRangeException handler.
                element.AddEnumAttr((int)TUITY_AttrType.Table_AttrType5, element.m_Val3);
                row++;
                // A repeated suit ID ends the text load; later lines are not read and earlier
                // suits stay stored.
                if (!this._addItem(element.m_SuitID, element))
                {
                    break;
                }
            }
            catch (FormatException e)
            {
                string szData = m_TableArray[line][row];
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[2][row];
                string strErr = "error:table[Suit]row[" + szRow + "] line[" + line + "] data[" + szData +
                        "] change[" + szType + "]error!";
                Debug.LogError(strErr);
                strErr = e.Message;
                // One bad number ends the whole load, while a short line only costs itself.
                break;
            }
            catch (IndexOutOfRangeException)
            {
                // The log names the line but not the column. All lines share the header, so a
                // header shorter than the field list makes every line end here.
                Debug.LogError("error:table[Suit] line[" + line + "] column count error!");
                continue;
            }
            if (m_Data.Count == 0)
            {
                string strErr = "error:table[Suit size =0 error!";
                Debug.LogError(strErr);
                break;
            }
        }
    }
    // 插入一项
    bool _addItem(int SuitID, CData_Suit_Element element)
    {
        // Keeps the first suit for an ID. A repeat is logged and returns false, which halts the
        // text loader and is ignored by the byte loader.
        if (m_Data.ContainsKey(SuitID))
        {
            string strErr = "error:table[Suit]SuitID[" + SuitID + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[SuitID] = element;
        return true;
    }
    // 获得整个列表
    // <SuitID, element>
    public Dictionary<int, CData_Suit_Element> GetAll()
    {
        // Returns the live dictionary rather than a copy.
        return m_Data;
    }
    // 获取单个suitvalue
    // SuitID : suitvalue
    public CData_Suit_Element GetValue_BySuitID(int SuitID)
    {
        // An unknown suit ID gives a new element, never null, with m_bError true, zeroed numbers,
        // null strings and a zero-filled m_EnumAttr.
        if (m_Data.ContainsKey(SuitID))
        {
            return m_Data[SuitID];
        }
        CData_Suit_Element element = new CData_Suit_Element();
        return element;
    }
    // 反序列化
    public override void LoadData(byte[] bytes)
    {
        // Reads suits back to back until Position reaches Size; each UnSerialize must consume
        // exactly one suit.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Suit_Element element = new CData_Suit_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // A repeated ID is logged and skipped here and reading continues, unlike the text
            // loader.
            _addItem(element.m_SuitID, element);
        }
    }
    // 序列化
    public override void Serialize(ref Packet sPack)
    {
        // Writes suits in dictionary order with nothing between them. The byte loader re-keys by
        // ID, so order does not matter for the rebuilt table.
        foreach (KeyValuePair<int, CData_Suit_Element> itvar in m_Data)
        {
            itvar.Value.Serialize(ref sPack);
        }
    }
}
