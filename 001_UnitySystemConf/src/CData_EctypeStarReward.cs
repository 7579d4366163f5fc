/*
 * Loads a table of rows with map, difficulty, star-count, coin, diamond and item-array fields into
 * a dictionary keyed by an integer ID, which a lazily created singleton holds. Init clears the
 * dictionary and asks ConfFact for the asset, with LoadData as the callback. The text loader
 * starts at row 3 and reads a fixed sequence of fields per row. It uses header rows 1 and 2 to
 * step over blank columns, and it stops at the first FormatException or repeated ID. The byte
 * loader reads elements back in the order Serialize writes them, and a lookup that misses returns
 * a default element.
 */
using System.Collections.Generic;
using UnityEngine;

public class CData_EctypeStarReward : CData_VirBase
{
    private static CData_EctypeStarReward m_Instance = null;
    public static CData_EctypeStarReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeStarReward();
        }
        return m_Instance;
    }
    /// <summary>
    /// The callback is bound to the singleton, so rows land there whichever instance Init runs on;
    /// which LoadData overload is bound depends on the delegate type ReqConf takes.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("EctypeStarReward.unity3d", CData_EctypeStarReward.GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        // Row 0 is never read; rows 1 and 2 serve only as headers for blank-column checks and
        // error text, and data begins at row 3.
        for (int row = 3; row < tables.Length; row++)
        {
            if (tables[row][0].Equals("\n"))//文件末尾都会多出个回车
            {
                continue;
            }

            CData_EctypeStarReward_Element arg = new CData_EctypeStarReward_Element();
            arg.SetError(false);
            int column = 0;
            string string0;
            string string1;

            try
            {
                string0 = tables[1][column];
                string1 = tables[2][column];
                // A column blank in both header rows is stepped over once: with blank headers at
                // column 1, the ID comes from column 0 and MapID from column 2.
                if (string0 == "" && string1 == "")
				{
					column++;
				}
				// The row is dropped without being added only when the index is greater than the
				// header length.
				if (column > tables[1].Length)
                {
                    continue;
                }

                string0 = tables[row][column];
                // Only the key cell has '\n' stripped. An empty or non-numeric cell makes
                // Convert.ToInt32 throw FormatException, which ends the whole load in the catch
                // below.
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
                arg.m_MapID = System.Convert.ToInt32(	string0);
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
                arg.m_MapDifficulty = System.Convert.ToInt32(	string0);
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
                arg.m_Index = System.Convert.ToInt32(	string0);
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

                // This repeats the blank check without reading a field, so up to two blank columns
                // can be passed before m_StarNum; a non-blank column is not consumed.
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
                arg.m_StarNum = System.Convert.ToInt32(	string0);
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
                arg.m_CoinReward = System.Convert.ToInt32(	string0);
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
                arg.m_DiamondReward = System.Convert.ToInt32(	string0);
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
                // The cell is split on ';' and the pieces are turned into an int array by
                // StringToIntArr.
                arg.m_ItemReward1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string0, ';'));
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
                arg.m_ItemReward2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string0, ';'));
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
                arg.m_RandomAward = System.Convert.ToInt32(	string0);
                column++;

            }
            catch (System.FormatException e)
            {
                // The message puts the row-1 header in the row slot and the row index in the line
                // slot. Returning ends the load: earlier rows stay in m_Data, later ones are never
                // read, and the empty-table check is skipped. Other exception types are not caught
                // here.
                string file = "EctypeStarReward";
                string szMessage = string.Format("error:table[" + file + "]row[{0}] line[{1}] data[{2}] change[{3}]error!"
                    , tables[1][column], row, tables[row][column], tables[2][column]);
                Debug.LogError(szMessage);

                szMessage = e.Message;

                return;
            }
            // A repeated ID ends the load too, and the first row with that ID is kept.
            if (!_addItem(arg.m_ID, arg))
            {
                return;
            }
        }
        if (m_Data.Count == 0)
        {
            string szMessage = string.Format("error:table[EctypeStarReward size =0 error!");
            Debug.LogError(szMessage);
        }
    }
    private Dictionary<int, CData_EctypeStarReward_Element> m_Data = new Dictionary<int, CData_EctypeStarReward_Element>();
    private bool _addItem(int ID, CData_EctypeStarReward_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string szMessage = string.Format("error:table[EctypeStarReward]ID[" + ID + "] repeat error!");
            Debug.LogError(szMessage);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }
    /// <summary>
    /// Hands out the live dictionary, so a caller's edits change the loaded table.
    /// </summary>
    public Dictionary<int, CData_EctypeStarReward_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss yields a new default element, not null, freshly built on each call.
    /// </summary>
    public CData_EctypeStarReward_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        CData_EctypeStarReward_Element NILData = new CData_EctypeStarReward_Element();
        return NILData;

    }
    /// <summary>
    /// Builds one element per pass until Position reaches Size, so the element's read order must
    /// match its Serialize order. The _addItem result is ignored here, so a duplicate is logged and
    /// skipped while reading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet pPacket = new Packet(bytes);
        while (pPacket.Position < pPacket.Size)
        {
            CData_EctypeStarReward_Element arg = new CData_EctypeStarReward_Element();
            arg.SetError(false);
            arg.UnSerialize(pPacket);
            _addItem(arg.m_ID, arg);
        }
    }

    /// <summary>
    /// Writes elements in dictionary enumeration order with no count of its own; LoadData(byte[])
    /// relies on the buffer size to find the end.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_EctypeStarReward_Element> kvp in m_Data)
        {
            kvp.Value.Serialize(ref sPack);
        }
    }

}
