/*
 * Holds rows of eleven integers keyed by m_IndexID, covering a diamond amount, two coin types with
 * needed and shown counts, and a reward item with its count. CData_EctypeCrusadeReward_Element is
 * the row type: text loading fills its integers column by column, and Serialize and UnSerialize
 * move the same eleven values to and from a Packet in one fixed order. CData_EctypeCrusadeReward
 * is a single shared instance whose Init clears its dictionary and asks ConfFact.ReqConf to call
 * LoadData. Lookups then go through GetAll or GetValue_ByIndexID, and the latter never returns
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using ResMgr;
public class CData_EctypeCrusadeReward_Element
{
    /// <summary>
    /// Starts true, so an element made outside the loaders reports an error; GetValue_ByIndexID
    /// makes such an element for a missing key. Both loaders call SetError(false) on the elements
    /// they fill.
    /// </summary>
    public bool m_bError = true;
    public int m_IndexID;
    public int m_NeedDiamond;
    public int m_ShowDiamond;
    public int m_NeedCoin1;
    public int m_NeedCoinNum1;
    public int m_ShowCoinNum1;
    public int m_NeedCoin2;
    public int m_NeedCoinNum2;
    public int m_ShowCoinNum2;
    public int m_RewardItem;
    public int m_RewardItemNum;
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Reads the eleven integers in the order Serialize writes them. Changing one order without the
    /// other shifts every later field and every following element in the packet.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_IndexID = sPack.GetInt();
        m_NeedDiamond = sPack.GetInt();
        m_ShowDiamond = sPack.GetInt();
        m_NeedCoin1 = sPack.GetInt();
        m_NeedCoinNum1 = sPack.GetInt();
        m_ShowCoinNum1 = sPack.GetInt();
        m_NeedCoin2 = sPack.GetInt();
        m_NeedCoinNum2 = sPack.GetInt();
        m_ShowCoinNum2 = sPack.GetInt();
        m_RewardItem = sPack.GetInt();
        m_RewardItemNum = sPack.GetInt();
    }

    /// <summary>
    /// Writes no length or count, so a reader finds where elements end only by reaching the end of
    /// the packet.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_IndexID);
        sPack.PutInt(m_NeedDiamond);
        sPack.PutInt(m_ShowDiamond);
        sPack.PutInt(m_NeedCoin1);
        sPack.PutInt(m_NeedCoinNum1);
        sPack.PutInt(m_ShowCoinNum1);
        sPack.PutInt(m_NeedCoin2);
        sPack.PutInt(m_NeedCoinNum2);
        sPack.PutInt(m_ShowCoinNum2);
        sPack.PutInt(m_RewardItem);
        sPack.PutInt(m_RewardItemNum);
    }

}
public class CData_EctypeCrusadeReward : CData_VirBase
{
    private static CData_EctypeCrusadeReward m_Instance = null;
    /// <summary>
    /// Maps m_IndexID to its row; each key is stored once, and _addItem refuses later duplicates.
    /// </summary>
    private Dictionary<int, CData_EctypeCrusadeReward_Element> m_Data = new Dictionary<int, CData_EctypeCrusadeReward_Element>();

    public static CData_EctypeCrusadeReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeCrusadeReward();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Clearing first means a reload never mixes old and new rows; until ReqConf delivers the
        // data, every lookup sees an empty table.
        ConfFact.ReqConf("EctypeCrusadeReward.unity3d", GetInstance().LoadData);  
    }

    public override void LoadData(string szText)
    {
        string[][] tabCon = SystemTextManager.GetTableArray(szText);

        // Data starts at row 3, and rows 1 and 2 carry the two header lines checked for each
        // column. A row whose first cell is exactly "\n" is skipped.
        for (int i = 3; i < tabCon.Length; i++)
        {
            if (tabCon[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeCrusadeReward_Element element = new CData_EctypeCrusadeReward_Element();
            element.SetError(false);

            int j = 0;

            string tableRow;
            string tableRow2;
            string strTemp;
            try
            {
                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                // Both header cells empty marks a spacer column, and j steps over it. For a header
                // of IndexID, blank, NeedDiamond, j goes from 1 to 2 here, so m_NeedDiamond is
                // read from column 2.
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                // Drops the row, with no log, when j has run past the header or past this data
                // row. For a data row of 5 cells with no spacers, the sixth field finds j = 5, and
                // the element is discarded with the fields already parsed.
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                // Only the key cell has its line breaks removed before conversion; every later
                // cell is converted exactly as split.
                strTemp = strTemp.Replace("\n", "");
                element.m_IndexID = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                // Convert.ToInt32 throws FormatException for empty or non-numeric text, which the
                // catch below turns into a logged stop of the whole load.
                element.m_NeedDiamond = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_ShowDiamond = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_NeedCoin1 = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_NeedCoinNum1 = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_ShowCoinNum1 = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_NeedCoin2 = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_NeedCoinNum2 = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_ShowCoinNum2 = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_RewardItem = System.Convert.ToInt32(strTemp);
                j++;

                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                if (j >= tabCon[1].Length || j >= tabCon[i].Length)
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                element.m_RewardItemNum = System.Convert.ToInt32(strTemp);
                j++;

                // A repeated m_IndexID makes _addItem log and return false, and the text load
                // stops there; rows already added are kept.
                if (!_addItem(element.m_IndexID, element))
                {
                    break;
                }
             
                if (m_Data.Count == 0)
                {
                    //无数据
                    string error = "error:table[EctypeCrusadeReward size =0 error!";
                    Debug.LogError(error);
                    break;
                }
            }
            catch (System.FormatException ex)
            {
                // The log shows the two header cells and the data cell at the failing column j,
                // plus the row index i. The break ends the load, so one bad cell keeps all later
                // rows out.
                string strTemp1 = tabCon[i][j];
                string table = tabCon[1][j];
                string table1 = tabCon[2][j];
                string error = "error:table[EctypeCrusadeReward" + "]" + "row[" + table + "] line[" + i + "] data[" + strTemp1 + "] change[" + table1 + "]" + "error!";
                Debug.LogError(error);
                error = ex.Message;
                break;

            }



        }
    }

    bool _addItem(int IndexID, CData_EctypeCrusadeReward_Element element)
    {
        if (m_Data.ContainsKey(IndexID))
        {
            string msg = "error:table[EctypeCrusadeReward" + "]" + "IndexID[" + IndexID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }

        m_Data[IndexID] = element;


        return true;
    }

    public Dictionary<int, CData_EctypeCrusadeReward_Element> GetAll()
    {
        return m_Data;
    }


    public CData_EctypeCrusadeReward_Element GetValue_ByIndexID(int IndexID)
    {
        if (m_Data.ContainsKey(IndexID))
        {
            return m_Data[IndexID];
        }
        // A missing key returns a new element that is not stored and whose GetError() is true;
        // callers test that flag rather than null.
        CData_EctypeCrusadeReward_Element element = new CData_EctypeCrusadeReward_Element();
        return element; 
    }




    /// /////////////////////////////////////// 数据打包/////解包

    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);  
        // Reads elements back to back until Position reaches Size. A repeated key is logged by
        // _addItem and skipped, and reading goes on.
        while (packet.Position < packet.Size)
        {
            CData_EctypeCrusadeReward_Element element = new CData_EctypeCrusadeReward_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_IndexID, element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {
        // Writes each row in dictionary enumeration order; since loading re-keys by m_IndexID,
        // nothing depends on that order.
        foreach (KeyValuePair<int, CData_EctypeCrusadeReward_Element> keyvaluePair in this.m_Data)
        {
            keyvaluePair.Value.Serialize(ref sPack);
        }
    }

}
