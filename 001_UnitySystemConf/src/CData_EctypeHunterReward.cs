/*
 * Holds rows keyed by m_ID, each with a star value, two integer lists, and diamond, coin and exp
 * amounts. CData_EctypeHunterReward_Element is the row type: its Serialize and UnSerialize write
 * and read the two lists with PutIntAry1 and GetIntAry1, in place between the scalar fields.
 * CData_EctypeHunterReward keeps one shared dictionary, which Init clears before ConfFact.ReqConf
 * delivers the table to LoadData. In text, the list cells are converted to integer arrays using
 * ';' as the separator. Lookups go through GetAll or GetValue_ByID, which never returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using ResMgr;
public class CData_EctypeHunterReward_Element
{
    /// <summary>
    /// Starts true so an element built for a missing ID reports an error; both loaders call
    /// SetError(false) on the elements they fill.
    /// </summary>
    public bool m_bError = true;
    public int m_ID;
    public int m_Star;
    /// <summary>
    /// Set only by the loaders; an element created by GetValue_ByID for a missing ID leaves both
    /// arrays null.
    /// </summary>
    public int[] m_ShowReward;
    public int[] m_RandomAward;
    public int m_DiamondReward;
    public int m_CoinReward;
    public int m_HunterExp;
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Reads seven fields in the same order Serialize writes them; moving either array call in only
    /// one method shifts every later field in the packet.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Star = sPack.GetInt();
        m_ShowReward = sPack.GetIntAry1();
        m_RandomAward = sPack.GetIntAry1();
        m_DiamondReward = sPack.GetInt();
        m_CoinReward = sPack.GetInt();
        m_HunterExp = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_Star);
        sPack.PutIntAry1(m_ShowReward);
        sPack.PutIntAry1(m_RandomAward);
        sPack.PutInt(m_DiamondReward);
        sPack.PutInt(m_CoinReward);
        sPack.PutInt(m_HunterExp);
    }

}
public class CData_EctypeHunterReward : CData_VirBase
{
    private static CData_EctypeHunterReward m_Instance = null;
    /// <summary>
    /// Maps m_ID to its row; _addItem refuses an ID already present.
    /// </summary>
    private Dictionary<int, CData_EctypeHunterReward_Element> m_Data = new Dictionary<int, CData_EctypeHunterReward_Element>();

    public static CData_EctypeHunterReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeHunterReward();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Clears first so a reload starts empty; until ReqConf calls back, lookups see no rows.
        ConfFact.ReqConf("EctypeHunterReward.unity3d", GetInstance().LoadData);  
    }

    public override void LoadData(string szText)
    {
        string[][] tabCon = SystemTextManager.GetTableArray(szText);

        // Data starts at row 3, with header rows 1 and 2 checked per column for spacers. A row
        // whose first cell is exactly "\n" is skipped.
        for (int i = 3; i < tabCon.Length; i++)
        {
            if (tabCon[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeHunterReward_Element element = new CData_EctypeHunterReward_Element();
            element.SetError(false);

            int j = 0;

            string tableRow;
            string tableRow2;
            string strTemp;
            try
            {
                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                // Both header cells empty marks a spacer column, and j steps past it. For a header
                // of ID, blank, Star, the star value is read from column 2.
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j > tabCon[1].Length )
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                // Line breaks are removed from the key cell only; later cells are converted
                // exactly as split.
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
                // Convert.ToInt32 throws FormatException for an empty or non-numeric cell, and the
                // catch below turns that into a logged stop of the load.
                element.m_Star = System.Convert.ToInt32(strTemp);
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
                // The cell is passed, with ';' as the separator, to
                // SystemTextManager.OnGetStringArray, and the resulting strings go to
                // SystemOperation.StringToIntArr to build the array.
                element.m_ShowReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strTemp, ';'));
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
                // Converted the same way as m_ShowReward.
                element.m_RandomAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strTemp, ';'));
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
                element.m_DiamondReward = System.Convert.ToInt32(strTemp);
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
                element.m_CoinReward = System.Convert.ToInt32(strTemp);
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
                element.m_HunterExp = System.Convert.ToInt32(strTemp);
                j++;

                // This extra spacer check reads the header at the column just past the last field, when the header has one.
                if (j < tabCon[1].Length && j < tabCon[2].Length)
                {
                    tableRow = tabCon[1][j];
                    tableRow2 = tabCon[2][j];
                    if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                    {
                        j++;
                    }
                }
                if (j > tabCon[1].Length )
                {
                    continue;
                }
                // A repeated m_ID makes _addItem log and return false, and the text load stops;
                // rows added before it remain.
                if (!_addItem(element.m_ID, element))
                {
                    break;
                }
             
                if (m_Data.Count == 0)
                {
                    //无数据
                    string error = "error:table[EctypeHunterReward size =0 error!";
                    Debug.LogError(error);
                    break;
                }
            }
            catch (System.FormatException ex)
            {
                // Only FormatException is caught. The log shows the header cells and data cell at
                // column j with row index i, and break leaves every later row unread.
                string strTemp1 = tabCon[i][j];
                string table = tabCon[1][j];
                string table1 = tabCon[2][j];
                string error = "error:table[EctypeHunterReward" + "]" + "row[" + table + "] line[" + i + "] data[" + strTemp1 + "] change[" + table1 + "]" + "error!";
                Debug.LogError(error);
                error = ex.Message;
                break;

            }



        }
    }

    bool _addItem(int ID, CData_EctypeHunterReward_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string msg = "error:table[EctypeHunterReward" + "]" + "ID[" + ID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }

        m_Data[ID] = element;


        return true;
    }

    public Dictionary<int, CData_EctypeHunterReward_Element> GetAll()
    {
        return m_Data;
    }


    public CData_EctypeHunterReward_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        // A missing ID returns a fresh, unstored element with GetError() true and null arrays,
        // never a null element.
        CData_EctypeHunterReward_Element element = new CData_EctypeHunterReward_Element();
        return element; 
    }




    /// /////////////////////////////////////// 数据打包/////解包

    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);  
        // Reads elements back to back until Position reaches Size. A repeated ID is logged and
        // skipped without stopping the loop.
        while (packet.Position < packet.Size)
        {
            CData_EctypeHunterReward_Element element = new CData_EctypeHunterReward_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_ID, element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {
        // Writes rows in dictionary enumeration order; the binary loader re-keys by m_ID, so this
        // order need not be kept.
        foreach (KeyValuePair<int, CData_EctypeHunterReward_Element> keyvaluePair in this.m_Data)
        {
            keyvaluePair.Value.Serialize(ref sPack);
        }
    }

}
