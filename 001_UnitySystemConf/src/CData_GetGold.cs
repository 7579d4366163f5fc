/*
 * Loads the GetGold table into one dictionary keyed by m_Time, each entry being a
 * CData_GetGold_Element of diamond cost, a gold range and six probability values. Init clears the
 * table and requests "GetGold.unity3d", with the shared instance's LoadData as the callback. The
 * text loader reads rows 3 onward of a table whose rows 1 and 2 are column names and types. The
 * byte loader reads elements written by Serialize. Both store through _addItem, which rejects a
 * repeated Time, and lookups that miss return a new default element.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
 
/// <summary>
/// One GetGold row. m_GetGoldMin and m_GetGoldMax bound a gold amount, and the probability fields
/// are kept as plain ints exactly as the table gives them.
/// </summary>
public class CData_GetGold_Element 
{
public int m_Time;
public int m_NeedDiamonds;
public int m_GetGoldMin;
public int m_GetGoldMax;
public int m_Probability1;
public int m_Probability2;
public int m_Probability3;
public int m_Probability4;
public int m_Probability6;
public int m_Probability10;

	/// <summary>
	/// True until a loader clears it, so GetError() is true only for default elements returned by a
	/// lookup miss.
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
    /// All ten fields are ints read in a fixed order, which must stay the same as in Serialize, or
    /// the following elements are read misaligned.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_Time = sPack.GetInt();
        m_NeedDiamonds = sPack.GetInt();
        m_GetGoldMin = sPack.GetInt();
        m_GetGoldMax = sPack.GetInt();
        m_Probability1 = sPack.GetInt();
        m_Probability2 = sPack.GetInt();
        m_Probability3 = sPack.GetInt();
        m_Probability4 = sPack.GetInt();
        m_Probability6 = sPack.GetInt();
        m_Probability10 = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Time);
        sPack.PutInt(m_NeedDiamonds);
        sPack.PutInt(m_GetGoldMin);
        sPack.PutInt(m_GetGoldMax);
        sPack.PutInt(m_Probability1);
        sPack.PutInt(m_Probability2);
        sPack.PutInt(m_Probability3);
        sPack.PutInt(m_Probability4);
        sPack.PutInt(m_Probability6);
        sPack.PutInt(m_Probability10);
    }

}

public class CData_GetGold : CData_VirBase
{
    private static CData_GetGold m_Instance = null;

    /// <summary>
    /// Creates the shared instance on the first call; Init, the loaders and GetValue_ByTime all use
    /// that one table.
    /// </summary>
    public static CData_GetGold GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_GetGold();
        }
        return m_Instance;
    }

    // 删除所有
    public void Init()
    {
        // Clearing before the request keeps a reload from failing on Times that are already
        // stored.
        m_Data.Clear();
        ConfFact.ReqConf("GetGold.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Each data row from index 3 fills one element, left to right. A header column whose name and
    /// type are both empty is skipped once before a field is read. A cell that is not a number ends
    /// the whole load through the catch, and a repeated Time ends it through _addItem.
    /// </summary>
    public override void LoadData(string szText)
    {
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; i++)
        {
            // A row whose first cell is exactly "\n" is treated as blank and skipped.
            if (tableArray[i][0].Equals("\n")) 
			{
                continue;
            }
            CData_GetGold_Element element = new CData_GetGold_Element();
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
                    // Leaves this row without adding the element.
                    continue;
                }
                data = tableArray[i][nIndex];
                // Only the first cell has its newline removed before parsing.
                data = data.Replace("\n", "");
                element.m_Time = System.Convert.ToInt32(data);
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
                element.m_NeedDiamonds = System.Convert.ToInt32(data);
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
                element.m_GetGoldMin = System.Convert.ToInt32(data);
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
                element.m_GetGoldMax = System.Convert.ToInt32(data);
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
                element.m_Probability1 = System.Convert.ToInt32(data);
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
                element.m_Probability2 = System.Convert.ToInt32(data);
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
                element.m_Probability3 = System.Convert.ToInt32(data);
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
                element.m_Probability4 = System.Convert.ToInt32(data);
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
                element.m_Probability6 = System.Convert.ToInt32(data);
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
                element.m_Probability10 = System.Convert.ToInt32(data);
                nIndex++;
                 // add to data
            	if (!_addItem(element.m_Time, element)) {
					return;
				}
            }
            catch (System.FormatException ex)
            {
                // nIndex is still the failing column, so the log names its header, type and raw
                // value with the row index. The method then returns without reading the remaining
                // rows.
                data = tableArray[i][nIndex];
                name = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                string str2 = "error:table["+"GetGold"+"]row["+name+"] line[" + i + "] data[" + data + "] change[" + type + "]error!";
                Debug.LogError(str2);
                str2 = ex.Message;
                return;
            }
            if (m_Data.Count == 0) {
            	string szErrorLogInfo = "error:table[GetGold size =0 error!";
            	Debug.LogError(szErrorLogInfo);
            	break;
            }
        }
    }

	/// <summary>
	/// The Time is the only key. A repeat is logged and refused, and the first element is kept.
	/// </summary>
	private bool _addItem(int Time, CData_GetGold_Element element)
    {
        int key = Time;
		if (m_Data.ContainsKey(key))
        {
            string szError = "error:table["+"GetGold"+"]Time["+Time+"] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[key] = element;

        return true;
    }

    /// <summary>
    /// Returns the live dictionary, so changes made by a caller alter the table.
    /// </summary>
    public Dictionary<int, CData_GetGold_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A Time that is not present gives a new element with GetError() true. It is not added to the
    /// table.
    /// </summary>
    public CData_GetGold_Element GetValue_ByTime(int Time)
    {
        if (m_Data.ContainsKey(Time))
        {
            return m_Data[Time];
        }
        CData_GetGold_Element element = new CData_GetGold_Element();
        return element;
    }


    private Dictionary<int, CData_GetGold_Element> m_Data = new Dictionary<int, CData_GetGold_Element>();

    /// <summary>
    /// Reads elements until Position reaches Size, without clearing m_Data first. A repeated Time
    /// is logged and skipped while reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_GetGold_Element element = new CData_GetGold_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_Time, element);
        }
    }

    /// <summary>
    /// Writes each element in dictionary enumeration order. The byte loader rekeys every element by
    /// its own m_Time, so that order does not matter.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_GetGold_Element> item in m_Data)
        {
            item.Value.Serialize(ref sPack);
        }
    }
}
