/*
 * Loads the Box table, where each row holds an int ID and two int-array columns, into a dictionary
 * keyed by ID, from table text or a packet, and writes it back to a Packet. Init clears the shared
 * dictionary and requests the asset with LoadData as the callback. Both loaders pass each element
 * to _addItem, which refuses a repeated ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// m_bError starts true and the loaders set it false, so GetError() is true for the fallback
/// element GetValue_ByID returns on a miss.
/// </summary>
public class CData_Box_Element {
    public int m_ID;
    public int[] m_ShowItem;
    public int[] m_LucyItem;
    public bool m_bError = true;

    public bool GetError() {
        return this.m_bError;
    }

    public void SetError(bool bError) {
        this.m_bError = bError;
    }

    /// <summary>
    /// The read order, ID then m_ShowItem then m_LucyItem, has to match the write order in
    /// Serialize.
    /// </summary>
    public void UnSerialize(Packet sPack) {
        this.m_ID = sPack.GetInt();
        this.m_ShowItem = sPack.GetIntAry1();
        this.m_LucyItem = sPack.GetIntAry1();
    }

    public void Serialize(ref Packet sPack) {
        sPack.PutInt(this.m_ID);
        sPack.PutIntAry1(this.m_ShowItem);
        sPack.PutIntAry1(this.m_LucyItem);
    }
}

public class CData_Box : CData_VirBase {
    private Dictionary<int, CData_Box_Element> m_Data = new Dictionary<int, CData_Box_Element>();
    private static CData_Box m_Instance;

    public static CData_Box GetInstance() {
        if (m_Instance == null) {
            m_Instance = new CData_Box();
        }
        return m_Instance;
    }

    public void Init() {
        m_Data.Clear();
        ConfFact.ReqConf("Box.unity3d", CData_Box.GetInstance().LoadData);
    }

    /// <summary>
    /// Headers are in rows 1 and 2 and data starts at row 3, with one empty-header spacer column
    /// skipped per field. There is no IndexOutOfRangeException handler, so a row with too few cells
    /// makes the call throw instead of dropping that row.
    /// </summary>
    public override void LoadData(string szText) {
        string[][] tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; i++) {
            if (!tableArray[i][0].Equals("\n")) {
                CData_Box_Element cData_Box_Element = new CData_Box_Element();
                cData_Box_Element.SetError(false);
                int col = 0;
                try {
                    string header1 = tableArray[1][col];
                    string header2 = tableArray[2][col];
                    if (header1 == string.Empty && header2 == string.Empty) {
                        col++;
                    }
                    if (col > tableArray[1].Length) {
                        continue;
                    }
                    string cell = tableArray[i][col];
                    // Only the ID cell is cleared of newlines; the two array cells are passed on
                    // as they are.
                    cell = cell.Replace("\n", string.Empty);
                    cData_Box_Element.m_ID = Convert.ToInt32(cell);
                    col++;
                    header1 = tableArray[1][col];
                    header2 = tableArray[2][col];
                    if (header1 == string.Empty && header2 == string.Empty) {
                        col++;
                    }
                    if (col > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][col];
                    // The cell is split with ';' as the separator by OnGetStringArray and turned
                    // into ints by StringToIntArr, so one cell can list several items.
                    cData_Box_Element.m_ShowItem = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
                    col++;
                    header1 = tableArray[1][col];
                    header2 = tableArray[2][col];
                    if (header1 == string.Empty && header2 == string.Empty) {
                        col++;
                    }
                    if (col > tableArray[1].Length) {
                        continue;
                    }
                    cell = tableArray[i][col];
                    cData_Box_Element.m_LucyItem = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
                    col++;
                    // A repeated ID is logged and ends the load here, keeping the rows read before
                    // it.
                    if (!this._addItem(cData_Box_Element.m_ID, cData_Box_Element)) {
                        return;
                    }
                }
                catch (FormatException ex) {
                    // col is still at the failing column, so the log shows its headers, the row
                    // index and the raw cell before the load is abandoned.
                    string cell = tableArray[i][col];
                    string header1 = tableArray[1][col];
                    string header2 = tableArray[2][col];
                    string errorText = string.Concat(new object[] {
                        "error:table[Box]row[",
                        header1,
                        "] line[",
                        i,
                        "] data[",
                        cell,
                        "] change[",
                        header2,
                        "]error!"
                    });
                    UnityEngine.Debug.LogError(errorText);
                    errorText = ex.Message;
                    return;
                }
                if (this.m_Data.Count == 0) {
                    string message = "error:table[Box size =0 error!";
                    UnityEngine.Debug.LogError(message);
                    return;
                }
            }
        }
    }

    private bool _addItem(int ID, CData_Box_Element element) {
        if (this.m_Data.ContainsKey(ID)) {
            string message = "error:table[Box]ID[" + ID + "] repeat error!";
            UnityEngine.Debug.LogError(message);
            return false;
        }
        this.m_Data[ID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, CData_Box_Element> GetAll() {
        return this.m_Data;
    }

    /// <summary>
    /// A miss returns a new unstored element whose GetError() is true.
    /// </summary>
    public CData_Box_Element GetValue_ByID(int ID) {
        if (this.m_Data.ContainsKey(ID)) {
            return this.m_Data[ID];
        }
        CData_Box_Element result = new CData_Box_Element();
        return result;
    }

    /// <summary>
    /// Reads until Position reaches Size; a repeated ID is logged and skipped rather than ending
    /// the read, since the _addItem result is ignored.
    /// </summary>
    public override void LoadData(byte[] bytes) {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size) {
            CData_Box_Element cData_Box_Element = new CData_Box_Element();
            cData_Box_Element.SetError(false);
            cData_Box_Element.UnSerialize(packet);
            this._addItem(cData_Box_Element.m_ID, cData_Box_Element);
        }
    }

    /// <summary>
    /// Writes elements back to back in dictionary enumeration order, as the byte loader expects.
    /// </summary>
    public override void Serialize(ref Packet sPack) {
        foreach (KeyValuePair<int, CData_Box_Element> keyValuePair in this.m_Data) {
            keyValuePair.Value.Serialize(ref sPack);
        }
    }
}
