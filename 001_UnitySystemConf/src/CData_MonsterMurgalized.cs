/*
 * Holds the Murgalized table: rows keyed by MurgalizedID, each with four integer lists, kept in
 * one shared instance and loaded either from a text table or from packed bytes. It follows the
 * same path as CData_Monster. Init clears the table and requests "MonstermMurgalized.unity3d". The
 * text loader walks header-checked columns with one cursor. Both loaders store through _addItem,
 * and Serialize writes the packed form the byte loader reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class CData_MonstermMurgalized_Element
{
	/// <summary>
	/// Starts true. Both loaders call SetError(false) on each element they build, while the
	/// fallback from GetValue_ByMurgalizedID keeps true.
	/// </summary>
	public bool m_bError = true;
	public int m_MurgalizedID;
	public int[] m_BeatGameValueLimit;
	public int[] m_BeatGameHurt;
	public int[] m_BeatGameCombo;
	public int[] m_BeatGameDebuff;
	
	
	
	public bool GetError()
	{
		return m_bError;
	}

	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	/// <summary>
	/// Reads the ID, then the four lists in declaration order. Serialize writes them in the same
	/// order, and the table's byte loader depends on that match because elements are packed back to
	/// back.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_MurgalizedID = sPack.GetInt();
		m_BeatGameValueLimit = sPack.GetIntAry1();
		m_BeatGameHurt = sPack.GetIntAry1();
		m_BeatGameCombo = sPack.GetIntAry1();
		m_BeatGameDebuff = sPack.GetIntAry1();
	}
	public void Serialize(ref Packet sPack) 
	{
		sPack.PutInt(m_MurgalizedID);
		sPack.PutIntAry1(m_BeatGameValueLimit);
		sPack.PutIntAry1(m_BeatGameHurt);
		sPack.PutIntAry1(m_BeatGameCombo);
		sPack.PutIntAry1(m_BeatGameDebuff);
	}
}

//怪物变异表
public class CData_MonstermMurgalized : CData_VirBase
{
	private static CData_MonstermMurgalized m_Instance = null;
	/// <summary>
	/// Keyed by MurgalizedID; only Init empties it.
	/// </summary>
	private Dictionary<int, CData_MonstermMurgalized_Element> m_Data = new Dictionary<int, CData_MonstermMurgalized_Element>();
	
	public static CData_MonstermMurgalized GetInstance()
	{
		if( m_Instance == null )
		{
			m_Instance = new CData_MonstermMurgalized();
			
		}
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		
		ConfFact.ReqConf("MonstermMurgalized.unity3d",GetInstance().LoadData);
	}
	
	/// <summary>
	/// Text rows start at index 3, with names in row 1 and type labels in row 2. Each list cell is
	/// split on ';' and the pieces are converted to integers.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		
		for(int row = 3; row < tableArray.Length; row++)
		{
			if(tableArray[row][0].Equals("\n"))
				continue;
			
			CData_MonstermMurgalized_Element element = new CData_MonstermMurgalized_Element();
			element.SetError(false);
			
			int column = 0;
			
			string rowCont;
			string valueType;
			string valueTag;
			
			try
			{
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				valueTag = valueTag.Replace("\n","");
				// A non-integer ID, an empty cell included, throws FormatException, which ends the
				// whole load through the catch.
				element.m_MurgalizedID = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_BeatGameValueLimit = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_BeatGameHurt = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_BeatGameCombo = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_BeatGameDebuff = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				// This last check reads no data cell; it only checks the header cells at the
				// cursor after BeatGameDebuff before the element is stored.
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				
				// A repeated MurgalizedID stops the load; rows already stored are kept.
				if(!  _addItem(element.m_MurgalizedID,element) )
				{
					break;
				}
			}
			catch(System.FormatException e)
			{
				// Logs the header name, row index, cell text and type label at the failing column,
				// then stops parsing; exceptions other than FormatException are not caught.
				valueTag = tableArray[row][column];
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				string strLog = "error:table[MonstermMurgalized]row[" + rowCont + "] line[" + row +"] data["+valueTag+"] change[" + valueType+"]error!";
				Debug.LogError(strLog);
				strLog = e.Message;
				break;
			}
			
			if( m_Data.Count == 0)
			{
				string strLog = "error:table[MonstermMurgalized size =0 error!";
				Debug.LogError(strLog);
				break;
			}
			
		}
	}
	bool _addItem(int MurgalizedID,CData_MonstermMurgalized_Element element)
	{
		if (m_Data.ContainsKey(MurgalizedID)) 
		{
			string strLog = "error:table[MonstermMurgalized]MurgalizedID[" + MurgalizedID + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		
		m_Data[MurgalizedID] = element;
		return true;
	}

	public Dictionary<int,CData_MonstermMurgalized_Element> GetAll()
	{
		return m_Data;
	}
	
	
	/// <summary>
	/// On a miss, returns a new element that is not added to m_Data, with m_bError still true and
	/// all four lists null, so GetError returns true for it.
	/// </summary>
	public CData_MonstermMurgalized_Element GetValue_ByMurgalizedID( int MurgalizedID )
	{
		if(m_Data.ContainsKey(MurgalizedID))
		{
			
			return m_Data[MurgalizedID];
		}

		CData_MonstermMurgalized_Element element = new CData_MonstermMurgalized_Element();
		return element;
		
	}

	public override void LoadData(byte[] bytes)
	{
		Packet	sPack = new Packet(bytes);
		while(sPack.Position < sPack.Size)
		{
			CData_MonstermMurgalized_Element element = new CData_MonstermMurgalized_Element();	
			element.SetError(false);
			element.UnSerialize(sPack);
			
			// Repeats are logged and skipped; the first element for an ID stays and reading
			// continues.
			_addItem(element.m_MurgalizedID,element);
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		// Writes elements in dictionary order with no count, matching the back-to-back layout the
		// byte loader reads.
		foreach(KeyValuePair<int,CData_MonstermMurgalized_Element>pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}
