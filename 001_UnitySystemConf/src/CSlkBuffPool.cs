/*
 * Loads four shop-related configuration tables into process-wide singleton caches, either from a
 * text table split by SystemTextManager.GetTableArray or from a binary Packet, and can write them
 * back into a Packet. Each table class clears its cache in Init and asks ConfFact for its named
 * asset, with LoadData as the callback. The text loader walks data rows from index 3 and reads
 * cells column by column into a new element. It registers each element through _addItem, which
 * rejects repeated keys. The binary loader reads elements back to back with UnSerialize until the
 * packet is used up, and Serialize writes every cached element, so the field order in those two
 * element methods must agree.
 */
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Singleton cache of shop open-time rows keyed by m_ShopType, one element per shop type.
/// </summary>
public class CData_ShopActiveOpenTime : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call and kept for the life of the process; Init hands this
	/// instance's LoadData to ConfFact.
	/// </summary>
	private static	CData_ShopActiveOpenTime	m_Instance;
    /// <summary>
    /// Maps ShopType to its element and is filled only through _addItem, so each key holds the
    /// first row loaded for it.
    /// </summary>
    private Dictionary<int, CData_ShopActiveOpenTime_Element> m_Data = new Dictionary<int, CData_ShopActiveOpenTime_Element>();
    public static CData_ShopActiveOpenTime GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShopActiveOpenTime();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clears before requesting, so a reload starts empty; a load run without a prior Init adds to
    /// the existing entries, and any key already present is logged as a repeat.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("ShopActiveOpenTime.unity3d", CData_ShopActiveOpenTime.GetInstance().LoadData);
    }
    /// <summary>
    /// Parses the text form. Rows 0 to 2 are headers and data starts at row 3. For every field the
    /// parser first checks header rows 1 and 2 at the current column, and when both are empty it
    /// moves one column right, skipping a single blank column between fields. Example: with both
    /// header cells empty at column 1, m_ShopName is read from column 2 and every later field
    /// shifts by one.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] aStr = SystemTextManager.GetTableArray(szText);

        for (int row = 3; row < aStr.Length; row++)
        {
            // A row whose first cell is exactly a newline is treated as blank and produces no
            // element.
            if (!aStr[row][0].Equals("\n"))
            {
                CData_ShopActiveOpenTime_Element s = new CData_ShopActiveOpenTime_Element();
                // Clears the error flag so the element counts as filled from data rather than as a
                // lookup default.
                s.SetError(false);
				int column = 0;

				try
				{
								
					string str0;
					str0 = aStr[1][column];
					string str1;
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					// When the column has run past the header width, continue ends only this row,
					// so the half-filled element is dropped and the next row is read.
					if (column > aStr[1].Length)	continue;
					string str;
					str = aStr[row][column];
										// Only the key cell has newlines removed before
										// conversion; an empty or non-numeric cell makes
										// Convert.ToInt32 throw FormatException, which ends the
										// load.
										str = str.Replace("\n", "");
					s.m_ShopType = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					// Name and description cells are passed through CLanguage.getLanStr, while the
					// picture cell is stored as written.
					s.m_ShopName = CLanguage.getLanStr(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_ShopDis =	CLanguage.getLanStr(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_ShopPicture = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_TimeLimit = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_OpenType = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					// The cell is split at ';' by OnGetStringArray and converted by StringToIntArr
					// into the int array; m_LastTime below uses the same form.
					s.m_OpenDay = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_LastTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
					column++;
					// A repeated ShopType stops the whole load: rows after it are not read, while
					// rows already added stay in the cache.
					if (!_addItem(s.m_ShopType,
s)) break;
					}
					catch (System.FormatException e)
					{
						// Only FormatException is caught. It logs the failing cell, its header
						// cells from rows 1 and 2 and the data row index, then breaks, so the rest
						// of the table is not loaded; any other exception leaves LoadData.
						string aa	= aStr[row][column];
						string a1	= aStr[1][column];
						string a2	= aStr[2][column];
						string a	= "error:table[ShopActiveOpenTime]"+"row["+a1+"]"+" line["+row+"] data["+aa+"] change["+a2+"]"+"error!";
						UnityEngine.Debug.LogError(a);
						a = e.Message;
						break;
					}
					if (m_Data.Count == 0)
					{
						string str = "error:table[ShopActiveOpenTime size =0 error!";
						UnityEngine.Debug.LogError(str);
						break;
					}
				}
			}
    }
    /// <summary>
    /// Keeps the first element for a key: a repeat is logged and returns false without overwriting,
    /// and each caller decides whether to stop.
    /// </summary>
    private bool _addItem(int ShopType, CData_ShopActiveOpenTime_Element element)
	{
		int Key = ShopType;
		if (m_Data.ContainsKey(Key))
		{
			string strErr = "error:table[ShopActiveOpenTime]"+"ShopType["
			+ShopType
			+"] repeat error!";
			UnityEngine.Debug.LogError(strErr);
			return false;
		}
		m_Data[Key] = element;
		return true;
    }
    /// <summary>
    /// Returns the live cache dictionary, so changes made by callers alter what later lookups see.
    /// </summary>
    public Dictionary<int, CData_ShopActiveOpenTime_Element> GetAll()
	{
		return m_Data;
    }
    /// <summary>
    /// A missing ShopType yields a new element built on each call and not stored in the cache;
    /// unlike the loaders, this path does not call SetError(false).
    /// </summary>
    public CData_ShopActiveOpenTime_Element	GetValue_ByShopType(int ShopType)
	{

		{
			if (m_Data.ContainsKey(ShopType))
			{
				return m_Data[ShopType];
			}
		}
		CData_ShopActiveOpenTime_Element	tempNullValue	= new CData_ShopActiveOpenTime_Element();
		return tempNullValue;
    }
    /// <summary>
    /// Reads elements back to back until Position reaches Size, so each UnSerialize must consume
    /// exactly the bytes its Serialize wrote. Unlike the text loader, a repeated key is logged and
    /// skipped and reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_ShopActiveOpenTime_Element s = new CData_ShopActiveOpenTime_Element();
            s.SetError(false);

            s.UnSerialize(packet);
            _addItem(s.m_ShopType,s);
        }
    }
    /// <summary>
    /// Writes each cached element with no count or separator, so LoadData(byte[]) relies on the
    /// packet end alone to know when to stop.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach(KeyValuePair<int,CData_ShopActiveOpenTime_Element> kvp01 in m_Data)
        {
			kvp01.Value.Serialize(ref sPack);
        }
    }
}
/// <summary>
/// Singleton cache of shop entrance and display rows keyed by m_ShopType, loaded and looked up the
/// same way as the open-time table.
/// </summary>
public class CData_ShopBrush : CData_VirBase
{
	private static	CData_ShopBrush	m_Instance;
    private Dictionary<int, CData_ShopBrush_Element> m_Data = new Dictionary<int, CData_ShopBrush_Element>();
    public static CData_ShopBrush GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShopBrush();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("ShopBrush.unity3d", CData_ShopBrush.GetInstance().LoadData);
    }
    /// <summary>
    /// Reads 22 fields in column order, so the assignments here must follow the sheet's columns.
    /// The same header check moves each read one column right past a column whose header cells in
    /// rows 1 and 2 are both empty.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] aStr = SystemTextManager.GetTableArray(szText);

        for (int row = 3; row < aStr.Length; row++)
        {
            if (!aStr[row][0].Equals("\n"))
            {
                CData_ShopBrush_Element s = new CData_ShopBrush_Element();
                s.SetError(false);
				int column = 0;

				try
				{
								
					string str0;
					str0 = aStr[1][column];
					string str1;
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					// Running past the header width drops this row and moves to the next, as in
					// the other tables.
					if (column > aStr[1].Length)	continue;
					string str;
					str = aStr[row][column];
										str = str.Replace("\n", "");
					s.m_ShopType = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_ShopEntrance = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_MasterModel = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					// float.Parse uses the invariant culture, so a value such as "1.5" reads the
					// same whatever decimal mark the device uses.
					s.m_Modelcicun = float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					// float.Parse throws FormatException on a malformed number, which is caught
					// below and ends the load.
					s.m_Model360 = float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_EntranceOrder = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_EntrancePic = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_TitlePic = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					// Only the title text is passed through CLanguage.getLanStr; the paper text,
					// tip and talk cells below are kept as raw strings.
					s.m_TitleText = CLanguage.getLanStr(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_TitlePaperText = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_ShopConfirmTips = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_ShopRefreshTips = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_TalkRandom1 = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_TalkRandom2 = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_TalkRandom3 = str;
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					// m_Time and m_Money are semicolon-separated cells turned into int arrays
					// through OnGetStringArray and StringToIntArr.
					s.m_Time = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_MoneyID = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					str = aStr[row][column];
					s.m_Money = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, ';'));
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_VIPLvLimitShow = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_VIPLvLimit = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_ShopAchievementType = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_ShopCoinType = System.Convert.ToInt32(str);
					column++;
					// A repeated ShopType ends loading at this row, keeping the rows added before
					// it.
					if (!_addItem(s.m_ShopType,
s)) break;
					}
					catch (System.FormatException e)
					{
						// Logs the failing cell, its two header cells and the data row index, then
						// stops parsing; rows already added remain.
						string aa	= aStr[row][column];
						string a1	= aStr[1][column];
						string a2	= aStr[2][column];
						string a	= "error:table[ShopBrush]"+"row["+a1+"]"+" line["+row+"] data["+aa+"] change["+a2+"]"+"error!";
						UnityEngine.Debug.LogError(a);
						a = e.Message;
						break;
					}
					if (m_Data.Count == 0)
					{
						string str = "error:table[ShopBrush size =0 error!";
						UnityEngine.Debug.LogError(str);
						break;
					}
				}
			}
    }
    /// <summary>
    /// Same first-wins rule as the other tables: a repeat is logged and the stored element is left
    /// untouched.
    /// </summary>
    private bool _addItem(int ShopType, CData_ShopBrush_Element element)
	{
		int Key = ShopType;
		if (m_Data.ContainsKey(Key))
		{
			string strErr = "error:table[ShopBrush]"+"ShopType["
			+ShopType
			+"] repeat error!";
			UnityEngine.Debug.LogError(strErr);
			return false;
		}
		m_Data[Key] = element;
		return true;
    }
    public Dictionary<int, CData_ShopBrush_Element> GetAll()
	{
		return m_Data;
    }
    /// <summary>
    /// On a miss, returns a fresh element whose m_bError is still true, because only the loaders
    /// call SetError(false); callers can test GetError instead of checking for null.
    /// </summary>
    public CData_ShopBrush_Element	GetValue_ByShopType(int ShopType)
	{

		{
			if (m_Data.ContainsKey(ShopType))
			{
				return m_Data[ShopType];
			}
		}
		CData_ShopBrush_Element	tempNullValue	= new CData_ShopBrush_Element();
		return tempNullValue;
    }
    /// <summary>
    /// Repeats are logged and skipped without stopping, unlike the text loader.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_ShopBrush_Element s = new CData_ShopBrush_Element();
            s.SetError(false);

            s.UnSerialize(packet);
            _addItem(s.m_ShopType,s);
        }
    }
    /// <summary>
    /// Output order follows dictionary enumeration; each element writes its own fields only.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach(KeyValuePair<int,CData_ShopBrush_Element> kvp01 in m_Data)
        {
			kvp01.Value.Serialize(ref sPack);
        }
    }
}
/// <summary>
/// Singleton cache of goods rows grouped in two levels, first by ShopType and then by GoodsID
/// within that shop.
/// </summary>
public class CData_ShopGoods : CData_VirBase
{
	private static	CData_ShopGoods	m_Instance;
    /// <summary>
    /// Outer key ShopType, inner key GoodsID. _addItem creates an inner dictionary only when it is
    /// about to store an element in it, so loading never leaves an empty inner table.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_ShopGoods_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_ShopGoods_Element>>();
    public static CData_ShopGoods GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShopGoods();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("ShopGoods.unity3d", CData_ShopGoods.GetInstance().LoadData);
    }
    /// <summary>
    /// Reads eleven int fields; any empty or non-numeric cell raises FormatException and stops the
    /// load.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] aStr = SystemTextManager.GetTableArray(szText);

        for (int row = 3; row < aStr.Length; row++)
        {
            if (!aStr[row][0].Equals("\n"))
            {
                CData_ShopGoods_Element s = new CData_ShopGoods_Element();
                s.SetError(false);
				int column = 0;

				try
				{
								
					string str0;
					str0 = aStr[1][column];
					string str1;
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					string str;
					str = aStr[row][column];
										str = str.Replace("\n", "");
					s.m_ShopType = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_GoodsID = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_ItemID = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_ItemNum = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_NeedItem1 = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_NeedNum1 = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_NeedItem2 = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_NeedNum2 = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_NeedDiamond = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_LevLimit = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_BelongTo = System.Convert.ToInt32(str);
					column++;
					// The pair (ShopType, GoodsID) must be unique; the same GoodsID under a
					// different ShopType is allowed. A repeated pair stops the load here.
					if (!_addItem(s.m_ShopType,

s.m_GoodsID,
s)) break;
					}
					catch (System.FormatException e)
					{
						string aa	= aStr[row][column];
						string a1	= aStr[1][column];
						string a2	= aStr[2][column];
						string a	= "error:table[ShopGoods]"+"row["+a1+"]"+" line["+row+"] data["+aa+"] change["+a2+"]"+"error!";
						UnityEngine.Debug.LogError(a);
						a = e.Message;
						break;
					}
					if (m_Data.Count == 0)
					{
						string str = "error:table[ShopGoods size =0 error!";
						UnityEngine.Debug.LogError(str);
						break;
					}
				}
			}
    }
    /// <summary>
    /// Creates the inner dictionary on the first GoodsID seen for a shop type, then stores the
    /// element. Example: rows (1,10), (1,11) and (2,10) give two outer keys holding two and one
    /// inner entries, and a second (1,10) is rejected.
    /// </summary>
    private bool _addItem(int ShopType, int GoodsID, CData_ShopGoods_Element element)
	{
		int Key = ShopType;
int	SubKey = GoodsID;
		if (m_Data.ContainsKey(Key))
		{
			Dictionary<int,CData_ShopGoods_Element>	ValueTable	=
			m_Data[Key];
			if (ValueTable.ContainsKey(SubKey))
			{
				string strErr = "error:table[ShopGoods]"+"ShopType["
				+ShopType
				+"]"+"GoodsID["
				+GoodsID
				+"] repeat error!";
				UnityEngine.Debug.LogError(strErr);
				return false;
			}
		}
		else
		{
			m_Data[Key]				=
			new Dictionary<int,CData_ShopGoods_Element>();
		}
		m_Data[Key][SubKey]	= element;
		return true;
    }
    public Dictionary<int, Dictionary<int, CData_ShopGoods_Element>> GetAll()
	{
		return m_Data;
    }
    /// <summary>
    /// Both keys must match. On any miss a new default element with m_bError true is returned and
    /// nothing is added to the cache.
    /// </summary>
    public CData_ShopGoods_Element	GetValue_ByShopTypeAndGoodsID(int ShopType, int GoodsID)
	{
		if (m_Data.ContainsKey(ShopType))
		{
			Dictionary<int,CData_ShopGoods_Element>	ValueTable	=
			m_Data[ShopType];
			int		SubKey		= GoodsID;
			if (ValueTable.ContainsKey(SubKey))
			{
				return ValueTable[SubKey];
			}
		}
		CData_ShopGoods_Element	tempNullValue	= new CData_ShopGoods_Element();
		return tempNullValue;
    }
	/// <summary>
	/// Returns the live inner dictionary for the shop. On a miss it returns a new empty dictionary
	/// that is not stored, so adding to it does not change the cache.
	/// </summary>
	public Dictionary<int,CData_ShopGoods_Element> GetValue_ByShopType(int ShopType)
	{
		{
			if (m_Data.ContainsKey(ShopType))
			{
				return m_Data[ShopType];
			}
		}
		Dictionary<int,CData_ShopGoods_Element>	tempNullValue	= new Dictionary<int,CData_ShopGoods_Element>();
		return tempNullValue;
    }
    /// <summary>
    /// Each element carries both keys, so _addItem rebuilds the nested structure from the flat
    /// stream.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_ShopGoods_Element s = new CData_ShopGoods_Element();
            s.SetError(false);

            s.UnSerialize(packet);
            _addItem(s.m_ShopType,s.m_GoodsID,s);
        }
    }
    /// <summary>
    /// Flattens the two-level map into one stream, writing the inner entries of each shop type in
    /// turn.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach(KeyValuePair<int,Dictionary<int,CData_ShopGoods_Element>> kvp01 in m_Data)
        {
			foreach(KeyValuePair<int,CData_ShopGoods_Element> kvp02 in kvp01.Value)
			{
				kvp02.Value.Serialize(ref sPack);
			}
        }
    }
}
/// <summary>
/// Singleton cache of message strings keyed by m_ID, with each text already passed through
/// CLanguage.getLanStr.
/// </summary>
public class CData_ShowMessage : CData_VirBase
{
	private static	CData_ShowMessage	m_Instance;
    private Dictionary<int, CData_ShowMessage_Element> m_Data = new Dictionary<int, CData_ShowMessage_Element>();
    public static CData_ShowMessage GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShowMessage();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("ShowMessage.unity3d", CData_ShowMessage.GetInstance().LoadData);
    }
    /// <summary>
    /// Reads two columns per row: the numeric ID and the message, which goes through
    /// CLanguage.getLanStr.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] aStr = SystemTextManager.GetTableArray(szText);

        for (int row = 3; row < aStr.Length; row++)
        {
            if (!aStr[row][0].Equals("\n"))
            {
                CData_ShowMessage_Element s = new CData_ShowMessage_Element();
                s.SetError(false);
				int column = 0;

				try
				{
								
					string str0;
					str0 = aStr[1][column];
					string str1;
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					string str;
					str = aStr[row][column];
										str = str.Replace("\n", "");
					s.m_ID = System.Convert.ToInt32(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
														str = aStr[row][column];
					s.m_Message = CLanguage.getLanStr(str);
					column++;
					str0 = aStr[1][column];
					str1 = aStr[2][column];
					if (str0 == "" && str1 == "") column++;
					if (column > aStr[1].Length)	continue;
					// A repeated ID stops the load at this row.
					if (!_addItem(s.m_ID,
s)) break;
					}
					catch (System.FormatException e)
					{
						string aa	= aStr[row][column];
						string a1	= aStr[1][column];
						string a2	= aStr[2][column];
						string a	= "error:table[ShowMessage]"+"row["+a1+"]"+" line["+row+"] data["+aa+"] change["+a2+"]"+"error!";
						UnityEngine.Debug.LogError(a);
						a = e.Message;
						break;
					}
					if (m_Data.Count == 0)
					{
						string str = "error:table[ShowMessage size =0 error!";
						UnityEngine.Debug.LogError(str);
						break;
					}
				}
			}
    }
    private bool _addItem(int ID, CData_ShowMessage_Element element)
	{
		int Key = ID;
		if (m_Data.ContainsKey(Key))
		{
			string strErr = "error:table[ShowMessage]"+"ID["
			+ID
			+"] repeat error!";
			UnityEngine.Debug.LogError(strErr);
			return false;
		}
		m_Data[Key] = element;
		return true;
    }
    public Dictionary<int, CData_ShowMessage_Element> GetAll()
	{
		return m_Data;
    }
    /// <summary>
    /// On a miss, returns a new element with m_bError true and m_Message null.
    /// </summary>
    public CData_ShowMessage_Element	GetValue_ByID(int ID)
	{

		{
			if (m_Data.ContainsKey(ID))
			{
				return m_Data[ID];
			}
		}
		CData_ShowMessage_Element	tempNullValue	= new CData_ShowMessage_Element();
		return tempNullValue;
    }
    /// <summary>
    /// As in the other tables, repeated IDs are logged and skipped while reading continues to the
    /// packet end.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_ShowMessage_Element s = new CData_ShowMessage_Element();
            s.SetError(false);

            s.UnSerialize(packet);
            _addItem(s.m_ID,s);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        foreach(KeyValuePair<int,CData_ShowMessage_Element> kvp01 in m_Data)
        {
			kvp01.Value.Serialize(ref sPack);
        }
    }
}
/// <summary>
/// One row of the shop brush table. The field order in UnSerialize and Serialize defines the binary
/// layout and must be the same in both.
/// </summary>
public class CData_ShopBrush_Element
{
    /// <summary>
    /// Starts true, so an element made by plain construction, such as a lookup miss, reads as an
    /// error; the loaders clear it with SetError(false).
    /// </summary>
    public bool m_bError =true;
	public int	m_ShopType;
	public int	m_ShopEntrance;
	public string	m_MasterModel;
	public float	m_Modelcicun;
	public float	m_Model360;
	public int	m_EntranceOrder;
	public string	m_EntrancePic;
	public string	m_TitlePic;
	public string	m_TitleText;
	public string	m_TitlePaperText;
	public string	m_ShopConfirmTips;
	public string	m_ShopRefreshTips;
	public string	m_TalkRandom1;
	public string	m_TalkRandom2;
	public string	m_TalkRandom3;
	public int[]	m_Time;
	public int	m_MoneyID;
	public int[]	m_Money;
	public int	m_VIPLvLimitShow;
	public int	m_VIPLvLimit;
	public int	m_ShopAchievementType;
	public int	m_ShopCoinType;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
    /// <summary>
    /// Reads fields in the order Serialize writes them: strings with GetString, the two float
    /// fields with GetFloat and the two array fields with GetIntAry1. Moving or adding a field
    /// means changing both methods, and packets written in the old order would then be misread.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_ShopType	=	sPack.GetInt();
		m_ShopEntrance	=	sPack.GetInt();
		m_MasterModel	=	sPack.GetString();
		m_Modelcicun	=	sPack.GetFloat();
		m_Model360	=	sPack.GetFloat();
		m_EntranceOrder	=	sPack.GetInt();
		m_EntrancePic	=	sPack.GetString();
		m_TitlePic	=	sPack.GetString();
			string TTitleText;
			TTitleText			=	sPack.GetString();
			// The title text goes through CLanguage.getLanStr on binary load as well, as in the
			// text loader.
			m_TitleText = CLanguage.getLanStr(TTitleText);
		m_TitlePaperText	=	sPack.GetString();
		m_ShopConfirmTips	=	sPack.GetString();
		m_ShopRefreshTips	=	sPack.GetString();
		m_TalkRandom1	=	sPack.GetString();
		m_TalkRandom2	=	sPack.GetString();
		m_TalkRandom3	=	sPack.GetString();
		m_Time	=	sPack.GetIntAry1();
		m_MoneyID	=	sPack.GetInt();
		m_Money	=	sPack.GetIntAry1();
		m_VIPLvLimitShow	=	sPack.GetInt();
		m_VIPLvLimit	=	sPack.GetInt();
		m_ShopAchievementType	=	sPack.GetInt();
		m_ShopCoinType	=	sPack.GetInt();
    }
    /// <summary>
    /// Writes nothing for m_bError, so an element read back gets its flag only from the loader's
    /// SetError(false).
    /// </summary>
    public void	Serialize(ref Packet sPack)
    {
			sPack.PutInt(m_ShopType);
		
			sPack.PutInt(m_ShopEntrance);
		
			sPack.PutStringNoZeroEnd(m_MasterModel);
		
			sPack.PutFloat(m_Modelcicun);
		
			sPack.PutFloat(m_Model360);
		
			sPack.PutInt(m_EntranceOrder);
		
			sPack.PutStringNoZeroEnd(m_EntrancePic);
		
			sPack.PutStringNoZeroEnd(m_TitlePic);
		
			sPack.PutStringNoZeroEnd(m_TitleText);
		
			sPack.PutStringNoZeroEnd(m_TitlePaperText);
		
			sPack.PutStringNoZeroEnd(m_ShopConfirmTips);
		
			sPack.PutStringNoZeroEnd(m_ShopRefreshTips);
		
			sPack.PutStringNoZeroEnd(m_TalkRandom1);
		
			sPack.PutStringNoZeroEnd(m_TalkRandom2);
		
			sPack.PutStringNoZeroEnd(m_TalkRandom3);
		sPack.PutIntAry1(m_Time);
		
			sPack.PutInt(m_MoneyID);
		sPack.PutIntAry1(m_Money);
		
			sPack.PutInt(m_VIPLvLimitShow);
		
			sPack.PutInt(m_VIPLvLimit);
		
			sPack.PutInt(m_ShopAchievementType);
		
			sPack.PutInt(m_ShopCoinType);
    }
}
/// <summary>
/// One goods row: eleven ints, written and read in the same fixed order.
/// </summary>
public class CData_ShopGoods_Element
{
    /// <summary>
    /// Starts true so lookup misses are distinguishable; the loaders set it to false.
    /// </summary>
    public bool m_bError =true;
	public int	m_ShopType;
	public int	m_GoodsID;
	public int	m_ItemID;
	public int	m_ItemNum;
	public int	m_NeedItem1;
	public int	m_NeedNum1;
	public int	m_NeedItem2;
	public int	m_NeedNum2;
	public int	m_NeedDiamond;
	public int	m_LevLimit;
	public int	m_BelongTo;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
    /// <summary>
    /// The first two reads are the keys that LoadData(byte[]) passes to _addItem.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_ShopType	=	sPack.GetInt();
		m_GoodsID	=	sPack.GetInt();
		m_ItemID	=	sPack.GetInt();
		m_ItemNum	=	sPack.GetInt();
		m_NeedItem1	=	sPack.GetInt();
		m_NeedNum1	=	sPack.GetInt();
		m_NeedItem2	=	sPack.GetInt();
		m_NeedNum2	=	sPack.GetInt();
		m_NeedDiamond	=	sPack.GetInt();
		m_LevLimit	=	sPack.GetInt();
		m_BelongTo	=	sPack.GetInt();
    }
    public void	Serialize(ref Packet sPack)
    {
			sPack.PutInt(m_ShopType);
		
			sPack.PutInt(m_GoodsID);
		
			sPack.PutInt(m_ItemID);
		
			sPack.PutInt(m_ItemNum);
		
			sPack.PutInt(m_NeedItem1);
		
			sPack.PutInt(m_NeedNum1);
		
			sPack.PutInt(m_NeedItem2);
		
			sPack.PutInt(m_NeedNum2);
		
			sPack.PutInt(m_NeedDiamond);
		
			sPack.PutInt(m_LevLimit);
		
			sPack.PutInt(m_BelongTo);
    }
}
/// <summary>
/// One message row, made of an int ID and a text string.
/// </summary>
public class CData_ShowMessage_Element
{
    /// <summary>
    /// Starts true; only the loaders clear it, so a lookup miss keeps it set.
    /// </summary>
    public bool m_bError =true;
	public int	m_ID;
	public string	m_Message;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
    public void UnSerialize(Packet sPack)
    {
		m_ID	=	sPack.GetInt();
			string TMessage;
			TMessage			=	sPack.GetString();
			// The message goes through CLanguage.getLanStr on binary load too.
			m_Message = CLanguage.getLanStr(TMessage);
    }
    /// <summary>
    /// Writes the ID and then the message, the order UnSerialize reads them in.
    /// </summary>
    public void	Serialize(ref Packet sPack)
    {
			sPack.PutInt(m_ID);
		
			sPack.PutStringNoZeroEnd(m_Message);
    }
}
