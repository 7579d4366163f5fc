/*
 * Loads the treasure table into one shared instance, from either a text sheet or a packed byte
 * stream, and keys it first by TreasureID and then by TreasureChipID. Init clears the data and
 * asks ConfFact for "Treasure.unity3d" with LoadData as the callback, so lookups see rows only
 * after that callback has run. The text path parses each sheet row, column by column, into a
 * CData_Treasure_Element. Both load paths store elements through _addItem, and Serialize writes
 * them in the field order LoadData(byte[]) reads back. Lookups return placeholders instead of null
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_Treasure : CData_VirBase
{
    static private CData_Treasure m_Instance;
    /// <summary>
    /// Creates the instance on the first call; every later call returns that same object, which
    /// Init, the loaders and the lookups all share.
    /// </summary>
    public static CData_Treasure GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Treasure();
        }
        return m_Instance;
    }

    /// <summary>
    /// The outer key is TreasureID and the inner key is TreasureChipID. Each pair holds at most one
    /// element, because _addItem rejects repeats.
    /// </summary>
    Dictionary<int,Dictionary<int, CData_Treasure_Element>> m_Data = new Dictionary<int,Dictionary<int, CData_Treasure_Element>>();

	public void Init()
	{
		// Clearing first lets Init reload the table; otherwise the duplicate check in _addItem
		// would reject every row of the second load.
		m_Data.Clear();
		// The callback goes to the shared instance, so m_Data is filled only when ConfFact invokes
		// it.
		ConfFact.ReqConf("Treasure.unity3d", GetInstance().LoadData);
	}

    /// <summary>
    /// Rows 1 and 2 of the sheet are header rows read per column, and data starts at row 3. Inside
    /// the loop, the local variable row is a column index. Before each field, if both header cells
    /// of the current column are empty, that one column is skipped. Example: headers are empty in
    /// column 0 only, so TreasureID is read from column 1, the chip ID from column 2, and so on.
    /// </summary>
    public override void LoadData(string szText)
    {
       	string[][] aryData = SystemTextManager.GetTableArray( szText );
        for (int i = 3; i < aryData.Length; i++)
        {
            // A row whose first cell is only a line break is treated as blank and skipped.
            if (aryData[i][0].Equals("\n"))
            {
                continue;
            }

            CData_Treasure_Element recElement = new CData_Treasure_Element();
            // Marks the element as real data; an element built with the default constructor keeps
            // m_bError true.
            recElement.SetError(false);
			int row = 0;
			string tableRow;
			string tableName;
			try
            {
            	tableRow = aryData[1][row];
				tableName = aryData[2][row];
				// Only one empty column is skipped per field. With two empty columns side by side,
				// a numeric field lands on an empty cell, and Convert.ToInt32 rejects it with
				// FormatException.
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				// This continue leaves the current sheet row without adding it. Other bad indexes
				// throw IndexOutOfRangeException, which the catch below handles by skipping the row.
				if(row > aryData[1].Length)
					continue;

				string sz_value = aryData[i][row];
				// Line breaks are stripped only from this first cell; the other cells are parsed
				// exactly as the split produced them.
				sz_value = sz_value.Replace("\n","");
				// Convert.ToInt32 throws FormatException on empty or non-numeric text, and the
				// catch below then ends the whole load.
				recElement.m_TreasureID = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasureChipID = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				// The name and story cells pass through CLanguage.getLanStr before they are
				// stored; the icon, picture, model and PS cells are stored raw.
				recElement.m_TreasureName = CLanguage.getLanStr(sz_value);
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasureIcon = sz_value;
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasureType = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasureChipPicAtlas = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasureChipPic = sz_value;
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasureModel = sz_value;
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasureStory = CLanguage.getLanStr(sz_value);
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_TreasurePS = sz_value;
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_NeedItemID = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_NeedItemNum = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_NeedTreasureID = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_AttrType1 = Convert.ToInt32( sz_value );
				row++;
            	// Each attribute type and value is also copied into m_EnumAttr at indexes 0 to 7,
            	// in emAttr order, so callers can read them by index.
            	recElement.AddEnumAttr(0, recElement.m_AttrType1);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_Val1 = Convert.ToInt32( sz_value );
				row++;
            	recElement.AddEnumAttr(1, recElement.m_Val1);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_AttrType2 = Convert.ToInt32( sz_value );
				row++;
            	recElement.AddEnumAttr(2, recElement.m_AttrType2);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_Val2 = Convert.ToInt32( sz_value );
				row++;
            	recElement.AddEnumAttr(3, recElement.m_Val2);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_AttrType3 = Convert.ToInt32( sz_value );
				row++;
            	recElement.AddEnumAttr(4, recElement.m_AttrType3);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_Val3 = Convert.ToInt32( sz_value );
				row++;
            	recElement.AddEnumAttr(5, recElement.m_Val3);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_AttrType4 = Convert.ToInt32( sz_value );
				row++;
            	recElement.AddEnumAttr(6, recElement.m_AttrType4);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_Val4 = Convert.ToInt32( sz_value );
				row++;
            	recElement.AddEnumAttr(7, recElement.m_Val4);
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_RewardID = Convert.ToInt32( sz_value );
				row++;
			
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				sz_value = aryData[i][row];
				recElement.m_Num = Convert.ToInt32( sz_value );
				row++;
            	
				// A repeated TreasureID and TreasureChipID pair stops the load; the rows stored
				// before it remain.
				if (_addItem(recElement.m_TreasureID, recElement.m_TreasureChipID, recElement) == false)
				{
					return;
				}
            }
			catch (System.FormatException)
            {
            	// row still points at the column that failed, so the log names that column's two
            	// header cells and the bad cell.
            	string errInfo = aryData[i][row];
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
               	Debug.LogError("error:table[Treasure]row["+tableRow+"] line["+i+"] data["+errInfo+"] change["+tableName+"]error!");
				// The return ends parsing of every remaining row, not just this one.
				return;
            }
			catch (System.IndexOutOfRangeException)
            {
				// A row with too few cells is logged and skipped, and the load goes on with the
				// next row.
				Debug.LogError("error:table[Treasure] line["+i+"] column count error!");
				continue;
            }

            if (m_Data.Count == 0)
            {
                Debug.LogError("error:table[Treasure size =0 error!");
                return;
            }
        }
    }

    /// <summary>
    /// Creates the inner dictionary the first time a TreasureID appears. Example: (5,1) and then
    /// (5,2) both go under m_Data[5]. A later (5,1) is logged and returns false, and the first
    /// element is not replaced.
    /// </summary>
    private  bool _addItem(int TreasureID,int TreasureChipID,CData_Treasure_Element element)
    {
		int elemenKey = TreasureChipID;	

        if (m_Data.ContainsKey(TreasureID))
        {
			Dictionary<int, CData_Treasure_Element> item_attr = (Dictionary< int, CData_Treasure_Element >)m_Data[TreasureID];
			if (item_attr.ContainsKey(elemenKey))
			{
            	Debug.LogError("error:table[Treasure]TreasureID["+TreasureID+"]TreasureChipID["+TreasureChipID+"] repeat error!");
				return false;
			}
        }
        else
        {
        	//不存在
			m_Data[TreasureID] = new Dictionary<int, CData_Treasure_Element>();
		}

		m_Data[TreasureID][elemenKey] = element;

		return true;
    }

	/// <summary>
	/// Returns the stored dictionary itself, so any change a caller makes changes the table.
	/// </summary>
	public Dictionary<int, Dictionary< int, CData_Treasure_Element >> GetAll()
    {
        return m_Data;
    }


    /// <summary>
    /// When nothing matches, returns a new element whose m_bError is still true, never null. Call
    /// GetError to tell this placeholder from a loaded row.
    /// </summary>
    public CData_Treasure_Element GetValue_ByTreasureIDAndTreasureChipID(int TreasureID,int TreasureChipID)
    {
    	if(m_Data.ContainsKey(TreasureID))
    	{
    		Dictionary<int, CData_Treasure_Element> item_attr = m_Data[TreasureID];
    		int elemenKey = TreasureChipID;
    		if(item_attr.ContainsKey(elemenKey))
    		{
    			return item_attr[elemenKey];
			}	
		}
		CData_Treasure_Element element = new CData_Treasure_Element();
        return element;
    }


    
    /// <summary>
    /// Returns the live inner dictionary of chips for one treasure. When the TreasureID is absent,
    /// returns a new empty dictionary, never null.
    /// </summary>
    public Dictionary<int, CData_Treasure_Element> GetValue_ByTreasureID(int TreasureID)
    {
    	if(m_Data.ContainsKey(TreasureID))
    	{
    		return m_Data[TreasureID];
		}
        return (new Dictionary<int, CData_Treasure_Element>());
    }


	#region CData_VirBase成员
	/// <summary>
	/// Reads elements back to back, in the order Serialize writes them, until the packet position
	/// reaches its size. _addItem logs and drops a repeated key, and reading goes on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet( bytes );
		while ( sPack.Position < sPack.Size )
		{
			CData_Treasure_Element pElem = new CData_Treasure_Element();
			pElem.SetError(false);
			pElem.UnSerialize(sPack);
			_addItem(pElem.m_TreasureID, pElem.m_TreasureChipID, pElem);
		}
	}
	/// <summary>
	/// Writes every element, treasure by treasure, in dictionary enumeration order. No count is
	/// written, because LoadData(byte[]) reads until the packet ends.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach (KeyValuePair<int,Dictionary<int,CData_Treasure_Element>> kvpLevel in m_Data)
		{
			foreach (KeyValuePair<int, CData_Treasure_Element> kvp in kvpLevel.Value)
			{
				kvp.Value.Serialize( ref sPack );
			}
		}
	}
	#endregion
}
