/*
 * Defines one condition row, made of an index, a type, five integer parameters and three texts,
 * and a singleton table of these rows keyed by m_ConditionIndex. Init clears the table and
 * requests EctypeCondition.unity3d with the singleton's LoadData as the callback. The text loader
 * converts the seven integer columns with Convert.ToInt32 and passes the three text columns
 * through CLanguage.getLanStr. The packet loader reads the same fields and applies getLanStr to
 * the strings after reading. Serialize writes the fields in the order UnSerialize reads them, and
 * the packet loader keeps reading elements until the packet is used up.
 */
using System;
using System.Collections.Generic;
using ResMgr;
using Resource = ResMgr.Resource;

public class CData_EctypeCondition_Element
{
	
	public CData_EctypeCondition_Element()
	{
        m_ConditionIndex = 0;
        m_ConditionType = 0;
        m_Param1 = 0;
        m_Param2 = 0;
        m_Param3 = 0;
        m_Param4 = 0;
        m_Param5 = 0;
        m_ConditionDescript = null;
        m_errmsg = null;
        m_UIShow = null;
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
	/// Each string is replaced by its CLanguage.getLanStr result right after reading, so the
	/// element holds the converted text, not the packet's text.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ConditionIndex = sPack.GetInt();
		m_ConditionType = sPack.GetInt();
		m_Param1 = sPack.GetInt();
		m_Param2 = sPack.GetInt();
		m_Param3 = sPack.GetInt();
		m_Param4 = sPack.GetInt();
		m_Param5 = sPack.GetInt();
		m_ConditionDescript = sPack.GetString();
		m_ConditionDescript = CLanguage.getLanStr(m_ConditionDescript);
		m_errmsg = sPack.GetString();
		m_errmsg = CLanguage.getLanStr(m_errmsg);
		m_UIShow = sPack.GetString();
		m_UIShow = CLanguage.getLanStr(m_UIShow);
	}

    public void	Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_ConditionIndex);
		sPack.PutInt(m_ConditionType);
		sPack.PutInt(m_Param1);
		sPack.PutInt(m_Param2);
		sPack.PutInt(m_Param3);
		sPack.PutInt(m_Param4);
		sPack.PutInt(m_Param5);
		// Writes the strings as they are currently held, which after loading are the getLanStr
		// results.
		sPack.PutStringNoZeroEnd(m_ConditionDescript);
		sPack.PutStringNoZeroEnd(m_errmsg);
		sPack.PutStringNoZeroEnd(m_UIShow);
    }			
    /// <summary>
    /// Stays true until a loader calls SetError(false), so elements built elsewhere report an
    /// error.
    /// </summary>
    public bool m_bError = true;
	
	public int m_ConditionIndex=0;//只是一句话索引
	public int m_ConditionType=0;//条件类型
	public int m_Param1=0;//参数1
	public int m_Param2=0;//参数2
	public int m_Param3=0;//参数3
	public int m_Param4=0;//参数4
	public int m_Param5=0;//参数5
	public string m_ConditionDescript;//条件描述
	public string m_errmsg;//条件错误描述
	public string m_UIShow;//界面描述
	


}
public class CData_EctypeCondition : CData_VirBase
{
	
	static CData_EctypeCondition m_Instance = null;	
    private System.Collections.Generic.Dictionary<int, CData_EctypeCondition_Element> m_Data = new System.Collections.Generic.Dictionary<int, CData_EctypeCondition_Element>();		
	
	#region 获取单例
	
    public static CData_EctypeCondition GetInstance()
    {
        if(m_Instance == null)
        {
            m_Instance = new CData_EctypeCondition();
        }
        return m_Instance;
    }
	
	#endregion		
	
