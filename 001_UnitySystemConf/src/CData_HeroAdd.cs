/*
 * Loads the HeroAdd table into a singleton dictionary keyed by m_ID, either by parsing a text
 * table or by reading a binary packet, and can write the stored rows back to a packet. Init clears
 * the dictionary and hands this instance's LoadData to ConfFact.ReqConf as the callback for the
 * asset. The text loader builds one CData_HeroAdd_Element per data line and reads its eight
 * integer columns in the same order that the element's Serialize and UnSerialize use. A lookup for
 * an absent ID returns a new element whose error flag is still set.
 */
using UnityEngine;
using System.Collections.Generic;

public class CData_HeroAdd_Element
{
	public int 			m_ID;
	public int 			m_QualityLv;
	public int 			m_CostItemID1;
	public int 			m_CostItemNum1;
	public int 			m_MoneyID;
	public int 			m_Money;
	public int 			m_HeroItemID;
	public int 			m_Remedy;
	
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError( bool bError ) 				//Set error flag
	{
		m_bError = bError;
	}
	/// <summary>
	/// Reads fields in the order Serialize writes them. The packet carries no field tags, so
	/// changing one method without the other shifts every later field.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();
		m_QualityLv = sPack.GetInt();
		m_CostItemID1 = sPack.GetInt();
		m_CostItemNum1 = sPack.GetInt();
		m_MoneyID = sPack.GetInt();
		m_Money = sPack.GetInt();
		m_HeroItemID = sPack.GetInt();
		m_Remedy = sPack.GetInt();
		
	}
	public void Serialize(ref Packet sPack)
	{
		
		sPack.PutInt( m_ID );
		sPack.PutInt( m_QualityLv );
		sPack.PutInt( m_CostItemID1 );
		sPack.PutInt( m_CostItemNum1 );
		sPack.PutInt( m_MoneyID );
		sPack.PutInt( m_Money );
		sPack.PutInt( m_HeroItemID );
		sPack.PutInt( m_Remedy );
	}
	/// <summary>
	/// Starts true, so an element that no loader has filled, such as the fallback from
	/// GetValue_ByID, reports GetError() as true. Both loaders clear it.
	/// </summary>
	public bool m_bError  = true;
};

