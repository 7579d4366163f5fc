/*
 * Defines one hero setup row, made of an ID plus eight int arrays, and a singleton table of such
 * rows keyed by m_ComHeroID. Rows come either from a parsed text table or from a Packet. In the
 * table, the ID cell is converted to int and every other column becomes an int array. From a
 * Packet, UnSerialize reads the same fields in the order Serialize writes them. Init clears the
 * table and requests EctypeComHero.unity3d with the singleton's LoadData as the callback, and a
 * lookup of a missing ID returns a new default element.
 */
using System;
using System.Collections.Generic;
using ResMgr;
using Resource = ResMgr.Resource;

public class CData_EctypeComHero_Element
{
	
	/// <summary>
	/// m_bError is left at its initializer here, so a new element reports an error until
	/// SetError(false) is called; both loaders call it, the lookup fallback does not.
	/// </summary>
	public CData_EctypeComHero_Element()
	{
        m_ComHeroID = 0;
        m_HeroID = null;
        m_HeroLevel = null;
        m_HeroQuality = null;
        m_HeroState = null;
        m_Equip = null;
        m_GridLevel = null;
        m_SkillLevel = null;
        m_Relation = null;
	}
	public bool GetError()
	{
		return m_bError;    
	}
	
	public void SetError(bool bError)
	{
		m_bError = bError;   
	}		
			
	/// <summary>
	/// Reads the ID and then the eight arrays in the order Serialize writes them; changing either
	/// order breaks the reading of every later element in the packet.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ComHeroID = sPack.GetInt();
		m_HeroID = sPack.GetIntAry1();
		m_HeroLevel = sPack.GetIntAry1();
		m_HeroQuality = sPack.GetIntAry1();
		m_HeroState = sPack.GetIntAry1();
		m_Equip = sPack.GetIntAry1();
		m_GridLevel = sPack.GetIntAry1();
		m_SkillLevel = sPack.GetIntAry1();
		m_Relation = sPack.GetIntAry1();
	}

    public void	Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_ComHeroID);
		sPack.PutIntAry1(m_HeroID);
		sPack.PutIntAry1(m_HeroLevel);
		sPack.PutIntAry1(m_HeroQuality);
		sPack.PutIntAry1(m_HeroState);
		sPack.PutIntAry1(m_Equip);
		sPack.PutIntAry1(m_GridLevel);
		sPack.PutIntAry1(m_SkillLevel);
		sPack.PutIntAry1(m_Relation);
    }			
    /// <summary>
    /// Defaults to true, so an element made outside the loaders reads as an error.
    /// </summary>
    public bool m_bError = true;
	
	public int m_ComHeroID=0;//英雄ID
	public int[] m_HeroID=null;//英雄id
	public int[] m_HeroLevel=null;//英雄等级
	public int[] m_HeroQuality=null;//英雄品质
	public int[] m_HeroState=null;//英雄状态
	public int[] m_Equip=null;//英雄装备
	public int[] m_GridLevel=null;//英雄格子
	public int[] m_SkillLevel=null;//技能等级
	public int[] m_Relation=null;//主角人物关系
	


}
public class CData_EctypeComHero : CData_VirBase
{
	
	static CData_EctypeComHero m_Instance = null;	
    private System.Collections.Generic.Dictionary<int, CData_EctypeComHero_Element> m_Data = new System.Collections.Generic.Dictionary<int, CData_EctypeComHero_Element>();		
	
	#region 获取单例
	
    public static CData_EctypeComHero GetInstance()
    {
        if(m_Instance == null)
        {
            m_Instance = new CData_EctypeComHero();
        }
        return m_Instance;
    }
	
	#endregion		
	
