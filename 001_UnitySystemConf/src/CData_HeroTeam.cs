/*
 * Loads the hero team table into a dictionary keyed by team id, from either a text table or a
 * packet, and can write the stored entries back into a packet. GetInstance makes one shared
 * instance. Init clears it and asks ConfFact.ReqConf for the file, passing LoadData as the
 * callback. Both load paths store through _addItem, which keeps the first entry for an id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class CData_HeroTeam : CData_VirBase
{
    Dictionary<int, CData_HeroTeam_Element> m_Data = new Dictionary<int, CData_HeroTeam_Element>();
    static CData_HeroTeam m_Instance;
    public static CData_HeroTeam GetInstance()
    {
        if (m_Instance == null)
        {
            // Made on the first call; every later call returns this same object.
            m_Instance = new CData_HeroTeam();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        // Clearing first stops a reload from colliding with old ids in _addItem. Which LoadData
        // overload the method group binds to depends on the delegate type ReqConf takes.
        ConfFact.ReqConf("HeroTeam.unity3d", GetInstance().LoadData);
    }
    #region 读表
    public override void LoadData(string szText)
    {
        //首先将整个数据以换行符为界进行分割 读到一个数组中 将数组下标从0开始
        string[][] tableArray = SystemTextManager.GetTableArray(szText);

        //tableArray的长度即是行。  tableArray的子数组是列
        for (int i = (int)tableARRAY.name; i < tableArray.Length; i++)
        {
            // Data rows start at index tableARRAY.name. The rows at tableARRAY.type and
            // tableARRAY.detail act as headers for spotting blank columns. A row whose first cell
            // is only a newline is skipped.
            if (tableArray[i][0].Equals("\n"))
            {
                continue;
            }
            //字段对应解释

          //英雄队伍id
         //队伍称号
        //队伍简介
       //英雄模型

            CData_HeroTeam_Element humanElement = new CData_HeroTeam_Element();
            humanElement.SetError(false);
            // j walks the columns. Before each field, one column that is empty in both header rows
            // is passed over. For example, with header cells "int", "", "string", the id reads
            // column 0 and the name reads column 2.
            int j = 0;
            string szTable = "";
            string szRow = "";
            string szData = "";

            string szLog = "";
            try
            {
                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                // An index at or past the end of the header or of this row skips the row.
                if (j >= tableArray[(int)tableARRAY.type].Length || j >= tableArray[i].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                // Strips a newline left in the key cell. Convert.ToInt32 throws FormatException on
                // empty or non-numeric text, and that skips the row.
                szData = szData.Replace("\n", "");
                humanElement.m_HeroTeamID = Convert.ToInt32(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j >= tableArray[(int)tableARRAY.type].Length || j >= tableArray[i].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                humanElement.m_TeamName = CLanguage.getLanStr(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j >= tableArray[(int)tableARRAY.type].Length || j >= tableArray[i].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                humanElement.m_TeamDescript = CLanguage.getLanStr(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j >= tableArray[(int)tableARRAY.type].Length || j >= tableArray[i].Length)
                {
                    continue;
                }

                szData = tableArray[i][j];
                // The cell is split on ';' by OnGetStringArray, and the parts are handed to
                // StringToIntArr.
                humanElement.m_HeroCfg = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
                j++;

                if (!_addItem(humanElement.m_HeroTeamID, humanElement))
                {
                    continue;
                }

            }
            catch (System.FormatException e)
            {

                // j still points at the failing column, because it only moves on after a
                // successful read. So the log shows that column's header cells and its raw value.
                szLog = tableArray[i][j];
                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                string szException = "error:table[" + "HeroTeam" + "]row[" + szTable + "] line[" + i + "] data[" + szLog + "] change[" + szRow + "]error!";
                Debug.LogError(szException);
                szException = e.Message;
                continue;
            }
            // Logs after every row for as long as nothing has been stored yet.
            if (m_Data.Count == 0)
            {
                string szError = "error:table[" + "HeroTeam" + " size =0 error!";
                Debug.LogError(szError);
                continue;
            }

        }
    }
    /// <summary>
    /// Keeps the first element for an id. A repeat is logged and false is returned.
    /// </summary>
    bool _addItem(int HeroTeamID, CData_HeroTeam_Element element)
    {
        int key = HeroTeamID;
        if (m_Data.ContainsKey(key))
        {
            string szError = "error:table[HeroTeam]" + "HeroTeamID[" + HeroTeamID + "] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[key] = element;
        return true;
    }
    public Dictionary<int, CData_HeroTeam_Element> GetAll()
    {
        // The live dictionary is returned, not a copy, so caller changes affect later lookups.
        return m_Data;
    }
    public CData_HeroTeam_Element GetValue_ByHeroTeamID(int HeroTeamID)
    {
        if (m_Data.ContainsKey(HeroTeamID))
        {
            return m_Data[HeroTeamID];
        }
        // A missing id gives a new element that is not stored, so callers never receive null.
        CData_HeroTeam_Element element = new CData_HeroTeam_Element();
        return element;

    }
    #endregion
    #region 序列化表
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        // Reads records back to back until the end of the packet. Each record must match the field
        // order the element's Serialize writes.
        while (sPack.Position < sPack.Size)
        {
            CData_HeroTeam_Element data = new CData_HeroTeam_Element();
            data.SetError(false);
            data.UnSerialize(sPack);
            // The result is ignored, so a repeated id keeps the earlier record.
            _addItem(data.m_HeroTeamID, data);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // Entries are written without keys. The reader takes each key from the record itself, so
        // dictionary order does not matter.
        foreach (KeyValuePair<int, CData_HeroTeam_Element> iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }

    }
    #endregion
} 
