/*
 * Defines the Compose table row and a singleton that loads rows into a map keyed by ID. Init
 * clears the map and requests "Compose.unity3d" from ConfFact with LoadData as the callback. The
 * text loader reads typed cells column by column from row index 3 onward, and the byte loader
 * reads elements back in the order Serialize wrote them. A lookup by a missing ID returns a new
 * element whose m_bError is still true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One Compose row. m_bError starts true and the loaders clear it, so GetError tells whether an
/// instance came from loaded data.
/// </summary>
public class CData_Compose_Element
{
	public int m_ID;
	public string m_Name;
	public int m_ComposePrice;
	public int[] m_MaterialNum;
	public int[] m_MaterialEquipID;


	public bool GetError()
	{
	    return m_bError;
	}

	public void SetError(bool bError)
	{
	    m_bError = bError;
	}
	/// <summary>
	/// Reads fields in exactly the order Serialize writes them. Changing one order without the
	/// other would misalign every later element in the packet.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();
		m_Name = sPack.GetString();
		m_ComposePrice = sPack.GetInt();
		m_MaterialNum = sPack.GetIntAry1();
		m_MaterialEquipID = sPack.GetIntAry1();
	}
	public void Serialize(ref Packet sPack)	
	{
		sPack.PutInt(m_ID);
		sPack.PutStringNoZeroEnd(m_Name);
		sPack.PutInt(m_ComposePrice);
		sPack.PutIntAry1(m_MaterialNum);
		sPack.PutIntAry1(m_MaterialEquipID);
	}

	public bool m_bError = true;	
}

public class CData_Compose : CData_VirBase
{
	private static CData_Compose m_Instance;

	public static CData_Compose GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_Compose();
		}
		return m_Instance;
	}

	/// <summary>
	/// Keyed by m_ID; a second row with the same ID is rejected by _addItem.
	/// </summary>
	private Dictionary<int, CData_Compose_Element> m_Data = new Dictionary<int, CData_Compose_Element>();



	public void Init()
	{
		m_Data.Clear();
		{ ConfFact.ReqConf("Compose.unity3d", GetInstance().LoadData); }
		
	}

	public override void LoadData(string szText)
	{
		string[][] szSelect = SystemTextManager.GetTableArray(szText);
		for( int i = 3; i< szSelect.Length; i++)
		{
			if( !szSelect[i][0].Equals("\n"))
			{
				CData_Compose_Element element = new CData_Compose_Element ();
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
					// An empty header pair in both row 1 and row 2 shifts reading one column to
					// the right. For example, ID comes from column 1 when column 0 has no header.
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
// Convert.ToInt32 throws FormatException on text that is not an integer. An OverflowException, for
// a value outside the int range, is not among the exceptions the catch below handles.
szValue = szValue.Replace("\n", ""); 					element.m_ID = System.Convert.ToInt32(szValue);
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
					// The name is stored as the raw cell text, with no newline stripping or
					// trimming.
					element.m_Name = szValue;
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
					element.m_ComposePrice = System.Convert.ToInt32(szValue);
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
					// Material counts and material equipment IDs each come from their own cell,
					// passed with ';' to OnGetStringArray and converted to int[].
					element.m_MaterialNum = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szValue, ';'));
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
					element.m_MaterialEquipID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szValue, ';'));
					col++;
					// A duplicate ID ends the load, and the rows after it are not read.
					if(!_addItem(element.m_ID ,element))
					{
						break;
					}
				}
				catch( System.FormatException e )
				{
					// Builds the error log from the column that failed: its header name, the row
					// index, the raw cell and the second header row.
					szContent= szSelect[i][col];
					szRow = szSelect[1][col];
					szChange = szSelect[2][col];
					szValue="error:table[Compose]row[" + szRow + "] line[" + i + "] data[" + szContent + "] change[" + szChange + "]error!";
					Debug.LogError(szValue);
					szValue = e.Message;
					break;
				}
				if( m_Data.Count == 0)
				{
					string szError="error:table[Compose size =0 error!";
				Debug.LogError(szError);
					break;
				}
			} 
		}

		
	}
	private bool _addItem(int ID,CData_Compose_Element element)
	{
		
		{
			
			if(m_Data.ContainsKey(ID))
			{
				string szError="error:table[Compose]" +"ID["+ID+"] repeat error!";
				Debug.LogError(szError);
				return false;
			}
		
		}
		m_Data[ID]=element;
		return true;
	}
	public Dictionary<int,CData_Compose_Element> GetAll()
	{
	    return m_Data;
	}
	public CData_Compose_Element GetValue_ByID(int ID)
	{
		
			

		{
			

			// A missing ID returns a new element whose m_bError is true, so callers can test
			// GetError instead of checking for null.
			if(m_Data.ContainsKey(ID))
			{

				return m_Data[ID];

			}

		}
		CData_Compose_Element element=new CData_Compose_Element();
		return element;
	
	}

	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		// Reads until the packet position reaches its size. _addItem's result is ignored, so a
		// duplicate ID is logged and loading continues.
		while(sPack.Position<sPack.Size)
		{
			CData_Compose_Element element = new CData_Compose_Element ();
			element.SetError(false);
			element.UnSerialize(sPack);		
			_addItem (element.m_ID , element );
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair<int,CData_Compose_Element> pair in m_Data )
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}
