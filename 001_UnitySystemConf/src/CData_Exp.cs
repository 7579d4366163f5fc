/*
 * Loads the experience table into a two-level lookup, from experience kind (m_type) to level to
 * one CData_Exp_Element row. Init clears the table and asks ConfFact for "Exp.unity3d", with the
 * shared instance's LoadData as the callback. The text overload parses a tab table whose rows 1
 * and 2 hold column names and types. The byte overload reads elements packed back to back by
 * Serialize. Both overloads add rows through _addItem, which rejects a repeated (type, Level)
 * pair. Lookups that miss return new default objects rather than null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
 
/// <summary>
/// One row of the experience table: the needed experience, caps and prizes for a kind and level,
/// plus two unlock entries, each with an icon, a localized name and info text, and a level.
/// </summary>
public class CData_Exp_Element 
{
public int m_type;
public int m_Level;
public int m_NeedExp;
public int m_NeedQuality;
public int m_MaxFatigue;
public int m_FatiguePrize;
public int m_MaxHeroLv;
public int m_SuitCharmLv;
public int m_ISView;
public string m_UnlockSysIcon1;
public string m_UnlockSysName1;
public string m_UnlockSysInfo1;
public int m_UnlockSysLevel1;
public string m_UnlockSysIcon2;
public string m_UnlockSysName2;
public string m_UnlockSysInfo2;
public int m_UnlockSysLevel2;

	/// <summary>
	/// Starts true, so an element made by a lookup miss reports an error. Both loaders set it to
	/// false before filling a row, so GetError() returning false marks an element that came from
	/// data.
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
    /// Reads the fields in one fixed order, which must match Serialize exactly, or every later
    /// field and element is read misaligned. The four name and info strings pass through
    /// CLanguage.getLanStr, so the element holds the looked-up text rather than the raw key.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_type = sPack.GetInt();
        m_Level = sPack.GetInt();
        m_NeedExp = sPack.GetInt();
        m_NeedQuality = sPack.GetInt();
        m_MaxFatigue = sPack.GetInt();
        m_FatiguePrize = sPack.GetInt();
        m_MaxHeroLv = sPack.GetInt();
        m_SuitCharmLv = sPack.GetInt();
        m_ISView = sPack.GetInt();
        m_UnlockSysIcon1 = sPack.GetString();
        m_UnlockSysName1 = sPack.GetString();
        m_UnlockSysName1 = CLanguage.getLanStr(m_UnlockSysName1);
        m_UnlockSysInfo1 = sPack.GetString();
        m_UnlockSysInfo1 = CLanguage.getLanStr(m_UnlockSysInfo1);
        m_UnlockSysLevel1 = sPack.GetInt();
        m_UnlockSysIcon2 = sPack.GetString();
        m_UnlockSysName2 = sPack.GetString();
        m_UnlockSysName2 = CLanguage.getLanStr(m_UnlockSysName2);
        m_UnlockSysInfo2 = sPack.GetString();
        m_UnlockSysInfo2 = CLanguage.getLanStr(m_UnlockSysInfo2);
        m_UnlockSysLevel2 = sPack.GetInt();
    }

    /// <summary>
    /// Writes the same fields in the same order that UnSerialize reads them. Strings are written as
    /// currently held, which after either loader are the results of CLanguage.getLanStr.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_type);
        sPack.PutInt(m_Level);
        sPack.PutInt(m_NeedExp);
        sPack.PutInt(m_NeedQuality);
        sPack.PutInt(m_MaxFatigue);
        sPack.PutInt(m_FatiguePrize);
        sPack.PutInt(m_MaxHeroLv);
        sPack.PutInt(m_SuitCharmLv);
        sPack.PutInt(m_ISView);
        sPack.PutStringNoZeroEnd(m_UnlockSysIcon1);
        sPack.PutStringNoZeroEnd(m_UnlockSysName1);
        sPack.PutStringNoZeroEnd(m_UnlockSysInfo1);
        sPack.PutInt(m_UnlockSysLevel1);
        sPack.PutStringNoZeroEnd(m_UnlockSysIcon2);
        sPack.PutStringNoZeroEnd(m_UnlockSysName2);
        sPack.PutStringNoZeroEnd(m_UnlockSysInfo2);
        sPack.PutInt(m_UnlockSysLevel2);
    }

}

public class CData_Exp : CData_VirBase
{
    /// <summary>
    /// Created lazily by GetInstance and shared by every caller.
    /// </summary>
    private static CData_Exp m_Instance = null;

    /// <summary>
    /// The experience kinds of the table's type column: the lord's account and a hero.
    /// </summary>
    public enum ExpType { Acount = 1, Hero = 2 }

    /// <summary>
    /// Creates the instance on the first call and returns that same object afterwards, so Init,
    /// both loaders and all lookups work on one table.
    /// </summary>
    public static CData_Exp GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Exp();
        }
        return m_Instance;
    }

    // 删除所有
    public void Init()
    {
        // Clearing first lets a reload succeed; otherwise _addItem would find every (type, Level)
        // already present, log a repeat error and stop the load.
        m_Data.Clear();
        // The callback is bound to the shared instance, so the loaded data fills the same table
        // that GetInstance hands out.
        ConfFact.ReqConf("Exp.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Parses the text table. Rows 0 to 2 are header rows: the catch block reads row 1 as column
    /// names and row 2 as column types. Data starts at row 3, and each row becomes one element
    /// whose fields are read from left to right.
    /// </summary>
    public override void LoadData(string szText)
    {
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; i++)
        {
            // A row whose first cell is exactly "\n" is a blank line and is skipped.
            if (tableArray[i][0].Equals("\n")) 
			{
                continue;
            }
            CData_Exp_Element element = new CData_Exp_Element();
            element.SetError(false);
            // nIndex walks the columns of the current row. Each field first checks the header
            // cells at nIndex, then reads the data cell and moves on by one.
            int nIndex = 0;
            string data, name, type;
            try
            {
                data = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                // A column whose name and type are both empty is stepped over, once per field. For
                // example, with names ["", "type", "Level"] and types ["", "int", "int"], nIndex
                // goes from 0 to 1, m_type is read from column 1, and m_Level from column 2.
                if (data == "" && type == "")
                {
                    nIndex++;
                }
                if (nIndex > tableArray[1].Length)
                {
                    // A continue inside the try leaves this row for the next one, and the partly
                    // filled element is never added.
                    continue;
                }
                data = tableArray[i][nIndex];
                // Only the first cell has its newline removed; the other cells are used as they
                // come.
                data = data.Replace("\n", "");
                // Convert.ToInt32 throws FormatException on a non-numeric or empty cell, which the
                // catch below handles. A number too large for an int throws OverflowException
                // instead, and that exception is not caught here.
                element.m_type = System.Convert.ToInt32(data);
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
                element.m_NeedExp = System.Convert.ToInt32(data);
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
                element.m_NeedQuality = System.Convert.ToInt32(data);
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
                element.m_MaxFatigue = System.Convert.ToInt32(data);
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
                element.m_FatiguePrize = System.Convert.ToInt32(data);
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
                element.m_MaxHeroLv = System.Convert.ToInt32(data);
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
                element.m_SuitCharmLv = System.Convert.ToInt32(data);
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
                element.m_ISView = System.Convert.ToInt32(data);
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
                element.m_UnlockSysIcon1 = data;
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
                // Name and info cells hold keys that CLanguage.getLanStr turns into displayed
                // text; icon cells are stored as they are.
                element.m_UnlockSysName1 = CLanguage.getLanStr(data);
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
                element.m_UnlockSysInfo1 = CLanguage.getLanStr(data);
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
                element.m_UnlockSysLevel1 = System.Convert.ToInt32(data);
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
                element.m_UnlockSysIcon2 = data;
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
                element.m_UnlockSysName2 = CLanguage.getLanStr(data);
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
                element.m_UnlockSysInfo2 = CLanguage.getLanStr(data);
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
                element.m_UnlockSysLevel2 = System.Convert.ToInt32(data);
                nIndex++;
                 // add to data
            	if (!_addItem(element.m_type, element.m_Level, element)) {
					return;
				}
            }
            catch (System.FormatException ex)
            {
                // nIndex still points at the column that failed, so the log names that column's
                // header and type, the raw cell, and the row index i. The method then returns,
                // leaving earlier rows loaded and skipping the rest.
                data = tableArray[i][nIndex];
                name = tableArray[1][nIndex];
                type = tableArray[2][nIndex];
                string str2 = "error:table["+"Exp"+"]row["+name+"] line[" + i + "] data[" + data + "] change[" + type + "]error!";
                Debug.LogError(str2);
                str2 = ex.Message;
                return;
            }
            if (m_Data.Count == 0) {
            	string szErrorLogInfo = "error:table[Exp size =0 error!";
            	Debug.LogError(szErrorLogInfo);
            	break;
            }
        }
    }

	/// <summary>
	/// Keys the element by type and then by Level. On the first row of a new type, it creates that
	/// type's inner dictionary. A pair that is already present is logged and rejected, and the
	/// stored element is kept. Returns true only when the element was stored.
	/// </summary>
	private bool _addItem(int type, int Level, CData_Exp_Element element)
    {
        int key = Level;
		if (m_Data.ContainsKey(type))
        {
            Dictionary<int, CData_Exp_Element> dic = m_Data[type];
			if (dic.ContainsKey(key))
            {
                string szError = "error:table["+"Exp"+"]type["+type+"]Level["+Level+"] repeat error!";
                Debug.LogError(szError);
                return false;
            }
        }
        else
        {
            m_Data[type] = new Dictionary<int, CData_Exp_Element>();
        }
        m_Data[type][key] = element;

        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so changes made by a caller change the table
    /// itself.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_Exp_Element>> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Returns the stored element, or a new default element whose GetError() is true when either
    /// key is missing. That element is not stored, so each miss gives a separate object.
    /// </summary>
    public CData_Exp_Element GetValue_BytypeAndLevel(int type,int Level)
    {
        if (m_Data.ContainsKey(type))
        {
            Dictionary<int, CData_Exp_Element> dic = m_Data[type];
			int key = Level;
			if (dic.ContainsKey(key))
            {
                return dic[key];
            }
        }
        CData_Exp_Element element = new CData_Exp_Element();
        return element;
    }

    /// <summary>
    /// On a miss, returns a new empty dictionary that is not stored, so adding to it leaves the
    /// table unchanged.
    /// </summary>
    public Dictionary<int, CData_Exp_Element> GetValue_Bytype(int type)
    {
        if (m_Data.ContainsKey(type))
        {
			return m_Data[type];
        }
        Dictionary<int, CData_Exp_Element> dic = new Dictionary<int, CData_Exp_Element>();
        return dic;
    }


    /// <summary>
    /// Outer key is the experience kind (m_type); inner key is m_Level.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_Exp_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Exp_Element>>();

    /// <summary>
    /// Reads elements one after another until Position reaches Size. It does not clear m_Data. The
    /// result of _addItem is ignored, so a repeated pair is logged, the first element is kept, and
    /// reading goes on; the text loader stops instead.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Exp_Element element = new CData_Exp_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_type, element.m_Level, element);
        }
    }

    /// <summary>
    /// Writes every element in the dictionaries' enumeration order. LoadData(byte[]) rebuilds both
    /// keys from each element's own m_type and m_Level, so that order does not affect later
    /// lookups.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, Dictionary<int, CData_Exp_Element>> item in m_Data)
        {
            foreach (KeyValuePair<int, CData_Exp_Element> subitem in item.Value)
            {
                subitem.Value.Serialize(ref sPack);
            }
        }
    }
}
