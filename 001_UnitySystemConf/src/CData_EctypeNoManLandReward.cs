/*
 * Holds a reward table keyed first by match type and then by rank, filled either from a text table
 * or from a binary Packet stream. Init empties the map and asks ConfFact for the packed asset. Its
 * callback runs LoadData(bytes) on the shared instance, which unserializes records back to back
 * and files each one through _addItem. LoadData(string) reads header rows 1 and 2 alongside each
 * data row to parse the same fields column by column. When nothing matches, lookups return a fresh
 * element whose m_bError is still true, or an empty map, instead of null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
/// <summary>
/// One row of the table. UnSerialize and Serialize must list the fields in the same order, because
/// the binary form is read back in exactly the order it was written.
/// </summary>
public class CData_EctypeNoManLandReward_Element
{
	public int m_MatchType;
	public int m_Rank;
	public int m_Colour;
	public int m_RewardDiamond;
	public int m_RewardMoney51;
	public int[] m_RewardItem1;
	public int[] m_RewardItem2;
	public int[] m_RewardItem3;
	public string m_EmailTitle;
	public string m_EmailDoc;
	public int m_Time;

	public bool 	GetError()
	{
		return m_bError;
	}

	public void    SetError(bool bError)
	{
		m_bError = bError;
	}

	public void UnSerialize( Packet sPack )
	{
		m_MatchType = sPack.GetInt();
		m_Rank = sPack.GetInt();
		m_Colour = sPack.GetInt();
		m_RewardDiamond = sPack.GetInt();
		m_RewardMoney51 = sPack.GetInt();
		m_RewardItem1 = sPack.GetIntAry1();
		m_RewardItem2 = sPack.GetIntAry1();
		m_RewardItem3 = sPack.GetIntAry1();
		m_EmailTitle = sPack.GetString();
		m_EmailDoc = sPack.GetString();
		m_Time = sPack.GetInt();
	}

	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt(m_MatchType);
		sPack.PutInt(m_Rank);
		sPack.PutInt(m_Colour);
		sPack.PutInt(m_RewardDiamond);
		sPack.PutInt(m_RewardMoney51);
		sPack.PutIntAry1(m_RewardItem1);
		sPack.PutIntAry1(m_RewardItem2);
		sPack.PutIntAry1(m_RewardItem3);
		sPack.PutStringNoZeroEnd(m_EmailTitle);
		sPack.PutStringNoZeroEnd(m_EmailDoc);
		sPack.PutInt(m_Time);
	}

	/// <summary>
	/// Starts true, so an element built only as a not-found result reports an error. Both loaders
	/// set it to false before filling a parsed row.
	/// </summary>
	public bool m_bError = true;
};
public class CData_EctypeNoManLandReward : CData_VirBase
{
	static private CData_EctypeNoManLandReward m_Instance;
	/// <summary>
	/// Maps MatchType to Rank to element. _addItem creates the inner map on the first row of each
	/// match type.
	/// </summary>
	private Dictionary<int,Dictionary<int,CData_EctypeNoManLandReward_Element> > m_Data = new Dictionary<int,Dictionary<int,CData_EctypeNoManLandReward_Element> >();
	static public CData_EctypeNoManLandReward GetInstance()
	{
		if ( m_Instance == null)
		{
			m_Instance = new CData_EctypeNoManLandReward();
		}

		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();

		// m_Data is filled only when ConfFact invokes this callback with the asset bytes, and the
		// load goes into the singleton through GetInstance.
		ConfFact.ReqConf("EctypeNoManLandReward.unity3d", delegate(byte[] bytes) {GetInstance().LoadData(bytes);});

	}

	public override void LoadData(string szText)
	{
		string[][] aa = SystemTextManager.GetTableArray(szText);

		// Rows 0 to 2 are headers, so data starts at row 3. Row 1 gives column names and row 2
		// supplies the change[] text in error messages. A row whose first cell is a bare newline
		// is skipped.
		for (int i = 3; i < aa.Length; i++)
		{
			if(!aa[i][0].Equals("\n"))
			{
				CData_EctypeNoManLandReward_Element element = new CData_EctypeNoManLandReward_Element();
				element.SetError(false);

				int index = 0;

				string data;

				string head_1;

				string head_2;

				string exception;

				string str_data;

				string str_head_1;

				string str_head_2;

				try
				{
					// Before each field, a column that is empty in both header rows is stepped
					// over once. For example, if the headers are blank at column 2, Rank is read
					// from column 1 and Colour from column 3. Two blank columns in a row are not
					// both skipped.
					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					// Only the first cell has newlines removed before conversion; for example,
					// "7\n" becomes 7.
					data = data.Replace("\n","");

					element.m_MatchType = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_Rank = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_Colour = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_RewardDiamond = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_RewardMoney51 = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					// The cell is split on ';' and the parts are turned into an int array, so one
					// cell carries a whole list of values.
					element.m_RewardItem1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data,';'));
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_RewardItem2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data,';'));
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_RewardItem3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data,';'));
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_EmailTitle = data;
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_EmailDoc = data;
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_Time = System.Convert.ToInt32(data);
					index += 1;

					// A repeated MatchType and Rank pair stops the whole load, so only the rows
					// already added remain.
					if(!_addItem(element.m_MatchType,element.m_Rank, element))
					{
						break;
					}
				}
				catch ( System.FormatException e)
				{
					// index still points at the column that failed to convert, so the log shows
					// that column's headers, the row number i and the raw cell. For example, text
					// "x" in the Rank column of row 5 logs line[5] data[x]. Loading then stops at
					// this row.
					str_data = aa[i][index];
					str_head_1 = aa[1][index];
					str_head_2 = aa[2][index];
					exception = "error:table[EctypeNoManLandReward]" + "row[" + str_head_1 + "] " + "line[" + i + "] " + "data[" + str_data + "] " + "change[" + str_head_2 + "]" + "error!";

					Debug.LogError(exception); 

					exception = e.Message;
					break;
				}
			}
		}

		// An empty result is only logged, so every later lookup returns a not-found element.
		if(m_Data.Count == 0)
		{
			string exception = "error:table[EctypeNoManLandReward " + "size =0 " + "error!";
			Debug.LogError(exception); 
		}
	}

	/// <summary>
	/// When the pair already exists, the earlier element is kept and the method returns false, so
	/// the first row for a key wins.
	/// </summary>
	bool _addItem( int MatchType,  int Rank,  CData_EctypeNoManLandReward_Element element)
	{
		int Index = Rank ;

		if (m_Data.ContainsKey(MatchType))
		{
			Dictionary<int,CData_EctypeNoManLandReward_Element> _element = m_Data[MatchType];
			if (_element.ContainsKey(Index))
			{
				string exception = "error:table[EctypeNoManLandReward]" + "MatchType[" + MatchType + "]" + "Rank[" + Rank + "]" + " repeat error!";
				Debug.LogError(exception); 

				return false;
			}
		}
		else
		{
			m_Data[MatchType] = new Dictionary<int,CData_EctypeNoManLandReward_Element>();
		}

		m_Data[MatchType][Index]=element;

		return true;
	}


	public Dictionary<int,Dictionary<int,CData_EctypeNoManLandReward_Element> >  GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// A missing match type or rank yields a new element with m_bError true, not null, so callers
	/// must test GetError.
	/// </summary>
	public CData_EctypeNoManLandReward_Element GetValue_ByMatchTypeAndRank( int MatchType, int Rank)
	{
		if (m_Data.ContainsKey(MatchType))
		{
			Dictionary<int,CData_EctypeNoManLandReward_Element> _data = m_Data[MatchType];
			int Index = Rank ;

			if (_data.ContainsKey(Index))
			{
				return _data[Index];
			}
		}

		CData_EctypeNoManLandReward_Element element=new CData_EctypeNoManLandReward_Element();

		return element;
	}


	/// <summary>
	/// Returns the live inner map, so a caller's changes alter the table. An unknown match type
	/// gets a new empty map that is not stored.
	/// </summary>
	public Dictionary<int,CData_EctypeNoManLandReward_Element> GetValue_ByMatchType( int MatchType)
	{
		if (m_Data.ContainsKey(MatchType))
		{
			return m_Data[MatchType];
		}

		return new Dictionary<int,CData_EctypeNoManLandReward_Element>();
	}

	/// <summary>
	/// Reads records until the position reaches the size, with each UnSerialize consuming one full
	/// record. The _addItem result is ignored here, so a duplicate key is logged and skipped while
	/// loading continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);

		while( sPack.Position < sPack.Size )
		{
			CData_EctypeNoManLandReward_Element element = new CData_EctypeNoManLandReward_Element();

			element.SetError(false);

			element.UnSerialize(sPack);

			_addItem(element.m_MatchType,element.m_Rank, element);
		}
	}

	/// <summary>
	/// Writes every element in dictionary enumeration order with no count prefix. LoadData(bytes)
	/// can read this back because it stops at the end of the data.
	/// </summary>
	public override void Serialize( ref Packet sPack )
	{
		foreach(var data_group in m_Data)
		{
			foreach(var element in data_group.Value)
			{
				element.Value.Serialize(ref sPack);
			}
		}
	}

};
