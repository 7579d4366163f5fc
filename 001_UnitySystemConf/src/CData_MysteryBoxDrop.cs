/*
 * Maps each LadderID to a drop record holding two integer arrays and keeps the map in one shared
 * singleton. Init clears the map and requests "MysteryBoxDrop.unity3d" with LoadData as the
 * callback. The text loader reads an ID and two ';'-separated lists per row, the byte loader reads
 * the same values with GetInt and GetIntAry1, and both store through _addItem, which refuses a
 * repeated LadderID. GetValue_ByLadderID falls back to a fresh, unstored element for unknown IDs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 神秘掉落表
/// </summary>
public class CData_MysteryBoxDrop_Element
{
    //读表是否出错
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //场景编号
    public int m_LadderID;
    //关卡内的掉落的神秘宝箱ID组
    public int[] m_DropBoxID;
    //类型下的掉落概率
    public int[] m_BoxDropWeight;

    /// <summary>
    /// Reads the ID and the two arrays in the order Serialize writes them with PutInt and
    /// PutIntAry1.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_LadderID = sPack.GetInt();
        m_DropBoxID = sPack.GetIntAry1();
        m_BoxDropWeight = sPack.GetIntAry1();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_LadderID);
        sPack.PutIntAry1(m_DropBoxID);
        sPack.PutIntAry1(m_BoxDropWeight);
    }
}
public class CData_MysteryBoxDrop : CData_VirBase
{
    //GetInstance专用
    private static CData_MysteryBoxDrop m_Instance;
    public static CData_MysteryBoxDrop GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_MysteryBoxDrop();
        }
        return m_Instance;
    }
    //读表初始化
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("MysteryBoxDrop.unity3d", GetInstance().LoadData);
    }
    //读表
    public override void LoadData(System.String szText)
    {
        string[][] table = SystemTextManager.GetTableArray(szText);
        // Data rows start at index 3; rows 1 and 2 are read as the column type and name headers.
        for (int line = 3; line < table.Length; line++)
        {
            if (table[line][0].Equals("\n"))
            {
                continue;
            }
            CData_MysteryBoxDrop_Element info = new CData_MysteryBoxDrop_Element();
            info.SetError(false);
            int rowIndex = 0;
            try
            {
                //场景编号 int
                string str_FieldType = table[1][rowIndex];
                string str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                string str_Data = table[line][rowIndex];
                // Line breaks are stripped only from the ID cell before conversion.
                str_Data = str_Data.Replace("\n", "");
                info.m_LadderID = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //关卡内的掉落的神秘宝箱ID组 StringArray
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                // The cell is split on ';' and converted by SystemOperation.StringToIntArr; the
                // two lists are parsed independently, and nothing here checks that their lengths
                // match.
                info.m_DropBoxID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str_Data, ';'));
                rowIndex++;
                //类型下的掉落概率 StringArray
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_BoxDropWeight = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str_Data, ';'));
                rowIndex++;

                // A repeated LadderID ends the text load after logging, and the earlier rows stay
                // stored.
                if (!_addItem(info.m_LadderID, info)) 
                {
                    break;
                }
            }
            catch (FormatException)
            {
                // Logs the failing column, which rowIndex still indexes, then stops reading.
                string cell = table[line][rowIndex];
                string rowTitle = table[1][rowIndex];
                string sChangeType = table[2][rowIndex];
                string str = "error:table[MysteryBoxDrop]row[" + rowTitle + "] line[" + line + "] data[" + cell + "] change[" + sChangeType + "]error!";
                Debug.LogError(str);
                break;
            }
            if (m_Data.Count == 0)
            {
                string str = "error:table[MysteryBoxDrop size =0 error!";
                Debug.LogError(str);
                break;
            }
        }
    }
    private bool _addItem(int LadderID, CData_MysteryBoxDrop_Element element)
    {
        if (m_Data.ContainsKey(LadderID))
        {
            string str = "error:table[MysteryBoxDrop]LadderID[" + LadderID + "] repeat error!";
            Debug.LogError(str);
            return false;
        }
        m_Data[LadderID] = element;
        return true;
    }
    public Dictionary<int, CData_MysteryBoxDrop_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// An unknown ID gets a new element with m_bError still true and both arrays null; that element
    /// is not stored.
    /// </summary>
    public CData_MysteryBoxDrop_Element GetValue_ByLadderID(int LadderID)
    {
        if (m_Data.ContainsKey(LadderID))
        {
            return m_Data[LadderID];
        }
        CData_MysteryBoxDrop_Element info = new CData_MysteryBoxDrop_Element();
        return info;
    }

    //数据对象
    private Dictionary<int, CData_MysteryBoxDrop_Element> m_Data = new Dictionary<int, CData_MysteryBoxDrop_Element>();

    //二进制存取
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_MysteryBoxDrop_Element element = new CData_MysteryBoxDrop_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // Duplicates are skipped without stopping, because the result is not checked.
            _addItem(element.m_LadderID, element);
        }
    }
    //存入表
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_MysteryBoxDrop_Element> pair in m_Data)
        {
            CData_MysteryBoxDrop_Element element = pair.Value;
            element.Serialize(ref sPack);
        }
    }
}