	public void Init()
    {
	    m_Data.Clear();
		ConfFact.ReqConf("EctypeComHero.unity3d", new Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
	
	
	
	public override void LoadData(string szText)
	{
		string[][] table_2Array = SystemTextManager.GetTableArray(szText);

		

		// Uses the same layout as the other tables: rows 1 and 2 are the client and server
		// headers, data starts at row 3, and a column with both header cells empty is skipped once
		// per field.
		for(int i = 3; i < table_2Array.Length; i++)
		{
			
			if(table_2Array[i][0].Equals("\n"))
				continue;
			
			CData_EctypeComHero_Element cData_EctypeComHero_Element = new CData_EctypeComHero_Element();
			cData_EctypeComHero_Element.SetError(false);
			
			int index =0;
			string client_value;
			string server_value;
			string result_str;
			string cell_value;
			
			try
			{
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cell_value = cell_value.Replace("\n","");
				// Only this column is an int; an empty or non-numeric cell raises FormatException
				// and ends the load.
				cData_EctypeComHero_Element.m_ComHeroID = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				// Each remaining column goes through SystemTextManager.OnGetStringArray with ';'
				// as the separator and then through SystemOperation.StringToIntArr.
				cData_EctypeComHero_Element.m_HeroID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeComHero_Element.m_HeroLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeComHero_Element.m_HeroQuality = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeComHero_Element.m_HeroState = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeComHero_Element.m_Equip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeComHero_Element.m_GridLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeComHero_Element.m_SkillLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeComHero_Element.m_Relation = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				// A repeated m_ComHeroID stops the reading of further rows, while rows already
				// added stay.
				if(!_addItem(cData_EctypeComHero_Element.m_ComHeroID, cData_EctypeComHero_Element))
					break;
			}
			catch(System.FormatException e)
			{                
                // Only FormatException is caught in this loader, so an IndexOutOfRangeException
                // from a short row leaves LoadData instead of skipping the row.
                cell_value = table_2Array[i][index];
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
                result_str = "error:table[EctypeComHero]row[" + client_value + "] line[" + i + "] data[" + cell_value + "] change[" + server_value + "]error!";
				UnityEngine.Debug.LogError(result_str);
				result_str = e.Message;
				break;
			}
			if(m_Data.Count == 0)
			{
				string result_str1;
				result_str1 = "error:table[EctypeComHero size =0 error!";
				UnityEngine.Debug.LogError(result_str1);
				break;
			}			
			
	    }
	}
	
	
	
	/// <summary>
	/// The first row with a given ID wins; a repeat is logged and rejected with false.
	/// </summary>
	private bool _addItem(int ComHeroID, CData_EctypeComHero_Element element)
	{
		if(m_Data.ContainsKey(ComHeroID))
		{
			string result_str;
			result_str = "error:table[EctypeComHero]ComHeroID[" + ComHeroID + "] repeat error!";
			UnityEngine.Debug.LogError(result_str);
			return false;
		}
		else
		{
	        m_Data[ComHeroID] = element;	
		}
		
		return true;
	}
	
	
    /// <summary>
    /// Returns the stored dictionary itself, not a copy.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, CData_EctypeComHero_Element> GetAll()
	{
	    return m_Data;
	}

    /// <summary>
    /// A missing ID returns a new, unstored element whose arrays are null and whose GetError() is
    /// true.
    /// </summary>
    public CData_EctypeComHero_Element GetValue_ByComHeroID(int ComHeroID)
	{
		
		if(m_Data.ContainsKey(ComHeroID))
		{
			
			return m_Data[ComHeroID];
		}
		else
		{
			CData_EctypeComHero_Element cData_EctypeComHero_Element = new CData_EctypeComHero_Element();
			
			return cData_EctypeComHero_Element;
		}					
		
	}	
	
	public override void LoadData(byte[] bytes)
	{
		// Reads elements until the packet position reaches its size; _addItem logs and skips
		// repeats without stopping the loop.
		Packet pPacket = new Packet(bytes);

		while(pPacket.Position < pPacket.Size)
		{
	        CData_EctypeComHero_Element cData_EctypeComHero_Element = new CData_EctypeComHero_Element();
			cData_EctypeComHero_Element.SetError(false);
	        cData_EctypeComHero_Element.UnSerialize(pPacket);
	        _addItem(cData_EctypeComHero_Element.m_ComHeroID, cData_EctypeComHero_Element);
	    }
	
	}

    public override void Serialize(ref Packet sPack)
    {
	    // No count is written, so the reader relies on the packet's size to know where the
	    // elements end.
	    foreach(System.Collections.Generic.KeyValuePair<int, CData_EctypeComHero_Element> kPair in m_Data)
	    {
	        kPair.Value.Serialize(ref sPack);
	    }
    }		
} 
