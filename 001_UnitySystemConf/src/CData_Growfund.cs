/*
 * Loads the Growfund table into a dictionary keyed by m_ID, with one element per row giving type,
 * level, people count, an item and count, diamonds and a localized description. Init clears the
 * table and requests "Growfund.unity3d", passing the shared instance's LoadData. The text loader
 * parses rows 3 onward against the name and type header rows 1 and 2. The byte loader reads
 * elements packed by Serialize. _addItem rejects repeated IDs, and GetValue_ByID returns a new
 * default element when the ID is absent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
 
public class CData_Growfund_Element 
{
public int m_ID;
public int m_Type;
public int m_Level;
public int m_People;
public int m_ItemID;
public int m_ItemNums;
public int m_Diamond;
public string m_Description;

	/// <summary>
	/// Stays true only on elements made by a lookup miss, because both loaders set it to false
	/// before filling a row.
	/// </summary>
	public bool m_bError = true;
    public bool GetError()
    {
		return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// Seven ints and then one string, in the order Serialize writes them. The description is
    /// replaced by its CLanguage.getLanStr text right after it is read.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Type = sPack.GetInt();
        m_Level = sPack.GetInt();
        m_People = sPack.GetInt();
        m_ItemID = sPack.GetInt();
        m_ItemNums = sPack.GetInt();
        m_Diamond = sPack.GetInt();
        m_Description = sPack.GetString();
        m_Description = CLanguage.getLanStr(m_Description);
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_Type);
        sPack.PutInt(m_Level);
        sPack.PutInt(m_People);
        sPack.PutInt(m_ItemID);
        sPack.PutInt(m_ItemNums);
        sPack.PutInt(m_Diamond);
        // The description is written as held, which is the looked-up text rather than the table's
        // key.
        sPack.PutStringNoZeroEnd(m_Description);
    }

}

public class CData_Growfund : CData_VirBase
{
    private static CData_Growfund m_Instance = null;

    /// <summary>
    /// Creates the single shared table on the first call and returns it afterwards.
    /// </summary>
    public static CData_Growfund GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Growfund();
        }
        return m_Instance;
    }

    // 删除所有
    public void Init()
    {
        // Without this clear, a second load would meet every ID as a repeat and stop at the first
        // row.
        m_Data.Clear();
        ConfFact.ReqConf("Growfund.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Parses text rows from index 3, reading fields left to right. A column whose header name and
    /// type are both empty is skipped once per field. A FormatException from a bad number, or a
    /// repeated ID, stops the load and keeps the rows added so far.
    /// </summary>
    public override void LoadData(string szText)
    {
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; i++)
        {
            // Skips a row whose first cell is exactly "\n".
            if (tableArray[i][0].Equals("\n")) 
			{
                continue;
            }
            CData_Growfund_Element element = new CData_Growfund_Element();
            element.SetError(false);
            int nIndex = 0;
            string data, name, type;
            try
            {
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                // Only the ID cell has its newline removed.
                data = data.Replace("\n", "");
                element.m_ID = System.Convert.ToInt32(data);
                nIndex++;
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                // Skips to the next row and drops this element.
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                element.m_Type = System.Convert.ToInt32(data);
                nIndex++;
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                element.m_Level = System.Convert.ToInt32(data);
                nIndex++;
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                element.m_People = System.Convert.ToInt32(data);
                nIndex++;
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                element.m_ItemID = System.Convert.ToInt32(data);
                nIndex++;
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                element.m_ItemNums = System.Convert.ToInt32(data);
                nIndex++;
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                element.m_Diamond = System.Convert.ToInt32(data);
                nIndex++;
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    continue;
                }
                data = tableArray[i][nIndex];
                // The description cell is a key that CLanguage.getLanStr turns into displayed
                // text.
                element.m_Description = CLanguage.getLanStr(data);
                nIndex++;
                 // add to data
            	if (!_addItem(element.m_ID, element)) {
					return;
				}
            }
            catch (System.FormatException ex)
            {
                // Logs the failing column's header name, type and raw cell with the row index,
                // then returns and leaves the rest of the table unread.
                data = tableArray[i][nIndex];
                name = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                string str2 = "error:table["+"Growfund"+"]row["+name+"] line[" + i + "] data[" + data + "] change[" + type + "]error!";
                Debug.LogError(str2);
                str2 = ex.Message;
                return;
            }
            if (m_Data.Count == 0) {
            	string szErrorLogInfo = "error:table[Growfund size =0 error!";
            	Debug.LogError(szErrorLogInfo);
            	break;
            }
        }
    }

	/// <summary>
	/// Stores by ID. A repeat is logged and refused, leaving the first element in place.
	/// </summary>
	private bool _addItem(int ID, CData_Growfund_Element element)
    {
        int key = ID;
		if (m_Data.ContainsKey(key))
        {
            string szError = "error:table["+"Growfund"+"]ID["+ID+"] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[key] = element;

        return true;
    }

    /// <summary>
    /// Returns the live dictionary, so a caller's changes reach the table.
    /// </summary>
    public Dictionary<int, CData_Growfund_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing ID gives a fresh element with GetError() true, and that element is not stored.
    /// </summary>
    public CData_Growfund_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        CData_Growfund_Element element = new CData_Growfund_Element();
        return element;
    }


    private Dictionary<int, CData_Growfund_Element> m_Data = new Dictionary<int, CData_Growfund_Element>();

    /// <summary>
    /// Reads elements until the packet is used up. It does not clear m_Data and ignores the result
    /// of _addItem, so repeated IDs are logged and skipped while reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Growfund_Element element = new CData_Growfund_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes elements in enumeration order; the byte loader rekeys each one by its m_ID, so order
    /// does not matter.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Growfund_Element> item in m_Data)
        {
            item.Value.Serialize(ref sPack);
        }
    }
}
