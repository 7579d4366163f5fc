/*
 * Loads rows of eight integer fields, two picture names and four int arrays into a dictionary
 * keyed by m_EctypeID, which a lazily created singleton holds. Init clears the dictionary and
 * requests the asset from ConfFact, with LoadData as the callback. Text loading uses header rows 1
 * and 2 to skip blank columns and fills each element field by field from row 3 on. Binary loading
 * reads elements through UnSerialize, the mirror of Serialize. A failed parse or a repeated ID
 * stops the text load, and a lookup that misses hands back an element whose error flag is still
 * set.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the table; UnSerialize and Serialize both walk these fields in the order they are
/// declared.
/// </summary>
public class CData_EctypeStoryCfg_Element
{
    public int m_EctypeID;
    public int m_EctypeGID;
    public int m_ChapterID;
    public int m_EctypeAbility;
    public int m_AchieveEctype;
    public int m_OpenNextEctype;
    public int m_ProEctype;
    public int m_EctypeLine;
    public string m_EctypePic;
    public string m_EctypePic2;
    public int[] m_TalkTrigger;
    public int[] m_TalkDelayTime;
    public int[] m_TalkTrigger1;
    public int[] m_TalkDelayTime1;

    /// <summary>
    /// Starts true, so an element from the plain constructor reports an error. Both loaders call
    /// SetError(false) on each element they build, which lets a caller use GetError to tell
    /// GetValue_ByEctypeID's fallback element from a loaded one.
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
    /// Reads fields in exactly the order Serialize writes them: eight ints, two strings, then four
    /// int arrays. Changing either method alone shifts every later field.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_EctypeID = sPack.GetInt();
        m_EctypeGID = sPack.GetInt();
        m_ChapterID = sPack.GetInt();
        m_EctypeAbility = sPack.GetInt();
        m_AchieveEctype = sPack.GetInt();
        m_OpenNextEctype = sPack.GetInt();
        m_ProEctype = sPack.GetInt();
        m_EctypeLine = sPack.GetInt();
        m_EctypePic = sPack.GetString();
        m_EctypePic2 = sPack.GetString();
        m_TalkTrigger = sPack.GetIntAry1();
        m_TalkDelayTime = sPack.GetIntAry1();
        m_TalkTrigger1 = sPack.GetIntAry1();
        m_TalkDelayTime1 = sPack.GetIntAry1();
    }

    /// <summary>
    /// Strings go out through PutStringNoZeroEnd and come back through GetString; keep this pairing
    /// with UnSerialize when adding fields.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_EctypeID);
        sPack.PutInt(m_EctypeGID);
        sPack.PutInt(m_ChapterID);
        sPack.PutInt(m_EctypeAbility);
        sPack.PutInt(m_AchieveEctype);
        sPack.PutInt(m_OpenNextEctype);
        sPack.PutInt(m_ProEctype);
        sPack.PutInt(m_EctypeLine);
        sPack.PutStringNoZeroEnd(m_EctypePic);
        sPack.PutStringNoZeroEnd(m_EctypePic2);
        sPack.PutIntAry1(m_TalkTrigger);
        sPack.PutIntAry1(m_TalkDelayTime);
        sPack.PutIntAry1(m_TalkTrigger1);
        sPack.PutIntAry1(m_TalkDelayTime1);
    }
}

public class CData_EctypeStoryCfg : CData_VirBase
{
    private static CData_EctypeStoryCfg m_Instance = null;
    /// <summary>
    /// Created on the first call and reused afterwards.
    /// </summary>
    public static CData_EctypeStoryCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeStoryCfg();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        // The callback targets the singleton's LoadData, so data goes to the singleton even when
        // Init runs on another instance; the overload bound follows ReqConf's delegate type.
        ConfFact.ReqConf("EctypeStoryCfg.unity3d", CData_EctypeStoryCfg.GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        // Row 0 is never read; rows 1 and 2 act as headers for blank-column detection and for the
        // error message, and data starts at row 3.
        for (int row = 3; row < tables.Length; row++)
        {
            if (tables[row][0].Equals("\n"))//文件末尾都会多出个回车
            {
                continue;
            }

            CData_EctypeStoryCfg_Element arg = new CData_EctypeStoryCfg_Element();
            arg.SetError(false);
            int column = 0;
            string string0;
            string string1;

            try
            {
                string0 = tables[1][column];
                string1 = tables[2][column];
                // When both header cells of this column are empty, the column is skipped once:
                // with blank headers at column 0, m_EctypeID is read from column 1. Two blank
                // columns in a row are not both skipped.
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				// The row is dropped, without reaching _addItem, only when the index is greater
				// than the header length.
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // Only the key cell loses its '\n' characters; an empty or non-numeric ID makes
                // Convert.ToInt32 throw FormatException and ends the load.
                string0 = string0.Replace("\n", "");
                arg.m_EctypeID = System.Convert.ToInt32(	string0);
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
                arg.m_EctypeGID = System.Convert.ToInt32(	string0);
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
                arg.m_AchieveEctype = System.Convert.ToInt32(	string0);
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
                arg.m_OpenNextEctype = System.Convert.ToInt32(	string0);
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
                arg.m_ProEctype = System.Convert.ToInt32(	string0);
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
                arg.m_EctypeLine = System.Convert.ToInt32(	string0);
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
                // Convert.ToString on a string returns that same string, so picture names are kept
                // verbatim, including an empty cell.
                arg.m_EctypePic = System.Convert.ToString(	string0);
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
                arg.m_EctypePic2 = System.Convert.ToString(	string0);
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
                // The cell is split on ';' and converted by StringToIntArr; the three arrays that
                // follow get the same treatment.
                arg.m_TalkTrigger = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string0, ';'));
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
                arg.m_TalkDelayTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string0, ';'));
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
                arg.m_TalkTrigger1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string0, ';'));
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
                arg.m_TalkDelayTime1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string0, ';'));
                column++;

            }
            catch (System.FormatException e)
            {
                // The format puts the row-1 header in the row slot and the row index in the line
                // slot. Returning stops the load: rows added earlier remain, later rows are never
                // read, and the empty-table check below is skipped. Only FormatException is
                // caught.
                string file = "EctypeStoryCfg";
                string szMessage = string.Format("error:table[" + file + "]row[{0}] line[{1}] data[{2}] change[{3}]error!"
                    , tables[1][column], row, tables[row][column], tables[2][column]);
                Debug.LogError(szMessage);

                szMessage = e.Message;

                return;
            }
            // A repeated m_EctypeID also stops the load, and the first row with that ID stays.
            if (!_addItem(arg.m_EctypeID, arg))
            {
                return;
            }
        }
        // Logged, not thrown; lookups then fall back to default elements.
        if (m_Data.Count == 0)
        {
            string szMessage = string.Format("error:table[EctypeStoryCfg size =0 error!");
            Debug.LogError(szMessage);
        }
    }
    private Dictionary<int, CData_EctypeStoryCfg_Element> m_Data = new Dictionary<int, CData_EctypeStoryCfg_Element>();
    /// <summary>
    /// Refuses an existing key: it logs the key and returns false without replacing the stored
    /// element.
    /// </summary>
    private bool _addItem(int EctypeID, CData_EctypeStoryCfg_Element element)
    {
        if (m_Data.ContainsKey(EctypeID))
        {
            string szMessage = string.Format("error:table[EctypeStoryCfg]EctypeID[" + EctypeID + "] repeat error!");
            Debug.LogError(szMessage);
            return false;
        }
        m_Data[EctypeID] = element;
        return true;
    }
    /// <summary>
    /// Returns the live dictionary, not a copy, so callers' edits change the table.
    /// </summary>
    public Dictionary<int, CData_EctypeStoryCfg_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// On a miss it builds a new element with m_bError still true and every field at its default,
    /// so check GetError before using the result.
    /// </summary>
    public CData_EctypeStoryCfg_Element GetValue_ByEctypeID(int EctypeID)
    {
        if (m_Data.ContainsKey(EctypeID))
        {
            return m_Data[EctypeID];
        }
        CData_EctypeStoryCfg_Element NILData = new CData_EctypeStoryCfg_Element();
        return NILData;

    }
    /// <summary>
    /// Builds elements one after another until Position reaches Size. The _addItem result is
    /// ignored, so unlike the text path a repeated ID is logged and skipped while reading
    /// continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet pPacket = new Packet(bytes);
        while (pPacket.Position < pPacket.Size)
        {
            CData_EctypeStoryCfg_Element arg = new CData_EctypeStoryCfg_Element();
            arg.SetError(false);
            arg.UnSerialize(pPacket);
            _addItem(arg.m_EctypeID, arg);
        }
    }

    /// <summary>
    /// Writes each element in dictionary enumeration order and adds no count, so the reader stops
    /// only on the buffer size.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_EctypeStoryCfg_Element> kvp in m_Data)
        {
            kvp.Value.Serialize(ref sPack);
        }
    }

}
