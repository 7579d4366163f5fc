/*
 * Loads a monster display table into a dictionary keyed by ModleID and shares it through the one
 * instance that GetInstance hands out. Init empties the dictionary and asks ConfFact for
 * "MonsterModle.unity3d", passing LoadData as the callback. The text overload parses the rows that
 * SystemTextManager.GetTableArray returns, and the byte overload reads serialized elements from a
 * Packet; both insert through _addItem, which rejects a repeated ID. Serialize writes every stored
 * element back into a Packet, so binary load and save depend on the element type reading and
 * writing its fields in the same order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 怪物展示配置表
/// </summary>
public class CData_MonsterModle : CData_VirBase
{
    //GetInstance专用
    private static CData_MonsterModle m_Instance;
    /// <summary>
    /// Creates the instance on the first call and returns that same object on later calls, so Init,
    /// loading and lookups all work on one m_Data.
    /// </summary>
    public static CData_MonsterModle GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_MonsterModle();
        }
        return m_Instance;
    }
    //读表初始化
    public void Init()
    {
        // Clearing first lets a repeated Init replace the table instead of tripping the repeat-ID
        // check in _addItem on IDs that are already loaded.
        m_Data.Clear();
        // The delegate type that ReqConf takes decides which LoadData overload the method group
        // binds to; either way the rows land in the singleton's m_Data.
        ConfFact.ReqConf("MonsterModle.unity3d", GetInstance().LoadData);
    }
    //读表
    public override void LoadData(System.String szText)
    {
        // The table is indexed as table[row][column]: row 1 is read as each column's field type,
        // row 2 as its field name, and data rows begin at index 3, so rows 0 to 2 never become
        // entries.
        string[][] table = SystemTextManager.GetTableArray(szText);
        for (int line = 3; line < table.Length; line++)
        {
            // Only a row whose first cell is exactly "\n" counts as blank and is skipped; any
            // other first cell is parsed as an ID.
            if (table[line][0].Equals("\n"))
            {
                continue;
            }
            CData_MonsterModle_Element info = new CData_MonsterModle_Element();
            // Marks the element as a real table row; the fallback element built in
            // GetValue_ByModleID does not get this call.
            info.SetError(false);
            // rowIndex is the column cursor shared by every field below: each field advances it by
            // one, plus one more when it lands on a column whose type and name header cells are
            // both empty.
            int rowIndex = 0;
            try
            {
                //怪物ModleID int
                string str_FieldType = table[1][rowIndex];
                string str_FieldName = table[2][rowIndex];
                // Skips one blank header column per field; two blank columns in a row are not both
                // skipped, so the second one would be read as data.
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                // When this guard fires, continue leaves the row out of m_Data and moves to the
                // next line without logging anything.
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                string str_Data = table[line][rowIndex];
                // Only this first cell has line breaks stripped before conversion; the other
                // numeric cells go to Convert.ToInt32 unchanged.
                str_Data = str_Data.Replace("\n", "");
                // Non-numeric text such as an empty cell makes Convert.ToInt32 throw
                // FormatException, which the catch below logs before it ends the load; a value
                // outside the int range throws OverflowException, which is not caught here.
                info.m_ModleID = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //ShaderType int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                // Example of the blank-column skip: with headers ID at column 0, blank at 1 and
                // ShaderType at 2, this block starts at rowIndex 1, moves to 2 and reads column 2.
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_ShaderType = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //IsShowBlood int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_IsShowBlood = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //Pose int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_MonsterPose = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //Sing int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_HeroSing = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //Sex int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_Sex = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //CampType int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_CampType = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //Nation int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_Nation = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //Family int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_Family = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //Element int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_Element = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //Weapon int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_Weapon = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //MonsterInfo Str
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                // Stores the result of CLanguage.getLanStr for the cell rather than the raw cell
                // text.
                info.m_Info = CLanguage.getLanStr(str_Data);
                rowIndex++;
                //HeadPic String
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_HeadPic = str_Data;
                rowIndex++;
                //FootEffect StringArray
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                // SystemTextManager.OnGetStringArray splits the cell on ';', and the resulting
                // string array is stored as the foot effects.
                info.m_FootEffect = SystemTextManager.OnGetStringArray(str_Data, ';');
                rowIndex++;
                //UnitName String
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_UnitName = str_Data;
                rowIndex++;
                //Scale float
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                // float.Parse uses the invariant culture here, so a decimal point parses under any
                // device culture.
                info.m_Scale = float.Parse(str_Data, System.Globalization.CultureInfo.InvariantCulture);
                rowIndex++;
                //CraneProfeb String
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_CraneProfeb = str_Data;
                rowIndex++;
                //CraneScale float
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                // Parsed with the invariant culture like m_Scale; text that does not parse throws
                // FormatException and is reported by the catch below.
                info.m_CraneScale = float.Parse(str_Data, System.Globalization.CultureInfo.InvariantCulture);
                rowIndex++;
                //Reserve reserve
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                //Reserve reserve
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理

                // A repeated ModleID makes _addItem return false, and this break stops the whole
                // text load while keeping the rows already stored.
                if (!_addItem(info.m_ModleID, info))
                {
                    break;
                }
            }
            catch (FormatException)
            {
                // rowIndex still points at the column where conversion failed, so the log names
                // that cell and its headers; the break then drops the remaining rows, and entries
                // already added stay in m_Data.
                string cell = table[line][rowIndex];
                string rowTitle = table[1][rowIndex];
                string sChangeType = table[2][rowIndex];
                string str = "error:table[MonsterModle]row[" + rowTitle + "] line[" + line + "] data[" + cell + "] change[" + sChangeType + "]error!";
                Debug.LogError(str);
                break;
            }
            // Logs an error and stops loading if m_Data holds no entries once a row has been
            // handled.
            if (m_Data.Count == 0)
            {
                string str = "error:table[MonsterModle size =0 error!";
                Debug.LogError(str);
                break;
            }
        }
    }
    /// <summary>
    /// Inserts under ModleID only when the key is new; a duplicate is logged and rejected with
    /// false, and the first entry stays in place.
    /// </summary>
    private bool _addItem(int ModleID, CData_MonsterModle_Element element)
    {
        if (m_Data.ContainsKey(ModleID))
        {
            string str = "error:table[MonsterModle]ModleID[" + ModleID + "] repeat error!";
            Debug.LogError(str);
            return false;
        }
        m_Data[ModleID] = element;
        return true;
    }
    /// <summary>
    /// Returns the live dictionary, not a copy, so a caller that changes it changes what later
    /// lookups see.
    /// </summary>
    public Dictionary<int, CData_MonsterModle_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// A missing ID yields a new default element that is not added to m_Data, so each miss returns
    /// a different object.
    /// </summary>
    public CData_MonsterModle_Element GetValue_ByModleID(int ModleID)
    {
        if (m_Data.ContainsKey(ModleID))
        {
            return m_Data[ModleID];
        }
        CData_MonsterModle_Element info = new CData_MonsterModle_Element();
        return info;
    }

    //数据对象
    private Dictionary<int, CData_MonsterModle_Element> m_Data = new Dictionary<int, CData_MonsterModle_Element>();

    //二进制存取
    public override void LoadData(byte[] bytes)
    {
        // Reads elements back to back until the position reaches the packet size, so each
        // UnSerialize call must consume exactly one element's bytes or the next element starts
        // misaligned.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_MonsterModle_Element element = new CData_MonsterModle_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The _addItem result is ignored here, so a duplicate ID is logged and skipped while
            // reading goes on, unlike the text loader, which stops. This overload does not clear
            // m_Data; Init does that.
            _addItem(element.m_ModleID, element);
        }
    }
    //存入表
    public override void Serialize(ref Packet sPack)
    {
        // Writes each element in dictionary enumeration order with no count or separator, so the
        // byte loader relies on the packet size alone to find the end.
        foreach (KeyValuePair<int, CData_MonsterModle_Element> pair in m_Data)
        {
            CData_MonsterModle_Element element = pair.Value;
            element.Serialize(ref sPack);
        }
    }
}
