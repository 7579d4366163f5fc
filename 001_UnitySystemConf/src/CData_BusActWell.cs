/*
 * FileName:        CData_BusActWell.cs
 * CreateTime:      2015/4/21 16:06:19
 * Description:     CData_BusActWell 配置表
*/

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one row of the BusActWell table as 50 plain ints. There are six header values, then four
/// groups (unprefixed, W2, W3, W4). Each group has five item ID/count pairs followed by a diamond
/// value. The text loader, UnSerialize and Serialize all use this same field order. Adding or
/// moving a field means changing all three together, or packed data will be read into the wrong
/// fields.
/// </summary>
public class CData_BusActWell_Element
{
    /// <summary>
    /// Outer key of the table, used together with m_WellID. Both loaders store each element under
    /// m_Data[m_WellType][m_WellID].
    /// </summary>
    public int m_WellType;
    /// <summary>
    /// Inner key. The pair (m_WellType, m_WellID) must be unique, and _addItem rejects a repeat.
    /// </summary>
    public int m_WellID;
    public int m_WellTime;
    public int m_ConNum;
    public int m_BuyVipLimit;
    public int m_ViewVipLimit;
    /// <summary>
    /// First of five item ID/count pairs for the unprefixed group. The W2, W3 and W4 groups below
    /// repeat the same eleven-field layout.
    /// </summary>
    public int m_ItemID1;
    public int m_ItemNum1;
    public int m_ItemID2;
    public int m_ItemNum2;
    public int m_ItemID3;
    public int m_ItemNum3;
    public int m_ItemID4;
    public int m_ItemNum4;
    public int m_ItemID5;
    public int m_ItemNum5;
    /// <summary>
    /// Closes the unprefixed group. Every group ends with its diamond value right after its fifth
    /// pair, and the loaders read it in that position.
    /// </summary>
    public int m_WellDiamond;
    public int m_W2ItemID1;
    public int m_W2ItemNum1;
    public int m_W2ItemID2;
    public int m_W2ItemNum2;
    public int m_W2ItemID3;
    public int m_W2ItemNum3;
    public int m_W2ItemID4;
    public int m_W2ItemNum4;
    public int m_W2ItemID5;
    public int m_W2ItemNum5;
    public int m_W2WellDiamond;
    public int m_W3ItemID1;
    public int m_W3ItemNum1;
    public int m_W3ItemID2;
    public int m_W3ItemNum2;
    public int m_W3ItemID3;
    public int m_W3ItemNum3;
    public int m_W3ItemID4;
    public int m_W3ItemNum4;
    public int m_W3ItemID5;
    public int m_W3ItemNum5;
    public int m_W3WellDiamond;
    public int m_W4ItemID1;
    public int m_W4ItemNum1;
    public int m_W4ItemID2;
    public int m_W4ItemNum2;
    public int m_W4ItemID3;
    public int m_W4ItemNum3;
    public int m_W4ItemID4;
    public int m_W4ItemNum4;
    public int m_W4ItemID5;
    public int m_W4ItemNum5;
    public int m_W4WellDiamond;

