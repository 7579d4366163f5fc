/*
 * Loads the TerritoryEvent table into a dictionary keyed by event ID and answers lookups from it.
 * Init clears the store and asks ConfFact for "TerritoryEvent.unity3d", passing LoadData as the
 * callback. The text overload parses rows from index 3 using the format and key headers in rows 1
 * and 2. The byte overload reads packed elements. Both insert through _addItem, and Serialize
 * writes the store back in the layout the byte overload reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_TerritoryEvent : CData_VirBase
{
	private Dictionary<int, CData_TerritoryEvent_Element> m_Data = new Dictionary<int, CData_TerritoryEvent_Element>();

	public CData_TerritoryEvent()
	{
	}

	private static CData_TerritoryEvent m_Instance;

	public static CData_TerritoryEvent GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_TerritoryEvent();
		}
		
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("TerritoryEvent.unity3d", GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] pTable = SystemTextManager.GetTableArray(szText);
		
		for (int i = 3; i < pTable.Length; i ++)
		{
			if (!pTable[i][0].Equals("\n"))
			{
				CData_TerritoryEvent_Element data = new CData_TerritoryEvent_Element();
				data.SetError(false);
				// row is a column index within row i. Before each of the two fields, one column
				// with both header cells empty is skipped.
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
					data.m_EventID = System.Convert.ToInt32(value);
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
					data.m_EventDis = CLanguage.getLanStr(value);
					row ++;
					// A repeated event ID stops the text load here.
					if(! _addItem(data.m_EventID, data) )
						break;
				}
				catch(System.FormatException ex)
				{
					// Only FormatException is handled. It logs the failing column's headers, the
					// row index and the cell, then abandons the remaining rows.
					value = pTable[i][row];
					string _Error = "error:table[TerritoryEvent]" + "row[" + pTable[1][row] + "] line[" + i + "] data[" + value + "] change["  + pTable[2][row] + "]" + "error!";
					Debug.LogError(_Error);
					_Error = ex.Message;
					break;
				}
				
				if(m_Data.Count == 0)
				{
					string erro = "error:table[TerritoryEvent" + " size =0 error!";
					UnityEngine.Debug.LogError(erro);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// The first element for an ID is kept; a repeat is logged and refused with false.
	/// </summary>
	private bool _addItem(int EventID, CData_TerritoryEvent_Element element)
	{
		if(m_Data.ContainsKey(EventID))
		{
			string str = "error:table[TerritoryEvent" + "]" + "EventID[" + EventID  + "] repeat error!";
			UnityEngine.Debug.LogError(str);
			return false;
		}
		else
		{
			m_Data[EventID] = element;
			return true;
		}
	}
	
	public Dictionary<int, CData_TerritoryEvent_Element> GetAll()
	{
		return m_Data; 
	}
	
	/// <summary>
	/// A miss returns a new element, not null, with m_bError still true.
	/// </summary>
	public CData_TerritoryEvent_Element GetValue_ByEventID(int EventID)//通过id返回表格中数值
	{
		if(m_Data.ContainsKey(EventID))
		{
			return m_Data[EventID];
		}
		CData_TerritoryEvent_Element _element = new CData_TerritoryEvent_Element();
		return _element;
	}
	/// <summary>
	/// Reads until the Packet position reaches its size. The result of _addItem is ignored, so
	/// duplicates are skipped and reading goes on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pk = new Packet(bytes);

		while(pk.Position<pk.Size)
		{
			CData_TerritoryEvent_Element element = new CData_TerritoryEvent_Element();
			element.SetError(false);
			element.UnSerialize(pk);
			_addItem(element.m_EventID, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_TerritoryEvent_Element> kV in m_Data)
		{
			kV.Value.Serialize(ref sPack);
		}
	}
}
