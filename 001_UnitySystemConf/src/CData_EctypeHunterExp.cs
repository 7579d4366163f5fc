/*
 * Holds one row per level, keyed by m_Level, with integer values, a language-looked-up name and a
 * badge name kept as plain text. CData_EctypeHunterExp_Element is the row type; its UnSerialize
 * and Serialize move twelve fields to and from a Packet in one fixed order. The name goes through
 * CLanguage.getLanStr both when parsed from text and when read from a packet.
 * CData_EctypeHunterExp keeps one shared dictionary, which Init clears before asking
 * ConfFact.ReqConf to deliver the table to LoadData. The text loader stops at the first unparsable
 * number or repeated level, while the binary loader skips repeated levels and carries on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using ResMgr;
public class CData_EctypeHunterExp_Element
{
    /// <summary>
    /// Starts true so elements made for missing levels by GetValue_ByLevel report an error; both
    /// loaders set it to false on the elements they fill.
    /// </summary>
    public bool m_bError = true;
    public int m_Level;
    public int m_Exp;
    public string m_Name;
    public int m_Number;
    public int m_TaskChance1;
    public int m_TaskChance2;
    public int m_TaskChance3;
    public int m_TaskChance4;
    public int m_TaskChance5;
    public string m_HunterBadgeName;
    public int m_UnlockAch;
    public int m_ShowNextName;
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    public void UnSerialize(Packet sPack)
    {
        m_Level = sPack.GetInt();
        m_Exp = sPack.GetInt();
        // The string read from the packet is replaced by its CLanguage.getLanStr result, so the
        // stored m_Name is the looked-up text rather than the raw packet value.
        m_Name = sPack.GetString();m_Name=CLanguage.getLanStr(m_Name);
        m_Number = sPack.GetInt();
        m_TaskChance1 = sPack.GetInt();
        m_TaskChance2 = sPack.GetInt();
        m_TaskChance3 = sPack.GetInt();
        m_TaskChance4 = sPack.GetInt();
        m_TaskChance5 = sPack.GetInt();
        // The badge name is kept exactly as read, with no language lookup.
        m_HunterBadgeName = sPack.GetString();
        m_UnlockAch = sPack.GetInt();
        m_ShowNextName = sPack.GetInt();
    }

    /// <summary>
    /// Writes m_Name as currently stored, which after either loader is already the getLanStr
    /// result; reading it back passes it through getLanStr a second time.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Level);
        sPack.PutInt(m_Exp);
        sPack.PutStringNoZeroEnd(m_Name);
        sPack.PutInt(m_Number);
        sPack.PutInt(m_TaskChance1);
        sPack.PutInt(m_TaskChance2);
        sPack.PutInt(m_TaskChance3);
        sPack.PutInt(m_TaskChance4);
        sPack.PutInt(m_TaskChance5);
        sPack.PutStringNoZeroEnd(m_HunterBadgeName);
        sPack.PutInt(m_UnlockAch);
        sPack.PutInt(m_ShowNextName);
    }

}
public class CData_EctypeHunterExp : CData_VirBase
{
    private static CData_EctypeHunterExp m_Instance = null;
    /// <summary>
    /// Maps m_Level to its row, so the table holds at most one row per level; _addItem refuses a
    /// level already present.
    /// </summary>
    private Dictionary<int, CData_EctypeHunterExp_Element> m_Data = new Dictionary<int, CData_EctypeHunterExp_Element>();

    public static CData_EctypeHunterExp GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeHunterExp();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Clears first so a reload starts empty; lookups return only fallback elements until
        // ReqConf delivers the data.
        ConfFact.ReqConf("EctypeHunterExp.unity3d", GetInstance().LoadData);  
    }

    public override void LoadData(string szText)
    {
        string[][] tabCon = SystemTextManager.GetTableArray(szText);

        // Data starts at row 3; rows 1 and 2 are the header lines used to find spacer columns, and
        // a row whose first cell is exactly "\n" is skipped.
        for (int i = 3; i < tabCon.Length; i++)
        {
            if (tabCon[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeHunterExp_Element element = new CData_EctypeHunterExp_Element();
            element.SetError(false);

            int j = 0;

            string tableRow;
            string tableRow2;
            string strTemp;
            try
            {
                tableRow = tabCon[1][j];
                tableRow2 = tabCon[2][j];
                // When both header cells of column j are empty, that column is a spacer and j
                // moves one step past it; only one spacer is stepped over before each field.
                if ((tableRow.Equals("")) && (tableRow2.Equals("")))
                {
                    j++;
                }
                // The row is dropped without a log when the spacer step has taken j beyond the
                // header's column count.
                if (j > tabCon[1].Length )
                {
                    continue;
                }
                strTemp = tabCon[i][j];
                // Line breaks are stripped from the level cell only; later cells are used exactly
                // as split.
                strTemp = strTemp.Replace("\n", "");
                element.m_Level = System.Convert.ToInt32(strTemp);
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
                element.m_Exp = System.Convert.ToInt32(strTemp);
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
                // The name cell goes through CLanguage.getLanStr, the same lookup UnSerialize
                // applies, so both loaders store the same kind of text.
                element.m_Name = CLanguage.getLanStr(strTemp);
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
                element.m_Number = System.Convert.ToInt32(strTemp);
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
                element.m_TaskChance1 = System.Convert.ToInt32(strTemp);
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
                element.m_TaskChance2 = System.Convert.ToInt32(strTemp);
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
                element.m_TaskChance3 = System.Convert.ToInt32(strTemp);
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
                element.m_TaskChance4 = System.Convert.ToInt32(strTemp);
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
                element.m_TaskChance5 = System.Convert.ToInt32(strTemp);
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
                // Stored raw, with no language lookup, as in UnSerialize.
                element.m_HunterBadgeName = strTemp;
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
                // catch below then stops the whole load.
                element.m_UnlockAch = System.Convert.ToInt32(strTemp);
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
                element.m_ShowNextName = System.Convert.ToInt32(strTemp);
                j++;

                // A repeated level is logged by _addItem and stops the text load; levels added
                // earlier are kept.
                if (!_addItem(element.m_Level, element))
                {
                    break;
                }
             
                if (m_Data.Count == 0)
                {
                    //无数据
                    string error = "error:table[EctypeHunterExp size =0 error!";
                    Debug.LogError(error);
                    break;
                }
            }
            catch (System.FormatException ex)
            {
                // Only FormatException is caught. The log gives the header cells and data cell at
                // column j with row index i, and break leaves all later rows unread.
                string strTemp1 = tabCon[i][j];
                string table = tabCon[1][j];
                string table1 = tabCon[2][j];
                string error = "error:table[EctypeHunterExp" + "]" + "row[" + table + "] line[" + i + "] data[" + strTemp1 + "] change[" + table1 + "]" + "error!";
                Debug.LogError(error);
                error = ex.Message;
                break;

            }



        }
    }

    bool _addItem(int Level, CData_EctypeHunterExp_Element element)
    {
        if (m_Data.ContainsKey(Level))
        {
            string msg = "error:table[EctypeHunterExp" + "]" + "Level[" + Level + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }

        m_Data[Level] = element;


        return true;
    }

    public Dictionary<int, CData_EctypeHunterExp_Element> GetAll()
    {
        return m_Data;
    }


    public CData_EctypeHunterExp_Element GetValue_ByLevel(int Level)
    {
        if (m_Data.ContainsKey(Level))
        {
            return m_Data[Level];
        }
        // A missing level returns a new, unstored element whose GetError() is true and whose
        // string fields are null, never a null element.
        CData_EctypeHunterExp_Element element = new CData_EctypeHunterExp_Element();
        return element; 
    }




    /// /////////////////////////////////////// 数据打包/////解包

    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);  
        // Reads elements until Position reaches Size, each consuming exactly the twelve fields its
        // Serialize wrote. A repeated level is logged and skipped, and reading continues.
        while (packet.Position < packet.Size)
        {
            CData_EctypeHunterExp_Element element = new CData_EctypeHunterExp_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_Level, element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {
        // Writes rows in dictionary enumeration order; the binary loader re-keys by m_Level, so
        // order is not needed to rebuild the table.
        foreach (KeyValuePair<int, CData_EctypeHunterExp_Element> keyvaluePair in this.m_Data)
        {
            keyvaluePair.Value.Serialize(ref sPack);
        }
    }

}
