/*
 * Holds three configuration tables: lucky-draw settings, lucky-draw hero pools and monster stat
 * rows. Each table class is a lazily created singleton that fills a dictionary keyed by the row's
 * first field. It can fill it from tab-split text through LoadData(string) or from a binary Packet
 * through LoadData(byte[]), and Serialize writes the rows back out. Each element class reads and
 * writes its fields in one fixed order in UnSerialize and Serialize, and that order is the whole
 * binary layout. Loaded elements have m_bError cleared, while lookups that miss return a fresh
 * element with m_bError still true. Init is the only place a table's dictionary is cleared, so it
 * has to run before a reload.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the Luckdraw table. The field order here matches the order LoadData(string) reads
/// columns and the order the binary methods read and write values.
/// </summary>
public class CData_Luckdraw_Element
{
public int m_LuckdrawType;
public int m_TimeType;
public int m_MoneyType;
public int m_NeedMoney;
public int m_Freetime;
public int m_FreetimeInterval;
public int m_ShowNeedVIP;
public int m_UseNeedVIP;
public string m_LuckdrawProfeb;
public int[] m_HeroheadBG;
public int[] m_MatColor;
public int[] m_HeroID;
public int[] m_HeroSoulID;
/// <summary>
/// Starts true so that any element built without going through a loader reads as an error or
/// not-found. Both loaders call SetError(false) on rows they create.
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
    /// Reads fields in exactly the order Serialize writes them. Reordering or adding a field on one
    /// side only shifts every later value and corrupts the following records in the same packet.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_LuckdrawType = sPack.GetInt();
        m_TimeType = sPack.GetInt();
        m_MoneyType = sPack.GetInt();
        m_NeedMoney = sPack.GetInt();
        m_Freetime = sPack.GetInt();
        m_FreetimeInterval = sPack.GetInt();
        m_ShowNeedVIP = sPack.GetInt();
        m_UseNeedVIP = sPack.GetInt();
        // The string is written by Serialize with PutStringNoZeroEnd and read here with GetString,
        // so a change to either call has to keep the Packet encoding in step.
        m_LuckdrawProfeb = sPack.GetString();
        m_HeroheadBG = sPack.GetIntAry1();
        m_MatColor = sPack.GetIntAry1();
        m_HeroID = sPack.GetIntAry1();
        m_HeroSoulID = sPack.GetIntAry1();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt((int)m_LuckdrawType);
        sPack.PutInt((int)m_TimeType);
        sPack.PutInt((int)m_MoneyType);
        sPack.PutInt((int)m_NeedMoney);
        sPack.PutInt((int)m_Freetime);
        sPack.PutInt((int)m_FreetimeInterval);
        sPack.PutInt((int)m_ShowNeedVIP);
        sPack.PutInt((int)m_UseNeedVIP);
        sPack.PutStringNoZeroEnd((string)m_LuckdrawProfeb);
        sPack.PutIntAry1((int[])m_HeroheadBG);
        sPack.PutIntAry1((int[])m_MatColor);
        sPack.PutIntAry1((int[])m_HeroID);
        sPack.PutIntAry1((int[])m_HeroSoulID);
    }
}

/// <summary>
/// Singleton cache of Luckdraw rows keyed by m_LuckdrawType, filled by Init's asset request or by
/// either LoadData overload.
/// </summary>
public class CData_Luckdraw : CData_VirBase
{
    /// <summary>
    /// Holds one element per m_LuckdrawType. _addItem refuses duplicates, so the first row with a
    /// given key wins.
    /// </summary>
    private Dictionary<int, CData_Luckdraw_Element> m_Data = new Dictionary<int, CData_Luckdraw_Element>();

    static CData_Luckdraw m_Instance;

    /// <summary>
    /// Creates the instance on first call and returns the same object after that, so every caller
    /// shares one dictionary.
    /// </summary>
    public static CData_Luckdraw GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Luckdraw();
        }

        return m_Instance;
    }

    /// <summary>
    /// Clears the table before requesting the asset, with this singleton's LoadData as the
    /// callback. Neither LoadData clears, so reloading without Init would make every key a
    /// duplicate.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Luckdraw.unity3d", CData_Luckdraw.GetInstance().LoadData);
    }

    /// <summary>
    /// Parses tab text into rows. The header rows at emLine_PropertyName and emLine_PropertyDesc
    /// name each column, and data rows start at emLine_CfgTab5. Each row fills one element column
    /// by column with the cursor j.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] szFenGe = SystemTextManager.GetTableArray(szText);
        for (int i = (int)emLine.emLine_CfgTab5; i < szFenGe.Length; i++)
        {
            // A row whose first cell is just a newline is treated as blank and skipped without
            // logging.
            if (szFenGe[i][0].Equals("\n"))
            {
                continue;
            }


            CData_Luckdraw_Element element = new CData_Luckdraw_Element();
            // Cleared before parsing because the element is only kept if every column parses. A
            // row abandoned through continue or the catch is simply dropped.
            element.SetError(false);

            // Column cursor shared by every field below. After each field it is advanced, so the
            // header check at j always looks at the next field's column.
            int j = 0;

            try
            {
                // If a column has both an empty name and an empty description, it is skipped by
                // moving j one step. For example, a blank column 0 makes the key read from column
                // 1. Only one such column is skipped before each field.
                string name = szFenGe[(int)emLine.emLine_PropertyName][j];
                string fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                // If j has run past the header row, the whole row is abandoned and the element is
                // never added.
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                string cell = szFenGe[i][j];
// Only this first cell has newlines stripped before conversion. Later cells are passed to
// Convert.ToInt32 as they are.
cell = cell.Replace("\n", "");
// Convert.ToInt32 turns "12" into 12, but an empty cell or text such as "abc" throws
// FormatException, which jumps to the catch below and stops the whole load.
element.m_LuckdrawType = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_TimeType = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_MoneyType = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_NeedMoney = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_Freetime = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_FreetimeInterval = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_ShowNeedVIP = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_UseNeedVIP = System.Convert.ToInt32(cell);
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
// Stored as the raw cell text with no conversion, so this column cannot raise FormatException.
element.m_LuckdrawProfeb = cell;
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
// A cell such as "1;2;3" is split on ';' by OnGetStringArray, and the pieces are converted by
// SystemOperation.StringToIntArr. The same pattern fills the other three array fields.
element.m_HeroheadBG = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_MatColor = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_HeroID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
    j++;
                name = szFenGe[(int)emLine.emLine_PropertyName][j];
                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
                if (name == "" && fromname == "")
                {
                    j++;
                }
                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
                {
                    continue;
                }
                cell = szFenGe[i][j];
element.m_HeroSoulID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
    j++;
            }
            catch (System.FormatException e)
            {
                // j still points at the failing column, so the log carries that column's header
                // name, its description, the row index i and the raw cell text.
                string sValue = szFenGe[i][j];
    string name = szFenGe[(int)emLine.emLine_PropertyName][j];
    string fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
    string nValue = "error:table[Luckdraw]row[" + name + "] line[" + i + "] data[" + sValue + "] change["+ fromname + "]error!";

                Debug.LogError(nValue);
                nValue = e.Message; 
                // Stops the whole table at the first bad cell. Rows already added stay in m_Data,
                // and every row after this one is lost.
                break;
            }

            // A duplicate m_LuckdrawType also ends the load instead of skipping only that row.
            if (!_addItem(element.m_LuckdrawType, element))
            {
                break;
            }
        }

        // Catches a file with no usable data rows, or a load that stopped at its first row.
        if (m_Data.Count == 0)
        {
            string nValue = "error:table[Luckdraw size =0 error!";
            Debug.LogError(nValue);
        }
    }

    /// <summary>
    /// Adds the element under its key unless the key is already present. In that case it logs the
    /// duplicate and returns false, and the text loader reacts by stopping.
    /// </summary>
    bool _addItem(int LuckdrawType, CData_Luckdraw_Element element)
    {
					if (m_Data.ContainsKey(LuckdrawType))
					{
            string er = "error:table[Luckdraw]LuckdrawType["+ LuckdrawType + "] repeat error!";
					    Debug.LogError(er);
					    return false;
					}

					m_Data[LuckdrawType] = element;

        return true;
    }

					/// <summary>
					/// Returns the live dictionary rather than a copy, so any change a caller makes
					/// alters the shared table.
					/// </summary>
					public Dictionary<int, CData_Luckdraw_Element> GetAll()
					{
					    return m_Data;
					}

					/// <summary>
					/// On a miss it returns a new element whose m_bError is still true, whose ints
					/// are 0 and whose arrays are null. Callers should check GetError() before
					/// reading arrays.
					/// </summary>
					public CData_Luckdraw_Element GetValue_ByLuckdrawType(int LuckdrawType)
					{
					    if (m_Data.ContainsKey(LuckdrawType))
					    {
					        return m_Data[LuckdrawType];
					    }

        CData_Luckdraw_Element pEmptyValue = new CData_Luckdraw_Element();

        return pEmptyValue;
    }
    
				    /// <summary>
				    /// Reads elements back to back until the packet position reaches its size, so
				    /// the data carries no record count. The result of _addItem is ignored here, so
				    /// a duplicate is logged and dropped and reading continues, unlike the text
				    /// path.
				    /// </summary>
				    public override void LoadData(byte[] bytes)
				    {
				        Packet sPack = new Packet(bytes);
				        while (sPack.Position < sPack.Size)
				        {
				            CData_Luckdraw_Element element = new CData_Luckdraw_Element();
				            element.SetError(false);
				            element.UnSerialize(sPack);

				            _addItem(element.m_LuckdrawType, element);
				        }
				    }

				    /// <summary>
				    /// Writes every row with nothing between them and no count. This matches the
				    /// binary LoadData, which reads until the packet is exhausted.
				    /// </summary>
				    public override void Serialize(ref Packet sPack)
				    {
				        foreach (KeyValuePair<int, CData_Luckdraw_Element> de in m_Data)
				        {
				            de.Value.Serialize(ref sPack);
				        }
				    }
				}

				/// <summary>
				/// One row of the LuckDrawHero table, keyed by m_HotID. Its int and int-array
				/// columns interleave, and the text columns, UnSerialize and Serialize all follow
				/// this field order.
				/// </summary>
				public class CData_LuckDrawHero_Element
				{
				public int m_HotID;
				public int[] m_HotHero1;
				public int[] m_HotSp1;
				public int m_SoulNum;
				public int[] m_HotPer;
				public int[] m_HotHeroPer;
				public int[] m_HotSoulPer;
				public int m_ProtectNum;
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
				    /// Mirrors Serialize field for field. Mixing up a GetInt with a GetIntAry1 here
				    /// would misread every byte that follows.
				    /// </summary>
				    public void UnSerialize(Packet sPack)
				    {
				        m_HotID = sPack.GetInt();
				        m_HotHero1 = sPack.GetIntAry1();
				        m_HotSp1 = sPack.GetIntAry1();
				        m_SoulNum = sPack.GetInt();
				        m_HotPer = sPack.GetIntAry1();
				        m_HotHeroPer = sPack.GetIntAry1();
				        m_HotSoulPer = sPack.GetIntAry1();
				        m_ProtectNum = sPack.GetInt();
				    }

				    public void Serialize(ref Packet sPack)
				    {
				        sPack.PutInt((int)m_HotID);
				        sPack.PutIntAry1((int[])m_HotHero1);
				        sPack.PutIntAry1((int[])m_HotSp1);
				        sPack.PutInt((int)m_SoulNum);
				        sPack.PutIntAry1((int[])m_HotPer);
				        sPack.PutIntAry1((int[])m_HotHeroPer);
				        sPack.PutIntAry1((int[])m_HotSoulPer);
				        sPack.PutInt((int)m_ProtectNum);
				    }
				}

				/// <summary>
				/// Singleton cache of LuckDrawHero rows keyed by m_HotID, built the same way as the
				/// Luckdraw table.
				/// </summary>
				public class CData_LuckDrawHero : CData_VirBase
				{
				    private Dictionary<int, CData_LuckDrawHero_Element> m_Data = new Dictionary<int, CData_LuckDrawHero_Element>();

				    static CData_LuckDrawHero m_Instance;

				    public static CData_LuckDrawHero GetInstance()
				    {
				        if (m_Instance == null)
				        {
				            m_Instance = new CData_LuckDrawHero();
				        }

				        return m_Instance;
				    }

				    /// <summary>
				    /// The only place this table is cleared. It then requests LuckDrawHero.unity3d
				    /// with this singleton's LoadData as the callback.
				    /// </summary>
				    public void Init()
				    {
				        m_Data.Clear();
				        ConfFact.ReqConf("LuckDrawHero.unity3d", CData_LuckDrawHero.GetInstance().LoadData);
				    }

				    /// <summary>
				    /// Rows from emLine_CfgTab5 onward become elements. Header rows supply column
				    /// names for blank-column skipping and for the error log.
				    /// </summary>
				    public override void LoadData(string szText)
				    {
				        string[][] szFenGe = SystemTextManager.GetTableArray(szText);
				        for (int i = (int)emLine.emLine_CfgTab5; i < szFenGe.Length; i++)
				        {
				            // Rows whose first cell is a lone newline are skipped quietly.
				            if (szFenGe[i][0].Equals("\n"))
				            {
				                continue;
				            }


				            CData_LuckDrawHero_Element element = new CData_LuckDrawHero_Element();
				            element.SetError(false);

				            int j = 0;

				            try
				            {
				                // The same single blank-column skip as the Luckdraw loader applies
				                // before each of the eight fields.
				                string name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                string fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                // Running past the header length drops this row and moves on to
				                // the next one.
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                string cell = szFenGe[i][j];
				// Only the key cell has newlines removed, and an empty or non-numeric key throws
				// FormatException.
				cell = cell.Replace("\n", "");
				element.m_HotID = System.Convert.ToInt32(cell);
				    j++;
				                name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                cell = szFenGe[i][j];
				// The hero list is split on ';' before integer conversion, so a cell like "3;7"
				// yields two entries for StringToIntArr to convert.
				element.m_HotHero1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
				    j++;
				                name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                cell = szFenGe[i][j];
				element.m_HotSp1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
				    j++;
				                name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                cell = szFenGe[i][j];
				// A single integer column sits between array columns, so its cell must not contain
				// ';' or conversion fails.
				element.m_SoulNum = System.Convert.ToInt32(cell);
				    j++;
				                name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                cell = szFenGe[i][j];
				element.m_HotPer = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
				    j++;
				                name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                cell = szFenGe[i][j];
				element.m_HotHeroPer = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
				    j++;
				                name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                cell = szFenGe[i][j];
				element.m_HotSoulPer = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
				    j++;
				                name = szFenGe[(int)emLine.emLine_PropertyName][j];
				                fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				                if (name == "" && fromname == "")
				                {
				                    j++;
				                }
				                if (j > szFenGe[(int)emLine.emLine_PropertyName].Length)
				                {
				                    continue;
				                }
				                cell = szFenGe[i][j];
				// The last field. If j lands beyond the header here, the row is dropped even
				// though the earlier fields parsed.
				element.m_ProtectNum = System.Convert.ToInt32(cell);
				    j++;
				            }
				            catch (System.FormatException e)
				            {
				                // Logs the failing cell with its column header, description and
				                // row index, then breaks, so no later rows load.
				                string sValue = szFenGe[i][j];
				    string name = szFenGe[(int)emLine.emLine_PropertyName][j];
				    string fromname = szFenGe[(int)emLine.emLine_PropertyDesc][j];
				    string nValue = "error:table[LuckDrawHero]row[" + name + "] line[" + i + "] data[" + sValue + "] change["+ fromname + "]error!";

				                Debug.LogError(nValue);
				                nValue = e.Message; 
				                break;
				            }

				            // A repeated m_HotID logs the error and stops the load, leaving only
				            // the rows read so far.
				            if (!_addItem(element.m_HotID, element))
				            {
				                break;
				            }
				        }

				        // Reports an empty table after parsing, whatever the cause.
				        if (m_Data.Count == 0)
				        {
				            string nValue = "error:table[LuckDrawHero size =0 error!";
				            Debug.LogError(nValue);
				        }
				    }

				    /// <summary>
				    /// Keeps the first element for a key and rejects any later one with a log line.
				    /// </summary>
				    bool _addItem(int HotID, CData_LuckDrawHero_Element element)
				    {
				        					if (m_Data.ContainsKey(HotID))
				        					{
				                    string er = "error:table[LuckDrawHero]HotID["+ HotID + "] repeat error!";
				        					    Debug.LogError(er);
				        					    return false;
				        					}

				        					m_Data[HotID] = element;

				                return true;
				    }

				        					/// <summary>
				        					/// Exposes the live dictionary, and changes made
				        					/// through it affect every user of the singleton.
				        					/// </summary>
				        					public Dictionary<int, CData_LuckDrawHero_Element> GetAll()
				        					{
				        					    return m_Data;
				        					}

				        					/// <summary>
				        					/// A missing m_HotID yields a fresh element with
				        					/// m_bError true and null arrays rather than null.
				        					/// </summary>
				        					public CData_LuckDrawHero_Element GetValue_ByHotID(int HotID)
				        					{
				        					    if (m_Data.ContainsKey(HotID))
				        					    {
				        					        return m_Data[HotID];
				        					    }

				                CData_LuckDrawHero_Element pEmptyValue = new CData_LuckDrawHero_Element();

				                return pEmptyValue;
				    }
				    
				        					    /// <summary>
				        					    /// Consumes the packet to its end. Duplicate keys are
				        					    /// logged and skipped without stopping, and the table
				        					    /// is not cleared first.
				        					    /// </summary>
				        					    public override void LoadData(byte[] bytes)
				        					    {
				        					        Packet sPack = new Packet(bytes);
				        					        while (sPack.Position < sPack.Size)
				        					        {
				        					            CData_LuckDrawHero_Element element = new CData_LuckDrawHero_Element();
				        					            element.SetError(false);
				        					            element.UnSerialize(sPack);

				        					            _addItem(element.m_HotID, element);
				        					        }
				        					    }

				        					    /// <summary>
				        					    /// Concatenates every row's binary form with no
				        					    /// count, for the binary LoadData to read back until
				        					    /// the data runs out.
				        					    /// </summary>
				        					    public override void Serialize(ref Packet sPack)
				        					    {
				        					        foreach (KeyValuePair<int, CData_LuckDrawHero_Element> de in m_Data)
				        					        {
				        					            de.Value.Serialize(ref sPack);
				        					        }
				        					    }
				        					}

				        					/// <summary>
				        					/// One monster row. Besides the named stat fields, it
				        					/// keeps a copy of the combat stats in m_EnumAttr,
				        					/// indexed by emAttr.
				        					/// </summary>
				        					public class CData_Monster_Element
				        					{
				        					public int m_ID;
				        					public string m_Name;
				        					public int m_Level;
				        					public int m_MonsterType;
				        					public int m_BeHurtType;
				        					public int m_MonsterQuality;
				        					public int m_MonsterSelected;
				        					public int m_Control;
				        					public int m_Disposable;
				        					/// <summary>
				        					/// Read and written as a float array, unlike every
				        					/// other array field in this file.
				        					/// </summary>
				        					public float[] m_BirthPos;
				        					public int m_ModleID;
				        					public int m_MurgalizedID;
				        					public int m_NormalSkill;
				        					public int[] m_BornSkill;
				        					public int[] m_Skill;
				        					public int m_AttSpeed;
				        					public int m_Hp;
				        					public int m_Att;
				        					public int m_LightDef;
				        					public int m_DarkDef;
				        					public int m_LightThrough;
				        					public int m_DarkThrough;
				        					public int m_HitOdds;
				        					public int m_Dodge;
				        					public int m_Crit;
				        					public int m_CritSub;
				        					public int m_RealDamage;
				        					public int m_Sorb;
				        					public int m_CritMultAdd;
				        					public int m_CritMultSub;
				        					public int m_TreatAdd;
				        					public int m_BeTreatAdd;
				        					public int m_LightDefPer;
				        					public int m_DarkDefPer;
				        					public int m_LightHurtSub;
				        					public int m_DarkHurtSub;
				        					public int m_FloatRes;
				        					public int m_SilenceRes;
				        					public int m_DizzyRes;
				        					public int m_PushRes;
				        					public int m_KickOffRes;
				        					public int m_BitOffRes;
				        					public int m_Block;
				        					public int m_ComboSuss;
				        					public int m_ComboRes;
				        					public int m_TotalHurtSub;
				        					public int[] m_RaceHurtAdd;
				        					public int[] m_RaceHurtSub;
				        					public int[] m_ElementAdd;
				        					public int[] m_ElementSub;
				        					public int m_BodyRetain;
				        					/// <summary>
				        					/// Sized by emAttr_Max, which is 30, so it has slots 0
				        					/// to 29 and exactly one per combat stat.
				        					/// </summary>
				        					public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
        // 枚举值
        public enum emAttr
        {
            /// <summary>
            /// Each value is an index into m_EnumAttr, and UnSerialize fills the slots by these
            /// values. Inserting a name anywhere before emAttr_Max shifts every later index and
            /// grows the array.
            /// </summary>
            EA_Hp = 0,
            EA_Att,
            EA_LightDef,
            EA_DarkDef,
            EA_LightThrough,
            EA_DarkThrough,
            EA_HitOdds,
            EA_Dodge,
            EA_Crit,
            EA_CritSub,
            EA_RealDamage,
            EA_Sorb,
            EA_CritMultAdd,
            EA_CritMultSub,
            EA_TreatAdd,
            EA_BeTreatAdd,
            EA_LightDefPer,
            EA_DarkDefPer,
            EA_LightHurtSub,
            EA_DarkHurtSub,
            EA_FloatRes,
            EA_SilenceRes,
            EA_DizzyRes,
            EA_PushRes,
            EA_KickOffRes,
            EA_BitOffRes,
            EA_Block,
            EA_ComboSuss,
            EA_ComboRes,
            EA_TotalHurtSub,
            /// <summary>
            /// Not a stat but the count of stats: 30, one past EA_TotalHurtSub.
            /// </summary>
            emAttr_Max,
        };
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
        /// Assigns rather than accumulates, so a second call with the same index replaces the
        /// earlier value. An index outside 0 to 29 throws IndexOutOfRangeException.
        /// </summary>
        public void AddEnumAttr(int nType, int nValue)
        {
            m_EnumAttr[nType] = nValue;
        }
        /// <summary>
        /// Looks a stat up by its emAttr index, for example index 8 (EA_Crit) returns the value
        /// read into m_Crit.
        /// </summary>
        public int GetEnumAttr(int nType)
        {
            return m_EnumAttr[nType];
        }

        /// <summary>
        /// Reads fields in the same order Serialize writes them. For each combat stat it also
        /// stores the value into m_EnumAttr, so both views agree right after loading.
        /// </summary>
        public void UnSerialize(Packet sPack)
					    {
					        m_ID = sPack.GetInt();
					        m_Name = sPack.GetString();
            // From here on m_Name holds the string returned by getLanStr, not the raw text read
            // from the packet.
            m_Name = CLanguage.getLanStr(m_Name);

					        m_Level = sPack.GetInt();
					        m_MonsterType = sPack.GetInt();
					        m_BeHurtType = sPack.GetInt();
					        m_MonsterQuality = sPack.GetInt();
					        m_MonsterSelected = sPack.GetInt();
					        m_Control = sPack.GetInt();
					        m_Disposable = sPack.GetInt();
					        m_BirthPos = sPack.GetFloatAry1();
					        m_ModleID = sPack.GetInt();
					        m_MurgalizedID = sPack.GetInt();
					        m_NormalSkill = sPack.GetInt();
					        m_BornSkill = sPack.GetIntAry1();
					        m_Skill = sPack.GetIntAry1();
					        m_AttSpeed = sPack.GetInt();
				m_Hp = sPack.GetInt();
					    // The mirror is filled only here. Later changes to m_Hp or to the array do
					    // not update each other.
					    AddEnumAttr( (int) emAttr.EA_Hp, m_Hp);
				m_Att = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_Att, m_Att);
				m_LightDef = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_LightDef, m_LightDef);
				m_DarkDef = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_DarkDef, m_DarkDef);
				m_LightThrough = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_LightThrough, m_LightThrough);
				m_DarkThrough = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_DarkThrough, m_DarkThrough);
				m_HitOdds = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_HitOdds, m_HitOdds);
				m_Dodge = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_Dodge, m_Dodge);
				m_Crit = sPack.GetInt();
					    // Crit lands in slot 8, after Hp, Att, LightDef, DarkDef, LightThrough,
					    // DarkThrough, HitOdds and Dodge.
					    AddEnumAttr( (int) emAttr.EA_Crit, m_Crit);
				m_CritSub = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_CritSub, m_CritSub);
				m_RealDamage = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_RealDamage, m_RealDamage);
				m_Sorb = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_Sorb, m_Sorb);
				m_CritMultAdd = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_CritMultAdd, m_CritMultAdd);
				m_CritMultSub = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_CritMultSub, m_CritMultSub);
				m_TreatAdd = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_TreatAdd, m_TreatAdd);
				m_BeTreatAdd = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_BeTreatAdd, m_BeTreatAdd);
				m_LightDefPer = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_LightDefPer, m_LightDefPer);
				m_DarkDefPer = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_DarkDefPer, m_DarkDefPer);
				m_LightHurtSub = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_LightHurtSub, m_LightHurtSub);
				m_DarkHurtSub = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_DarkHurtSub, m_DarkHurtSub);
				m_FloatRes = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_FloatRes, m_FloatRes);
				m_SilenceRes = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_SilenceRes, m_SilenceRes);
				m_DizzyRes = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_DizzyRes, m_DizzyRes);
				m_PushRes = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_PushRes, m_PushRes);
				m_KickOffRes = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_KickOffRes, m_KickOffRes);
				m_BitOffRes = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_BitOffRes, m_BitOffRes);
				m_Block = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_Block, m_Block);
				m_ComboSuss = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_ComboSuss, m_ComboSuss);
				m_ComboRes = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_ComboRes, m_ComboRes);
				m_TotalHurtSub = sPack.GetInt();
					    AddEnumAttr( (int) emAttr.EA_TotalHurtSub, m_TotalHurtSub);
					        // These four arrays and m_BodyRetain come after the stat block and are
					        // not mirrored into m_EnumAttr.
					        m_RaceHurtAdd = sPack.GetIntAry1();
					        m_RaceHurtSub = sPack.GetIntAry1();
					        m_ElementAdd = sPack.GetIntAry1();
					        m_ElementSub = sPack.GetIntAry1();
					        m_BodyRetain = sPack.GetInt();
					    }

					    /// <summary>
					    /// Writes the named fields in UnSerialize's order. m_EnumAttr is not
					    /// written because UnSerialize rebuilds it from the stats.
					    /// </summary>
					    public void Serialize(ref Packet sPack)
					    {
					        sPack.PutInt((int)m_ID);
					        // Writes m_Name as it currently stands, which after UnSerialize is the
					        // value returned by getLanStr.
					        sPack.PutStringNoZeroEnd((string)m_Name);
					        sPack.PutInt((int)m_Level);
					        sPack.PutInt((int)m_MonsterType);
					        sPack.PutInt((int)m_BeHurtType);
					        sPack.PutInt((int)m_MonsterQuality);
					        sPack.PutInt((int)m_MonsterSelected);
					        sPack.PutInt((int)m_Control);
					        sPack.PutInt((int)m_Disposable);
					        sPack.PutFloatAry1(m_BirthPos);
					        sPack.PutInt((int)m_ModleID);
					        sPack.PutInt((int)m_MurgalizedID);
					        sPack.PutInt((int)m_NormalSkill);
					        sPack.PutIntAry1(m_BornSkill);
					        sPack.PutIntAry1(m_Skill);
					        sPack.PutInt((int)m_AttSpeed);
					        // Stats are written from the named fields, so a value changed only
					        // through AddEnumAttr does not reach the packet.
					        sPack.PutInt((int)m_Hp);
					        sPack.PutInt((int)m_Att);
					        sPack.PutInt((int)m_LightDef);
					        sPack.PutInt((int)m_DarkDef);
					        sPack.PutInt((int)m_LightThrough);
					        sPack.PutInt((int)m_DarkThrough);
					        sPack.PutInt((int)m_HitOdds);
					        sPack.PutInt((int)m_Dodge);
					        sPack.PutInt((int)m_Crit);
					        sPack.PutInt((int)m_CritSub);
					        sPack.PutInt((int)m_RealDamage);
					        sPack.PutInt((int)m_Sorb);
					        sPack.PutInt((int)m_CritMultAdd);
					        sPack.PutInt((int)m_CritMultSub);
					        sPack.PutInt((int)m_TreatAdd);
					        sPack.PutInt((int)m_BeTreatAdd);
					        sPack.PutInt((int)m_LightDefPer);
					        sPack.PutInt((int)m_DarkDefPer);
					        sPack.PutInt((int)m_LightHurtSub);
					        sPack.PutInt((int)m_DarkHurtSub);
					        sPack.PutInt((int)m_FloatRes);
					        sPack.PutInt((int)m_SilenceRes);
					        sPack.PutInt((int)m_DizzyRes);
					        sPack.PutInt((int)m_PushRes);
					        sPack.PutInt((int)m_KickOffRes);
					        sPack.PutInt((int)m_BitOffRes);
					        sPack.PutInt((int)m_Block);
					        sPack.PutInt((int)m_ComboSuss);
					        sPack.PutInt((int)m_ComboRes);
					        sPack.PutInt((int)m_TotalHurtSub);
					        sPack.PutIntAry1(m_RaceHurtAdd);
					        sPack.PutIntAry1(m_RaceHurtSub);
					        sPack.PutIntAry1(m_ElementAdd);
					        sPack.PutIntAry1(m_ElementSub);
					        // The last field of a record. The next record in the packet begins
					        // immediately after it.
					        sPack.PutInt((int)m_BodyRetain);
					    }
					}
