/*
 * Loads the EctypeNoManLandCfg table into a singleton dictionary keyed by level. Each level row
 * holds three int lists of ectype IDs and three int values. LoadData(string) parses a text grid
 * column by column, LoadData(byte[]) reads packed elements until the buffer ends, and Serialize
 * writes the cache back in that packed form. Init empties the cache and asks ConfFact to deliver
 * the file to LoadData. Both loaders add through _addItem, which rejects repeated levels.
 */
using UnityEngine;
using System.Collections.Generic;

public class CData_EctypeNoManLandCfg : CData_VirBase
{
    /// <summary>
    /// Keyed by m_LV, with one element per level; on a repeat the first element is kept.
    /// </summary>
    Dictionary<int, CData_EctypeNoManLandCfg_Element> m_Data = new Dictionary<int, CData_EctypeNoManLandCfg_Element>();

    private static CData_EctypeNoManLandCfg m_Instance;
    
    public static CData_EctypeNoManLandCfg GetInstance()
    {
        if (m_Instance == null )
        {
            m_Instance = new CData_EctypeNoManLandCfg();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // The table is filled only when ConfFact invokes the passed LoadData, after the cache has
        // been cleared.
        ConfFact.ReqConf("EctypeNoManLandCfg.unity3d",GetInstance().LoadData);
    }

    /// <summary>
    /// With no unnamed columns, the layout is LV at column 0, the three ID lists at columns 1 to 3
    /// and the three values at 4 to 6. A FormatException or a repeated level ends the load with
    /// earlier levels kept.
    /// </summary>
    public override void LoadData(string szText)
    {
        string [][] szTextArray = SystemTextManager.GetTableArray(szText);
        for (int line = 3; line < szTextArray.Length; line++)
        {
            string firstCell = szTextArray[line][0];
            if (firstCell.Equals("\n"))
            {
                continue;
            }
            else
            {
                CData_EctypeNoManLandCfg_Element element = new CData_EctypeNoManLandCfg_Element();
                element.SetError(false);
                int n_row = 0;
                string check = "" ;
                string check1 = "" ;
                try
                {
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    // Both header rows empty marks an unnamed column; the cursor skips at most one
                    // such column before each field.
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string lvCell = szTextArray[line][n_row];
                    // Newline characters are removed from the level cell only.
                    lvCell = lvCell.Replace("\n", "");
                    element.m_LV = System.Convert.ToInt32(lvCell);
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
					string ectype1IDCell = szTextArray[line][n_row];
                    // The list cell goes to OnGetStringArray with ';' as separator, and
                    // StringToIntArr turns the pieces into an int array; the other two ID columns
                    // use the same conversion.
                    element.m_Ectype1ID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(ectype1IDCell, ';'));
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
					string ectype2IDCell = szTextArray[line][n_row];
                    element.m_Ectype2ID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(ectype2IDCell, ';'));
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
					string ectype3IDCell = szTextArray[line][n_row];
                    element.m_Ectype3ID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(ectype3IDCell, ';'));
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
					string ectype1ValueCell = szTextArray[line][n_row];
                    // The three values are single ints, so an empty or non-numeric cell throws
                    // FormatException and stops the load.
                    element.m_Ectype1Value = System.Convert.ToInt32(ectype1ValueCell);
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
					string ectype2ValueCell = szTextArray[line][n_row];
                    element.m_Ectype2Value = System.Convert.ToInt32(ectype2ValueCell);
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
					string ectype3ValueCell = szTextArray[line][n_row];
                    element.m_Ectype3Value = System.Convert.ToInt32(ectype3ValueCell);
                    n_row++;
                    // A repeated level breaks out of the loop, so later lines are not loaded.
                    if (!_addItem(element.m_LV, element))
                    {
                        break;
                    }
                }
                catch (System.FormatException e)
                {
                    // Logs the failing column's two header cells, the grid line and the bad cell,
                    // then stops the load.
                    string cell = szTextArray[line][n_row];
                    string header1 = szTextArray[1][n_row];
                    string header2 = szTextArray[2][n_row];
                    string error1 = "error:table[EctypeNoManLandCfg]row[" + header1 + "] line[" + line + "] data[" + cell + "] change[" + header2 + "]error!";
                    Debug.LogError(error1);
                    string exceptionMessage = e.Message;
                    break;
                }
                if (m_Data.Count == 0)
                {
                    string error = "error:table[EctypeNoManLandCfg size =0 error!";
                    Debug.LogError(error);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A repeated level is logged and rejected, leaving the first stored element in place.
    /// </summary>
    private bool _addItem(int LV, CData_EctypeNoManLandCfg_Element element)
    {
        if (m_Data.ContainsKey(LV))
        {
            string error = "error:table[EctypeNoManLandCfg]LV[" + LV + "] repeat error!";
            Debug.LogError(error);
            return false;
        }
        else
        {
             m_Data[LV] = element;
        }
        return true;
    }

    /// <summary>
    /// Returns the live cache, not a copy.
    /// </summary>
    public Dictionary<int, CData_EctypeNoManLandCfg_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing level yields a new, unstored element with m_bError true and null ID lists, never
    /// null itself.
    /// </summary>
    public CData_EctypeNoManLandCfg_Element GetValue_ByLV(int LV)
    {
        if (m_Data.ContainsKey(LV))
        {
            return m_Data[LV];
        }
        else 
        {
            CData_EctypeNoManLandCfg_Element error_data = new CData_EctypeNoManLandCfg_Element();
            return error_data;
        }
    }

    /// <summary>
    /// Reads elements until Position reaches Size; repeated levels are logged but do not stop the
    /// loop.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPacket = new Packet(bytes);
        while (sPacket.Position < sPacket.Size)
        {
            CData_EctypeNoManLandCfg_Element element = new CData_EctypeNoManLandCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPacket);
            _addItem(element.m_LV, element);
        }
    }

    /// <summary>
    /// Writes each level in dictionary enumeration order with no count, matching the read-to-end
    /// loader.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var element in m_Data)
        {
            element.Value.Serialize(ref sPack);
        }
    }

}
