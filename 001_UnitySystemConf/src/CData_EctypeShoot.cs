/*
 * Holds a table of rows keyed by Number. Each row carries a VIP level, a diamond cost and six
 * pairs of diamond reward and chance values. Init clears the map and requests the packed asset
 * from ConfFact, whose callback runs LoadData(bytes) on the shared instance. LoadData(string)
 * parses the same fields from a text table instead. Both paths add elements through _addItem,
 * which refuses repeated numbers, and GetValue_ByNumber returns a fresh element flagged as an
 * error when a number is absent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Fifteen int fields. UnSerialize and Serialize must list them in the same order, with each reward
/// followed by its chance in both.
/// </summary>
public class CData_EctypeShoot_Element
{
	public int m_Number;
	public int m_VipLv;
	public int m_NeedDiamond;
	public int m_DiamondReward1;
	public int m_Chance1;
	public int m_DiamondReward2;
	public int m_Chance2;
	public int m_DiamondReward3;
	public int m_Chance3;
	public int m_DiamondReward4;
	public int m_Chance4;
	public int m_DiamondReward5;
	public int m_Chance5;
	public int m_DiamondReward6;
	public int m_Chance6;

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
		m_Number = sPack.GetInt();
		m_VipLv = sPack.GetInt();
		m_NeedDiamond = sPack.GetInt();
		m_DiamondReward1 = sPack.GetInt();
		m_Chance1 = sPack.GetInt();
		m_DiamondReward2 = sPack.GetInt();
		m_Chance2 = sPack.GetInt();
		m_DiamondReward3 = sPack.GetInt();
		m_Chance3 = sPack.GetInt();
		m_DiamondReward4 = sPack.GetInt();
		m_Chance4 = sPack.GetInt();
		m_DiamondReward5 = sPack.GetInt();
		m_Chance5 = sPack.GetInt();
		m_DiamondReward6 = sPack.GetInt();
		m_Chance6 = sPack.GetInt();
	}

	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt(m_Number);
		sPack.PutInt(m_VipLv);
		sPack.PutInt(m_NeedDiamond);
		sPack.PutInt(m_DiamondReward1);
		sPack.PutInt(m_Chance1);
		sPack.PutInt(m_DiamondReward2);
		sPack.PutInt(m_Chance2);
		sPack.PutInt(m_DiamondReward3);
		sPack.PutInt(m_Chance3);
		sPack.PutInt(m_DiamondReward4);
		sPack.PutInt(m_Chance4);
		sPack.PutInt(m_DiamondReward5);
		sPack.PutInt(m_Chance5);
		sPack.PutInt(m_DiamondReward6);
		sPack.PutInt(m_Chance6);
	}

	/// <summary>
	/// True by default, so a not-found result reports an error. Both loaders clear it for parsed
	/// rows.
	/// </summary>
	public bool m_bError = true;
};
public class CData_EctypeShoot : CData_VirBase
{
	static private CData_EctypeShoot m_Instance;
	/// <summary>
	/// Keyed by m_Number, with one element per number.
	/// </summary>
	private Dictionary<int,CData_EctypeShoot_Element> m_Data = new Dictionary<int,CData_EctypeShoot_Element>();
	static public CData_EctypeShoot GetInstance()
	{
		if ( m_Instance == null)
		{
			m_Instance = new CData_EctypeShoot();
		}

		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();

		// After the clear, lookups miss until ConfFact invokes this callback and LoadData(bytes)
		// fills the map.
		ConfFact.ReqConf("EctypeShoot.unity3d", delegate(byte[] bytes) {GetInstance().LoadData(bytes);});

	}

	public override void LoadData(string szText)
	{
		string[][] aa = SystemTextManager.GetTableArray(szText);

		// Data rows start at row 3, after three header rows. A row whose first cell is a bare
		// newline is skipped.
		for (int i = 3; i < aa.Length; i++)
		{
			if(!aa[i][0].Equals("\n"))
			{
				CData_EctypeShoot_Element element = new CData_EctypeShoot_Element();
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
					head_1 = aa[1][index];

					head_2 = aa[2][index];

					// Each field first steps over at most one column that is blank in both header
					// rows. For example, with blank headers at column 2, Number and VipLv come
					// from columns 0 and 1 and NeedDiamond from column 3.
					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					// Newlines are removed only from this first cell before conversion.
					data = data.Replace("\n","");

					element.m_Number = System.Convert.ToInt32(data);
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

					element.m_VipLv = System.Convert.ToInt32(data);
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

					element.m_NeedDiamond = System.Convert.ToInt32(data);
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

					// Rewards and chances sit in alternating columns, reward first, with six pairs
					// in total. Each is converted with Convert.ToInt32, so an empty or non-numeric
					// cell throws FormatException and stops the load.
					element.m_DiamondReward1 = System.Convert.ToInt32(data);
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

					element.m_Chance1 = System.Convert.ToInt32(data);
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

					element.m_DiamondReward2 = System.Convert.ToInt32(data);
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

					element.m_Chance2 = System.Convert.ToInt32(data);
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

					element.m_DiamondReward3 = System.Convert.ToInt32(data);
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

					element.m_Chance3 = System.Convert.ToInt32(data);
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

					element.m_DiamondReward4 = System.Convert.ToInt32(data);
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

					element.m_Chance4 = System.Convert.ToInt32(data);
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

					element.m_DiamondReward5 = System.Convert.ToInt32(data);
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

					element.m_Chance5 = System.Convert.ToInt32(data);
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

					element.m_DiamondReward6 = System.Convert.ToInt32(data);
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

					element.m_Chance6 = System.Convert.ToInt32(data);
					index += 1;

					// A repeated Number is logged by _addItem and stops the reading of further
					// rows, keeping those already added.
					if(!_addItem(element.m_Number, element))
					{
						break;
					}
				}
				catch ( System.FormatException e)
				{
					// index is left at the failing column, so the message shows that column's
					// row-1 and row-2 headers, row i and the raw cell. For example, an empty
					// Chance3 cell on row 8 logs line[8] with data[]. Loading then stops.
					str_data = aa[i][index];
					str_head_1 = aa[1][index];
					str_head_2 = aa[2][index];
					exception = "error:table[EctypeShoot]" + "row[" + str_head_1 + "] " + "line[" + i + "] " + "data[" + str_data + "] " + "change[" + str_head_2 + "]" + "error!";

					Debug.LogError(exception); 

					exception = e.Message;
					break;
				}
			}
		}

		// An empty table is only logged, not thrown.
		if(m_Data.Count == 0)
		{
			string exception = "error:table[EctypeShoot " + "size =0 " + "error!";
			Debug.LogError(exception); 
		}
	}

	/// <summary>
	/// On a repeat the existing entry is kept, and the false result lets the text loader stop.
	/// </summary>
	bool _addItem( int Number, CData_EctypeShoot_Element element)
	{
		int Index = Number ;
		if (m_Data.ContainsKey(Index))
		{
			string exception = "error:table[EctypeShoot]" + "Number[" + Number + "]" + " repeat error!";
			Debug.LogError(exception); 

			return false;
		}

		m_Data[Index]=element;

		return true;
	}


	public Dictionary<int,CData_EctypeShoot_Element>  GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// A missing number yields a new element with GetError true, not null, so callers must check
	/// the flag.
	/// </summary>
	public CData_EctypeShoot_Element  GetValue_ByNumber( int Number)
	{
		int Index = Number ;

		if (m_Data.ContainsKey(Index))
		{
			return m_Data[Index];
		}

		CData_EctypeShoot_Element element=new CData_EctypeShoot_Element();

		return element;
	}

	/// <summary>
	/// Each pass unserializes one fifteen-int record until the position reaches the size. The
	/// _addItem result is ignored, so loading continues past repeated numbers.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);

		while( sPack.Position < sPack.Size )
		{
			CData_EctypeShoot_Element element = new CData_EctypeShoot_Element();

			element.SetError(false);

			element.UnSerialize(sPack);

			_addItem(element.m_Number, element);
		}
	}

	/// <summary>
	/// Writes the records in dictionary order with no count or separator, which is the layout
	/// LoadData(bytes) reads back.
	/// </summary>
	public override void Serialize( ref Packet sPack )
	{
		foreach(var element in m_Data)
		{
			element.Value.Serialize(ref sPack);
		}
	}

};
