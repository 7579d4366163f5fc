/*
 * Holds the parameter table as string pairs in one shared dictionary keyed by m_Index, filled from
 * the text sheet or from packed records and written back by Serialize. It uses the same Init,
 * ConfFact.ReqConf, LoadData sequence and the same column-skipping parse as the notice table. Both
 * columns stay strings, so no numeric parsing happens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//CData_ParameterConfig.cs
//客户端资源表

public class CData_ParameterConfig_Element
{
	public string m_Index;
	public string m_Value;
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
		// Reads the two strings in the same order Serialize writes them.
		m_Index = sPack.GetString(); 
		m_Value = sPack.GetString(); 
	}
	public void Serialize(ref Packet sPack)
	{ 
		sPack.PutStringNoZeroEnd(m_Index); 
		sPack.PutStringNoZeroEnd(m_Value); 
	}


	/// <summary>
	/// Defaults to true, and both loaders call SetError(false), so the unstored element that
	/// GetValue_ByIndex returns on a miss can be told apart by GetError().
	/// </summary>
	public bool m_bError = true;
};

public class CData_ParameterConfig : CData_VirBase
{
	private static CData_ParameterConfig m_Instance = null;

	public static CData_ParameterConfig GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_ParameterConfig();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		// Cleared so a reload does not trip the repeat check in _addItem.
		m_Data.Clear();
		ConfFact.ReqConf("ParameterConfig.unity3d", GetInstance().LoadData);
	}
	public override void LoadData(string szText)
	{
		string[][] text = SystemTextManager.GetTableArray(szText);
		
		for (int j = 3; j < text.Length; j++)
		{
			if (text[j][0].Equals("\n"))
			{
				continue;
			}
			CData_ParameterConfig_Element element = new CData_ParameterConfig_Element();
			element.SetError(false);
			int i = 0;
			
			try
			{
				string sinfo = text[1][i];
				string sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				string sColum = text[j][i];
				// Only the key cell has its newline stripped; m_Value is stored exactly as the
				// cell reads.
				sColum = sColum.Replace("\n", "");
				element.m_Index = sColum;
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Value = sColum;
				i += 1;
				// This guard keeps the trailing header read within the header row once the last
				// column is passed.
				if (i < text[1].Length)
				{
					sinfo = text[1][i];
					sinfo2 = text[2][i];
					
					if (sinfo == "" && sinfo2 == "")
					{
						i += 1;
					}
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				// A repeated Index stops the whole text load. Keys compare case-sensitively under
				// the default string comparer, so "Foo" and "foo" are separate entries.
				if (!_addItem(element.m_Index, element))
				{
					break;
				}
			}
			catch (FormatException ex)
			{
				string sinfo = text[j][i];
				string name = text[1][i];
				string change = text[2][i];
				
				string error = "error:table[ParameterConfig]row[" + name + "] line[" + j + "] data[" + sinfo + "] change[" + change + "]error!";
				Debug.LogError(error);
				error = ex.Message;
				break;
			}
		}
		
		if (0 == m_Data.Count)
		{
			string error = "error:table[ParameterConfig size =0 error!";
			Debug.LogError(error);
		}
	}
	
	private bool _addItem(string Index, CData_ParameterConfig_Element element)
	{
		if (m_Data.ContainsKey(Index))
		{
			string error = "error:table[ParameterConfig]Index[" + Index + "] repeat error!";
			Debug.LogError(error);
			return false;
		}
		m_Data[Index] = element;
		return true;
	}
	public Dictionary<string, CData_ParameterConfig_Element> GetAll()
	{
		return m_Data;
	}
	public CData_ParameterConfig_Element GetValue_ByIndex(string Index)
	{
		// A null Index makes ContainsKey throw ArgumentNullException; a miss returns a new,
		// unstored element.
		if (m_Data.ContainsKey( Index))
		{
			return m_Data[Index];
		}
		CData_ParameterConfig_Element result = new CData_ParameterConfig_Element();
		return result;
	}
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while (packet.Position < packet.Size)
		{
			CData_ParameterConfig_Element element = new CData_ParameterConfig_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			// A duplicate is logged and skipped here, and reading goes on.
			_addItem(element.m_Index, element);
		}
	}
	public override void Serialize(ref Packet sPack)
	{
		// Writes the records in enumeration order with no count between them.
		foreach (KeyValuePair<string, CData_ParameterConfig_Element> kv in m_Data)
		{
			kv.Value.Serialize(ref sPack);
		}
	}
	


	//Member
	private Dictionary<string, CData_ParameterConfig_Element> m_Data = new Dictionary<string, CData_ParameterConfig_Element>();
}
