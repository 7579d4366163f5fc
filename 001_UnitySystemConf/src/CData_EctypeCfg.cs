/*
 * Holds the ectype configuration rows in a lazily created singleton, keyed by m_EctypeID in one
 * dictionary that both loaders fill. Init empties the dictionary and asks ConfFact for
 * EctypeCfg.unity3d, with LoadData of the singleton as the callback, so lookups find rows only
 * after that callback has run. The text overload walks a parsed table column by column, guided by
 * two header rows. The byte overload reads elements back from a Packet until its end. Both add
 * through _addItem, which rejects repeated IDs, and Serialize writes the stored elements one after
 * another in the form the byte loader reads.
 */
using System;
using System.Collections.Generic;
using ResMgr;
using Resource = ResMgr.Resource;

public class CData_EctypeCfg : CData_VirBase
{
	/// <summary>
	/// Created by the first GetInstance call and then reused, so every caller of GetInstance shares
	/// one m_Data.
	/// </summary>
	static CData_EctypeCfg m_Instance = null;		
	
    /// <summary>
    /// Rows keyed by m_EctypeID; when an ID repeats, the first row stays and the repeat is logged.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, CData_EctypeCfg_Element> m_Data = new System.Collections.Generic.Dictionary<int, CData_EctypeCfg_Element>();		
	
	#region 获取单例
	
    /// <summary>
    /// Builds the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static CData_EctypeCfg GetInstance()
    {
        if(m_Instance == null)
        {
            m_Instance = new CData_EctypeCfg();
        }
        return m_Instance;
    }
	
	#endregion		
	
