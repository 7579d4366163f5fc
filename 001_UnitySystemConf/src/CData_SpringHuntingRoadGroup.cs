/*
 * Loads the spring hunting route group table into a shared dictionary keyed by unique ID; each
 * entry holds an animation group name and ten float-array positions for the player, monsters and
 * chest. Init clears the table and requests "SpringHuntingRoadGroup.unity3d" from ConfFact with
 * LoadData as the callback. The text overload reads data lines from index 3 in a fixed column
 * order. A FormatException or a repeated ID stops that load, while a line too short for the
 * columns is logged and skipped. The byte overload reads elements written by Serialize and only
 * drops repeats, and lookups return a new element, not null, for an unknown ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_SpringHuntingRoadGroup : CData_VirBase
{
    /// <summary>
    /// Keyed by m_ID and filled only through _addItem; GetAll returns this same object.
    /// </summary>
    private Dictionary<int, CData_SpringHuntingRoadGroup_Element> m_Data = new Dictionary<int, CData_SpringHuntingRoadGroup_Element>();

    private static CData_SpringHuntingRoadGroup m_Instance;
    /// <summary>
    /// The first call creates the instance and later calls return it, so every reader shares one
    /// table.
    /// </summary>
    public static CData_SpringHuntingRoadGroup GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SpringHuntingRoadGroup();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing first lets a later Init reload instead of reporting every existing ID as a repeat.
    /// Rows arrive only when the LoadData callback runs.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // Bound to the shared instance rather than this, so rows always go into the singleton's
        // dictionary.
        ConfFact.ReqConf("SpringHuntingRoadGroup.unity3d", CData_SpringHuntingRoadGroup.GetInstance().LoadData);
    }
    // 读取
    public override void LoadData(string szText)
    {
        // The outer index is the line and the inner index the column; header and data lines share
        // column numbers.
        string[][] m_TableArray = SystemTextManager.GetTableArray(szText);
        int line;
        // Index 3 is the first line turned into an entry.
        for (line = 3; line < m_TableArray.Length; line++)
        {
            // Only a line whose first cell is exactly a line break is treated as empty.
            if (m_TableArray[line][0].Equals("\n"))
            {
                continue;
            }
            CData_SpringHuntingRoadGroup_Element element = new CData_SpringHuntingRoadGroup_Element();
            // Set before any column is read; an element abandoned by an exception never reaches
            // m_Data.
            element.SetError(false);
            // Column cursor: one step per field and one more past each spacer column, so the reads
            // below follow the table's column order.
            int row = 0;
            string szRow;
            string szType;
            try
            {
                // 唯一ID
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                // A blank header name and type mark a spacer column whose data is skipped: with
                // headers ID, blank, AnimationGroup, the animation group comes from column 2. The
                // test runs once per field, so two spacers in a row are not both skipped.
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                // Because this test is '>', the boundary index still goes on to the read and
                // throws IndexOutOfRangeException, which the handler below catches by skipping the
                // line.
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szID = m_TableArray[line][row];
                // Drops line-break characters the first cell may carry, as the blank-line test
                // above shows.
                szID = szID.Replace("\n", "");
                // An empty cell or text such as "1x" throws FormatException and ends the load.
                element.m_ID = Convert.ToInt32(szID);
                row++;
                // 动画播放组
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
                string szAnimationGroup = m_TableArray[line][row];
                // Stored as written; a string column cannot raise FormatException.
                element.m_AnimationGroup = szAnimationGroup;
                row++;
                // 玩家初始化站位置0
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
                string szPlayerNode0 = m_TableArray[line][row];
                // OnGetStringArray splits the cell with ';' as separator, then StringToFloatArr
                // converts the parts. The number of values is not checked, so positions in
                // different lines may hold different counts.
                element.m_PlayerNode0 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szPlayerNode0, ';'));
                row++;
                // 玩家索敌位置1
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
                string szPlayerNode1 = m_TableArray[line][row];
                // The remaining nine position columns, through m_ChestPos, use the same
                // ';'-separated float form as m_PlayerNode0.
                element.m_PlayerNode1 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szPlayerNode1, ';'));
                row++;
                // 玩家战斗位置2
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
                string szPlayerNode2 = m_TableArray[line][row];
                element.m_PlayerNode2 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szPlayerNode2, ';'));
                row++;
                // 玩家结算位置3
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
                string szPlayerNode3 = m_TableArray[line][row];
                element.m_PlayerNode3 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szPlayerNode3, ';'));
                row++;
                // 机关结算位置4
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
                string szPlayerNode4 = m_TableArray[line][row];
                element.m_PlayerNode4 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szPlayerNode4, ';'));
                row++;
                // 跳转2号场景位置5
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
                string szPlayerNode5 = m_TableArray[line][row];
                element.m_PlayerNode5 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szPlayerNode5, ';'));
                row++;
                // 怪物配置位置1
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
                string szMonsterPos1 = m_TableArray[line][row];
                // Monster positions follow the six player positions; their order here must match
                // the column order.
                element.m_MonsterPos1 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szMonsterPos1, ';'));
                row++;
                // 怪物配置位置2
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
                string szMonsterPos2 = m_TableArray[line][row];
                element.m_MonsterPos2 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szMonsterPos2, ';'));
                row++;
                // 怪物配置位置3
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
                string szMonsterPos3 = m_TableArray[line][row];
                element.m_MonsterPos3 = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szMonsterPos3, ';'));
                row++;
                // 宝箱死亡状态跳转位置6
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
                string szChestPos = m_TableArray[line][row];
                // Last column read for a line; a data line shorter than this lands in the
                // IndexOutOfRangeException handler.
                element.m_ChestPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szChestPos, ';'));
                row++;
                // A repeated ID ends the text load there; later lines are never read and earlier
                // entries remain.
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
                string strErr = "error:table[SpringHuntingRoadGroup]row[" + szRow + "] line[" + line + "] data[" + szData +
                        "] change[" + szType + "]error!";
                Debug.LogError(strErr);
                strErr = e.Message;
                // One malformed value stops the whole load, unlike a short line, which the next
                // handler skips.
                break;
            }
            catch (IndexOutOfRangeException)
            {
                // A line with fewer cells than the columns read is logged and skipped while later
                // lines still load. Every line uses the same header lines, so a header shorter
                // than the field list sends every line here.
                Debug.LogError("error:table[SpringHuntingRoadGroup] line[" + line + "] column count error!");
                continue;
            }
            if (m_Data.Count == 0)
            {
                string strErr = "error:table[SpringHuntingRoadGroup size =0 error!";
                Debug.LogError(strErr);
                break;
            }
        }
    }
    // 插入一项
    bool _addItem(int ID, CData_SpringHuntingRoadGroup_Element element)
    {
        // Keeps the first element for an ID. A repeat is logged and returns false, which stops the
        // text loader and is ignored by the byte loader.
        if (m_Data.ContainsKey(ID))
        {
            string strErr = "error:table[SpringHuntingRoadGroup]ID[" + ID + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }
    // 获得整个列表
    // <ID, element>
    public Dictionary<int, CData_SpringHuntingRoadGroup_Element> GetAll()
    {
        // Returns the live dictionary, not a copy.
        return m_Data;
    }
    // 获取单个SpringHuntingRoadGroupValue
    // ID : SpringHuntingRoadGroupValue
    public CData_SpringHuntingRoadGroup_Element GetValue_ByID(int ID)
    {
        // An unknown ID gives a fresh element with m_bError true and null arrays, so callers can
        // test GetError() before using positions.
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        CData_SpringHuntingRoadGroup_Element element = new CData_SpringHuntingRoadGroup_Element();
        return element;
    }
    // 反序列化
    public override void LoadData(byte[] bytes)
    {
        // Reads elements one after another until Position reaches Size; each UnSerialize call has
        // to consume exactly one element.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_SpringHuntingRoadGroup_Element element = new CData_SpringHuntingRoadGroup_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // Ignoring the result means a repeated ID is logged and skipped while the rest still
            // load.
            _addItem(element.m_ID, element);
        }
    }
    // 序列化
    public override void Serialize(ref Packet sPack)
    {
        // Elements go out back to back in dictionary order. The byte LoadData re-keys them by ID,
        // so order does not affect the rebuilt table.
        foreach (KeyValuePair<int, CData_SpringHuntingRoadGroup_Element> itvar in m_Data)
        {
            itvar.Value.Serialize(ref sPack);
        }
    }
}
