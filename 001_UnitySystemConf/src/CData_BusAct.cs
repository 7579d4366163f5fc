/*
 * Loads the BusAct table, rows of three ints and four strings keyed by m_WellID, from table text
 * or a packet, and writes it back to a Packet. Init clears the shared dictionary and asks ConfFact
 * for the asset with LoadData as the callback. Both loaders build an element, clear its error
 * flag, fill it and pass it to _addItem, which refuses a repeated m_WellID. m_WellName goes
 * through CLanguage.getLanStr on either path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// m_bError starts true and the loaders set it false, so an element returned by GetValue_ByWellID
/// on a miss reports GetError() true.
/// </summary>
public class CData_BusAct_Element {
    public int m_WellID;
    public int m_WellIndex;
    public string m_WellName;
    public string m_BeginTime;
    public string m_EndTime;
    public string m_ActivityPicture;
    public int m_IsOpen;
    public bool m_bError = true;

    public bool GetError() {
        return this.m_bError;
    }

    public void SetError(bool bError) {
        this.m_bError = bError;
    }

    /// <summary>
    /// Fields are read in the same order Serialize writes them. m_WellName is replaced by its
    /// CLanguage.getLanStr result straight after reading, and Serialize later writes that converted
    /// text.
    /// </summary>
    public void UnSerialize(Packet sPack) {
        this.m_WellID = sPack.GetInt();
        this.m_WellIndex = sPack.GetInt();
        this.m_WellName = sPack.GetString();
        this.m_WellName = CLanguage.getLanStr(this.m_WellName);
        this.m_BeginTime = sPack.GetString();
        this.m_EndTime = sPack.GetString();
        this.m_ActivityPicture = sPack.GetString();
        this.m_IsOpen = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack) {
        sPack.PutInt(this.m_WellID);
        sPack.PutInt(this.m_WellIndex);
        sPack.PutStringNoZeroEnd(this.m_WellName);
        sPack.PutStringNoZeroEnd(this.m_BeginTime);
        sPack.PutStringNoZeroEnd(this.m_EndTime);
        sPack.PutStringNoZeroEnd(this.m_ActivityPicture);
        sPack.PutInt(this.m_IsOpen);
    }
}

/// <summary>
/// Shared through GetInstance. m_Data is emptied only by Init, so a second text load without it
/// stops at the first WellID already present.
/// </summary>
public class CData_BusAct : CData_VirBase {
    private Dictionary<int, CData_BusAct_Element> m_Data = new Dictionary<int, CData_BusAct_Element>();
    private static CData_BusAct m_Instance;

    public static CData_BusAct GetInstance() {
        if (m_Instance == null) {
            m_Instance = new CData_BusAct();
        }
        return m_Instance;
    }

    public void Init() {
        m_Data.Clear();
        ConfFact.ReqConf("BusAct.unity3d", CData_BusAct.GetInstance().LoadData);
    }

    /// <summary>
    /// Rows 1 and 2 are header lines and data starts at row 3; a column whose two header cells are
    /// empty is skipped, one per field. With no IndexOutOfRangeException handler, a row with too
    /// few cells ends the call with that exception.
    /// </summary>
    public override void LoadData(string szText) {
        string[][] tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; i++) {
            if (!tableArray[i][0].Equals("\n")) {
                CData_BusAct_Element cData_BusAct_Element = new CData_BusAct_Element();
                cData_BusAct_Element.SetError(false);
                int column = 0;
                try {
                    string columnName = tableArray[1][column];
                    string typeHint = tableArray[2][column];
                    if (columnName == string.Empty && typeHint == string.Empty) {
                        column++;
                    }
                    if (column > tableArray[1].Length) {
                        continue;
                    }
                    string cell = tableArray[i][column];
                    // Only this first cell has "\n" removed; it is the same cell the row test
                    // above checks.
                    cell = cell.Replace("\n", string.Empty);
                    // Non-numeric or empty text throws FormatException and ends the load; an
                    // out-of-range number throws OverflowException, which is not caught here.
                    cData_BusAct_Element.m_WellID = Convert.ToInt32(cell);
                    column++;
                    columnName = tableArray[1][column];
                    typeHint = tableArray[2][column];
                    if (columnName == string.Empty && typeHint == string.Empty) {
                        column++;
                    }
                    if (column > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][column];
                    cData_BusAct_Element.m_WellIndex = Convert.ToInt32(cell);
                    column++;
                    columnName = tableArray[1][column];
                    typeHint = tableArray[2][column];
                    if (columnName == string.Empty && typeHint == string.Empty) {
                        column++;
                    }
                    if (column > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][column];
                    cData_BusAct_Element.m_WellName = CLanguage.getLanStr(cell);
                    column++;
                    columnName = tableArray[1][column];
                    typeHint = tableArray[2][column];
                    if (columnName == string.Empty && typeHint == string.Empty) {
                        column++;
                    }
                    if (column > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][column];
                    // Begin and end times are kept as the raw cell strings; nothing here parses or
                    // checks them.
                    cData_BusAct_Element.m_BeginTime = cell;
                    column++;
                    columnName = tableArray[1][column];
                    typeHint = tableArray[2][column];
                    if (columnName == string.Empty && typeHint == string.Empty) {
                        column++;
                    }
                    if (column > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][column];
                    cData_BusAct_Element.m_EndTime = cell;
                    column++;
                    columnName = tableArray[1][column];
                    typeHint = tableArray[2][column];
                    if (columnName == string.Empty && typeHint == string.Empty) {
                        column++;
                    }
                    if (column > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][column];
                    cData_BusAct_Element.m_ActivityPicture = cell;
                    column++;
                    columnName = tableArray[1][column];
                    typeHint = tableArray[2][column];
                    if (columnName == string.Empty && typeHint == string.Empty) {
                        column++;
                    }
                    if (column > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][column];
                    // m_IsOpen accepts any int the cell holds; no range is enforced here.
                    cData_BusAct_Element.m_IsOpen = Convert.ToInt32(cell);
                    column++;
                    // A repeated WellID is logged and stops the load at this row, keeping earlier
                    // rows.
                    if (!this._addItem(cData_BusAct_Element.m_WellID, cData_BusAct_Element)) {
                        return;
                    }
                }
                catch (FormatException ex) {
                    // column still names the failing field, so the log carries its headers, the
                    // row index and the raw cell; then the remaining rows are abandoned.
                    string cell = tableArray[i][column];
                    string columnName = tableArray[1][column];
                    string typeHint = tableArray[2][column];
                    string errorMsg = string.Concat(new object[] {
                        "error:table[BusAct]row[",
                        columnName,
                        "] line[",
                        i,
                        "] data[",
                        cell,
                        "] change[",
                        typeHint,
                        "]error!"
                    });
                    UnityEngine.Debug.LogError(errorMsg);
                    errorMsg = ex.Message;
                    return;
                }
                if (this.m_Data.Count == 0) {
                    string message = "error:table[BusAct size =0 error!";
                    UnityEngine.Debug.LogError(message);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The first element for a WellID stays: a second row with WellID 3 is logged as WellID[3]
    /// repeat and refused with false.
    /// </summary>
    private bool _addItem(int WellID, CData_BusAct_Element element) {
        if (this.m_Data.ContainsKey(WellID)) {
            string message = "error:table[BusAct]WellID[" + WellID + "] repeat error!";
            UnityEngine.Debug.LogError(message);
            return false;
        }
        this.m_Data[WellID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so caller changes alter the table.
    /// </summary>
    public Dictionary<int, CData_BusAct_Element> GetAll() {
        return this.m_Data;
    }

    /// <summary>
    /// A miss gives a new element that is not stored, with GetError() still true.
    /// </summary>
    public CData_BusAct_Element GetValue_ByWellID(int WellID) {
        if (this.m_Data.ContainsKey(WellID)) {
            return this.m_Data[WellID];
        }
        CData_BusAct_Element result = new CData_BusAct_Element();
        return result;
    }

    /// <summary>
    /// Reads until Position reaches Size, one element per UnSerialize. The _addItem result is
    /// ignored, so a repeated WellID is logged and skipped and reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes) {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size) {
            CData_BusAct_Element cData_BusAct_Element = new CData_BusAct_Element();
            cData_BusAct_Element.SetError(false);
            cData_BusAct_Element.UnSerialize(packet);
            this._addItem(cData_BusAct_Element.m_WellID, cData_BusAct_Element);
        }
    }

    /// <summary>
    /// Writes elements back to back in dictionary enumeration order, the layout the byte loader
    /// reads.
    /// </summary>
    public override void Serialize(ref Packet sPack) {
        foreach (KeyValuePair<int, CData_BusAct_Element> keyValuePair in this.m_Data) {
            keyValuePair.Value.Serialize(ref sPack);
        }
    }
}