	public void Init()
    {
	    // Clearing first means a second Init drops rows from an earlier load instead of reporting
	    // them all as repeats.
	    m_Data.Clear();
		// The callback is bound to GetInstance(), so loaded rows land in the singleton's m_Data;
		// which LoadData overload runs follows the delegate's signature.
		ConfFact.ReqConf("EctypeCfg.unity3d", new Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
	
	
	
	public override void LoadData(string szText)
	{
		// Only rows 1 and 2 are read as headers (client and server) for each column, row 0 is
		// never read, and data rows start at row 3.
		string[][] table_2Array = SystemTextManager.GetTableArray(szText);

		

		for(int i = 3; i < table_2Array.Length; i++)
		{
			
			// A row whose first cell is exactly a newline counts as blank and is skipped.
			if(table_2Array[i][0].Equals("\n"))
				continue;
			
			CData_EctypeCfg_Element cData_EctypeCfg_Element = new CData_EctypeCfg_Element();
			// The row is marked good before parsing; a row that fails is never stored, so the flag
			// on it does not matter.
			cData_EctypeCfg_Element.SetError(false);
			
			// index is the current column: each field read advances it by one, plus one more when
			// both header cells of that column are empty. Example: if column 0 has empty client
			// and server headers, m_EctypeID comes from column 1, m_EctypeStoryCfgID from column
			// 2, and every later field shifts by one.
			int index =0;
			string client_value;
			string server_value;
			string result_str;
			string cell_value;
			
			try
			{
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				// Each field skips at most one blank-header column, so with two blank columns in a
				// row the second is parsed as this field.
				if(client_value == "" && server_value == "")
					++index;
				// When this holds, continue drops the row without adding it.
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				// Newlines are removed only from the key cell before conversion.
				cell_value = cell_value.Replace("\n","");
				// An empty or non-numeric cell makes Convert.ToInt32 throw FormatException, which
				// ends the whole load, not just this row.
				cData_EctypeCfg_Element.m_EctypeID = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeStoryCfgID = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeWorldCfgID = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_index = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_ComHeroID = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				// Text columns such as this one are stored as the CLanguage.getLanStr result, not
				// as the raw cell.
				cData_EctypeCfg_Element.m_EctypName = CLanguage.getLanStr(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				// m_Music is the one text field kept as the raw cell, without CLanguage.getLanStr.
				cData_EctypeCfg_Element.m_Music = cell_value;
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeDifficulty = Convert.ToInt32(cell_value);
		        ++index;
				// The header test runs twice before m_EctypeLvLimit is read. Up to two consecutive
				// blank-header columns can therefore be skipped here, where other fields skip at
				// most one.
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeLvLimit = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeCapLimit = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_NeedPower = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_NumCondition = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				// List columns pass through SystemTextManager.OnGetStringArray with ';' as the
				// separator and then through SystemOperation.StringToIntArr to become an int
				// array.
				cData_EctypeCfg_Element.m_MonsterCfg = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_TimeLimit = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_Condition = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_IsTimeLimitWin = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeGroupDescript = CLanguage.getLanStr(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_TimerType = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EnterNum = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_SceneID = Convert.ToInt32(cell_value);
		        ++index;
				// This is the same double header test as before m_EctypeLvLimit: up to two
				// blank-header columns may be skipped before m_EctypeAward is read.
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_EctypeHolidayAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_SpecShowReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_ExpAward = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_HeroExpAward = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_ItemAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_RandomAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_HolidayAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_FirstReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_FirstPassReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell_value,';'));
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_SweepReward = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_CoinReward = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_DiamondReward = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_MedalReward = Convert.ToInt32(cell_value);
		        ++index;
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_BrandReward = Convert.ToInt32(cell_value);
		        ++index;

				
				
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
				if(client_value == "" && server_value == "")
					++index;
				if(index > table_2Array[1].Length)
					continue;
				cell_value = table_2Array[i][index];
				cData_EctypeCfg_Element.m_MinAbility = Convert.ToInt32(cell_value);
				++index;
                client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
                if (client_value == "" && server_value == "")
                    ++index;
                if (index > table_2Array[1].Length)
                    continue;
                cell_value = table_2Array[i][index];
                cData_EctypeCfg_Element.m_MaxAbility = Convert.ToInt32(cell_value);
                ++index;
                // A repeated m_EctypeID stops the text load at this row; rows after it are not
                // read, while rows already added stay.
                if(!_addItem(cData_EctypeCfg_Element.m_EctypeID, cData_EctypeCfg_Element))
                    break;
			}
			catch(System.FormatException e)
			{                
                // Builds the log line from the failing column: its client header, the row number
                // i, the cell text and its server header.
                cell_value = table_2Array[i][index];
				client_value = table_2Array[1][index];
				server_value = table_2Array[2][index];
                result_str = "error:table[EctypeCfg]row[" + client_value + "] line[" + i + "] data[" + cell_value + "] change[" + server_value + "]error!";
				UnityEngine.Debug.LogError(result_str);
				result_str = e.Message;
				// One bad cell ends the loop, so every row after it is missing from m_Data while
				// earlier rows stay.
				break;
			}
			catch(System.IndexOutOfRangeException)
			{
				// A column past the end of the header rows or of this row leaves the row unadded.
				continue;
			}
			if(m_Data.Count == 0)
			{
				string result_str1;
				result_str1 = "error:table[EctypeCfg size =0 error!";
				UnityEngine.Debug.LogError(result_str1);
				break;
			}			
			
	    }
	}
	
	
	
	/// <summary>
	/// Returns false and leaves the stored element untouched when the ID already exists, so the
	/// first row with a given ID wins.
	/// </summary>
	private bool _addItem(int EctypeID, CData_EctypeCfg_Element element)
	{
		if(m_Data.ContainsKey(EctypeID))
		{
			string result_str;
			result_str = "error:table[EctypeCfg]EctypeID[" + EctypeID + "] repeat error!";
			UnityEngine.Debug.LogError(result_str);
			return false;
		}
		else
		{
	        m_Data[EctypeID] = element;	
		}
		
		return true;
	}
	
	
    /// <summary>
    /// Returns the stored dictionary itself, so changes a caller makes show up in every later
    /// lookup.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, CData_EctypeCfg_Element> GetAll()
	{
	    return m_Data;
	}

    /// <summary>
    /// A missing ID yields a new element rather than null; it is not stored, so each miss builds a
    /// fresh object.
    /// </summary>
    public CData_EctypeCfg_Element GetValue_ByEctypeID(int EctypeID)
	{
		
		if(m_Data.ContainsKey(EctypeID))
		{
			
			return m_Data[EctypeID];
		}
		else
		{
			CData_EctypeCfg_Element cData_EctypeCfg_Element = new CData_EctypeCfg_Element();
			
			return cData_EctypeCfg_Element;
		}					
		
	}	
	
	public override void LoadData(byte[] bytes)
	{
		// Elements sit back to back with no count, so the loop runs until Position reaches Size;
		// each UnSerialize must consume exactly what the matching Serialize wrote.
		Packet pPacket = new Packet(bytes);

		while(pPacket.Position < pPacket.Size)
		{
	        CData_EctypeCfg_Element cData_EctypeCfg_Element = new CData_EctypeCfg_Element();
			cData_EctypeCfg_Element.SetError(false);
	        cData_EctypeCfg_Element.UnSerialize(pPacket);
	        // The return value is ignored here, so unlike the text loader a repeated ID is logged
	        // and skipped while loading goes on.
	        _addItem(cData_EctypeCfg_Element.m_EctypeID, cData_EctypeCfg_Element);
	    }
	
	}

    public override void Serialize(ref Packet sPack)
    {
	    // Writes elements in the dictionary's enumeration order with no count or separator, which
	    // LoadData(byte[]) reads back until the packet ends.
	    foreach(System.Collections.Generic.KeyValuePair<int, CData_EctypeCfg_Element> kPair in m_Data)
	    {
	        kPair.Value.Serialize(ref sPack);
	    }
    }		
} 
