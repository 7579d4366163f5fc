/*
 * Loads the PVP season table into one shared dictionary keyed by season ID, from either a text
 * table or a binary packet. Init clears the dictionary and passes LoadData to ConfFact.ReqConf as
 * the callback. The text LoadData parses each data row column by column into a
 * CData_PVPAneraSeasonTime_Element, and _addItem refuses a season ID that is already stored. The
 * byte overload reads elements back to back until the packet is used up, and Serialize writes them
 * out in the same field order that UnSerialize reads.
 */
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// One season row. m_bError starts true and only the loaders set it to false, so an element that
/// GetValue_ByPVPSeasonID makes up for an unknown ID still reports GetError() as true.
/// </summary>
public class CData_PVPAneraSeasonTime_Element
{
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    public int m_PVPSeasonID; // 赛季编号
    public string m_PVPSeansonName; // 赛季名称
    public int m_PVPSeanOpenTime; // 赛季开始时间
    public int m_PVPSeanEndTime; // 赛季结束时间

    /// <summary>
    /// Reads the four fields in the fixed order ID, name, open time, end time, and Serialize must
    /// write that same order. The name that is kept is the result of CLanguage.getLanStr, not the
    /// raw packet string.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_PVPSeasonID = sPack.GetInt();
        m_PVPSeansonName = sPack.GetString();
        m_PVPSeansonName = CLanguage.getLanStr(m_PVPSeansonName);
        m_PVPSeanOpenTime = sPack.GetInt();
        m_PVPSeanEndTime = sPack.GetInt();
    }
    /// <summary>
    /// Writes m_PVPSeansonName as it is held, which after either loader is the getLanStr result.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_PVPSeasonID);
        sPack.PutStringNoZeroEnd(m_PVPSeansonName);
        sPack.PutInt(m_PVPSeanOpenTime);
        sPack.PutInt(m_PVPSeanEndTime);
    }




}

public class CData_PVPAneraSeasonTime : CData_VirBase
{
    /// <summary>
    /// Maps season ID to element. It is filled only through _addItem, so each ID appears once.
    /// </summary>
    private Dictionary<int, CData_PVPAneraSeasonTime_Element> m_Data = new Dictionary<int, CData_PVPAneraSeasonTime_Element>();


    private static CData_PVPAneraSeasonTime m_Instance;
    public static CData_PVPAneraSeasonTime GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_PVPAneraSeasonTime();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the singleton, so the data lands in the shared instance's
        // m_Data.
        ConfFact.ReqConf("PVPAneraSeasonTime.unity3d", GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        string[][] table = SystemTextManager.GetTableArray(szText);
        // Rows 0 to 2 are header rows, with rows 1 and 2 read per column below as the header
        // cells, so data starts at index 3.
        for (int i = 3; i < table.Length; ++i)
        {
            // A row whose first cell is exactly "\n" is treated as blank and skipped.
            if (table[i][0].Equals("\n"))
                continue;
            // 新建一个
            CData_PVPAneraSeasonTime_Element element = new CData_PVPAneraSeasonTime_Element();
            element.SetError(false);

            // row is the column index into the current line and moves on once per field. When both
            // header cells of a column are empty, that one column is stepped over. Example: if
            // column 0's two headers are both "", the ID is read from column 1 and the name check
            // starts at column 2.
            int row = 0;
            string first = "";
            string second = "";
            try
            {
				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                string data = table[i][row];
				// Only the ID cell has its newlines stripped before conversion.
				data = data.Replace("\n", "");
                element.m_PVPSeasonID = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_PVPSeansonName = CLanguage.getLanStr(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_PVPSeanOpenTime = System.Convert.ToInt32(data);
                ++row;

				first = table[1][row];
				second = table[2][row];
				if (first == "" && second == "")
				{
					// 数据后面补齐的
					++row;
				}
				if (row > table[1].Length)
				{
					continue;
				}

                data = table[i][row];
                element.m_PVPSeanEndTime = System.Convert.ToInt32(data);
                ++row;

                // A repeated season ID ends the text load, and later rows are left unread.
                if (!_addItem(element.m_PVPSeasonID, element)) break;
            }
            catch (System.FormatException format)
            {
                // Logs the failing column's two header cells, the line index and the cell text,
                // then breaks out. One unparsable cell therefore ends the load, and the rows
                // stored before it remain.
                string data = table[i][row];
                first = table[1][row];
                second = table[2][row];
                string error = "error:table[PVPAneraSeasonTime]" + "row[" + first + "] line[" + i + "] data[" + data + "] change[" + second + "]" + "error!";
                Debug.LogError(error);
                error = format.Message;
                break;
            }
            // This can only fire while m_Data is still empty, so once one row is stored it never
            // triggers again.
            if (m_Data.Count == 0)
            {
                string error = "error:table[PVPAneraSeasonTime size =0 error!";
                Debug.LogError(error);
                break;
            }
        }
    }
    private bool _addItem(int PVPSeasonID, CData_PVPAneraSeasonTime_Element element)
    {
        if (m_Data.ContainsKey(PVPSeasonID))
        {
            string error = "error:table[PVPAneraSeasonTime]" + "PVPSeasonID[" + PVPSeasonID + "] repeat error!";
            Debug.LogError(error);
            return false;
        }
        m_Data[PVPSeasonID] = element;
        return true;
    }
    public Dictionary<int, CData_PVPAneraSeasonTime_Element> GetAll()
    {
        return m_Data;
    }

    public CData_PVPAneraSeasonTime_Element GetValue_ByPVPSeasonID(int PVPSeasonID)
    {
        // An unknown ID yields a fresh element whose m_bError is still true rather than null, so
        // callers test GetError().
        if (m_Data.ContainsKey(PVPSeasonID))
            return m_Data[PVPSeasonID];
        CData_PVPAneraSeasonTime_Element element = new CData_PVPAneraSeasonTime_Element();
        return element;
    }

    /// <summary>
    /// Reads elements back to back until Position reaches Size. Unlike the text path, a repeated ID
    /// does not stop the loop: _addItem logs it and the later element is dropped.
    /// </summary>
    override public void LoadData(byte[] bytes)
    {
        Packet data = new Packet(bytes);
        while (data.Position < data.Size)
        {
            CData_PVPAneraSeasonTime_Element element = new CData_PVPAneraSeasonTime_Element();
            element.SetError(false);
            element.UnSerialize(data);
            _addItem(element.m_PVPSeasonID, element);
        }
    }
    /// <summary>
    /// Writes elements in Dictionary enumeration order with no count or separator. The byte
    /// LoadData can read them back because it stops at the end of the packet.
    /// </summary>
    override public void Serialize(ref Packet sPack)
    {
        foreach (var item in m_Data)
        {
            item.Value.Serialize(ref sPack);
        }
    }
}
