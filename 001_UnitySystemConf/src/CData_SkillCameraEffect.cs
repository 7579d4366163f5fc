/*
 * Loads the skill camera effect table into a dictionary keyed by camera ID and serves it through
 * one shared instance. Init clears the dictionary and asks ConfFact for
 * "SkillCameraEffect.unity3d", passing LoadData as the callback. The text overload reads data
 * lines from index 3 and takes the columns in a fixed order. The byte overload rebuilds elements
 * from a Packet written by Serialize. Both paths insert through _addItem, which keeps the first
 * element for an ID; the text load stops at the first repeated ID or malformed number, keeping the
 * lines already read, while the byte load only drops repeats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CData_SkillCameraEffect : CData_VirBase
{
    /// <summary>
    /// Keyed by m_SkillCameraID. _addItem is the only method here that adds to it, Init clears it,
    /// and GetAll hands out this same object.
    /// </summary>
    private Dictionary<int, CData_SkillCameraEffect_Element> m_Data = new Dictionary<int, CData_SkillCameraEffect_Element>();

    private static CData_SkillCameraEffect m_Instance;
    /// <summary>
    /// Creates the instance on the first call and returns that same object afterwards, so all
    /// callers share one m_Data.
    /// </summary>
    public static CData_SkillCameraEffect GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SkillCameraEffect();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing first lets a repeated Init reload the table without every ID being reported as a
    /// repeat. Entries appear only once the LoadData callback runs.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("SkillCameraEffect.unity3d", CData_SkillCameraEffect.GetInstance().LoadData);
    }
    // 读取
    public override void LoadData(string szText)
    {
        // Each inner array is one line of cells. Header lines and data lines are indexed by the
        // same column number, which is held in row below.
        string[][] m_TableArray = SystemTextManager.GetTableArray(szText);
        int line;
        // Data lines start at index 3; the lines before it are never turned into entries.
        for (line = 3; line < m_TableArray.Length; line++)
        {
            // A line whose first cell is just a line break counts as blank and is skipped before
            // any element is built.
            if (m_TableArray[line][0].Equals("\n"))
            {
                continue;
            }
            CData_SkillCameraEffect_Element element = new CData_SkillCameraEffect_Element();
            // An element that fails part-way is discarded, so only elements whose every column
            // parsed reach m_Data.
            element.SetError(false);
            // Column index shared by header and data lines. It moves one step per field, plus one
            // more past a blank header column, so fields must appear in this fixed order.
            int row = 0;
            string szRow;
            string szType;
            try
            {
                // 技能相机编号
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[(int)Enum_Line.Line_Type][row];
                // When both header cells are empty, the column is a spacer and the value is taken
                // from the next column: with headers ID, blank, Type, the type is read from column
                // 2. The test runs once per field, so only one spacer is skipped there.
                if ((szRow == ("")) && (szType == ("")))
                {
                    row++;
                }
                if (row > m_TableArray[(int)Enum_Line.Line_Name].Length)
                {
                    continue;
                }
                string szSkillCameraID = m_TableArray[line][row];
                // Strips line-break characters from the first cell of the line, which the
                // blank-line test above shows can hold one.
                szSkillCameraID = szSkillCameraID.Replace("\n", "");
                // An empty or non-integer cell such as "1.5" makes Convert.ToInt32 throw
                // FormatException, which ends the whole load in the handler below.
                element.m_SkillCameraID = Convert.ToInt32(szSkillCameraID);
                row++;
                // 技能相机类型：0：固定相机；1：玩家固定跟随；2：玩家跟随抖动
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
                string szSkillCameraType = m_TableArray[line][row];
                // Any integer is stored; the three values listed above are not checked.
                element.m_SkillCameraType = Convert.ToInt32(szSkillCameraType);
                row++;
                // 技能相机方向。按照度数旋转。弧度=度数/180*π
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
                string szSkillCameraAngle = m_TableArray[line][row];
                // InvariantCulture fixes '.' as the decimal mark, so "1.5" reads as 1.5 on every
                // device locale. The number is stored as parsed; no degree-to-radian conversion
                // happens here.
                element.m_SkillCameraAngle = float.Parse(szSkillCameraAngle, CultureInfo.InvariantCulture);
                row++;
                // 摄像机与人物距离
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
                string szSkillCameraDistance = m_TableArray[line][row];
                element.m_SkillCameraDistance = float.Parse(szSkillCameraDistance, CultureInfo.InvariantCulture);
                row++;
                // 相机高度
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
                string szSkillCameraHight = m_TableArray[line][row];
                element.m_SkillCameraHight = float.Parse(szSkillCameraHight, CultureInfo.InvariantCulture);
                row++;
                // 相机持续时间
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
                string szSkillCameraKeepTime = m_TableArray[line][row];
                // Whole numbers only: "0.5" throws FormatException here, although the neighbouring
                // distance and height columns accept fractions.
                element.m_SkillCameraKeepTime = Convert.ToInt32(szSkillCameraKeepTime);
                row++;
                // 技能相机的晃动强度。0-10之间，最大强度为10是屏幕剧烈晃动。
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
                string szSkillCameraClr = m_TableArray[line][row];
                // OnGetStringArray splits the cell with ';' as separator, and StringToIntArr
                // converts the pieces. The 0–10 range in the note above is not enforced here.
                element.m_SkillCameraClr = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szSkillCameraClr, ';'));
                row++;
                // 1为相机一直跟随，0为相机不跟随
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
                string szSkillCameraFollow = m_TableArray[line][row];
                // Stored as any integer; nothing here limits it to 0 or 1.
                element.m_SkillCameraFollow = Convert.ToInt32(szSkillCameraFollow);
                row++;
                // 旋转镜头的速度弧度/秒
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
                string szRotCameraSpeed = m_TableArray[line][row];
                element.m_RotCameraSpeed = float.Parse(szRotCameraSpeed, CultureInfo.InvariantCulture);
                row++;
                // 旋转弧度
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
                string szRotCameraAngle = m_TableArray[line][row];
                element.m_RotCameraAngle = float.Parse(szRotCameraAngle, CultureInfo.InvariantCulture);
                row++;
                // 旋转镜头相机射线长度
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
                string szRotCameraDistance = m_TableArray[line][row];
                // Read with Convert.ToInt32, so this distance must be a whole number even though
                // m_SkillCameraDistance is a float. A cell of "2.5" would end the load with
                // FormatException.
                element.m_RotCameraDistance = Convert.ToInt32(szRotCameraDistance);
                row++;
                // 旋转镜头的持续时间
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
                string szRotCameraKeepTime = m_TableArray[line][row];
                element.m_RotCameraKeepTime = Convert.ToInt32(szRotCameraKeepTime);
                row++;
                // A repeated ID stops the text load: with IDs 1, 2, 2, 3, only 1 and 2 are stored
                // and the line with 3 is never read.
                if (!this._addItem(element.m_SkillCameraID, element))
                {
                    break;
                }
            }
            catch (FormatException e)
            {
                string szData = m_TableArray[line][row];
                szRow = m_TableArray[(int)Enum_Line.Line_Name][row];
                szType = m_TableArray[2][row];
                string strErr = "error:table[SkillCameraEffect]row[" + szRow + "] line[" + line + "] data[" + szData +
                        "] change[" + szType + "]error!";
                Debug.LogError(strErr);
                strErr = e.Message;
                // Breaking abandons all later lines; entries added before the bad cell stay in
                // m_Data.
                break;
            }
            if (m_Data.Count == 0)
            {
                string strErr = "error:table[SkillCameraEffect size =0 error!";
                Debug.LogError(strErr);
                break;
            }
        }
    }
    // 插入一项
    bool _addItem(int SkillCameraID, CData_SkillCameraEffect_Element element)
    {
        // The first element for an ID wins. A repeat is logged and returns false; the text loader
        // treats that as a stop signal and the byte loader ignores it.
        if (m_Data.ContainsKey(SkillCameraID))
        {
            string strErr = "error:table[SkillCameraEffect]SkillCameraID[" + SkillCameraID + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[SkillCameraID] = element;
        return true;
    }
    // 获得整个列表
    // <SkillCameraID, element>
    public Dictionary<int, CData_SkillCameraEffect_Element> GetAll()
    {
        // Returns the live dictionary, not a copy, so a caller that changes it changes what every
        // later lookup sees.
        return m_Data;
    }
    // 获取单个skillcameravalue
    // SkillCameraID : skillcameravalue
    public CData_SkillCameraEffect_Element GetValue_BySkillCameraID(int SkillCameraID)
    {
        // An unknown ID yields a newly allocated default element rather than null, so callers need
        // no null check. Each miss creates another object.
        if (m_Data.ContainsKey(SkillCameraID))
        {
            return m_Data[SkillCameraID];
        }
        CData_SkillCameraEffect_Element element = new CData_SkillCameraEffect_Element();
        return element;
    }
    // 反序列化
    public override void LoadData(byte[] bytes)
    {
        // Reads elements back to back until Position reaches Size, relying on each UnSerialize
        // call to move Position past one element.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_SkillCameraEffect_Element element = new CData_SkillCameraEffect_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The result is ignored, so a repeated ID is logged and dropped while reading
            // continues, unlike the text loader.
            _addItem(element.m_SkillCameraID, element);
        }
    }
    // 序列化
    public override void Serialize(ref Packet sPack)
    {
        // Writes elements one after another in dictionary enumeration order, with nothing between
        // them. The byte LoadData keys them by ID again, so that order does not change the rebuilt
        // table.
        foreach (KeyValuePair<int, CData_SkillCameraEffect_Element> itvar in m_Data)
        {
            itvar.Value.Serialize(ref sPack);
        }
    }
}
