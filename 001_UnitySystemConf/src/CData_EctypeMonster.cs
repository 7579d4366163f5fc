/*
 * Loads the EctypeMonster table into a singleton dictionary keyed by each row's index. There are
 * two sources: a text grid parsed by LoadData(string), or a packed buffer read by
 * LoadData(byte[]). Serialize writes the dictionary back in that packed form. Init must come
 * first, since it empties the dictionary and asks ConfFact to deliver the file to LoadData.
 * Neither loader clears on its own, so loading the same data twice without Init runs into the
 * duplicate-key check in _addItem, through which both loaders add rows.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Table holder for monster rows; each grid line or packed record becomes one
/// CData_EctypeMonster_Element filled in a fixed field order.
/// </summary>
public class CData_EctypeMonster : CData_VirBase
{
    /// <summary>
    /// Cache of loaded rows keyed by m_Index; only _addItem writes to it and only Init empties it.
    /// </summary>
    Dictionary<int, CData_EctypeMonster_Element> m_Data = new Dictionary<int, CData_EctypeMonster_Element>();

    private static CData_EctypeMonster m_Instance;
    
    /// <summary>
    /// Creates the shared instance on the first call and returns that same object afterwards, so
    /// Init and the callback it registers both work on it.
    /// </summary>
    public static CData_EctypeMonster GetInstance()
    {
        if (m_Instance == null )
        {
            m_Instance = new CData_EctypeMonster();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clearing first lets a reload start from an empty cache instead of colliding with keys
    /// already present.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The singleton's LoadData is handed over as the callback, so rows appear in m_Data only
        // when ConfFact invokes it, not necessarily by the time Init returns.
        ConfFact.ReqConf("EctypeMonster.unity3d",GetInstance().LoadData);
    }

    /// <summary>
    /// Parses the grid field by field with a column cursor n_row, which moves one step per field
    /// and one extra step when both header rows are empty at the cursor. A FormatException or a
    /// duplicate key stops the whole load and keeps the rows added so far, while the length test
    /// drops only the current line. Example: if column 0 has empty headers, the key is read from
    /// column 1, the delay from column 2, and so on.
    /// </summary>
    public override void LoadData(string szText)
    {
        string [][] szTextArray = SystemTextManager.GetTableArray(szText);
        // Grid rows 1 and 2 are the header pair that both the unnamed-column test and the error
        // message read at the cursor; data starts at row 3.
        for (int line = 3; line < szTextArray.Length; line++)
        {
            string firstCell = szTextArray[line][0];
            // A line whose first cell is just a newline counts as blank and is skipped before any
            // element is built.
            if (firstCell.Equals("\n"))
            {
                continue;
            }
            else
            {
                CData_EctypeMonster_Element element = new CData_EctypeMonster_Element();
                // A new element starts with m_bError true, the marker GetValue_ByIndex relies on
                // for a missing row, so a parsed row clears it.
                element.SetError(false);
                int n_row = 0;
                string check = "" ;
                string check1 = "" ;
                try
                {
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    // Only one unnamed column is skipped per check; with two unnamed columns side
                    // by side, the cursor stops on the second.
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    // Leaving through continue abandons the element, so the line never reaches
                    // _addItem or the empty-table check below.
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string indexCell = szTextArray[line][n_row];
                    // Only the key cell has newline characters removed before conversion.
                    indexCell = indexCell.Replace("\n", "");
                    element.m_Index = System.Convert.ToInt32(indexCell);
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string scriptDelayCell = szTextArray[line][n_row];
                    // An empty or non-numeric cell makes Convert.ToInt32 throw FormatException,
                    // which ends the load in the catch below; an empty delay on one grid line
                    // leaves every later line unloaded.
                    element.m_ScriptDelay = System.Convert.ToInt32(scriptDelayCell);
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string scriptPathCell = szTextArray[line][n_row];
                    // Script paths are stored as raw text with no conversion, so these columns
                    // never raise FormatException.
                    element.m_ScriptPath = scriptPathCell;
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
                    // This second check at the same cursor allows up to two unnamed columns before
                    // the end-path column. If the first check skipped one column, this one tests
                    // the next; otherwise it repeats the same test with the same result.
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string scriptPathEndCell = szTextArray[line][n_row];
                    element.m_ScriptPathEnd = scriptPathEndCell;
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string monsterID1Cell = szTextArray[line][n_row];
                    element.m_MonsterID1 = System.Convert.ToInt32(monsterID1Cell);
                    n_row++;
                    // Each monster ID is kept twice, in its named field and in m_EnumAttr at the
                    // matching emAttr slot, so the six IDs can also be read by index.
                    element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID1, element.m_MonsterID1);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string monsterID2Cell = szTextArray[line][n_row];
                    element.m_MonsterID2 = System.Convert.ToInt32(monsterID2Cell);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID2, element.m_MonsterID2);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string monsterID3Cell = szTextArray[line][n_row];
                    element.m_MonsterID3 = System.Convert.ToInt32(monsterID3Cell);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID3, element.m_MonsterID3);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string monsterID4Cell = szTextArray[line][n_row];
                    element.m_MonsterID4 = System.Convert.ToInt32(monsterID4Cell);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID4, element.m_MonsterID4);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string monsterID5Cell = szTextArray[line][n_row];
                    element.m_MonsterID5 = System.Convert.ToInt32(monsterID5Cell);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID5, element.m_MonsterID5);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string monsterID6Cell = szTextArray[line][n_row];
                    element.m_MonsterID6 = System.Convert.ToInt32(monsterID6Cell);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID6, element.m_MonsterID6);
                    // From here the bound uses >= and is tested before the header read. A grid
                    // that ends after the sixth monster ID therefore drops the whole line rather
                    // than adding it without a backup list.
                    if (n_row >= szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row >= szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string backUpCell = szTextArray[line][n_row];
                    // The backup cell goes to OnGetStringArray with ';' as separator, and
                    // StringToIntArr turns the pieces into the int array kept in m_BackUp.
                    element.m_BackUp = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(backUpCell, ';'));
                    n_row++;
                    // A duplicate key stops the load, so every later line is left out even if
                    // valid.
                    if (!_addItem(element.m_Index, element))
                    {
                        break;
                    }
                }
                catch (System.FormatException e)
                {
                    // The cursor still points at the failing column, so the log shows that
                    // column's row-1 header, the grid line, the bad cell and the row-2 header;
                    // break then ends the load with earlier rows kept.
                    string cell = szTextArray[line][n_row];
                    string header1 = szTextArray[1][n_row];
                    string header2 = szTextArray[2][n_row];
                    string error1 = "error:table[EctypeMonster]row[" + header1 + "] line[" + line + "] data[" + cell + "] change[" + header2 + "]error!";
                    Debug.LogError(error1);
                    string exceptionMessage = e.Message;
                    break;
                }
                if (m_Data.Count == 0)
                {
                    string error = "error:table[EctypeMonster size =0 error!";
                    Debug.LogError(error);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The first row wins: a repeated key is logged and returns false without replacing the stored
    /// element. The text loader stops on false; the packet loader ignores it.
    /// </summary>
    private bool _addItem(int Index, CData_EctypeMonster_Element element)
    {
        if (m_Data.ContainsKey(Index))
        {
            string error = "error:table[EctypeMonster]Index[" + Index + "] repeat error!";
            Debug.LogError(error);
            return false;
        }
        else
        {
             m_Data[Index] = element;
        }
        return true;
    }

    /// <summary>
    /// Returns the live cache itself, so changes made by a caller alter what every later lookup
    /// sees.
    /// </summary>
    public Dictionary<int, CData_EctypeMonster_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing key yields a fresh, unstored element with m_bError still true and default fields,
    /// never null, so callers should test GetError.
    /// </summary>
    public CData_EctypeMonster_Element GetValue_ByIndex(int Index)
    {
        if (m_Data.ContainsKey(Index))
        {
            return m_Data[Index];
        }
        else 
        {
            CData_EctypeMonster_Element error_data = new CData_EctypeMonster_Element();
            return error_data;
        }
    }

    /// <summary>
    /// Reads elements back to back until the packet position reaches its size. The buffer carries
    /// no count, so each UnSerialize must consume exactly one element; duplicate keys are logged
    /// but reading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPacket = new Packet(bytes);
        while (sPacket.Position < sPacket.Size)
        {
            CData_EctypeMonster_Element element = new CData_EctypeMonster_Element();
            element.SetError(false);
            element.UnSerialize(sPacket);
            _addItem(element.m_Index, element);
        }
    }

    /// <summary>
    /// Writes every cached element in dictionary enumeration order with no count or header, the
    /// layout LoadData(byte[]) reads to the end.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var element in m_Data)
        {
            element.Value.Serialize(ref sPack);
        }
    }

}
