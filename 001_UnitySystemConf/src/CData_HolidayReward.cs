/*
 * Holds the holiday reward table. CData_HolidayReward_Element is one record, and
 * CData_HolidayReward stores records in a two-level dictionary, first by m_Type and then by
 * m_Value. Records come from a text table in LoadData(string) or from a packet through UnSerialize
 * in LoadData(byte[]). Serialize writes them back in the same field order. _addItem creates the
 * inner dictionary the first time a type is seen and refuses a repeated type and value pair.
 * GetInstance gives one lazily made instance, and Init clears it before requesting the file with
 * LoadData as the callback.
 */
using System.Collections.Generic;
using UnityEngine;
using System;





public class CData_HolidayReward_Element
{
    /// <summary>
    /// m_bError is true for a newly built element. The loaders clear it, so a default element from
    /// GetValue_ByTypeAndValue still reports true.
    /// </summary>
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
           // Field order here must match Serialize exactly. A change on one side alone misaligns
           // every later field and record.
           m_Type = sPack.GetInt();
           m_Value = sPack.GetInt();
           m_FreeRewardDiamond = sPack.GetInt();
           m_FreeReward1 = sPack.GetIntAry1();
           m_FreeReward2 = sPack.GetIntAry1();
           m_MaxNum = sPack.GetInt();
           m_Index = sPack.GetInt();
           // m_Dis is kept as read, with no language lookup, just as the text loader stores it.
           m_Dis = sPack.GetString();
    }

    public void Serialize(ref Packet sPack)
    {
          // Writes fields with no key or length prefix per record. LoadData(byte[]) rebuilds both
          // keys from m_Type and m_Value.
          sPack.PutInt(m_Type);
          sPack.PutInt(m_Value);
          sPack.PutInt(m_FreeRewardDiamond);
          sPack.PutIntAry1(m_FreeReward1);
          sPack.PutIntAry1(m_FreeReward2);
          sPack.PutInt(m_MaxNum);
          sPack.PutInt(m_Index);
          sPack.PutStringNoZeroEnd(m_Dis);
    }
    public int m_Type;
    public int m_Value;
    public int m_FreeRewardDiamond;
    public int[] m_FreeReward1;
    public int[] m_FreeReward2;
    public int m_MaxNum;
    public int m_Index;
    public string m_Dis;
    /// <summary>
    /// Stays true until a loader calls SetError(false).
    /// </summary>
    public bool m_bError = true;
}




public class CData_HolidayReward : CData_VirBase
{


