/*
 * Loads the TerritoryReward table into a two-level dictionary, keyed by ID and then by hero count,
 * and answers lookups from it. Init clears the store and asks ConfFact for
 * "TerritoryReward.unity3d", passing LoadData as the callback. The text overload parses rows from
 * index 3, checking each column's format and key headers in rows 1 and 2. The byte overload reads
 * packed elements. Both insert through _addItem, and Serialize writes every element back in the
 * layout the byte overload reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_TerritoryReward : CData_VirBase
{
	private Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>>();

	public CData_TerritoryReward()
	{
	}

	private static CData_TerritoryReward m_Instance;

	public static CData_TerritoryReward GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_TerritoryReward();
		}
		
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		// Clearing first keeps earlier rows out of the new load. The callback is bound to the
		// shared instance.
		ConfFact.ReqConf("TerritoryReward.unity3d", GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] pTable = SystemTextManager.GetTableArray(szText);
		
		for (int i = 3; i < pTable.Length; i ++)
		{
			if (!pTable[i][0].Equals("\n"))
			{
				CData_TerritoryReward_Element data = new CData_TerritoryReward_Element();
				data.SetError(false);
				// row is a column index within row i. Before each field, one column whose two
				// header cells are empty is skipped, so every later field shifts one column right.
				int row = 0;
				
				string format;
				string key;
				string value;
				
				
				try
				{
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
 					value = pTable[i][row];
					// The ID cell can keep the line's newline, so it is stripped before
					// conversion.
					value = value.Replace("\n", "");
					data.m_ID = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_HeroNum = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_Name = CLanguage.getLanStr(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_Picture = value;
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_NeedLord = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_NeedLv = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					// The cell is split by OnGetStringArray with ';' as separator, and the pieces
					// go to StringToIntArr for the stored int array.
					data.m_DropItem = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(value,';'));
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_Efficiency = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_DropPackage = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TerritoryDec = CLanguage.getLanStr(value);
					row ++;
					// A repeated ID and HeroNum pair stops the text load, leaving later rows
					// unread.
					if(! _addItem(data.m_ID,data.m_HeroNum, data) )
						break;
				}
				catch(System.FormatException ex)
				{
					// Only FormatException is handled. It logs the failing column's headers, row
					// index and cell, then abandons the remaining rows.
					value = pTable[i][row];
					string _Error = "error:table[TerritoryReward]" + "row[" + pTable[1][row] + "] line[" + i + "] data[" + value + "] change["  + pTable[2][row] + "]" + "error!";
					Debug.LogError(_Error);
					_Error = ex.Message;
					break;
				}
				
				if(m_Data.Count == 0)
				{
					string erro = "error:table[TerritoryReward" + " size =0 error!";
					UnityEngine.Debug.LogError(erro);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Creates the inner dictionary for a new ID. A pair that already exists is logged and refused
	/// with false, keeping the first element.
	/// </summary>
	private bool _addItem(int ID , int HeroNum, CData_TerritoryReward_Element element)
	{
		int _HeroNum = HeroNum;
		if(m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_TerritoryReward_Element> _dic = m_Data[ID] as Dictionary<int, CData_TerritoryReward_Element>;
			if(_dic.ContainsKey(_HeroNum))
			{
				string str = "error:table[TerritoryReward]" + "ID[" + ID + "]HeroNum[" + HeroNum + "] repeat error!";
				UnityEngine.Debug.LogError(str);
				return false;
			}
		}
		else
		{
			m_Data[ID] = new Dictionary<int, CData_TerritoryReward_Element>();
		}
		m_Data[ID][_HeroNum] = element;
		return true;	
	}
	
	public Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> GetAll()
	{
		return m_Data; 
	}
	
	/// <summary>
	/// A miss on either key returns a new element whose m_bError is still true, never null.
	/// </summary>
	public CData_TerritoryReward_Element GetValue_ByIDAndHeroNum(int ID , int HeroNum)
	{
		if(m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_TerritoryReward_Element> _dic = m_Data[ID] as Dictionary<int, CData_TerritoryReward_Element>;
			int _HeroNum = HeroNum;
			if(_dic.ContainsKey(_HeroNum))
			{
				return _dic[_HeroNum];
			}
		}
		CData_TerritoryReward_Element _element = new CData_TerritoryReward_Element();
		return _element;
	}
	/// <summary>
	/// Returns the stored inner dictionary itself for a known ID, otherwise a new empty one that is
	/// not added to m_Data.
	/// </summary>
	public Dictionary<int, CData_TerritoryReward_Element> GetValue_ByID(int ID)
	{
		if(m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
		Dictionary<int, CData_TerritoryReward_Element> _dic = new Dictionary<int, CData_TerritoryReward_Element>();
		return _dic;
	}
	/// <summary>
	/// Reads until the Packet position reaches its size. The result of _addItem is ignored, so
	/// duplicates are skipped while loading continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pk = new Packet(bytes);

		while(pk.Position<pk.Size)
		{
			CData_TerritoryReward_Element element = new CData_TerritoryReward_Element();
			element.SetError(false);
			element.UnSerialize(pk);
			_addItem(element.m_ID ,element.m_HeroNum, element);
		}
	}

	/// <summary>
	/// Writes every element in enumeration order with no count; the byte loader finds the end only
	/// from the Packet size.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, Dictionary<int, CData_TerritoryReward_Element>> kV in m_Data)
		{
			foreach(KeyValuePair<int , CData_TerritoryReward_Element> KV in kV.Value)
			{
				KV.Value.Serialize(ref sPack);
			}
		}
	}
}
