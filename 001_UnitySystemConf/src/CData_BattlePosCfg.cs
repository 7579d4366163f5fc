/*
 * Loads battle-position entries keyed by the integer m_PosID, each holding a float array, from
 * either a binary packet or a text table, and can write them back in binary. Both loaders go
 * through _addItem, which keeps the first entry per id. One shared instance holds the data, and
 * Init clears it before requesting the file.
 */
using UnityEngine;
using System.Collections.Generic;
   public class CData_BattlePosCfg_Element
{
public int m_PosID;
/// <summary>
/// The array length is not fixed by this class: it comes from the cell in the text path and from
/// GetFloatAry1 in the binary path.
/// </summary>
public float[] m_UnitPos;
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
 m_PosID = sPack.GetInt();
 // The array is read right after the id, matching the order in which Serialize writes it.
 m_UnitPos = sPack.GetFloatAry1();
}
public void Serialize(ref Packet sPack)
{
 sPack.PutInt(m_PosID);
 sPack.PutFloatAry1(m_UnitPos);
}
    public bool    m_bError = true;
};
public class CData_BattlePosCfg  : CData_VirBase
{

   private Dictionary<int, CData_BattlePosCfg_Element> m_Data = new Dictionary<int, CData_BattlePosCfg_Element>();
    private static  CData_BattlePosCfg m_Instance;

    public static  CData_BattlePosCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_BattlePosCfg();
        }

        return m_Instance;
    }

    //初始化
    public void Init()
    {
    m_Data.Clear();
        //默认加载二进制
        ConfFact.ReqConf("BattlePosCfg.unity3d", GetInstance().LoadData);
    }

    //加载二级制
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_BattlePosCfg_Element element = new CData_BattlePosCfg_Element();
            element.SetError(false);
            element.UnSerialize(packet);
    
            _addItem(element.m_PosID, element);
        }
        }
    
    //序列化
    public override void Serialize( ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_BattlePosCfg_Element> kv in m_Data)
        {
                // Each element writes its id and then its array, so LoadData(byte[]) can read the
                // output back record by record.
                kv.Value.Serialize(ref sPack);
            }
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

            CData_BattlePosCfg_Element element = new CData_BattlePosCfg_Element();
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
                    szCell = szCell.Replace("\n","");
                    // A non-numeric id throws FormatException; the catch logs it and skips the
                    // row.
                    element.m_PosID = System.Convert.ToInt32(szCell);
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
                    // The whole cell is passed, with ';' as separator, to
                    // SystemTextManager.OnGetStringArray, and that result to
                    // SystemOperation.StringToFloatArr; this column has no newline stripping.
                    element.m_UnitPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szCell, ';'));
                    ++tableColIdx;
            }
            }
            catch (System.FormatException e)
            {
               string szCell = table[rowIdx][tableColIdx];
               string szRow = table[1][tableColIdx];
               string szCol = table[2][tableColIdx];
               string szDesc = "error:table[" + "BattlePosCfg" + "]" + "row[" + szRow + "]" + " line["+ rowIdx + "] data[" + szCell + "]" + " change[" + szCol + "]error!"; 
               
               UnityEngine.Debug.LogError(szDesc);
               
               string szExpDesc = e.Message;
               continue;
            }

            _addItem(element.m_PosID, element);

        }

        if ( m_Data.Count == 0 )
            {
            string szDesc = "error:table[" + "BattlePosCfg" + " size =0 error!"; 
                UnityEngine.Debug.LogError(szDesc);
        }
    }
    //添加记录
    private bool _addItem(int PosID, CData_BattlePosCfg_Element element)
    {
        // A repeated PosID is logged and the first entry stays; callers ignore the false result.
        if ( m_Data.ContainsKey( PosID) )
        {
            string szDesc = "error:table[" + "BattlePosCfg" + "]"+ "PosID[" + PosID + "]" + " repeat error!"; 

                UnityEngine.Debug.LogError(szDesc);
            
            return false;
            
        }
        m_Data[PosID] = element;
        
        return true;
    }
    //获取所有
    public Dictionary<int, CData_BattlePosCfg_Element> GetAll( )
    {
        return m_Data;
    }
    //获取单条记录
    public CData_BattlePosCfg_Element GetValue_ByPosID(int PosID)
    {
        // A missing id yields a new element whose GetError() is true and whose m_UnitPos is null.
        if (m_Data.ContainsKey(PosID) )
        {
            return  m_Data[PosID];
            
        }
        {

            CData_BattlePosCfg_Element null_elemnt = new CData_BattlePosCfg_Element();
            return null_elemnt;
        }
    }

};
