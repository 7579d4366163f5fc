/*
 * Loads attribute names keyed by the string m_Index, where each display name comes from
 * CLanguage.getLanStr applied to a stored key. Text and binary loads both end in _addItem, which
 * keeps the first entry per index, and one shared instance holds the result. The key, not the
 * resolved name, is what passes through the binary form, so the name is resolved again on every
 * load.
 */
using UnityEngine;
using System.Collections.Generic;
   public class CData_AttributeName_Element
{
public string m_Index;
public string m_Name;
/// <summary>
/// The language key from which m_Name is derived; Serialize writes this key, never m_Name.
/// </summary>
internal string m_Key;
public bool GetError()
{
 return m_bError;
}
public void SetError(bool bError)
{
 m_bError = bError;
}
public void UnSerialize(Packet sPack)
{
 // m_Name is filled from the key just read, so it holds whatever CLanguage.getLanStr returns at
 // load time.
 m_Index = sPack.GetString();
 m_Key = sPack.GetString();
    m_Name = CLanguage.getLanStr(m_Key);
}
public void Serialize(ref Packet sPack)
{
 sPack.PutStringNoZeroEnd(m_Index);
 sPack.PutStringNoZeroEnd(m_Key);
}
    public bool    m_bError = true;
};
public class CData_AttributeName  : CData_VirBase
{

   private Dictionary<string, CData_AttributeName_Element> m_Data = new Dictionary<string, CData_AttributeName_Element>();
    private static  CData_AttributeName m_Instance;

    public static  CData_AttributeName GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_AttributeName();
        }

        return m_Instance;
    }

    //初始化
    public void Init()
    {
    m_Data.Clear();
        //默认加载二进制
        ConfFact.ReqConf("AttributeName.unity3d", GetInstance().LoadData);
    }


    //加载文本
    public override void LoadData(string szText)
    {
        string[][] table = SystemTextManager.GetTableArray(szText);
        int rowIdx;
        	//数据文档
        for ( rowIdx = 3; rowIdx < table.Length; ++rowIdx )
        {
            if (table[rowIdx][0].Equals("\n"))
                continue;

            CData_AttributeName_Element element = new CData_AttributeName_Element();
            element.SetError(false);

            int tableColIdx = 0;
            try
            {
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    // The index is a string key, so only its newlines are stripped and no number
                    // conversion is attempted.
                    szCell = szCell.Replace("\n","");
                    element.m_Index = szCell;
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_Key = szCell;
                    // The raw key is kept alongside the resolved name so that Serialize can write
                    // the key.
                    element.m_Name = CLanguage.getLanStr(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
            }
            }
            catch (System.FormatException e)
            {
               string szCell = table[rowIdx][tableColIdx];
               string szRow = table[1][tableColIdx];
               string szCol = table[2][tableColIdx];
               string szDesc = "error:table[" + "AttributeName" + "]" + "row[" + szRow + "]" + " line["+ rowIdx + "] data[" + szCell + "]" + " change[" + szCol + "]error!"; 
               
               UnityEngine.Debug.LogError(szDesc);
               
               string szExpDesc = e.Message;
               continue;
            }

            _addItem(element.m_Index, element);

        }

        if ( m_Data.Count == 0 )
            {
            string szDesc = "error:table[" + "AttributeName" + " size =0 error!"; 
                UnityEngine.Debug.LogError(szDesc);
        }
    }
    //添加记录
    private bool _addItem(string Index, CData_AttributeName_Element element)
    {
        // A duplicate index is logged and the first entry kept; both loaders ignore the returned
        // bool.
        if ( m_Data.ContainsKey( Index) )
        {
            string szDesc = "error:table[" + "AttributeName" + "]"+ "Index[" + Index + "]" + " repeat error!"; 

                UnityEngine.Debug.LogError(szDesc);
            
            return false;
            
        }
        m_Data[Index] = element;
        
        return true;
    }
    //获取所有
    public Dictionary<string, CData_AttributeName_Element> GetAll( )
    {
        return m_Data;
    }
    //获取单条记录
    public CData_AttributeName_Element GetValue_ByIndex(string Index)
    {
        // A missing index yields a new element whose GetError() is true and whose strings are
        // null.
        if (m_Data.ContainsKey(Index) )
        {
            return  m_Data[Index];
            
        }
        {

            CData_AttributeName_Element null_elemnt = new CData_AttributeName_Element();
            return null_elemnt;
        }
    }

    //加载二级制
    public override void LoadData(byte[] bytes)
    {
        // Each record is two strings; the loop reads records until the packet position reaches its
        // size.
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_AttributeName_Element element = new CData_AttributeName_Element();
            element.SetError(false);
            element.UnSerialize(packet);
    
            _addItem(element.m_Index, element);
        }
        }
    
    //序列化
    public override void Serialize( ref Packet sPack)
    {
        // Writes only the index and the name key, in the same order UnSerialize reads them.
        foreach (KeyValuePair<string, CData_AttributeName_Element> kv in m_Data)
        {
                kv.Value.Serialize(ref sPack);
            }
        }

};
