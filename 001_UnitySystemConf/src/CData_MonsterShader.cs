/*
 * Holds rim-shader settings per ShaderID: CData_MonsterShader_Element carries one row's values
 * plus an error flag, and the singleton CData_MonsterShader keeps the elements in a dictionary.
 * Init clears the dictionary and requests "MonsterShader.unity3d" with LoadData as the callback.
 * Text rows and binary packets are both turned into elements and stored through _addItem, which
 * refuses a repeated ID. The element's Serialize and UnSerialize fix the binary field order that
 * the byte loader and Serialize depend on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shader配置表
/// </summary>
public class CData_MonsterShader_Element
{
    //读表是否出错
    public bool m_bError = true;
    /// <summary>
    /// m_bError starts true, so an element counts as failed until a loader calls SetError(false);
    /// the fallback from GetValue_ByShaderID keeps true, which lets callers tell a missing ID from
    /// a real one.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //ShaderID
    public int m_ShaderID;
    //Shader名称
    public string m_ShaderName;
    //RimWidth
    public float m_RimWidth;
    //RimColor
    public Vector3 m_RimColor;
    //MainColor
    public Vector3 m_MainColor;

    /// <summary>
    /// Reads the five fields in the order Serialize writes them (ID, name, rim width, rim colour,
    /// main colour); changing one method without the other breaks binary loading.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ShaderID = sPack.GetInt();
        m_ShaderName = sPack.GetString();
        m_RimWidth = sPack.GetFloat();
        m_RimColor = sPack.GetVector3();
        m_MainColor = sPack.GetVector3();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ShaderID);
        sPack.PutStringNoZeroEnd(m_ShaderName);
        sPack.PutFloat(m_RimWidth);
        sPack.PutVector3(m_RimColor);
        sPack.PutVector3(m_MainColor);
    }
}
public class CData_MonsterShader : CData_VirBase
{
    //GetInstance专用
    private static CData_MonsterShader m_Instance;
    /// <summary>
    /// Lazily creates the single instance that Init, the loaders and every lookup share.
    /// </summary>
    public static CData_MonsterShader GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_MonsterShader();
        }
        return m_Instance;
    }
    //读表初始化
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("MonsterShader.unity3d", GetInstance().LoadData);
    }
    //读表
    public override void LoadData(System.String szText)
    {
        string[][] table = SystemTextManager.GetTableArray(szText);
        // Data rows start at index 3; rows 1 and 2 are read as each column's type and name
        // headers.
        for (int line = 3; line < table.Length; line++)
        {
            if (table[line][0].Equals("\n"))
            {
                continue;
            }
            CData_MonsterShader_Element info = new CData_MonsterShader_Element();
            info.SetError(false);
            int rowIndex = 0;
            try
            {
                //ShaderID int
                string str_FieldType = table[1][rowIndex];
                string str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                string str_Data = table[line][rowIndex];
                // Only the ID cell has line breaks stripped before Convert.ToInt32.
                str_Data = str_Data.Replace("\n", "");
                info.m_ShaderID = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //ShaderName String
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                // A column whose type and name headers are both empty is skipped once; for
                // example, headers ShaderID, blank, ShaderName make this block read the name from
                // column 2.
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_ShaderName = str_Data;
                rowIndex++;
                //RimWidth float
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                // float.Parse uses the invariant culture, so a decimal point parses under any
                // culture.
                info.m_RimWidth = float.Parse(str_Data, System.Globalization.CultureInfo.InvariantCulture);
                rowIndex++;
                //RimColor StringArray
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                // The cell is split on ';' and the parts go to SystemOperation.StringToVector3, so
                // the colour is stored as a Vector3 rather than a Color.
                info.m_RimColor = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(str_Data, ';'));
                rowIndex++;
                //MainColor StringArray
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_MainColor = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(str_Data, ';'));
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

                // A repeated ShaderID stops the whole text load after logging; rows before it stay
                // stored.
                if (!_addItem(info.m_ShaderID, info)) 
                {
                    break;
                }
            }
            catch (FormatException)
            {
                // rowIndex still points at the failing column, so its cell and headers go into the
                // log before the break ends loading. Only FormatException is caught, so other
                // exceptions, such as IndexOutOfRangeException from a short row, leave LoadData.
                string cell = table[line][rowIndex];
                string rowTitle = table[1][rowIndex];
                string sChangeType = table[2][rowIndex];
                string str = "error:table[MonsterShader]row[" + rowTitle + "] line[" + line + "] data[" + cell + "] change[" + sChangeType + "]error!";
                Debug.LogError(str);
                break;
            }
            if (m_Data.Count == 0)
            {
                string str = "error:table[MonsterShader size =0 error!";
                Debug.LogError(str);
                break;
            }
        }
    }
    /// <summary>
    /// Stores only new IDs; a duplicate is logged and returns false, and the earlier element is
    /// kept.
    /// </summary>
    private bool _addItem(int ShaderID, CData_MonsterShader_Element element)
    {
        if (m_Data.ContainsKey(ShaderID))
        {
            string str = "error:table[MonsterShader]ShaderID[" + ShaderID + "] repeat error!";
            Debug.LogError(str);
            return false;
        }
        m_Data[ShaderID] = element;
        return true;
    }
    public Dictionary<int, CData_MonsterShader_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// A missing ID gets a fresh element whose m_bError is still true and which is not stored, so
    /// callers can test GetError to tell it apart.
    /// </summary>
    public CData_MonsterShader_Element GetValue_ByShaderID(int ShaderID)
    {
        if (m_Data.ContainsKey(ShaderID))
        {
            return m_Data[ShaderID];
        }
        CData_MonsterShader_Element info = new CData_MonsterShader_Element();
        return info;
    }

    //数据对象
    private Dictionary<int, CData_MonsterShader_Element> m_Data = new Dictionary<int, CData_MonsterShader_Element>();

    //二进制存取
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_MonsterShader_Element element = new CData_MonsterShader_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // Duplicates are logged and skipped here while reading continues, because the return
            // value is not checked.
            _addItem(element.m_ShaderID, element);
        }
    }
    //存入表
    public override void Serialize(ref Packet sPack)
    {
        // Writes the elements in dictionary order with no count prefix; the byte loader stops at
        // the packet's size.
        foreach (KeyValuePair<int, CData_MonsterShader_Element> pair in m_Data)
        {
            CData_MonsterShader_Element element = pair.Value;
            element.Serialize(ref sPack);
        }
    }
}
