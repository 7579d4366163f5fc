/*
 * Loads the trigger skill table into one shared instance keyed by TriggerSkillID, from either a
 * text sheet or a packed byte stream. Init clears the data and requests "TriggerSkill.unity3d"
 * with LoadData as the callback. The text path parses each sheet row into a
 * CData_TriggerSkill_Element, and both load paths store through _addItem, which rejects repeated
 * IDs. Serialize writes the elements in the order LoadData(byte[]) reads them back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_TriggerSkill : CData_VirBase
{
    static private CData_TriggerSkill m_Instance;
    public static CData_TriggerSkill GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_TriggerSkill();
        }
        return m_Instance;
    }

    Dictionary<int, CData_TriggerSkill_Element> m_Data = new Dictionary<int, CData_TriggerSkill_Element>();

	public void Init()
	{
		// Clearing first lets a second Init reload the table without the duplicate check rejecting
		// every row.
		m_Data.Clear();
		ConfFact.ReqConf("TriggerSkill.unity3d", GetInstance().LoadData);
	}

    /// <summary>
    /// Walks the columns the same way the treasure loader does: header rows 1 and 2 decide whether
    /// one empty column is skipped before each field, and data rows start at index 3. Only
    /// FormatException is caught here, so any other exception leaves this method, for example an
    /// index past the end of a short row.
    /// </summary>
    public override void LoadData(string szText)
    {
       	string[][] aryData = SystemTextManager.GetTableArray( szText );
        for (int i = 3; i < aryData.Length; i++)
        {
            if (aryData[i][0].Equals("\n"))
            {
                continue;
            }

            CData_TriggerSkill_Element recElement = new CData_TriggerSkill_Element();
            recElement.SetError(false);
			int row = 0;
			string tableRow;
			string tableName;
			try
            {
            	tableRow = aryData[1][row];
				tableName = aryData[2][row];
				if(tableRow == "" && tableName == "")
				{
					row++;
				}

				if(row > aryData[1].Length)
					continue;

				string sz_value = aryData[i][row];
				// Line breaks are stripped only from the first cell before it is parsed.
				sz_value = sz_value.Replace("\n","");
				recElement.m_TriggerSkillID = Convert.ToInt32( sz_value );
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
				recElement.m_NeedSkill = Convert.ToInt32( sz_value );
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
				recElement.m_MaxNum = Convert.ToInt32( sz_value );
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
				// Invariant culture makes "0.5" parse as one half even where the device locale
				// uses a comma as the decimal separator. Bad text throws FormatException.
				recElement.m_Percent = float.Parse(sz_value, System.Globalization.CultureInfo.InvariantCulture);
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
				recElement.m_Type = Convert.ToInt32( sz_value );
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
				recElement.m_Value0 = Convert.ToInt32( sz_value );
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
				recElement.m_Value1 = Convert.ToInt32( sz_value );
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
				recElement.m_Value2 = Convert.ToInt32( sz_value );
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
				// Kept as the raw cell text, without parsing.
				recElement.m_Value3 = sz_value;
				row++;
            	
				// A repeated TriggerSkillID stops the load; the rows added before it stay.
				if (_addItem(recElement.m_TriggerSkillID, recElement) == false)
				{
					return;
				}
            }
			catch (System.FormatException)
            {
            	// row still holds the failing column, so the log shows that column's header cells
            	// and the bad cell.
            	string errInfo = aryData[i][row];
				tableRow = aryData[1][row];
				tableName = aryData[2][row];
               	Debug.LogError("error:table[TriggerSkill]row["+tableRow+"] line["+i+"] data["+errInfo+"] change["+tableName+"]error!");
				// Abandons the rest of the sheet, not just this row.
				return;
            }

            if (m_Data.Count == 0)
            {
                Debug.LogError("error:table[TriggerSkill size =0 error!");
                return;
            }
        }
    }

    /// <summary>
    /// Returns false and keeps the first element when the ID is already present.
    /// </summary>
    private  bool _addItem(int TriggerSkillID,CData_TriggerSkill_Element element)
    {


        if (m_Data.ContainsKey(TriggerSkillID))
        {
            Debug.LogError("error:table[TriggerSkill]TriggerSkillID["+TriggerSkillID+"] repeat error!");
            return false;
        }
        
        m_Data[TriggerSkillID] = element;

        return true;
    }

	public Dictionary<int, CData_TriggerSkill_Element> GetAll()
    {
        return m_Data;
    }


    /// <summary>
    /// When the ID is absent, returns a new element whose m_bError is still true, never null.
    /// </summary>
    public CData_TriggerSkill_Element GetValue_ByTriggerSkillID(int TriggerSkillID)
    {
    	if(m_Data.ContainsKey(TriggerSkillID))
    	{
    		return m_Data[TriggerSkillID];
		}
		return (new CData_TriggerSkill_Element());
    }


	#region CData_VirBase成员
	/// <summary>
	/// Reads until the packet is consumed; _addItem logs and drops duplicate IDs, and reading
	/// continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet( bytes );
		while ( sPack.Position < sPack.Size )
		{
			CData_TriggerSkill_Element pElem = new CData_TriggerSkill_Element();
			pElem.SetError(false);
			pElem.UnSerialize(sPack);
			_addItem(pElem.m_TriggerSkillID, pElem);
		}
	}
	/// <summary>
	/// No count is written, so the reader relies only on the packet size to know when to stop.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach (KeyValuePair<int, CData_TriggerSkill_Element> kvp in m_Data)
		{
			kvp.Value.Serialize( ref sPack );
		}
	}
	#endregion
}