	/// <summary>
	/// Tells whether this element is a placeholder. It is true for an element made with new and
	/// never cleared, such as the default that GetValue_ByWellTypeAndWellID returns on a miss. It
	/// is false for elements built by either LoadData.
	/// </summary>
	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }
    /// <summary>
    /// Reads the 50 ints in declaration order from the packet's current position, advancing it. It
    /// leaves m_bError alone, so callers clear the flag themselves, as LoadData(byte[]) does.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_WellType = sPack.GetInt();
        m_WellID = sPack.GetInt();
        m_WellTime = sPack.GetInt();
        m_ConNum = sPack.GetInt();
        m_BuyVipLimit = sPack.GetInt();
        m_ViewVipLimit = sPack.GetInt();
        m_ItemID1 = sPack.GetInt();
        m_ItemNum1 = sPack.GetInt();
        m_ItemID2 = sPack.GetInt();
        m_ItemNum2 = sPack.GetInt();
        m_ItemID3 = sPack.GetInt();
        m_ItemNum3 = sPack.GetInt();
        m_ItemID4 = sPack.GetInt();
        m_ItemNum4 = sPack.GetInt();
        m_ItemID5 = sPack.GetInt();
        m_ItemNum5 = sPack.GetInt();
        m_WellDiamond = sPack.GetInt();
        m_W2ItemID1 = sPack.GetInt();
        m_W2ItemNum1 = sPack.GetInt();
        m_W2ItemID2 = sPack.GetInt();
        m_W2ItemNum2 = sPack.GetInt();
        m_W2ItemID3 = sPack.GetInt();
        m_W2ItemNum3 = sPack.GetInt();
        m_W2ItemID4 = sPack.GetInt();
        m_W2ItemNum4 = sPack.GetInt();
        m_W2ItemID5 = sPack.GetInt();
        m_W2ItemNum5 = sPack.GetInt();
        m_W2WellDiamond = sPack.GetInt();
        m_W3ItemID1 = sPack.GetInt();
        m_W3ItemNum1 = sPack.GetInt();
        m_W3ItemID2 = sPack.GetInt();
        m_W3ItemNum2 = sPack.GetInt();
        m_W3ItemID3 = sPack.GetInt();
        m_W3ItemNum3 = sPack.GetInt();
        m_W3ItemID4 = sPack.GetInt();
        m_W3ItemNum4 = sPack.GetInt();
        m_W3ItemID5 = sPack.GetInt();
        m_W3ItemNum5 = sPack.GetInt();
        m_W3WellDiamond = sPack.GetInt();
        m_W4ItemID1 = sPack.GetInt();
        m_W4ItemNum1 = sPack.GetInt();
        m_W4ItemID2 = sPack.GetInt();
        m_W4ItemNum2 = sPack.GetInt();
        m_W4ItemID3 = sPack.GetInt();
        m_W4ItemNum3 = sPack.GetInt();
        m_W4ItemID4 = sPack.GetInt();
        m_W4ItemNum4 = sPack.GetInt();
        m_W4ItemID5 = sPack.GetInt();
        m_W4ItemNum5 = sPack.GetInt();
        m_W4WellDiamond = sPack.GetInt();
    }
    /// <summary>
    /// Writes the 50 ints in exactly the order UnSerialize reads them. There is no length or count
    /// prefix, so a record is found only by its position in the stream.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_WellType);
        sPack.PutInt(m_WellID);
        sPack.PutInt(m_WellTime);
        sPack.PutInt(m_ConNum);
        sPack.PutInt(m_BuyVipLimit);
        sPack.PutInt(m_ViewVipLimit);
        sPack.PutInt(m_ItemID1);
        sPack.PutInt(m_ItemNum1);
        sPack.PutInt(m_ItemID2);
        sPack.PutInt(m_ItemNum2);
        sPack.PutInt(m_ItemID3);
        sPack.PutInt(m_ItemNum3);
        sPack.PutInt(m_ItemID4);
        sPack.PutInt(m_ItemNum4);
        sPack.PutInt(m_ItemID5);
        sPack.PutInt(m_ItemNum5);
        sPack.PutInt(m_WellDiamond);
        sPack.PutInt(m_W2ItemID1);
        sPack.PutInt(m_W2ItemNum1);
        sPack.PutInt(m_W2ItemID2);
        sPack.PutInt(m_W2ItemNum2);
        sPack.PutInt(m_W2ItemID3);
        sPack.PutInt(m_W2ItemNum3);
        sPack.PutInt(m_W2ItemID4);
        sPack.PutInt(m_W2ItemNum4);
        sPack.PutInt(m_W2ItemID5);
        sPack.PutInt(m_W2ItemNum5);
        sPack.PutInt(m_W2WellDiamond);
        sPack.PutInt(m_W3ItemID1);
        sPack.PutInt(m_W3ItemNum1);
        sPack.PutInt(m_W3ItemID2);
        sPack.PutInt(m_W3ItemNum2);
        sPack.PutInt(m_W3ItemID3);
        sPack.PutInt(m_W3ItemNum3);
        sPack.PutInt(m_W3ItemID4);
        sPack.PutInt(m_W3ItemNum4);
        sPack.PutInt(m_W3ItemID5);
        sPack.PutInt(m_W3ItemNum5);
        sPack.PutInt(m_W3WellDiamond);
        sPack.PutInt(m_W4ItemID1);
        sPack.PutInt(m_W4ItemNum1);
        sPack.PutInt(m_W4ItemID2);
        sPack.PutInt(m_W4ItemNum2);
        sPack.PutInt(m_W4ItemID3);
        sPack.PutInt(m_W4ItemNum3);
        sPack.PutInt(m_W4ItemID4);
        sPack.PutInt(m_W4ItemNum4);
        sPack.PutInt(m_W4ItemID5);
        sPack.PutInt(m_W4ItemNum5);
        sPack.PutInt(m_W4WellDiamond);
    }

    /// <summary>
    /// Defaults to true, so an element that was only constructed counts as missing until a loader
    /// calls SetError(false).
    /// </summary>
    public bool m_bError = true;
}

