/*
 * FileName:        CData_BuyPrice.cs
 * CreateTime:      2015/4/21 15:26:33
 * Description:     CData_BuyPrice 配置表
*/

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the BuyPrice table: a type key, a money ID and a variable-length price array.
/// UnSerialize and Serialize share this field order.
/// </summary>
public class CData_BuyPrice_Element
{
    public int m_Type;
    public int m_MoneyID;
    /// <summary>
    /// Filled from a single cell split on ';' and converted to ints. It is written and read as one
    /// array value by PutIntAry1 and GetIntAry1.
    /// </summary>
    public int[] m_Price;

	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }
    public void UnSerialize(Packet sPack)
    {
        m_Type = sPack.GetInt();
        m_MoneyID = sPack.GetInt();
        m_Price = sPack.GetIntAry1();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Type);
        sPack.PutInt(m_MoneyID);
        sPack.PutIntAry1(m_Price);
    }

    public bool m_bError = true;
}

/// <summary>
/// Singleton table keyed by m_Type alone. It is loaded from text or from a packed stream in the
/// same way as the BusActWell table.
/// </summary>
public class CData_BuyPrice : CData_VirBase
{	
    static CData_BuyPrice m_Instance;
    Dictionary<int, CData_BuyPrice_Element> m_Data = new Dictionary<int, CData_BuyPrice_Element>();
    static public CData_BuyPrice GetInstance()
	{
        if (m_Instance == null)
        {
            m_Instance = new CData_BuyPrice();
            
        }
		return m_Instance ;
    }
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("BuyPrice.unity3d", CData_BuyPrice.GetInstance().LoadData); ;
    }

    /// <summary>
    /// Reads three columns from each data row, starting at row 3, and skips one blank-header column
    /// before each field. A bad number stops loading at that row, and earlier rows stay loaded.
    /// </summary>
    public override void LoadData(string szText)
    {
		string[][] rows = SystemTextManager.GetTableArray( szText ); 
		
		for (int i = 3; i < rows.Length; ++i)
		{
			if( rows[i][0].Equals("\n") )
			continue; 
			
			CData_BuyPrice_Element ele = new CData_BuyPrice_Element();
			ele.SetError( false );
			int j = 0;
		// Only FormatException is handled here. A row with too few cells throws
		// IndexOutOfRangeException out of LoadData, and the rows after it are not loaded.
		try
		{
			string strDataLen = rows[1][j];
			string strDataTypeLen = rows[2][j];
			if( strDataLen == "" && strDataTypeLen == "" )
			{//数据长度和数据类型都空白，认为是注释，跳过。
				j++;
			}
			if( j > rows[1].Length )
			{//长度已经超出，跳出继续
				continue;
			}
			string strValue = rows[i][j];
			strValue = strValue.Replace("\n","");
			ele.m_Type = System.Convert.ToInt32( strValue );
			j ++;

			strDataLen = rows[1][j];
			strDataTypeLen = rows[2][j];
			if( strDataLen == "" && strDataTypeLen == "" )
			{//数据长度和数据类型都空白，认为是注释，跳过。
				j++;
			}
			if( j > rows[1].Length )
			{//长度已经超出，跳出继续
				continue;
			}
			strValue = rows[i][j];
			ele.m_MoneyID = System.Convert.ToInt32( strValue );
			j ++;

			strDataLen = rows[1][j];
			strDataTypeLen = rows[2][j];
			if( strDataLen == "" && strDataTypeLen == "" )
			{//数据长度和数据类型都空白，认为是注释，跳过。
				j++;
			}
			if( j > rows[1].Length )
			{//长度已经超出，跳出继续
				continue;
			}
			strValue = rows[i][j];
			// Example: the cell "10;20;30" becomes {10, 20, 30}. Unlike m_Type, this cell does not
			// have newlines removed first.
			ele.m_Price = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( strValue, ';'));
			j ++;

			// Checks the header after the last field but reads no value there; a header that ends
			// at the last field skips this check.
			if( j < rows[1].Length )
			{
			strDataLen = rows[1][j];
			strDataTypeLen = rows[2][j];
			if( strDataLen == "" && strDataTypeLen == "" )
			{//数据长度和数据类型都空白，认为是注释，跳过。
				j++;
			}
			}
			if( j > rows[1].Length )
			{//长度已经超出，跳出继续
				continue;
			}

			// 检查数据并加载
			if( !_addItem( ele.m_Type, ele ) )
			{ 
				// A repeated m_Type stops the load, and rows stored so far are kept.
				break;
			}
		}
		catch( System.FormatException ex  )
		{
			string strTemp = rows[i][j];
			string strTableError = "row[" + rows[1][j]+ "] line[" + i + "] data[" + strTemp + "] change[" +rows[2][j] + "]";
			Debug.LogError( "error:table[BuyPrice]" + strTableError + "error!" );
			string strSys = ex.Message; 
			break;
		}
			if( m_Data.Count == 0 )
			{
				string strTableError = "BuyPrice size =0 error!";
				Debug.LogError( "error:table[" + strTableError );
				break;	
			}

		}
	}
	
	/// <summary>
	/// Keeps the first element for a type and rejects later ones with a logged repeat error.
	/// </summary>
	bool _addItem(int Type, CData_BuyPrice_Element element)
	{	
		
		if(m_Data.ContainsKey( Type ))
		{
			string strTableError = "Type[" + Type + "]";
			Debug.LogError( "error:table[BuyPrice]" + strTableError + " repeat error!" );
			return false;
		}

			m_Data[Type] = element;
		return true;

	}
	
	public Dictionary<int, CData_BuyPrice_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// On a miss, returns an unstored element with GetError() true, both ints 0 and m_Price null.
	/// </summary>
	public CData_BuyPrice_Element GetValue_ByType( int Type)
	{
		if(m_Data.ContainsKey( Type ))
		{
			return m_Data[Type];
		}
		CData_BuyPrice_Element element = new CData_BuyPrice_Element();
		return element;
	}
    public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet( bytes );
		while(packet.Position < packet.Size)
		{
			CData_BuyPrice_Element element = new CData_BuyPrice_Element();
			element.SetError(false);
            element.UnSerialize(packet);
			
 			// Duplicate types are logged and dropped while the rest of the stream is still read.
 			_addItem( element.m_Type, element);
		}
    }
	public override void Serialize(ref Packet sPack)
	{
		foreach (KeyValuePair<int, CData_BuyPrice_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);	
		}
	}
}
