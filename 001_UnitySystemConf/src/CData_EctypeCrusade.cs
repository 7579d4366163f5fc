/*
 * Loads a table of integer triples (m_ID, m_EctypeID and m_PackageID) into one shared dictionary
 * keyed by m_ID, from either tab text or a binary Packet. Init clears the dictionary and passes
 * LoadData to ConfFact.ReqConf as the callback, so lookups see rows only after that request has
 * delivered them. The text loader skips the header rows and steps over spacer columns marked by
 * blank header cells. It stops at the first unparsable number or repeated key. The binary loader
 * reads elements until the packet is used up and keeps going past repeated keys, while Serialize
 * writes every stored element back into a Packet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using ResMgr;
public class CData_EctypeCrusade : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call; every later call returns this same object, so Init,
    /// both loaders and all lookups share one m_Data.
    /// </summary>
    private static CData_EctypeCrusade m_Instance = null;
    /// <summary>
    /// Maps m_ID to its row; only _addItem adds to it, refusing keys already present, and only Init
    /// empties it.
    /// </summary>
    private Dictionary<int, CData_EctypeCrusade_Element> m_Data = new Dictionary<int, CData_EctypeCrusade_Element>();

    public static CData_EctypeCrusade GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeCrusade();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Clearing before the request means a reload never mixes old and new rows; the delegate
        // type that ReqConf expects decides which LoadData overload is bound here.
        ConfFact.ReqConf("EctypeCrusade.unity3d", GetInstance().LoadData);  
    }

    public override void LoadData(string szText)
    {
        string[][] tabCon = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are header rows. Rows 1 and 2 are read column by column to spot spacer
        // columns, and data starts at row 3. A row whose first cell is exactly "\n" is skipped.
        for (int i = 3; i < tabCon.Length; i++)
        {
            if (tabCon[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeCrusade_Element element = new CData_EctypeCrusade_Element();
            element.SetError(false);

            int j = 0;

            string tableRow;
            string tableRow2;
            string strTemp;
            try
            {
                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                // A column whose two header cells are both empty is a spacer, and j moves past it.
                // With a blank column 0, for example, the key is read from column 1. Only one such
                // column is stepped over before each field.
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j > tabCon[1].Length )
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                // Line breaks are stripped from the key cell only. The other cells go to
                // Convert.ToInt32 as they are, which throws FormatException for an empty or
                // non-numeric cell.
                strTemp = strTemp.Replace("\n", "");
                element.m_ID = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j > tabCon[1].Length )
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_EctypeID = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j > tabCon[1].Length )
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_PackageID = System.Convert.ToInt32(strTemp);
                j++;

                // A repeated m_ID is logged by _addItem and ends the whole text load, so later
                // rows are not read while earlier ones stay stored.
                if (!_addItem(element.m_ID, element))
                {
                    break;
                }
             
                if (m_Data.Count == 0)
                {
                    //无数据
                    string error = "error:table[EctypeCrusade size =0 error!";
                    Debug.LogError(error);
                    break;
                }
            }
            catch (System.FormatException ex)
            {
                // Only FormatException is caught. The log names the header cells and data cell at
                // the failing column j and the row index i, and then break ends the load, keeping
                // rows added before it.
                string strTemp1 = tabCon[i][j];
                string table = tabCon[1][j];
                string table1 = tabCon[2][j];
                string error = "error:table[EctypeCrusade" + "]" + "row[" + table + "] line[" + i + "] data[" + strTemp1 + "] change[" + table1 + "]" + "error!";
                Debug.LogError(error);
                error = ex.Message;
                break;

            }



        }
    }

    bool _addItem(int ID, CData_EctypeCrusade_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string msg = "error:table[EctypeCrusade" + "]" + "ID[" + ID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }

        m_Data[ID] = element;


        return true;
    }

    public Dictionary<int, CData_EctypeCrusade_Element> GetAll()
    {
        return m_Data;
    }


    public CData_EctypeCrusade_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        // A missing ID returns a fresh element that is not stored and is never null; loaded
        // elements are the only ones given SetError(false).
        CData_EctypeCrusade_Element element = new CData_EctypeCrusade_Element();
        return element; 
    }




    /// /////////////////////////////////////// 数据打包/////解包

    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);  
        // Reads whole elements back to back until Position reaches Size, so each UnSerialize must
        // consume exactly what the matching Serialize wrote. The _addItem result is ignored here,
        // so a repeated key is logged and skipped while reading continues.
        while (packet.Position < packet.Size)
        {
            CData_EctypeCrusade_Element element = new CData_EctypeCrusade_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_ID, element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {
        // Elements go out in dictionary enumeration order with no count or separator; the binary
        // LoadData re-keys each by m_ID, so the order is not needed to read them back.
        foreach (KeyValuePair<int, CData_EctypeCrusade_Element> keyvaluePair in this.m_Data)
        {
            keyvaluePair.Value.Serialize(ref sPack);
        }
    }

}
