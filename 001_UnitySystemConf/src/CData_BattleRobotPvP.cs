/*
 * Loads the BattleRobotPvP configuration table into a two-level dictionary keyed first by
 * m_TempleID and then by m_TeamID, and writes it back out to a Packet. Init empties the dictionary
 * and asks ConfFact for the asset, passing the singleton's LoadData as the callback. Rows then
 * arrive either as table text, parsed column by column, or as a packet of serialized elements.
 * Both loaders pass each parsed element to _addItem, which refuses a TempleID/TeamID pair already
 * present. Lookups hand out the stored objects themselves, or fresh unstored ones on a miss, and
 * Serialize walks the same dictionaries to write every element.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One shared instance is reached through GetInstance. m_Data is filled only by the two LoadData
/// overloads and emptied only by Init. A reload without Init first therefore finds the old keys
/// still present, and the text loader stops at the first repeated pair.
/// </summary>
public class CData_BattleRobotPvP : CData_VirBase {
    /// <summary>
    /// The outer key is m_TempleID and the inner key is m_TeamID, so several teams can share one
    /// TempleID: rows (7,1) and (7,2) end up as m_Data[7][1] and m_Data[7][2].
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_BattleRobotPvP_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_BattleRobotPvP_Element>>();
    private static CData_BattleRobotPvP m_Instance;

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static CData_BattleRobotPvP GetInstance() {
        if (m_Instance == null) {
            m_Instance = new CData_BattleRobotPvP();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clearing comes before the request because _addItem refuses keys already in m_Data. The
    /// callback is taken from GetInstance(), so the loaded rows go into the shared instance.
    /// </summary>
    public void Init() {
        m_Data.Clear();
        ConfFact.ReqConf("BattleRobotPvP.unity3d", CData_BattleRobotPvP.GetInstance().LoadData);
    }

    /// <summary>
    /// Rows 1 and 2 of the table are two header lines, used only to spot spacer columns and to
    /// label errors; data starts at row 3, and row 0 is never read. Each row is read into an
    /// element field by field in a fixed order. A bad number ends the whole load, a row too short
    /// for its columns is dropped, and a repeated key ends the load.
    /// </summary>
    public override void LoadData(string szText) {
        string[][] tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; i++) {
            // A row whose first cell is exactly "\n" is passed over without building an element.
            if (!tableArray[i][0].Equals("\n")) {
                CData_BattleRobotPvP_Element cData_BattleRobotPvP_Element = new CData_BattleRobotPvP_Element();
                cData_BattleRobotPvP_Element.SetError(false);
                // col is declared outside the try so that the catch handlers still see the column
                // being read when the exception was thrown.
                int col = 0;
                try {
                    string header1 = tableArray[1][col];
                    string header2 = tableArray[2][col];
                    // A column whose two header cells are both empty is a spacer and is stepped
                    // over. Only one column is skipped per field: with empty headers at column 0,
                    // m_TempleID is read from column 1, but two empty columns side by side would
                    // make the second be read as data.
                    if (header1 == string.Empty && header2 == string.Empty) {
                        col++;
                    }
                    // The skip moves col up by at most one, so this test only holds once col has
                    // already run past the header width. Reading past the end throws
                    // IndexOutOfRangeException, which the handler below catches by skipping the row.
                    if (col > tableArray[1].Length) {
                        continue;
                    }
                    string cell = tableArray[i][col];
                    // Only this first cell has "\n" removed, matching the row test above on the
                    // same cell; every later cell goes to its parser unchanged.
                    cell = cell.Replace("\n", string.Empty);
                    // Convert.ToInt32 throws FormatException on empty or non-numeric text, which
                    // the handler below turns into the end of the load. It throws
                    // OverflowException on a number outside the int range, which neither handler
                    // catches.
                    cData_BattleRobotPvP_Element.m_TempleID = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_TeamID = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_HeroID = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_AccountLv = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_HeroLevel = Convert.ToInt32(cell);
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
                    // Array fields pass the cell to OnGetStringArray with ';' as the separator and
                    // hand the pieces to StringToIntArr, so one cell can carry several values for
                    // this one member.
                    cData_BattleRobotPvP_Element.m_HeroQuality = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    // The order of these blocks is what ties table columns to members: a column
                    // added to the table without a matching block here shifts every later field
                    // onto the wrong column.
                    cData_BattleRobotPvP_Element.m_HeroState = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_Equip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_GridLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_SkillLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_Treasure = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_Relation = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_suitcharm = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    // Whether a column is read as one int or as a ';' list is set only by the call
                    // used here; a ';' list in a Convert.ToInt32 column such as this one fails
                    // with FormatException.
                    cData_BattleRobotPvP_Element.m_Lord = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_NameID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_FrameID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_PetID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_PetLv = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_PetAuraLv = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_GunID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    // m_GunID is read as an array while m_GunLv and m_GunAuraLv are single ints,
                    // so each of the two level columns must hold exactly one number.
                    cData_BattleRobotPvP_Element.m_GunLv = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_GunAuraLv = Convert.ToInt32(cell);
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
                    cData_BattleRobotPvP_Element.m_AlternateHeroID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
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
                    cData_BattleRobotPvP_Element.m_AlternateHeroAttTemple = Convert.ToInt32(cell);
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
                    // m_StandardPower is the last column read; any columns after it are ignored,
                    // because no header check or read follows the final col++.
                    cData_BattleRobotPvP_Element.m_StandardPower = Convert.ToInt32(cell);
                    col++;
                    // A repeated TempleID/TeamID pair makes _addItem log and return false, and the
                    // loader then returns: later rows are not read, while rows added before it
                    // stay in m_Data.
                    if (!this._addItem(cData_BattleRobotPvP_Element.m_TempleID, cData_BattleRobotPvP_Element.m_TeamID, cData_BattleRobotPvP_Element)) {
                        return;
                    }
                }
                catch (FormatException ex) {
                    // col still points at the field that failed to parse, so the message names
                    // that column's first header, the row index i, the raw cell text and the
                    // second header. The return after logging abandons all remaining rows.
                    string cell = tableArray[i][col];
                    string header1 = tableArray[1][col];
                    string header2 = tableArray[2][col];
                    string errorText = string.Concat(new object[] {
                        "error:table[BattleRobotPvP]row[",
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
                    // The exception message is put in errorText after logging, so it never appears in
                    // the log.
                    errorText = ex.Message;
                    return;
                }
                catch (IndexOutOfRangeException) {
                    // A data row or header row too short for the next column lands here; only the
                    // current row is dropped, and the loop carries on with the next one.
                    UnityEngine.Debug.LogError("error:table[BattleRobotPvP] line[" + i + "] column count error!");
                    continue;
                }
                if (this.m_Data.Count == 0) {
                    string message = "error:table[BattleRobotPvP size =0 error!";
                    UnityEngine.Debug.LogError(message);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Builds the inner dictionary the first time a TempleID is seen. A pair already present is
    /// logged and refused, and the first element stays: adding (7,1) twice keeps the first, logs
    /// TempleID[7]TeamID[1] and returns false.
    /// </summary>
    private bool _addItem(int TempleID, int TeamID, CData_BattleRobotPvP_Element element) {
        int teamKey = TeamID;
        if (this.m_Data.ContainsKey(TempleID)) {
            Dictionary<int, CData_BattleRobotPvP_Element> teams = this.m_Data[TempleID];
            if (teams.ContainsKey(teamKey)) {
                string message = string.Concat(new object[] {
                    "error:table[BattleRobotPvP]TempleID[",
                    TempleID,
                    "]TeamID[",
                    TeamID,
                    "] repeat error!"
                });
                UnityEngine.Debug.LogError(message);
                return false;
            }
        }
        else {
            this.m_Data[TempleID] = new Dictionary<int, CData_BattleRobotPvP_Element>();
        }
        this.m_Data[TempleID][teamKey] = element;
        return true;
    }

    /// <summary>
    /// Returns the live outer dictionary, not a copy, so changes a caller makes alter the loaded
    /// table.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_BattleRobotPvP_Element>> GetAll() {
        return this.m_Data;
    }

    /// <summary>
    /// A hit returns the stored element. A miss on either key returns a new element that is not put
    /// into m_Data, so each miss gives a separate object and changes to it are not kept.
    /// </summary>
    public CData_BattleRobotPvP_Element GetValue_ByTempleIDAndTeamID(int TempleID, int TeamID) {
        if (this.m_Data.ContainsKey(TempleID)) {
            Dictionary<int, CData_BattleRobotPvP_Element> teams = this.m_Data[TempleID];
            int key = TeamID;
            if (teams.ContainsKey(key)) {
                return this.m_Data[TempleID][key];
            }
        }
        CData_BattleRobotPvP_Element result = new CData_BattleRobotPvP_Element();
        return result;
    }

    /// <summary>
    /// A hit returns the live inner dictionary holding every team of that TempleID; a miss returns
    /// a new empty dictionary that is not stored.
    /// </summary>
    public Dictionary<int, CData_BattleRobotPvP_Element> GetValue_ByTempleID(int TempleID) {
        if (this.m_Data.ContainsKey(TempleID)) {
            return this.m_Data[TempleID];
        }
        Dictionary<int, CData_BattleRobotPvP_Element> result = new Dictionary<int, CData_BattleRobotPvP_Element>();
        return result;
    }

    /// <summary>
    /// Reads elements back to back until Position reaches Size, so each UnSerialize call has to
    /// consume exactly one element's bytes. The _addItem result is ignored: a repeated pair is
    /// logged and skipped and reading continues, unlike the text loader, which stops.
    /// </summary>
    public override void LoadData(byte[] bytes) {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size) {
            CData_BattleRobotPvP_Element cData_BattleRobotPvP_Element = new CData_BattleRobotPvP_Element();
            cData_BattleRobotPvP_Element.SetError(false);
            cData_BattleRobotPvP_Element.UnSerialize(packet);
            this._addItem(cData_BattleRobotPvP_Element.m_TempleID, cData_BattleRobotPvP_Element.m_TeamID, cData_BattleRobotPvP_Element);
        }
    }

    /// <summary>
    /// Writes every team's element of every TempleID in dictionary enumeration order, with no count
    /// or separator between them, which is the layout the byte loader reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack) {
        foreach (KeyValuePair<int, Dictionary<int, CData_BattleRobotPvP_Element>> keyValuePair in this.m_Data) {
            foreach (KeyValuePair<int, CData_BattleRobotPvP_Element> keyValuePair2 in keyValuePair.Value) {
                keyValuePair2.Value.Serialize(ref sPack);
            }
        }
    }
}
