/*
 * Loads entries of five ints, three localized names, plain strings, two float arrays, a single
 * float and two string lists into a dictionary keyed by m_ID, which a lazily created singleton
 * holds. Init clears the dictionary and requests the asset from ConfFact, with LoadData as the
 * callback. The text loader walks rows from 3 on and uses header rows 1 and 2 to step over blank
 * columns. It passes three name cells through CLanguage.getLanStr and halts on a FormatException
 * or a repeated ID. The byte loader reads elements through UnSerialize, which also applies
 * getLanStr, in the order Serialize writes them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One table entry; UnSerialize and Serialize walk these fields in declaration order.
/// </summary>
public class CData_EctypeWorldCfg_Element
{
    public int m_ID;
    public int m_EctypeAbility;
    public int m_ChapterID;
    public int m_index;
    public int m_EctypeNum;
    public string m_EctypeFlagName;
    public string m_EctypeGName;
    public string m_EctypeActOpenShow;
    public float[] m_EctypePos;
    public string m_EctypeModel;
    public string m_ActLine;
    public float[] m_MonsterPos;
    public string m_UnitName;
    public float m_MonsterFace;
    public string[] m_UnpassState;
    public string[] m_PassState;

    /// <summary>
    /// True until a loader calls SetError(false), so a default-constructed fallback from
    /// GetValue_ByID reports an error through GetError.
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
    /// Field order must match Serialize exactly: five ints, three names, a float array, two
    /// strings, another float array, a string, a float and two string arrays.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_EctypeAbility = sPack.GetInt();
        m_ChapterID = sPack.GetInt();
        m_index = sPack.GetInt();
        m_EctypeNum = sPack.GetInt();
        m_EctypeFlagName = sPack.GetString();
        // The three name fields go through CLanguage.getLanStr right after reading, just as the
        // text loader treats the same cells.
        m_EctypeFlagName = CLanguage.getLanStr(m_EctypeFlagName);
        m_EctypeGName = sPack.GetString();
        m_EctypeGName = CLanguage.getLanStr(m_EctypeGName);
        m_EctypeActOpenShow = sPack.GetString();
        m_EctypeActOpenShow = CLanguage.getLanStr(m_EctypeActOpenShow);
        m_EctypePos = sPack.GetFloatAry1();
        m_EctypeModel = sPack.GetString();
        m_ActLine = sPack.GetString();
        m_MonsterPos = sPack.GetFloatAry1();
        m_UnitName = sPack.GetString();
        m_MonsterFace = sPack.GetFloat();
        m_UnpassState = sPack.GetStringAry1();
        m_PassState = sPack.GetStringAry1();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_EctypeAbility);
        sPack.PutInt(m_ChapterID);
        sPack.PutInt(m_index);
        sPack.PutInt(m_EctypeNum);
        // Names are written as held in memory, that is, after getLanStr was applied on load;
        // UnSerialize applies getLanStr again to what it reads.
        sPack.PutStringNoZeroEnd(m_EctypeFlagName);
        sPack.PutStringNoZeroEnd(m_EctypeGName);
        sPack.PutStringNoZeroEnd(m_EctypeActOpenShow);
        sPack.PutFloatAry1(m_EctypePos);
        sPack.PutStringNoZeroEnd(m_EctypeModel);
        sPack.PutStringNoZeroEnd(m_ActLine);
        sPack.PutFloatAry1(m_MonsterPos);
        sPack.PutStringNoZeroEnd(m_UnitName);
        sPack.PutFloat(m_MonsterFace);
        sPack.PutStringAry1(m_UnpassState);
        sPack.PutStringAry1(m_PassState);
    }
}

public class CData_EctypeWorldCfg : CData_VirBase
{
    private static CData_EctypeWorldCfg m_Instance = null;
    /// <summary>
    /// Built on the first call and returned on every later one.
    /// </summary>
    public static CData_EctypeWorldCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeWorldCfg();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        // The callback is the singleton's LoadData, so rows reach the singleton even if Init runs
        // on another instance; the overload bound depends on ReqConf's delegate type.
        ConfFact.ReqConf("EctypeWorldCfg.unity3d", CData_EctypeWorldCfg.GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        // Row 0 is never read; rows 1 and 2 are headers used for blank-column checks and error
        // text, and data rows start at 3.
        for (int row = 3; row < tables.Length; row++)
        {
            if (tables[row][0].Equals("\n"))//文件末尾都会多出个回车
            {
                continue;
            }

            CData_EctypeWorldCfg_Element arg = new CData_EctypeWorldCfg_Element();
            arg.SetError(false);
            int column = 0;
            string string0;
            string string1;

            try
            {
                string0 = tables[1][column];
                string1 = tables[2][column];
                // A column empty in both header rows is passed over once. For example, after
                // m_EctypeNum is read from column 4, blank headers at column 5 move
                // m_EctypeFlagName to column 6. A second blank column right after it is read as
                // data.
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				// The row is dropped before _addItem only when the index exceeds the header
				// length.
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // Only the ID cell is stripped of '\n'; an empty or non-numeric ID throws
                // FormatException from Convert.ToInt32 and ends the load.
                string0 = string0.Replace("\n", "");
                arg.m_ID = System.Convert.ToInt32(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_EctypeAbility = System.Convert.ToInt32(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_ChapterID = System.Convert.ToInt32(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_index = System.Convert.ToInt32(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_EctypeNum = System.Convert.ToInt32(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // The raw cell is passed to CLanguage.getLanStr and its result is stored, as for
                // the next two name fields.
                arg.m_EctypeFlagName = CLanguage.getLanStr(string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_EctypeGName = CLanguage.getLanStr(string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_EctypeActOpenShow = CLanguage.getLanStr(string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // The cell is split on ';' and handed to StringToFloatArr; m_MonsterPos below is
                // built the same way.
                arg.m_EctypePos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(string0, ';'));
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // Convert.ToString on a string hands back the same string, so model, line and
                // unit-name cells are stored verbatim.
                arg.m_EctypeModel = System.Convert.ToString(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_ActLine = System.Convert.ToString(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_MonsterPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(string0, ';'));
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_UnitName = System.Convert.ToString(	string0);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // float.Parse uses the invariant culture ('.' as the decimal separator), and a
                // malformed value throws a FormatException that ends the load.
                arg.m_MonsterFace = float.Parse(string0, System.Globalization.CultureInfo.InvariantCulture);
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // Both state lists stay as the string pieces from the ';' split, with no further
                // conversion.
                arg.m_UnpassState = SystemTextManager.OnGetStringArray(string0, ';');
                column++;
                string0 = tables[1][column];
                string1 = tables[2][column];
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                arg.m_PassState = SystemTextManager.OnGetStringArray(string0, ';');
                column++;

            }
            catch (System.FormatException e)
            {
                // The format fills the row slot with the row-1 header and the line slot with the
                // row index. Returning stops the load: entries added before stay, and later rows
                // are skipped, as is the empty-table check. Exceptions other than FormatException
                // are not caught here.
                string file = "EctypeWorldCfg";
                string szMessage = string.Format("error:table[" + file + "]row[{0}] line[{1}] data[{2}] change[{3}]error!"
                    , tables[1][column], row, tables[row][column], tables[2][column]);
                Debug.LogError(szMessage);

                szMessage = e.Message;

                return;
            }
            // A repeated m_ID ends the load as well; the entry stored first is kept.
            if (!_addItem(arg.m_ID, arg))
            {
                return;
            }
        }
        // Logged rather than thrown, so callers continue with an empty table.
        if (m_Data.Count == 0)
        {
            string szMessage = string.Format("error:table[EctypeWorldCfg size =0 error!");
            Debug.LogError(szMessage);
        }
    }
    private Dictionary<int, CData_EctypeWorldCfg_Element> m_Data = new Dictionary<int, CData_EctypeWorldCfg_Element>();
    /// <summary>
    /// Logs and refuses an ID already present, returning false and leaving the stored entry
    /// unchanged.
    /// </summary>
    private bool _addItem(int ID, CData_EctypeWorldCfg_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string szMessage = string.Format("error:table[EctypeWorldCfg]ID[" + ID + "] repeat error!");
            Debug.LogError(szMessage);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }
    /// <summary>
    /// Returns the live dictionary, so callers' edits change the shared table.
    /// </summary>
    public Dictionary<int, CData_EctypeWorldCfg_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss returns a new element with m_bError true, null strings and arrays, and zero numbers,
    /// built afresh on each call.
    /// </summary>
    public CData_EctypeWorldCfg_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        CData_EctypeWorldCfg_Element NILData = new CData_EctypeWorldCfg_Element();
        return NILData;

    }
    /// <summary>
    /// Builds elements until Position reaches Size. Unlike the text loader it ignores _addItem's
    /// result, so a repeated ID is logged and reading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet pPacket = new Packet(bytes);
        while (pPacket.Position < pPacket.Size)
        {
            CData_EctypeWorldCfg_Element arg = new CData_EctypeWorldCfg_Element();
            arg.SetError(false);
            arg.UnSerialize(pPacket);
            _addItem(arg.m_ID, arg);
        }
    }

    /// <summary>
    /// Writes each entry in dictionary enumeration order with no leading count; the byte loader
    /// finds the end from the buffer size alone.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_EctypeWorldCfg_Element> kvp in m_Data)
        {
            kvp.Value.Serialize(ref sPack);
        }
    }

}
