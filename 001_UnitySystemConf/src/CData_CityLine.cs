/*
 * Keeps the CityLine configuration table as a lazily created singleton that maps each LineID to
 * one CData_CityLine_Element. Init empties the map and asks ConfFact for "CityLine.unity3d",
 * passing LoadData as the callback. The text overload parses a table whose data starts at row
 * index 3, and the byte overload reads packed elements in the form Serialize writes them. Both
 * loaders insert through _addItem, which refuses a LineID already present, and a lookup with a
 * missing key returns a fresh element instead of null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_CityLine : CData_VirBase
{
	private static CData_CityLine m_Instance;

	public static CData_CityLine GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_CityLine();
		}
		return m_Instance;
	}

	/// <summary>
	/// Keyed by LineID and filled only through _addItem, so each key holds the first element loaded
	/// for it.
	/// </summary>
	private Dictionary<int, CData_CityLine_Element> m_Data = new Dictionary<int, CData_CityLine_Element>();



	public void Init()
	{
		m_Data.Clear();
		{ ConfFact.ReqConf("CityLine.unity3d", GetInstance().LoadData); }
		
	}

	public override void LoadData(string szText)
	{
		string[][] szSelect = SystemTextManager.GetTableArray(szText);
		// Rows 1 and 2 are header rows read before every field, so data begins at index 3; a row
		// whose first cell is exactly "\n" is treated as blank and skipped.
		for( int i = 3; i< szSelect.Length; i++)
		{
			if( !szSelect[i][0].Equals("\n"))
			{
				CData_CityLine_Element element = new CData_CityLine_Element ();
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
					// If both header cells of this column are empty, the column is skipped once.
					// For example, with row1[0]="" and row2[0]="", LineID is read from column 1.
					// Only one unlabeled column is skipped before each field.
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					// When col exceeds the header row length, continue drops this row without
					// adding it and moves on to the next one.
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
// Only this first cell has newlines stripped. Convert.ToInt32 throws FormatException on
// non-numeric text, which the catch below logs before ending the load.
szValue = szValue.Replace("\n", ""); 					element.m_LineID = System.Convert.ToInt32(szValue);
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
					// InvariantCulture makes '.' the decimal separator whatever the device locale
					// is.
					element.m_Facing = float.Parse(szValue, System.Globalization.CultureInfo.InvariantCulture);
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
					element.m_Loop = System.Convert.ToInt32(szValue);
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
					// The cell and ';' go to OnGetStringArray, and StringToIntArr turns that
					// result into the int[] stored on the element.
					element.m_SpacePass = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szValue, ';'));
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
					element.m_StopTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szValue, ';'));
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
					element.m_CreatePosition = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szValue, ';'));
					col++;
					// A duplicate LineID stops the whole load with break, so later rows are not
					// read.
					if(!_addItem(element.m_LineID ,element))
					{
						break;
					}
				}
				catch( System.FormatException e )
				{
					// col still points at the cell that failed to parse, so the log names its
					// row-1 header, the row index i, the raw cell and the row-2 header.
					szContent= szSelect[i][col];
					szRow = szSelect[1][col];
					szChange = szSelect[2][col];
					szValue="error:table[CityLine]row[" + szRow + "] line[" + i + "] data[" + szContent + "] change[" + szChange + "]error!";
					Debug.LogError(szValue);
					szValue = e.Message;
					break;
				}
				if( m_Data.Count == 0)
				{
					string szError="error:table[CityLine size =0 error!";
				Debug.LogError(szError);
					break;
				}
			} 
		}

		
	}
	private bool _addItem(int LineID,CData_CityLine_Element element)
	{
		
		{
			
			if(m_Data.ContainsKey(LineID))
			{
				string szError="error:table[CityLine]" +"LineID["+LineID+"] repeat error!";
				Debug.LogError(szError);
				return false;
			}
		
		}
		m_Data[LineID]=element;
		return true;
	}
	/// <summary>
	/// Returns the stored dictionary itself, so changes made by callers alter the loaded table.
	/// </summary>
	public Dictionary<int,CData_CityLine_Element> GetAll()
	{
	    return m_Data;
	}
	public CData_CityLine_Element GetValue_ByLineID(int LineID)
	{
		
			

		{
			

			// A missing key yields a newly constructed element rather than null; elements stored
			// by either loader had SetError(false) called on them.
			if(m_Data.ContainsKey(LineID))
			{

				return m_Data[LineID];

			}

		}
		CData_CityLine_Element element=new CData_CityLine_Element();
		return element;
	
	}

	/// <summary>
	/// Each UnSerialize call consumes one element, so the loop runs until the read position reaches
	/// the size. _addItem's result is ignored here, so a duplicate is logged and loading goes on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		while(sPack.Position<sPack.Size)
		{
			CData_CityLine_Element element = new CData_CityLine_Element ();
			element.SetError(false);
			element.UnSerialize(sPack);		
			_addItem (element.m_LineID , element );
		}
	}

	/// <summary>
	/// Writes elements in dictionary enumeration order, in the form LoadData(byte[]) reads back.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair<int,CData_CityLine_Element> pair in m_Data )
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}
