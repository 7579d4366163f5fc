/*
 * Loads three configuration tables (items, languages and lead heroes) into integer-keyed
 * dictionaries, each held by a lazily created singleton. Init clears a table and asks ConfFact for
 * a named resource, passing LoadData as the callback. The text overload of LoadData parses a grid
 * whose first three rows are headers, converting each later row cell by cell into an element. The
 * byte overload reads elements back from a Packet, and Serialize writes them out again. Every
 * element starts with its error flag set and is cleared only when it is built by a loader.
 */
using UnityEngine;
using ResMgr;
using Resource = ResMgr.Resource;
using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;

/// <summary>
/// Holds the item table, keyed by item ID. Each key maps to one CData_Item_Element filled in column
/// order by the text loader or by Packet unserialization.
/// </summary>
public class CData_Item : CData_VirBase
{
    /// <summary>
    /// Shared instance, created on the first GetInstance call and kept for the rest of the run.
    /// </summary>
    private static CData_Item m_Instance = null;
    /// <summary>
    /// Loaded rows keyed by m_ItemID. Init empties it, so a second Init followed by a load replaces
    /// the table instead of adding to it.
    /// </summary>
    private Dictionary<int, CData_Item_Element> m_Data = new Dictionary<int, CData_Item_Element>();
    /// <summary>
    /// Creates the instance on first use. Every later call returns that same object, so Init and
    /// LoadData act on shared state.
    /// </summary>
    public static CData_Item GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Item();
        }
        return m_Instance;
    }
  /// <summary>
  /// Clears the table first, then requests "Item.unity3d". The data arrives later through the
  /// LoadData callback, so the table is empty until that callback runs.
  /// </summary>
  public void Init()
    {
        m_Data.Clear();
        // The cast to Resource.OnReqBytesCallback makes the compiler pick the LoadData overload
        // whose signature matches that delegate. The callback is bound to the singleton, which is
        // the same object Init just cleared.
        ConfFact.ReqConf("Item.unity3d", (Resource.OnReqBytesCallback)(CData_Item.GetInstance().LoadData));
    }
    /// <summary>
    /// Parses the text form of the table. Row 1 holds each column's type header and row 2 a second
    /// header, and they are read as dataType and dataEnd. Each data row is read left to right, one
    /// field after another. A FormatException stops the whole load, and rows added before it stay
    /// in the table.
    /// </summary>
    public override void LoadData(string szText)
    {
	    // table is indexed [row][column]. Headers and data cells share column indexes, so
	    // table[1][pos] describes table[j][pos].
	    string[][] table = SystemTextManager.GetTableArray(szText);
	    // Rows 0 to 2 are header rows, so data starts at index 3. A table with three or fewer rows
	    // adds nothing.
	    for (int j = 3; j < table.Length; j++)
	    {
            // A row whose first cell is only a line break is treated as blank and skipped without
            // building an element.
            if (table[j][0].Equals("\n"))
            {
                continue;
            }
		    CData_Item_Element element = new CData_Item_Element();
		    // A new element starts with its error flag set. Clearing it here marks it as real
		    // data, unlike the placeholder GetValue_ByItemID returns for a missing ID.
		    element.SetError(false);
            // pos is the column cursor for this row. It moves forward once per field, plus one
            // more whenever a column with two empty headers is skipped.
            int pos = 0;
            try
            {
                string dataType = table[1][pos];
                string dataEnd = table[2][pos];
                // A column whose two header cells are both empty is stepped over. For example, if
                // column 0 has empty headers, pos moves from 0 to 1, the ID comes from column 1,
                // and every later field reads one column further right. Only one such column is
                // skipped per field, so a second empty column right after it would be read as
                // data.
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                string cell = table[j][pos];
                // Line breaks are removed from the key cell before it is converted. The other
                // integer cells are converted as they stand.
                cell = cell.Replace("\n", "");
                // Convert.ToInt32 throws FormatException for an empty or non-numeric cell, which
                // ends the load in the catch below. An out-of-range number throws
                // OverflowException instead, and that is not caught here.
                element.m_ItemID = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                // Text fields such as the name and descriptions go through CLanguage.getLanStr
                // rather than being stored directly.
                element.m_ItemName = CLanguage.getLanStr(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_Type = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_ItemLevel = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_Quality = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_DescriptionType = CLanguage.getLanStr(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_Description = CLanguage.getLanStr(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_atlas = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                // The icon cell is stored as read, with no conversion.
                element.m_Icon = cell;
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_Value = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_SellGold = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                // float.Parse uses the invariant culture, so a decimal point in the sheet parses
                // the same on every device.
                element.m_BuyMoney50 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_BuyMoney51 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_BuyMoney53 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_BuyMoney54 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_BuyMoney55 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_BuyMoney56 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_BuyMoney58 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_BuyMoney62 = float.Parse(cell, CultureInfo.InvariantCulture);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_OnlySell = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_IsUse = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_FromDis = CLanguage.getLanStr(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                // The cell is passed to OnGetStringArray with ';' as separator, and StringToIntArr
                // turns the result into the int array stored in m_From. m_From2 below is read the
                // same way.
                element.m_From = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_From2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
                pos++;
                // If the ID is already present, _addItem logs it and the whole load returns, so no
                // later rows are read.
                if (_addItem(element.m_ItemID, element) == false)
                {
                    return;
                }
            }
            catch (FormatException e)
            {
                // The failing column is still at pos, so the log can show the bad cell, both
                // header cells for that column, and the row index j.
                string err = table[j][pos];
                string dataType = table[1][pos];
                string dataEnd = table[2][pos];
                string info = "error:" + "table[" + "Item]" + "row[" + dataType + "] line[" + j + "] data[" + err + "] change[" + dataEnd + "]" + "error!";
                Debug.LogError(info);
                info = e.Message;
                // The load stops at the first bad cell instead of skipping the row. Rows added
                // before it remain in m_Data.
                return;
            }
            
            if (m_Data.Count == 0)
            {
                string errStr = "error:" + "table[" + "Item" + " size =0 error!";
                Debug.LogError(errStr);
                break;
            }
        }
    }

    /// <summary>
    /// Adds an element under its ID unless that ID already exists. A duplicate is logged and not
    /// stored, so the first row with a given ID wins.
    /// </summary>
    bool _addItem(int ItemID, CData_Item_Element element)
    {
        if (m_Data.ContainsKey(ItemID))
        {
            string info = "error:" + "table[" + "Item]" + "ItemID[" + ItemID + "] repeat error!";
            Debug.LogError(info);
            return false;
        }
        // Reached only for a new key, so this indexer assignment never overwrites an entry.
        m_Data[ItemID] = element;
            return true;
        }

    /// <summary>
    /// Returns the live dictionary rather than a copy. Changes made by callers change the table
    /// that every later lookup sees.
    /// </summary>
    public Dictionary<int, CData_Item_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Looks an ID up and never returns null. For an unknown ID it returns a new element that was
    /// not loaded.
    /// </summary>
    public CData_Item_Element GetValue_ByItemID(int ItemID)
    {
        if (m_Data.ContainsKey(ItemID))
        {
            return m_Data[ItemID];
        }
        // This placeholder has not been through SetError(false), so callers can tell it from
        // loaded data through GetError. It is not added to the table.
        CData_Item_Element notFound = new CData_Item_Element();
        return notFound;
    }

    /// <summary>
    /// Rebuilds elements from a binary Packet, reading records back to back until Position reaches
    /// Size. Each record is laid out as the element's Serialize writes it.
    /// </summary>
    public override void LoadData(Byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Item_Element element = new CData_Item_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The result of _addItem is ignored here. A duplicate ID is logged and skipped, and
            // reading goes on, whereas the text loader stops on a duplicate.
            _addItem(element.m_ItemID, element);
        }
    }
    /// <summary>
    /// Writes every element in dictionary enumeration order, one record after another with no count
    /// or separator. LoadData(Byte[]) reads this format back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Item_Element> it in m_Data)
        {
            it.Value.Serialize(ref sPack);
        }
    }
}
/// <summary>
/// One row of the language table: an ID, four text fields and a font index.
/// </summary>
public class CData_LanguageChange_Element
{
    /// <summary>
    /// Starts true, so an element made with new counts as an error until a loader calls
    /// SetError(false).
    /// </summary>
    public bool m_bError = true;
    public int m_LanguageID;
    public string m_LanguageName;
    public string m_LanguagePic;
    public string m_LanguageXml;
    public string m_Money;
    public int m_FontIndex;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Reads fields in a fixed order that must match Serialize below. Changing the order or adding
    /// a field in one method without the other misaligns every later record in the packet.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_LanguageID = sPack.GetInt();
        m_LanguageName = sPack.GetString();
        m_LanguagePic = sPack.GetString();
        m_LanguageXml = sPack.GetString();
        m_Money = sPack.GetString();
        m_FontIndex = sPack.GetInt();
    }
    /// <summary>
    /// Writes the same six fields in the same order UnSerialize reads them, with strings written by
    /// PutStringNoZeroEnd.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_LanguageID);
        sPack.PutStringNoZeroEnd(m_LanguageName);
        sPack.PutStringNoZeroEnd(m_LanguagePic);
        sPack.PutStringNoZeroEnd(m_LanguageXml);
        sPack.PutStringNoZeroEnd(m_Money);
        sPack.PutInt(m_FontIndex);
    }
}
/// <summary>
/// Holds the language table keyed by m_LanguageID. It follows the same singleton, Init, load and
/// lookup pattern as the item table.
/// </summary>
public class CData_LanguageChange : CData_VirBase
{
    private static CData_LanguageChange m_Instance = null;
    private Dictionary<int, CData_LanguageChange_Element> m_Data = new Dictionary<int, CData_LanguageChange_Element>();
    public static CData_LanguageChange GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_LanguageChange();
        }
        return m_Instance;
    }
    /// <summary>
    /// Empties the table and requests "LanguageChange.unity3d". Lookups return placeholders until
    /// the callback has loaded the data.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("LanguageChange.unity3d", (Resource.OnReqBytesCallback)(CData_LanguageChange.GetInstance().LoadData));
    }
    /// <summary>
    /// Uses the same header layout and column-skipping rule as the item loader, reading six columns
    /// per row from index 3 on.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] table = SystemTextManager.GetTableArray(szText);
        for (int j = 3; j < table.Length; j++)
        {
            if (table[j][0].Equals("\n"))
            {
                continue;
            }
            CData_LanguageChange_Element element = new CData_LanguageChange_Element();
            element.SetError(false);
            int pos = 0;
            try
            {
                string dataType = table[1][pos];
                string dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                string cell = table[j][pos];
                // Only the key cell has its line breaks removed before conversion.
                cell = cell.Replace("\n", "");
                element.m_LanguageID = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                // The language table stores its text cells as read. The name, picture, xml and
                // money fields are not passed through CLanguage.getLanStr.
                element.m_LanguageName = cell;
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_LanguagePic = cell;
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_LanguageXml = cell;
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_Money = cell;
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_FontIndex = Convert.ToInt32(cell);
                pos++;
                // A duplicate language ID ends the load, and rows read before it stay in the
                // table.
                if (_addItem(element.m_LanguageID, element) == false)
                {
                    return;
                }
            }
            catch (FormatException e)
            {
                string err = table[j][pos];
                string dataType = table[1][pos];
                string dataEnd = table[2][pos];
                string info = "error:" + "table[" + "LanguageChange]" + "row[" + dataType + "] line[" + j + "] data[" + err + "] change[" + dataEnd + "]" + "error!";
                Debug.LogError(info);
                info = e.Message;
                // Any FormatException, such as a non-numeric ID or font index, ends the load after
                // logging the bad cell.
                return;
            }
            
            if (m_Data.Count == 0)
            {
                string errStr = "error:" + "table[" + "LanguageChange" + " size =0 error!";
                Debug.LogError(errStr);
                break;
            }
        }
    }

    /// <summary>
    /// Stores the element under its language ID unless the ID is already taken, in which case it
    /// logs and returns false.
    /// </summary>
    bool _addItem(int LanguageID, CData_LanguageChange_Element element)
    {
        if (m_Data.ContainsKey(LanguageID))
        {
            string info = "error:" + "table[" + "LanguageChange]" + "LanguageID[" + LanguageID + "] repeat error!";
            Debug.LogError(info);
            return false;
        }
        m_Data[LanguageID] = element;
            return true;
        }

    public Dictionary<int, CData_LanguageChange_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Returns the stored element, or a fresh one whose m_bError is still true when the ID is
    /// unknown.
    /// </summary>
    public CData_LanguageChange_Element GetValue_ByLanguageID(int LanguageID)
    {
        if (m_Data.ContainsKey(LanguageID))
        {
            return m_Data[LanguageID];
        }
        CData_LanguageChange_Element notFound = new CData_LanguageChange_Element();
        return notFound;
    }

    /// <summary>
    /// Reads language records until the packet position reaches its size. Duplicate IDs are logged
    /// and skipped.
    /// </summary>
    public override void LoadData(Byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_LanguageChange_Element element = new CData_LanguageChange_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_LanguageID, element);
        }
    }
    /// <summary>
    /// Writes each language element in dictionary order for LoadData(Byte[]) to read back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_LanguageChange_Element> it in m_Data)
        {
            it.Value.Serialize(ref sPack);
        }
    }
}
/// <summary>
/// One row of the lead hero table. It holds hero stats, skill and equipment-intensify arrays, and
/// an attribute array indexed by emAttr.
/// </summary>
public class CData_LeadHero_Element
{
    /// <summary>
    /// Indexes into m_EnumAttr. emAttr_Max is the count of real attributes and sizes the array, so
    /// a new attribute must be added before it.
    /// </summary>
    public enum emAttr
    {
        EA_MpTimeGrowth = 0,
        emAttr_Max = 1,
    };
    public bool m_bError = true;
	public int m_heroID;
	public int m_heroLevel;
	public int m_heroQuality;
	public int m_heroStage;
	public int m_heroEquips;
	public int[] m_heroSkills;
	public int[] m_heroEquipIntensify;
	public int m_uiSkillID;
	public int m_MpTimeGrowth;
	/// <summary>
	/// Has emAttr_Max slots, currently one. Only EA_MpTimeGrowth (index 0) is a valid index.
	/// </summary>
	public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
	/// <summary>
	/// Writes directly into the array. nType must be from 0 to emAttr_Max - 1, otherwise the array
	/// index throws IndexOutOfRangeException.
	/// </summary>
	public void AddEnumAttr( int nType, int nValue)
	{
		m_EnumAttr[nType] = nValue;
	}

