/*
 * Loads the ComposeSoul table, five integer columns per row, into a singleton map keyed by SoulID.
 * Init empties the map and requests "ComposeSoul.unity3d" from ConfFact with LoadData as the
 * callback. The text path converts each cell with Convert.ToInt32 and stops at the first bad cell
 * or duplicate SoulID. The byte path reads elements packed by Serialize until the buffer is used
 * up, and GetValue_BySoulID never returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of five ints; its packet form is five consecutive PutInt values in declaration order.
/// </summary>
public class CData_ComposeSoul_Element
{
	public int m_SoulID;
	public int m_IsComp;
	public int m_CompNeedValue;
	public int m_CompNeedMoney;
	public int m_SoulValue;


	public bool GetError()
	{
	    return m_bError;
	}

	public void SetError(bool bError)
	{
	    m_bError = bError;
	}
	/// <summary>
	/// The field order here must match Serialize one for one, because the packet carries no field
	/// names.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_SoulID = sPack.GetInt();
		m_IsComp = sPack.GetInt();
		m_CompNeedValue = sPack.GetInt();
		m_CompNeedMoney = sPack.GetInt();
		m_SoulValue = sPack.GetInt();
	}
	public void Serialize(ref Packet sPack)	
	{
		sPack.PutInt(m_SoulID);
		sPack.PutInt(m_IsComp);
		sPack.PutInt(m_CompNeedValue);
		sPack.PutInt(m_CompNeedMoney);
		sPack.PutInt(m_SoulValue);
	}

	/// <summary>
	/// Defaults to true, so an element made by GetValue_BySoulID for an unknown key reports an
	/// error; both loaders set it false.
	/// </summary>
	public bool m_bError = true;	
}

public class CData_ComposeSoul : CData_VirBase
{
	private static CData_ComposeSoul m_Instance;

	public static CData_ComposeSoul GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_ComposeSoul();
		}
		return m_Instance;
	}

	/// <summary>
	/// One entry per SoulID, and the first loaded row for a SoulID is the one kept.
	/// </summary>
	private Dictionary<int, CData_ComposeSoul_Element> m_Data = new Dictionary<int, CData_ComposeSoul_Element>();



	public void Init()
	{
		m_Data.Clear();
		{ ConfFact.ReqConf("ComposeSoul.unity3d", GetInstance().LoadData); }
		
	}

	public override void LoadData(string szText)
	{
		string[][] szSelect = SystemTextManager.GetTableArray(szText);
		// i starts at 3 because rows 1 and 2 hold the two header lines read for every column.
		for( int i = 3; i< szSelect.Length; i++)
		{
			if( !szSelect[i][0].Equals("\n"))
			{
				CData_ComposeSoul_Element element = new CData_ComposeSoul_Element ();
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
					// Only one unlabeled column, with both header cells empty, is skipped before
					// each field.
					if( szKey == "" && szValue1 == "" )
					{
						col++;
					}
					// A row is dropped through continue only when col is beyond the header length.
					if(col > szSelect[1].Length )
					{
						continue;
					}
					szValue=szSelect[i][col];
// Newlines are stripped from the key cell only; the other cells are converted as they stand.
szValue = szValue.Replace("\n", ""); 					element.m_SoulID = System.Convert.ToInt32(szValue);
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
					element.m_IsComp = System.Convert.ToInt32(szValue);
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
					element.m_CompNeedValue = System.Convert.ToInt32(szValue);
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
					element.m_CompNeedMoney = System.Convert.ToInt32(szValue);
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
					element.m_SoulValue = System.Convert.ToInt32(szValue);
					col++;
					// Loading stops at the first duplicate SoulID.
					if(!_addItem(element.m_SoulID ,element))
					{
						break;
					}
				}
				catch( System.FormatException e )
				{
					// The handler reads the cells at the failing col to build the log line, then
					// ends the load with break.
					szContent= szSelect[i][col];
					szRow = szSelect[1][col];
					szChange = szSelect[2][col];
					szValue="error:table[ComposeSoul]row[" + szRow + "] line[" + i + "] data[" + szContent + "] change[" + szChange + "]error!";
					Debug.LogError(szValue);
					szValue = e.Message;
					break;
				}
				if( m_Data.Count == 0)
				{
					string szError="error:table[ComposeSoul size =0 error!";
				Debug.LogError(szError);
					break;
				}
			} 
		}

		
	}
	/// <summary>
	/// Logs and returns false for a SoulID that is already present. The text loader stops when it
	/// gets false, and the byte loader ignores it.
	/// </summary>
	private bool _addItem(int SoulID,CData_ComposeSoul_Element element)
	{
		
		{
			
			if(m_Data.ContainsKey(SoulID))
			{
				string szError="error:table[ComposeSoul]" +"SoulID["+SoulID+"] repeat error!";
				Debug.LogError(szError);
				return false;
			}
		
		}
		m_Data[SoulID]=element;
		return true;
	}
	public Dictionary<int,CData_ComposeSoul_Element> GetAll()
	{
	    return m_Data;
	}
	public CData_ComposeSoul_Element GetValue_BySoulID(int SoulID)
	{
		
			

		{
			

			if(m_Data.ContainsKey(SoulID))
			{

				return m_Data[SoulID];

			}

		}
		CData_ComposeSoul_Element element=new CData_ComposeSoul_Element();
		return element;
	
	}

	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		while(sPack.Position<sPack.Size)
		{
			CData_ComposeSoul_Element element = new CData_ComposeSoul_Element ();
			element.SetError(false);
			element.UnSerialize(sPack);		
			_addItem (element.m_SoulID , element );
		}
	}

	/// <summary>
	/// Output follows dictionary enumeration order; LoadData(byte[]) keys each element again by its
	/// own m_SoulID.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair<int,CData_ComposeSoul_Element> pair in m_Data )
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}