    /// <summary>
    /// Outer key m_Type, inner key m_Value. For example, two rows with type 2 and values 1 and 5
    /// end up under m_Data[2][1] and m_Data[2][5].
    /// </summary>
    Dictionary<int, Dictionary<int, CData_HolidayReward_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_HolidayReward_Element>>();
    static CData_HolidayReward m_Instance;
    public static CData_HolidayReward GetInstance()
    {
        if (m_Instance == null)
        {
		// Created on the first call; later calls return the same object.
		m_Instance = new CData_HolidayReward();
	    }
	    return m_Instance;
	}
    public void Init()
    {
        m_Data.Clear();
        // Clearing first keeps a reload from logging every old pair as a repeat. Which LoadData
        // overload binds depends on the delegate type ReqConf accepts.
        ConfFact.ReqConf("HolidayReward.unity3d", GetInstance().LoadData);
    }
    #region 读表
    public override void LoadData(string szText)
    {
        //首先将整个数据以换行符为界进行分割 读到一个数组中 将数组下标从0开始
        string[][] tableArray = SystemTextManager.GetTableArray(szText);

        //tableArray的长度即是行。  tableArray的子数组是列
        for (int i = (int)tableARRAY.name; i < tableArray.Length; i++)
        {
            // Rows before tableARRAY.name are not data. The tableARRAY.type and tableARRAY.detail
            // rows serve as headers for spotting blank columns, and a newline-only row is skipped.
            if (tableArray[i][0].Equals("\n"))
            {
                continue;
            }
            //字段对应解释

          //节日领取奖励表
         //Value
        //FreeRewardDiamond
       //FreeReward1
      //FreeReward2
     //MaxNum
    //Index
   //Dis

            CData_HolidayReward_Element HolidayRewardElement = new CData_HolidayReward_Element();
            HolidayRewardElement.SetError(false);
            // j is the column cursor. Before each field, one column that is empty in both header
            // rows is skipped, so header cells "int", "", "int" put m_Type in column 0 and m_Value
            // in column 2.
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
                // A column past the end of the header or of the row skips the row.
                if (j >= tableArray[(int)tableARRAY.type].Length || j >= tableArray[i].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                // Removes a newline left in the first cell. An empty or non-numeric cell makes
                // Convert.ToInt32 throw FormatException, and the row is dropped.
                szData = szData.Replace("\n", "");
                HolidayRewardElement.m_Type = Convert.ToInt32(szData);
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
                HolidayRewardElement.m_Value = Convert.ToInt32(szData);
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
                HolidayRewardElement.m_FreeRewardDiamond = Convert.ToInt32(szData);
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
                // The cell is split on ';' by OnGetStringArray, and the parts are passed to
                // StringToIntArr. m_FreeReward2 below is read the same way.
                HolidayRewardElement.m_FreeReward1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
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
                HolidayRewardElement.m_FreeReward2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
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
                HolidayRewardElement.m_MaxNum = Convert.ToInt32(szData);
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
                HolidayRewardElement.m_Index = Convert.ToInt32(szData);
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
                // The description is stored raw, without a language lookup.
                HolidayRewardElement.m_Dis = szData;
                j++;

                // A type and value pair already present is logged and the row is dropped. The
                // first row for that pair stays.
                if (!_addItem(HolidayRewardElement.m_Type, HolidayRewardElement.m_Value, HolidayRewardElement))
                {
                    continue;
                }

            }
            catch (System.FormatException e)
            {

                // j still names the failing column, since it only advances after a successful
                // read. The log therefore shows that column's header cells and raw text.
                szLog = tableArray[i][j];
                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                string szException = "error:table[" + "HolidayReward" + "]row[" + szTable + "] line[" + i + "] data[" + szLog + "] change[" + szRow + "]error!";
                Debug.LogError(szException);
                szException = e.Message;
                continue;
            }
            // Logs after each row for as long as nothing has been stored.
            if (m_Data.Count == 0)
            {
                string szError = "error:table[" + "HolidayReward" + " size =0 error!";
                Debug.LogError(szError);
                continue;
            }

        }
    }
    bool _addItem(int Type, int Value, CData_HolidayReward_Element element)
    {
        int key1 = Type;
        int key2 = Value;
        // For a known type, only a repeated value is refused. Otherwise the new value is added to
        // that type's existing inner dictionary.
        if (m_Data.ContainsKey(key1))
        {
            Dictionary<int, CData_HolidayReward_Element> data1 = m_Data[key1];
            if (data1.ContainsKey(key2))
            {
                string szError = "error:table[HolidayReward]" + "Type[" + Type + "]"+ "Value[" + Value + "] repeat error!";
                Debug.LogError(szError);
                return false;
            }
        }
        else
        {
            // The first element for a type also creates its inner dictionary.
            m_Data[key1] = new Dictionary<int, CData_HolidayReward_Element>();
        }
        m_Data[key1][key2] = element;
        return true;
    }
    public Dictionary<int, Dictionary<int, CData_HolidayReward_Element>> GetAll()
    {
        // Returns the live nested dictionaries, so changes made by callers affect later lookups.
        return m_Data;
    }
    public CData_HolidayReward_Element GetValue_ByTypeAndValue(int Type, int Value)
    {
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_HolidayReward_Element> m_Data1 = m_Data[Type];
            if (m_Data1.ContainsKey(Value))
            {
                return m_Data1[Value];
            }
        }
        // An unknown type or value gives a new, unstored element whose GetError() is true.
        CData_HolidayReward_Element element = new CData_HolidayReward_Element();
        return element;

    }
    public Dictionary<int, CData_HolidayReward_Element> GetValue_ByType(int Type)
    {
        if (m_Data.ContainsKey(Type))
        {
            return m_Data[Type];
        }

        // An unknown type gives a new empty dictionary. It is not stored, so adding to it does not
        // change the table.
        Dictionary<int, CData_HolidayReward_Element> element = new Dictionary<int, CData_HolidayReward_Element>();
        return element;

    }
    #endregion
    #region 序列化表
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        // Reads records back to back until the position reaches the end. Each record must follow
        // the field order of Serialize.
        while (sPack.Position < sPack.Size)
        {
            CData_HolidayReward_Element data = new CData_HolidayReward_Element();
            data.SetError(false);
            data.UnSerialize(sPack);
            // The result is ignored, so a repeated pair in the packet keeps the earlier record.
            _addItem(data.m_Type, data.m_Value, data);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
       // Writes every record of every type, flattened. Keys need no saving because each record
       // carries its own m_Type and m_Value.
       foreach (KeyValuePair<int, Dictionary<int, CData_HolidayReward_Element>> iter in m_Data)
       {
           foreach (KeyValuePair<int, CData_HolidayReward_Element> it in iter.Value)
           {
               it.Value.Serialize(ref sPack);
           }
       }

    }
    #endregion
} 
