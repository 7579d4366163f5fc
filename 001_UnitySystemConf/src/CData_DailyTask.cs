/*
 * Loads the DailyTask table into a two-level singleton map, with m_WeekNeed as the outer key and
 * m_Nums as the inner key, so one week value groups many rows. Init clears the map and requests
 * "DailyTask.unity3d" from ConfFact with LoadData as the callback. Both the text and byte loaders
 * insert through _addItem, which rejects a repeated (WeekNeed, Nums) pair. Lookups fetch either a
 * single row or the whole inner map for a week, and return empty objects rather than null on a
 * miss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One DailyTask row of six ints, packed by Serialize as six PutInt calls in declaration order.
/// </summary>
public class CData_DailyTask_Element
{
	public int m_WeekNeed;
	public int m_Nums;
	public int m_Schedule;
	public int m_ItemId;
	public int m_UnionExp;
	public int m_UnionMoney62;


	public bool GetError()
	{
	    return m_bError;
	}

	public void SetError(bool bError)
	{
	    m_bError = bError;
	}
	/// <summary>
	/// Reads the six ints in the same order Serialize writes them, so the two must change together.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_WeekNeed = sPack.GetInt();
		m_Nums = sPack.GetInt();
		m_Schedule = sPack.GetInt();
		m_ItemId = sPack.GetInt();
		m_UnionExp = sPack.GetInt();
		m_UnionMoney62 = sPack.GetInt();
	}
	public void Serialize(ref Packet sPack)	
	{
		sPack.PutInt(m_WeekNeed);
		sPack.PutInt(m_Nums);
		sPack.PutInt(m_Schedule);
		sPack.PutInt(m_ItemId);
		sPack.PutInt(m_UnionExp);
		sPack.PutInt(m_UnionMoney62);
	}

	/// <summary>
	/// Stays true on elements built as a lookup fallback; both loaders set it false.
	/// </summary>
	public bool m_bError = true;	
}

public class CData_DailyTask : CData_VirBase
{
	private static CData_DailyTask m_Instance;

	public static CData_DailyTask GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_DailyTask();
		}
		return m_Instance;
	}

	/// <summary>
	/// Maps WeekNeed to a map from Nums to element. For example, rows (2,1) and (2,5) both sit
	/// under m_Data[2], with inner keys 1 and 5.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_DailyTask_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_DailyTask_Element>>();



	public void Init()
	{
		m_Data.Clear();
		{ ConfFact.ReqConf("DailyTask.unity3d", GetInstance().LoadData); }
		
	}

	public override void LoadData(string szText)
	{
		string[][] szSelect = SystemTextManager.GetTableArray(szText);
		// Data rows start at index 3, because rows 1 and 2 are the header lines checked before
		// each field.
		for( int i = 3; i< szSelect.Length; i++)
		{
			if( !szSelect[i][0].Equals("\n"))
			{
				CData_DailyTask_Element element = new CData_DailyTask_Element ();
				element.SetError(false);

				int col = 0;
				string szKey;
				string szValue1;
				string szValue;
				string szContent;
				string szRow;
				string szChange;
				try
				{
					szKey = szSelect[1][col];
					szValue1 = szSelect[2][col];
					// When both header cells of column 0 are empty, WeekNeed is read from column 1
					// and every later field shifts right by one.
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
szValue = szValue.Replace("\n", ""); 					element.m_WeekNeed = System.Convert.ToInt32(szValue);
					col++;
					szKey = szSelect[1][col];
					szValue1 = szSelect[2][col];
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
					element.m_Nums = System.Convert.ToInt32(szValue);
					col++;
					szKey = szSelect[1][col];
					szValue1 = szSelect[2][col];
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
					element.m_Schedule = System.Convert.ToInt32(szValue);
					col++;
					szKey = szSelect[1][col];
					szValue1 = szSelect[2][col];
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
					element.m_ItemId = System.Convert.ToInt32(szValue);
					col++;
					szKey = szSelect[1][col];
					szValue1 = szSelect[2][col];
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
					element.m_UnionExp = System.Convert.ToInt32(szValue);
					col++;
					szKey = szSelect[1][col];
					szValue1 = szSelect[2][col];
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
					element.m_UnionMoney62 = System.Convert.ToInt32(szValue);
					col++;
					// After the last field, col points one past it and that column's header cells
					// are checked too; the row is dropped only when col exceeds the header length.
					szKey = szSelect[1][col];
					szValue1 = szSelect[2][col];
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					// The key pair (WeekNeed, Nums) must be unique, and a repeat ends the load
					// with break.
					if(!_addItem(element.m_WeekNeed ,element.m_Nums,element))
					{
						break;
					}
				}
				catch( System.FormatException e )
				{
					// col is the column whose cell failed to parse; it is used to name that
					// column's header and value in the log.
					szContent= szSelect[i][col];
					szRow = szSelect[1][col];
					szChange = szSelect[2][col];
					szValue="error:table[DailyTask]row[" + szRow + "] line[" + i + "] data[" + szContent + "] change[" + szChange + "]error!";
					Debug.LogError(szValue);
					szValue = e.Message;
					break;
				}
				if( m_Data.Count == 0)
				{
					string szError="error:table[DailyTask size =0 error!";
				Debug.LogError(szError);
					break;
				}
			} 
		}

		
	}
	/// <summary>
	/// Creates the inner map the first time a WeekNeed appears, so a duplicate is possible only
	/// when the week already exists. For example, adding (2,5) twice logs the repeat and returns
	/// false the second time, leaving the first element in place.
	/// </summary>
	private bool _addItem(int WeekNeed, int Nums,CData_DailyTask_Element element)
	{
		Dictionary<int, CData_DailyTask_Element> obj;
		int objKey = Nums;
		{
			
			if(m_Data.ContainsKey(WeekNeed))
			{
				obj=m_Data[WeekNeed];
				if(obj.ContainsKey(objKey ))
				{
					string szError="error:table[DailyTask]" +"WeekNeed["+WeekNeed+"]" +"Nums["+Nums+"] repeat error!";
					Debug.LogError(szError);
					return false;
				}
			}
			else
			{
				m_Data[WeekNeed]=new Dictionary<int, CData_DailyTask_Element>();
			}
		
		
		}
		m_Data[WeekNeed][objKey]=element;
		return true;
	}
	public Dictionary<int, Dictionary<int, CData_DailyTask_Element>> GetAll()
	{
	    return m_Data;
	}
	/// <summary>
	/// Returns the stored element for the pair, or a new element with m_bError true when either key
	/// is absent.
	/// </summary>
	public CData_DailyTask_Element GetValue_ByWeekNeedAndNums(int WeekNeed, int Nums)
	{
		
			
		int key2= Nums;
		Dictionary<int, CData_DailyTask_Element> obj;
		{
			if(m_Data.ContainsKey(WeekNeed))
			{
				obj=m_Data[WeekNeed];
				
				if(obj.ContainsKey(key2))
				{
					return obj[key2];
				}
			}
		}
		CData_DailyTask_Element element = new CData_DailyTask_Element();
		return element;
	
	}
	/// <summary>
	/// Returns the live inner map for a week; a missing week yields a new empty map that is not
	/// added to m_Data.
	/// </summary>
	public Dictionary<int, CData_DailyTask_Element> GetValue_ByWeekNeed(int WeekNeed)
	{
		
		{
			
			if(m_Data.ContainsKey(WeekNeed))
			{
				
				return m_Data[WeekNeed];
			}
		}
		Dictionary<int, CData_DailyTask_Element> objNull = new Dictionary<int, CData_DailyTask_Element>();
		return objNull;
	
	}

	/// <summary>
	/// Loops until the packet is consumed. Duplicate pairs are logged and skipped, and loading
	/// continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		while(sPack.Position<sPack.Size)
		{
			CData_DailyTask_Element element = new CData_DailyTask_Element ();
			element.SetError(false);
			element.UnSerialize(sPack);		
			_addItem (element.m_WeekNeed ,element.m_Nums, element );
		}
	}

	/// <summary>
	/// Walks the weeks, then the Nums within each week, writing every element. LoadData(byte[])
	/// rebuilds both levels from each element's m_WeekNeed and m_Nums.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair<int,Dictionary<int, CData_DailyTask_Element>> pairKeyObj in m_Data )
		{
			foreach( KeyValuePair<int,CData_DailyTask_Element> pair in pairKeyObj.Value )
			{
				pair.Value.Serialize(ref sPack);
			}
		}
	}
}
