/*
 * Loads the BossBornCamera table, rows of ints, floats and strings keyed by m_BornCameraID, from
 * either table text or a packet, and writes it back to a Packet. CData_BossBornCamera_Element
 * holds one row and reads or writes itself field by field. CData_BossBornCamera keeps the shared
 * dictionary, which Init clears before asking ConfFact for the asset with LoadData as the
 * callback. Both loaders clear an element's error flag, fill it and pass it to _addItem, which
 * refuses an ID already present. Lookups return stored elements or, on a miss, a fresh one whose
 * error flag is still set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One table row. m_bError starts true and both loaders clear it with SetError(false), so the fresh
/// element GetValue_ByBornCameraID returns on a miss still reports GetError() true.
/// </summary>
public class CData_BossBornCamera_Element {
    public int m_BornCameraID;
    public int m_BornCameraDelay;
    public int m_BornCameraType;
    public float m_BornCameraPosX;
    public float m_BossBornPosX;
    public float m_BossBornPosZ;
    public float m_BosssFacing;
    public string m_BornCameraAni;
    public int m_BornCameraKeepTime;
    public string m_BornEffect;
    public string m_tip1;
    public bool m_bError = true;

    public bool GetError() {
        return this.m_bError;
    }

    public void SetError(bool bError) {
        this.m_bError = bError;
    }

    /// <summary>
    /// Fields are read in exactly the order Serialize writes them; changing one side without the
    /// other misaligns every field after the change.
    /// </summary>
    public void UnSerialize(Packet sPack) {
        this.m_BornCameraID = sPack.GetInt();
        this.m_BornCameraDelay = sPack.GetInt();
        this.m_BornCameraType = sPack.GetInt();
        this.m_BornCameraPosX = sPack.GetFloat();
        this.m_BossBornPosX = sPack.GetFloat();
        this.m_BossBornPosZ = sPack.GetFloat();
        this.m_BosssFacing = sPack.GetFloat();
        this.m_BornCameraAni = sPack.GetString();
        this.m_BornCameraKeepTime = sPack.GetInt();
        this.m_BornEffect = sPack.GetString();
        this.m_tip1 = sPack.GetString();
        // The text read from the packet is replaced by its CLanguage.getLanStr result, and
        // Serialize writes this converted value, not the one originally read.
        this.m_tip1 = CLanguage.getLanStr(this.m_tip1);
    }

    public void Serialize(ref Packet sPack) {
        sPack.PutInt(this.m_BornCameraID);
        sPack.PutInt(this.m_BornCameraDelay);
        sPack.PutInt(this.m_BornCameraType);
        sPack.PutFloat(this.m_BornCameraPosX);
        sPack.PutFloat(this.m_BossBornPosX);
        sPack.PutFloat(this.m_BossBornPosZ);
        sPack.PutFloat(this.m_BosssFacing);
        sPack.PutStringNoZeroEnd(this.m_BornCameraAni);
        sPack.PutInt(this.m_BornCameraKeepTime);
        sPack.PutStringNoZeroEnd(this.m_BornEffect);
        sPack.PutStringNoZeroEnd(this.m_tip1);
    }
}

/// <summary>
/// Shared through GetInstance. m_Data is emptied only by Init, so loading again without Init meets
/// the earlier IDs, and the text loader stops at the first one.
/// </summary>
public class CData_BossBornCamera : CData_VirBase {
    private Dictionary<int, CData_BossBornCamera_Element> m_Data = new Dictionary<int, CData_BossBornCamera_Element>();
    private static CData_BossBornCamera m_Instance;

    public static CData_BossBornCamera GetInstance() {
        if (m_Instance == null) {
            m_Instance = new CData_BossBornCamera();
        }
        return m_Instance;
    }

    public void Init() {
        m_Data.Clear();
        ConfFact.ReqConf("BossBornCamera.unity3d", CData_BossBornCamera.GetInstance().LoadData);
    }

    /// <summary>
    /// Headers sit in rows 1 and 2 and data starts at row 3; a column with both header cells empty
    /// is skipped, one per field. No IndexOutOfRangeException handler exists here, so a row with
    /// too few cells ends the call with that exception instead of being dropped.
    /// </summary>
    public override void LoadData(string szText) {
        string[][] tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; i++) {
            if (!tableArray[i][0].Equals("\n")) {
                CData_BossBornCamera_Element cData_BossBornCamera_Element = new CData_BossBornCamera_Element();
                // SetError(false) turns off the flag that m_bError starts with, marking this
                // element as loaded.
                cData_BossBornCamera_Element.SetError(false);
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
                    // Only the first cell, the one compared with "\n" above, has newlines removed.
                    cell = cell.Replace("\n", string.Empty);
                    // Empty or non-numeric text throws FormatException, handled below by ending
                    // the load; a number beyond the int range throws OverflowException, which is
                    // not caught here.
                    cData_BossBornCamera_Element.m_BornCameraID = Convert.ToInt32(cell);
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
                    cData_BossBornCamera_Element.m_BornCameraDelay = Convert.ToInt32(cell);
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
                    cData_BossBornCamera_Element.m_BornCameraType = Convert.ToInt32(cell);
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
                    // float.Parse uses the invariant culture, so a locale with comma decimals
                    // reads "1.5" the same way.
                    cData_BossBornCamera_Element.m_BornCameraPosX = float.Parse(cell, System.Globalization.CultureInfo.InvariantCulture);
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
                    cData_BossBornCamera_Element.m_BossBornPosX = float.Parse(cell, System.Globalization.CultureInfo.InvariantCulture);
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
                    cData_BossBornCamera_Element.m_BossBornPosZ = float.Parse(cell, System.Globalization.CultureInfo.InvariantCulture);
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
                    cData_BossBornCamera_Element.m_BosssFacing = float.Parse(cell, System.Globalization.CultureInfo.InvariantCulture);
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
                    // String columns are stored as the raw cell text with no parsing, so they
                    // never throw FormatException, and any newline in the cell is kept.
                    cData_BossBornCamera_Element.m_BornCameraAni = cell;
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
                    cData_BossBornCamera_Element.m_BornCameraKeepTime = Convert.ToInt32(cell);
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
                    cData_BossBornCamera_Element.m_BornEffect = cell;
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
                    // The tip column is run through CLanguage.getLanStr on load, the same
                    // conversion UnSerialize applies, so both loaders store the converted text.
                    cData_BossBornCamera_Element.m_tip1 = CLanguage.getLanStr(cell);
                    column++;
                    // A repeated m_BornCameraID is logged by _addItem and ends the load at this
                    // row; earlier rows stay in m_Data.
                    if (!this._addItem(cData_BossBornCamera_Element.m_BornCameraID, cData_BossBornCamera_Element)) {
                        return;
                    }
                }
                catch (FormatException ex) {
                    // column still points at the field that failed, so the log names its headers,
                    // the row index i and the raw cell; the return then skips every remaining row.
                    string cell = tableArray[i][column];
                    string columnName = tableArray[1][column];
                    string typeHint = tableArray[2][column];
                    string errorMsg = string.Concat(new object[] {
                        "error:table[BossBornCamera]row[",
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
                    string message = "error:table[BossBornCamera size =0 error!";
                    UnityEngine.Debug.LogError(message);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The first element for an ID is kept: two rows with ID 12 leave the first in m_Data, log
    /// BornCameraID[12] and return false for the second.
    /// </summary>
    private bool _addItem(int BornCameraID, CData_BossBornCamera_Element element) {
        if (this.m_Data.ContainsKey(BornCameraID)) {
            string message = "error:table[BossBornCamera]BornCameraID[" + BornCameraID + "] repeat error!";
            UnityEngine.Debug.LogError(message);
            return false;
        }
        this.m_Data[BornCameraID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, CData_BossBornCamera_Element> GetAll() {
        return this.m_Data;
    }

    /// <summary>
    /// A miss returns a new element that is not stored and whose m_bError is still true, so
    /// GetError() tells a miss apart from a loaded row.
    /// </summary>
    public CData_BossBornCamera_Element GetValue_ByBornCameraID(int BornCameraID) {
        if (this.m_Data.ContainsKey(BornCameraID)) {
            return this.m_Data[BornCameraID];
        }
        CData_BossBornCamera_Element result = new CData_BossBornCamera_Element();
        return result;
    }

    /// <summary>
    /// Reads elements until Position reaches Size, with each UnSerialize consuming one element. The
    /// _addItem result is ignored, so a repeated ID is logged and skipped while reading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes) {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size) {
            CData_BossBornCamera_Element cData_BossBornCamera_Element = new CData_BossBornCamera_Element();
            cData_BossBornCamera_Element.SetError(false);
            cData_BossBornCamera_Element.UnSerialize(packet);
            this._addItem(cData_BossBornCamera_Element.m_BornCameraID, cData_BossBornCamera_Element);
        }
    }

    /// <summary>
    /// Writes the elements one after another in dictionary enumeration order with nothing between
    /// them, the layout the byte loader reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack) {
        foreach (KeyValuePair<int, CData_BossBornCamera_Element> keyValuePair in this.m_Data) {
            keyValuePair.Value.Serialize(ref sPack);
        }
    }
}