	public void Init()
    {
	    m_Data.Clear();
		ConfFact.ReqConf("EctypeCondition.unity3d", new Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
	
	
	
	public override void LoadData(string szText)
	{
		string[][] table_2Array = SystemTextManager.GetTableArray(szText);

		

		// Rows 1 and 2 are the client and server headers checked for each column, data starts at
		// row 3, and a row whose first cell is a newline is skipped.
		for(int i = 3; i < table_2Array.Length; i++)
		{
			
			if(table_2Array[i][0].Equals("\n"))
				continue;
			
			CData_EctypeCondition_Element cData_EctypeCondition_Element = new CData_EctypeCondition_Element();
			cData_EctypeCondition_Element.SetError(false);
			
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
				// Empty or non-numeric text in any integer column throws FormatException, which
				// logs the cell and stops the load.
				cData_EctypeCondition_Element.m_ConditionIndex = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_ConditionType = Convert.ToInt32(cell_value);
		        ++index;
				// If column 2 has both headers empty, index moves to 3 here, so m_Param1 is read
				// from column 3 and m_UIShow ends up read from column 10.
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_Param1 = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_Param2 = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_Param3 = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_Param4 = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_Param5 = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				// The three text columns are stored as their CLanguage.getLanStr results.
				cData_EctypeCondition_Element.m_ConditionDescript = CLanguage.getLanStr(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_errmsg = CLanguage.getLanStr(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCondition_Element.m_UIShow = CLanguage.getLanStr(cell_value);
		        ++index;
				// A repeated m_ConditionIndex ends the load at this row, keeping the rows added
				// before it.
				if(!_addItem(cData_EctypeCondition_Element.m_ConditionIndex, cData_EctypeCondition_Element))
					break;
			}
			catch(System.FormatException e)
			{                
                // Only FormatException is caught, so an IndexOutOfRangeException from a short row
                // leaves LoadData.
                cell_value = table_2Array[i][index];
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
                result_str = "error:table[EctypeCondition]row[" + client_value + "] line[" + i + "] data[" + cell_value + "] change[" + server_value + "]error!";
				UnityEngine.Debug.LogError(result_str);
				result_str = e.Message;
				break;
			}
			if(m_Data.Count == 0)
			{
				string result_str1;
				result_str1 = "error:table[EctypeCondition size =0 error!";
				UnityEngine.Debug.LogError(result_str1);
				break;
			}			
			
	    }
	}
	
	
	
	/// <summary>
	/// Keeps the first element for an index, and logs any repeat and returns false for it.
	/// </summary>
	private bool _addItem(int ConditionIndex, CData_EctypeCondition_Element element)
	{
		if(m_Data.ContainsKey(ConditionIndex))
		{
			string result_str;
			result_str = "error:table[EctypeCondition]ConditionIndex[" + ConditionIndex + "] repeat error!";
			UnityEngine.Debug.LogError(result_str);
			return false;
		}
		else
		{
	        m_Data[ConditionIndex] = element;	
		}
		
		return true;
	}
	
	
    public System.Collections.Generic.Dictionary<int, CData_EctypeCondition_Element> GetAll()
	{
	    return m_Data;
	}

    /// <summary>
    /// An unknown index returns a new, unstored element with zero parameters, null texts and
    /// GetError() true.
    /// </summary>
    public CData_EctypeCondition_Element GetValue_ByConditionIndex(int ConditionIndex)
	{
		
		if(m_Data.ContainsKey(ConditionIndex))
		{
			
			return m_Data[ConditionIndex];
		}
		else
		{
			CData_EctypeCondition_Element cData_EctypeCondition_Element = new CData_EctypeCondition_Element();
			
			return cData_EctypeCondition_Element;
		}					
		
	}	
	
	public override void LoadData(byte[] bytes)
	{
		Packet pPacket = new Packet(bytes);

		// Reads until Position reaches Size; the result of _addItem is ignored, so a repeated
		// index is logged and the loop goes on.
		while(pPacket.Position < pPacket.Size)
		{
	        CData_EctypeCondition_Element cData_EctypeCondition_Element = new CData_EctypeCondition_Element();
			cData_EctypeCondition_Element.SetError(false);
	        cData_EctypeCondition_Element.UnSerialize(pPacket);
	        _addItem(cData_EctypeCondition_Element.m_ConditionIndex, cData_EctypeCondition_Element);
	    }
	
	}

    public override void Serialize(ref Packet sPack)
    {
	    // Elements are written back to back in dictionary order with no count.
	    foreach(System.Collections.Generic.KeyValuePair<int, CData_EctypeCondition_Element> kPair in m_Data)
	    {
	        kPair.Value.Serialize(ref sPack);
	    }
    }		
} 