	/// <summary>
	/// Reads the stored value without a range check, so it has the same index rule as AddEnumAttr.
	/// </summary>
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType];
	}
    /// <summary>
    /// Reads fields in the order Serialize writes them, with the two arrays read through
    /// GetIntAry1.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
	    m_heroID = sPack.GetInt();
	    m_heroLevel = sPack.GetInt();
	    m_heroQuality = sPack.GetInt();
	    m_heroStage = sPack.GetInt();
	    m_heroEquips = sPack.GetInt();
	    m_heroSkills = sPack.GetIntAry1();
	    m_heroEquipIntensify = sPack.GetIntAry1();
	    m_uiSkillID = sPack.GetInt();
	    m_MpTimeGrowth = sPack.GetInt();
	    // m_EnumAttr is not in the packet. It is rebuilt here from m_MpTimeGrowth so lookups by
	    // attribute work after a binary load.
	    AddEnumAttr((int)emAttr.EA_MpTimeGrowth, m_MpTimeGrowth);
    }
    /// <summary>
    /// Writes only the named fields. m_EnumAttr is left out because UnSerialize derives it from
    /// m_MpTimeGrowth.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
	    sPack.PutInt(m_heroID);
	    sPack.PutInt(m_heroLevel);
	    sPack.PutInt(m_heroQuality);
	    sPack.PutInt(m_heroStage);
	    sPack.PutInt(m_heroEquips);
	    sPack.PutIntAry1(m_heroSkills);
	    sPack.PutIntAry1(m_heroEquipIntensify);
	    sPack.PutInt(m_uiSkillID);
	    sPack.PutInt(m_MpTimeGrowth);
    }
}
/// <summary>
/// Holds the lead hero table keyed by m_heroID. It follows the same singleton, Init, load and
/// lookup pattern as the other two tables.
/// </summary>
public class CData_LeadHero : CData_VirBase
{
    private static CData_LeadHero m_Instance = null;
    private Dictionary<int, CData_LeadHero_Element> m_Data = new Dictionary<int, CData_LeadHero_Element>();
    public static CData_LeadHero GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_LeadHero();
        }
        return m_Instance;
    }
  /// <summary>
  /// Empties the table and requests "LeadHero.unity3d". The parsed data arrives through the
  /// LoadData callback.
  /// </summary>
  public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("LeadHero.unity3d", (Resource.OnReqBytesCallback)(CData_LeadHero.GetInstance().LoadData));
    }
    /// <summary>
    /// Reads nine columns per row with the shared header rules. After the last field it copies
    /// m_MpTimeGrowth into the attribute array, the same way UnSerialize does.
    /// </summary>
    public override void LoadData(string szText)
    {
	    string[][] table = SystemTextManager.GetTableArray(szText);
	    for (int j = 3; j < table.Length; j++)
	    {
            if (table[j][0].Equals("\n"))
            {
                continue;
            }
		    CData_LeadHero_Element element = new CData_LeadHero_Element();
		    element.SetError(false);
            int pos = 0;
            try
            {
                string dataType = table[1][pos];
                string dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                string cell = table[j][pos];
                cell = cell.Replace("\n", "");
                element.m_heroID = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_heroLevel = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_heroQuality = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_heroStage = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_heroEquips = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                // The skills cell is a ';'-separated list turned into an int array. The
                // equip-intensify cell below is read the same way.
                element.m_heroSkills = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_heroEquipIntensify = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_uiSkillID = Convert.ToInt32(cell);
                pos++;
                dataType = table[1][pos];
                dataEnd = table[2][pos];
                if ((dataType == "") && (dataEnd == ""))
                {
                    pos++;
                }
                if (pos > table[1].Length)
                {
                    continue;
                }
                cell = table[j][pos];
                element.m_MpTimeGrowth = Convert.ToInt32(cell);
                pos++;
			// Mirrors UnSerialize, so a hero loaded from text has the same attribute array as one
			// loaded from a packet.
			element.AddEnumAttr((int)CData_LeadHero_Element.emAttr.EA_MpTimeGrowth, element.m_MpTimeGrowth);
            // This reads the header one past the last used column when it exists. A sheet with no
            // trailing column after MpTimeGrowth reads no header here.
            dataType = pos < table[1].Length ? table[1][pos] : null;
            dataEnd = pos < table[2].Length ? table[2][pos] : null;
            if ((dataType == "") && (dataEnd == ""))
            {
                pos++;
            }
            if (pos > table[1].Length)
            {
                continue;
            }
            // A duplicate hero ID is logged and ends the load. Heroes added earlier stay in the
            // table.
            if (_addItem(element.m_heroID, element) == false)
            {
                return;
            }
            }
            catch (FormatException e)
            {
                // Logs the column where conversion failed, with both of its header cells and the
                // row index, then stops the load.
                string err = table[j][pos];
                string dataType = table[1][pos];
                string dataEnd = table[2][pos];
                string info = "error:" + "table[" + "LeadHero]" + "row[" + dataType + "] line[" + j + "] data[" + err + "] change[" + dataEnd + "]" + "error!";
                Debug.LogError(info);
                info = e.Message;
                return;
            }
            
            if (m_Data.Count == 0)
            {
                string errStr = "error:" + "table[" + "LeadHero" + " size =0 error!";
                Debug.LogError(errStr);
                break;
            }
        }
    }

    /// <summary>
    /// Stores the hero under its ID unless that ID already exists. A repeat is logged and not
    /// stored.
    /// </summary>
    bool _addItem(int heroID, CData_LeadHero_Element element)
    {
        if (m_Data.ContainsKey(heroID))
        {
            string info = "error:" + "table[" + "LeadHero]" + "heroID[" + heroID + "] repeat error!";
            Debug.LogError(info);
            return false;
        }
        m_Data[heroID] = element;
            return true;
        }

    public Dictionary<int, CData_LeadHero_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Returns the stored hero, or a new element with m_bError still true when the ID is absent.
    /// </summary>
    public CData_LeadHero_Element GetValue_ByheroID(int heroID)
    {
        if (m_Data.ContainsKey(heroID))
        {
            return m_Data[heroID];
        }
        // The placeholder has default fields, null arrays and a one-slot attribute array of zero.
        // It is never added to the table.
        CData_LeadHero_Element notFound = new CData_LeadHero_Element();
        return notFound;
    }

    /// <summary>
    /// Reads hero records back to back until the packet position reaches its size. Duplicates are
    /// logged and skipped.
    /// </summary>
    public override void LoadData(Byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_LeadHero_Element element = new CData_LeadHero_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_heroID, element);
        }
    }
    /// <summary>
    /// Writes every hero in dictionary order in the format UnSerialize reads.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_LeadHero_Element> it in m_Data)
        {
            it.Value.Serialize(ref sPack);
        }
    }
}