public class CData_HeroAdd:CData_VirBase
{
	static private CData_HeroAdd m_Instance = null;
	static public CData_HeroAdd GetInstance()
	{
		if( m_Instance == null )
		{
			m_Instance = new CData_HeroAdd();			
		}
		return m_Instance;
	}
	
	
	public void Init()
	{
		// The clear matters because _addItem treats an ID that is already present as a repeat,
		// which stops the text load at its first line.
		m_Data.Clear();
		ConfFact.ReqConf("HeroAdd.unity3d", CData_HeroAdd.GetInstance().LoadData);

	}
	public override void LoadData(string szText)
	{
       
		string [][] split_1 = SystemTextManager.GetTableArray(szText);
		for( int i = 3; i < split_1.Length; i++ )
		{
			if  (split_1[i][0].Equals("\n") )
			{
				continue;
			}
			else
			{
				CData_HeroAdd_Element element = new CData_HeroAdd_Element();
				element.SetError( false );
				
                int	temp_idx = 0;
                string szLastContent, szCurrColumnName, szCurrentColumnArea, szCurrentContent;
				try
				{
					
                    // When both header cells of the current column are empty, the column is
                    // skipped as a spacer. For example, with blank headers at column 0 the ID is
                    // read from column 1 and every later field shifts by one. Only one spacer is
                    // skipped per field, and header text is never matched to a field, so columns
                    // bind to fields by position alone.
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					szCurrentContent = split_1[ i ][ temp_idx ];
					szCurrentContent = szCurrentContent.Replace("\n", "");
					// Convert.ToInt32 throws FormatException on an empty or non-numeric cell,
					// which the catch below reports. A value outside the int range throws
					// OverflowException instead, and the catch below does not handle that.
					element.m_ID = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					szCurrentContent = split_1[ i ][ temp_idx ];
					element.m_QualityLv = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					szCurrentContent = split_1[ i ][ temp_idx ];
					element.m_CostItemID1 = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					szCurrentContent = split_1[ i ][ temp_idx ];
					element.m_CostItemNum1 = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					szCurrentContent = split_1[ i ][ temp_idx ];
					element.m_MoneyID = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}

					szCurrentContent = split_1[ i ][ temp_idx ];
					element.m_Money = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					szCurrentContent = split_1[ i ][ temp_idx ];
					element.m_HeroItemID = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					szCurrentContent = split_1[ i ][ temp_idx ];
					element.m_Remedy = System.Convert.ToInt32( szCurrentContent );
					temp_idx ++;
					
                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					// This peeks at the column after the last field. If that column is blank and
					// is also the last header column, temp_idx reaches the header length and the
					// line is dropped without being added.
					if( temp_idx >= split_1[ 1 ].Length )
					{
                    	continue;
					}

                    szLastContent = split_1[ 1 ][ temp_idx ];
                    szCurrColumnName = split_1[ 2 ][ temp_idx ];
                    if( szLastContent == "" && szCurrColumnName == "" )
                    {
                        temp_idx ++;
                    }
					
					if( temp_idx > split_1[ 1 ].Length )
					{
                    	continue;
					}
					
					// A repeated ID ends the whole text load. Lines already added stay in m_Data
					// and later lines are not read.
					if( !_addItem( element.m_ID, element ) )
					{
						break;
					}
				}
				catch (System.FormatException excption)
				{
					// temp_idx still points at the column whose conversion failed, so the message
					// names that column's two header cells, the line index i and the raw cell.
					// Loading then stops at this line.
					szCurrentContent = split_1[i][temp_idx];
					szCurrentColumnArea = split_1[1][temp_idx];
					szCurrColumnName = split_1[2][temp_idx];
					
					szLastContent = "error:table[HeroAdd]row["+szCurrentColumnArea+"] line["+i+"] data["+szCurrentContent+"] change["+szCurrColumnName+"]error!";
					Debug.LogError( szLastContent );
					
					szLastContent = excption.Message;
					
					break;
				}

				if( m_Data.Count == 0 )
				{
					string szError = "error:table[HeroAdd size =0 error!";
					Debug.LogError( szError );
					break;
				}
			}
		}
	}

	private bool _addItem( int ID, CData_HeroAdd_Element element )
	{
		if( m_Data.ContainsKey( ID ) )
		{
			string szError = "error:table[HeroAdd]ID["+ID+"] repeat error!";
			Debug.LogError( szError );
			return false;
		}
		m_Data[ ID ] = element;
		return true;
	}
	
	public Dictionary<int,CData_HeroAdd_Element> GetAll()
	{
		return m_Data;
	}
	
	public CData_HeroAdd_Element GetValue_ByID( int ID ) 
	{
		if( m_Data.ContainsKey( ID ) )
		{
			return m_Data[ ID ];
		}
		
		
		// On a miss a new element is built on each call and is not stored. Its m_bError is true
		// and its fields are 0, so callers test GetError() rather than null.
		CData_HeroAdd_Element backvalue = new CData_HeroAdd_Element();
		return backvalue;
	}

	public override void LoadData( byte[] bytes )
	{
		// Each pass reads one element in Serialize's layout until Position reaches Size. m_Data is
		// not cleared here, and a repeated ID is logged and skipped while loading continues.
		Packet sPack = new Packet( bytes );
		
		while( sPack.Position < sPack.Size )
		{
			CData_HeroAdd_Element element = new CData_HeroAdd_Element();
			
			element.SetError( false );
			element.UnSerialize( sPack );
			
			_addItem( element.m_ID, element );
		}
	}
	

	public override void Serialize(ref Packet sPack)
	{
		// Writes elements in dictionary enumeration order. The binary loader re-keys each one by
		// its own m_ID, so that order does not affect lookups.
		foreach( KeyValuePair<int, CData_HeroAdd_Element> kvp in m_Data )
		{
			CData_HeroAdd_Element sHeroAdd = kvp.Value;
			
			sHeroAdd.Serialize( ref sPack );
		}
	}
	

	private Dictionary <int, CData_HeroAdd_Element> m_Data = new Dictionary<int, CData_HeroAdd_Element>();
}