/// <summary>
/// Singleton holding the BusActWell table as a two-level dictionary. It is filled from a text table
/// by LoadData(string) or from a packed binary stream by LoadData(byte[]), and written back out by
/// Serialize.
/// </summary>
public class CData_BusActWell : CData_VirBase
{	
    /// <summary>
    /// Created lazily by GetInstance. Every later call returns the same object, so all callers
    /// share one m_Data.
    /// </summary>
    static CData_BusActWell m_Instance;
    /// <summary>
    /// Keyed first by m_WellType and then by m_WellID. An inner dictionary exists only for a type
    /// that has at least one element.
    /// </summary>
    Dictionary<int, Dictionary<int, CData_BusActWell_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_BusActWell_Element>>();
    static public CData_BusActWell GetInstance()
	{
        if (m_Instance == null)
        {
            m_Instance = new CData_BusActWell();
            
        }
		return m_Instance ;
    }
    /// <summary>
    /// Empties the table and then requests the BusActWell.unity3d asset. The LoadData method group
    /// binds to whichever overload matches ConfFact.ReqConf's delegate type, and that callback
    /// refills the table. Calling Init again discards data already loaded.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("BusActWell.unity3d", CData_BusActWell.GetInstance().LoadData); ;
    }

    /// <summary>
    /// Parses a text table whose first three rows are headers. rows[1] and rows[2] hold per-column
    /// header cells, and data starts at row 3. Fields are read left to right, one column each.
    /// Before each field, a column whose rows[1] and rows[2] cells are both empty is treated as a
    /// comment column and skipped. Example: if column 2 is blank in both header rows, m_WellTime is
    /// read from column 3, and every later field shifts one column right.
    /// </summary>
    public override void LoadData(string szText)
    {
		string[][] rows = SystemTextManager.GetTableArray( szText ); 
		
		// Rows 0 to 2 are headers, so scanning starts at index 3. Input with three or fewer rows
		// loads nothing and logs nothing.
		for (int i = 3; i < rows.Length; ++i)
		{
			// A row whose first cell is exactly a newline is treated as blank and skipped without
			// further checks.
			if( rows[i][0].Equals("\n") )
			continue; 
			
			CData_BusActWell_Element ele = new CData_BusActWell_Element();
			// Cleared before parsing so that a stored element reads as valid. Rows that fail to
			// parse are never stored, so their flag does not matter.
			ele.SetError( false );
			int j = 0;
		try
		{
			string strDataLen = rows[1][j];
			string strDataTypeLen = rows[2][j];
			// Only one comment column is skipped per field. With two adjacent blank header
			// columns, the second is read as data.
			if( strDataLen == "" && strDataTypeLen == "" )
			{//数据长度和数据类型都空白，认为是注释，跳过。
				j++;
			}
			// j equal to rows[1].Length still passes this check, so a too-short header row makes
			// the indexing above throw IndexOutOfRangeException, which the handler below catches
			// by skipping the row.
			if( j > rows[1].Length )
			{//长度已经超出，跳出继续
				continue;
			}
			string strValue = rows[i][j];
			// Only the first cell has newlines removed; later cells go to Convert.ToInt32 as they
			// stand. An empty cell throws FormatException. A value beyond the int range throws
			// OverflowException, which neither handler below catches.
			strValue = strValue.Replace("\n","");
			ele.m_WellType = System.Convert.ToInt32( strValue );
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
			// Each following block repeats the same steps: check the header pair at j, skip one
			// blank column, read rows[i][j], then advance j by one.
			ele.m_WellID = System.Convert.ToInt32( strValue );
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
			ele.m_WellTime = System.Convert.ToInt32( strValue );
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
			ele.m_ConNum = System.Convert.ToInt32( strValue );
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
			ele.m_BuyVipLimit = System.Convert.ToInt32( strValue );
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
			ele.m_ViewVipLimit = System.Convert.ToInt32( strValue );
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
			ele.m_ItemID1 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemNum1 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemID2 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemNum2 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemID3 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemNum3 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemID4 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemNum4 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemID5 = System.Convert.ToInt32( strValue );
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
			ele.m_ItemNum5 = System.Convert.ToInt32( strValue );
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
			ele.m_WellDiamond = System.Convert.ToInt32( strValue );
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
			// Start of the W2 group. Its eleven columns follow the unprefixed group's diamond
			// column directly, in the same ID-then-count order.
			ele.m_W2ItemID1 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemNum1 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemID2 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemNum2 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemID3 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemNum3 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemID4 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemNum4 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemID5 = System.Convert.ToInt32( strValue );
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
			ele.m_W2ItemNum5 = System.Convert.ToInt32( strValue );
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
			ele.m_W2WellDiamond = System.Convert.ToInt32( strValue );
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
			// Start of the W3 group, laid out the same way as W2.
			ele.m_W3ItemID1 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemNum1 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemID2 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemNum2 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemID3 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemNum3 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemID4 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemNum4 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemID5 = System.Convert.ToInt32( strValue );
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
			ele.m_W3ItemNum5 = System.Convert.ToInt32( strValue );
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
			ele.m_W3WellDiamond = System.Convert.ToInt32( strValue );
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
			// Start of the W4 group, the last eleven columns the loader reads. Any columns after
			// the W4 diamond are ignored.
			ele.m_W4ItemID1 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemNum1 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemID2 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemNum2 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemID3 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemNum3 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemID4 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemNum4 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemID5 = System.Convert.ToInt32( strValue );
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
			ele.m_W4ItemNum5 = System.Convert.ToInt32( strValue );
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
			ele.m_W4WellDiamond = System.Convert.ToInt32( strValue );
			j ++;

			// 检查数据并加载
			if( !_addItem( ele.m_WellType, ele.m_WellID, ele ) )
			{ 
				// A duplicate (m_WellType, m_WellID) stops the whole load. Rows already stored
				// stay in m_Data, and every later row is left out.
				break;
			}
		}
		catch( System.FormatException ex  )
		{
			// A malformed number ends loading at this row, and earlier rows remain loaded. The log
			// shows the failing column's header cells rows[1][j] and rows[2][j] along with the row
			// index i.
			string strTemp = rows[i][j];
			string strTableError = "row[" + rows[1][j]+ "] line[" + i + "] data[" + strTemp + "] change[" +rows[2][j] + "]";
			Debug.LogError( "error:table[BusActWell]" + strTableError + "error!" );
			string strSys = ex.Message; 
			break;
		}
		catch( System.IndexOutOfRangeException )
		{
			// A row with fewer cells than the fields need, or a header row that is too short, is
			// logged and skipped. Loading then continues with the next row.
			Debug.LogError( "error:table[BusActWell] line[" + i + "] column count error!" );
			continue;
		}
			// Reached only by a row whose try block finished without continue or break. If the
			// table is still empty at that point, loading of all remaining rows stops.
			if( m_Data.Count == 0 )
			{
				string strTableError = "BusActWell size =0 error!";
				Debug.LogError( "error:table[" + strTableError );
				break;	
			}

		}
	}
	
	/// <summary>
	/// Stores element under m_Data[WellType][WellID], creating the inner dictionary for a new type.
	/// If the pair is already present, it stores nothing, keeps the first element and returns
	/// false. Example: rows (1, 5) and then (1, 5) again leave the first element and log a repeat
	/// error for WellType[1]WellID[5].
	/// </summary>
	bool _addItem(int WellType, int WellID, CData_BusActWell_Element element)
	{	
		
		int intWellID = WellID;
		if(m_Data.ContainsKey( WellType ))
		{
			Dictionary<int, CData_BusActWell_Element> dir = m_Data[WellType];
			if(dir.ContainsKey( intWellID ))
			{
				string strTableError = "WellType[" + WellType + "]" + "WellID[" + WellID + "]";
				Debug.LogError( "error:table[BusActWell]" + strTableError + " repeat error!" );
				return false;
			}
		}
		else
		{
			// An inner dictionary is created only for a type not seen before, so the assignment
			// below can index it directly.
			m_Data[WellType] = new Dictionary<int, CData_BusActWell_Element>();
		}

			m_Data[WellType][intWellID] = element;
		return true;

	}
	
	/// <summary>
	/// Returns m_Data itself, not a copy, so changes made through it alter the table every other
	/// caller sees.
	/// </summary>
	public Dictionary<int, Dictionary<int, CData_BusActWell_Element>> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// Looks up both keys. On any miss it returns a new element that is not stored, with every
	/// field 0 and GetError() true, so callers test GetError() rather than null.
	/// </summary>
	public CData_BusActWell_Element GetValue_ByWellTypeAndWellID( int WellType,int WellID)
	{
		if(m_Data.ContainsKey( WellType ))
		{
			Dictionary<int, CData_BusActWell_Element> dir = m_Data[WellType];
			int intWellID = WellID;
			if(dir.ContainsKey( intWellID ))
			{
				return dir[intWellID] ;
			}
		}
		CData_BusActWell_Element element = new CData_BusActWell_Element();
		return element;
	}
	
	/// <summary>
	/// For a known type, returns the stored inner dictionary, so edits to it change the table. For
	/// an unknown type, returns a new empty dictionary that is not added to m_Data.
	/// </summary>
	public Dictionary<int, CData_BusActWell_Element> GetValue_ByWellType( int WellType)
	{
		if(m_Data.ContainsKey( WellType ))
		{
			return m_Data[WellType];
		}

		Dictionary<int, CData_BusActWell_Element> element = new Dictionary<int, CData_BusActWell_Element>();

		return element;
	}
    /// <summary>
    /// Reads packed records back to back until the packet position reaches its size, each in
    /// UnSerialize's 50-int layout. It does not clear m_Data first; Init does that.
    /// </summary>
    public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet( bytes );
		while(packet.Position < packet.Size)
		{
			CData_BusActWell_Element element = new CData_BusActWell_Element();
			element.SetError(false);
            element.UnSerialize(packet);
			
 			// The result of _addItem is ignored here. A duplicate pair is logged and dropped while
 			// reading continues, whereas the text loader stops at a duplicate.
 			_addItem( element.m_WellType,element.m_WellID, element);
		}
    }
	/// <summary>
	/// Writes every element, walking types then IDs in dictionary enumeration order, with no count
	/// or key prefix. LoadData(byte[]) can read this output back because it loops until the packet
	/// is exhausted and takes the keys from the element fields.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach (KeyValuePair<int, Dictionary<int, CData_BusActWell_Element>> kvp in m_Data)
		{
			foreach (KeyValuePair<int, CData_BusActWell_Element> kvp1 in kvp.Value)
			{
				kvp1.Value.Serialize(ref sPack);	
			}
		}
	}
}
