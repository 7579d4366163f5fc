/*
 * Holds the holiday date table. CData_HolidayDate_Element is one record, and CData_HolidayDate
 * keeps the records in a dictionary keyed by m_Type. Records come from a text table parsed column
 * by column in LoadData(string), or from a packet read through UnSerialize in LoadData(byte[]).
 * Serialize writes them back in the same field order. Both load paths store through _addItem,
 * which keeps the first record for a type and logs repeats. GetInstance creates the single
 * instance lazily, and Init clears it before requesting the file with LoadData as the callback.
 */
using System.Collections.Generic;
using UnityEngine;
using System;





public class CData_HolidayDate_Element
{
    /// <summary>
    /// m_bError starts true and the loaders clear it. The default element that GetValue_ByType
    /// returns for an unknown type still reports true, so callers can use this to tell it apart.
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
           // Reads fields in exactly the order Serialize writes them. If either side changes
           // without the other, every later field is misread.
           m_Type = sPack.GetInt();
           m_Sort = sPack.GetInt();
           m_StartDate = sPack.GetInt();
           m_EndDate = sPack.GetInt();
           m_MoneyID = sPack.GetIntAry1();
           m_ActiveShopID = sPack.GetIntAry1();
           m_HolidayTitle = sPack.GetString();
           // The title, name, reward text and label go through CLanguage.getLanStr after reading.
           // m_PicLogo is kept as read.
           m_HolidayTitle = CLanguage.getLanStr(m_HolidayTitle);
           m_HolidayName = sPack.GetString();
           m_HolidayName = CLanguage.getLanStr(m_HolidayName);
           m_HolidayRewardDis = sPack.GetString();
           m_HolidayRewardDis = CLanguage.getLanStr(m_HolidayRewardDis);
           m_LableName = sPack.GetString();
           m_LableName = CLanguage.getLanStr(m_LableName);
           m_PicLogo = sPack.GetString();
    }

    public void Serialize(ref Packet sPack)
    {
          // Writes the fields as they are held now. For the four text fields, that is the text
          // already passed through getLanStr by whichever loader filled them.
          sPack.PutInt(m_Type);
          sPack.PutInt(m_Sort);
          sPack.PutInt(m_StartDate);
          sPack.PutInt(m_EndDate);
          sPack.PutIntAry1(m_MoneyID);
          sPack.PutIntAry1(m_ActiveShopID);
          sPack.PutStringNoZeroEnd(m_HolidayTitle);
          sPack.PutStringNoZeroEnd(m_HolidayName);
          sPack.PutStringNoZeroEnd(m_HolidayRewardDis);
          sPack.PutStringNoZeroEnd(m_LableName);
          sPack.PutStringNoZeroEnd(m_PicLogo);
    }
    public int m_Type;
    public int m_Sort;
    public int m_StartDate;
    public int m_EndDate;
    public int[] m_MoneyID;
    public int[] m_ActiveShopID;
    public string m_HolidayTitle;
    public string m_HolidayName;
    public string m_HolidayRewardDis;
    public string m_LableName;
    public string m_PicLogo;
    /// <summary>
    /// Stays true until a loader calls SetError(false), so a freshly built element counts as in
    /// error.
    /// </summary>
    public bool m_bError = true;
}




public class CData_HolidayDate : CData_VirBase
{


    /// <summary>
    /// Records keyed by m_Type. A second record with the same type is dropped by _addItem.
    /// </summary>
    Dictionary<int, CData_HolidayDate_Element> m_Data = new Dictionary<int, CData_HolidayDate_Element>();
    static CData_HolidayDate m_Instance;
    public static CData_HolidayDate GetInstance()
    {
        if (m_Instance == null)
        {
		// Created on the first call and reused afterwards, so Init and the load callback work on
		// the same data.
		m_Instance = new CData_HolidayDate();
	    }
	    return m_Instance;
	}
    public void Init()
    {
        m_Data.Clear();
        // Clearing first means a reload does not report every old type as a repeat. Which LoadData
        // overload binds depends on ReqConf's delegate type.
        ConfFact.ReqConf("HolidayDate.unity3d", GetInstance().LoadData);
    }
    #region 读表
    public override void LoadData(string szText)
    {
        //首先将整个数据以换行符为界进行分割 读到一个数组中 将数组下标从0开始
        string[][] tableArray = SystemTextManager.GetTableArray(szText);

        //tableArray的长度即是行。  tableArray的子数组是列
        for (int i = (int)tableARRAY.name; i < tableArray.Length; i++)
        {
            // Data rows start at tableARRAY.name. The tableARRAY.type and tableARRAY.detail rows
            // are headers used only to spot blank columns. A row made of just a newline is
            // skipped.
            if (tableArray[i][0].Equals("\n"))
            {
                continue;
            }
            //字段对应解释

          //节日业务
         //Sort
        //StartDate
       //EndDate
      //MoneyID
     //ActiveShopID
    //HolidayTitle
   //HolidayName
  //HolidayRewardDis
 //LableName
//PicLogo

            CData_HolidayDate_Element HolidayDateElement = new CData_HolidayDate_Element();
            HolidayDateElement.SetError(false);
            // j is the column cursor. Before each field, one column that is blank in both header
            // rows is skipped. For example, with header cells "int", "", "int", m_Type reads
            // column 0 and m_Sort reads column 2.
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
                // The test uses '>', so an index equal to the header length is not caught here;
                // the read past the end is caught below and skips the row.
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                // Removes a newline left in the key cell. An empty or non-numeric cell makes
                // Convert.ToInt32 throw FormatException, and the row is skipped.
                szData = szData.Replace("\n", "");
                HolidayDateElement.m_Type = Convert.ToInt32(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                // Sort and the two dates are plain integers. A bad cell in any of them drops the
                // whole row, even though earlier fields were already set on the element.
                HolidayDateElement.m_Sort = Convert.ToInt32(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                HolidayDateElement.m_StartDate = Convert.ToInt32(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                HolidayDateElement.m_EndDate = Convert.ToInt32(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }

                szData = tableArray[i][j];
                // The cell is split on ';' by OnGetStringArray, and the pieces are passed to
                // StringToIntArr. m_ActiveShopID below is read the same way.
                HolidayDateElement.m_MoneyID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }

                szData = tableArray[i][j];
                HolidayDateElement.m_ActiveShopID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                // Text columns are passed through the language lookup as they are read.
                HolidayDateElement.m_HolidayTitle = CLanguage.getLanStr(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                HolidayDateElement.m_HolidayName = CLanguage.getLanStr(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                HolidayDateElement.m_HolidayRewardDis = CLanguage.getLanStr(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                HolidayDateElement.m_LableName = CLanguage.getLanStr(szData);
                j++;

                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                if (szTable == "" && szRow == "")
                {
                    j++;
                }
                if (j > tableArray[(int)tableARRAY.type].Length)
                {
                    continue;
                }
                szData = tableArray[i][j];
                // The logo column is stored as it appears in the table, without a language lookup.
                HolidayDateElement.m_PicLogo = szData;
                j++;

                // Stored only when the type is new. A repeat is logged in _addItem and dropped.
                if (!_addItem(HolidayDateElement.m_Type, HolidayDateElement))
                {
                    continue;
                }

            }
            catch (System.FormatException e)
            {

                // j still names the failing column, since it advances only after a successful
                // conversion. The log therefore shows that column's header cells and raw text.
                szLog = tableArray[i][j];
                szTable = tableArray[(int)tableARRAY.type][j];
                szRow = tableArray[(int)tableARRAY.detail][j];
                string szException = "error:table[" + "HolidayDate" + "]row[" + szTable + "] line[" + i + "] data[" + szLog + "] change[" + szRow + "]error!";
                Debug.LogError(szException);
                szException = e.Message;
                continue;
            }
            catch (System.IndexOutOfRangeException)
            {
                // Reached when a field's column lies past the end of this row or a header row. The
                // row is dropped and its index is logged.
                Debug.LogError("error:table[" + "HolidayDate" + "] line[" + i + "] column count error!");
                continue;
            }
            // Logs after each row until at least one record has been stored.
            if (m_Data.Count == 0)
            {
                string szError = "error:table[" + "HolidayDate" + " size =0 error!";
                Debug.LogError(szError);
                continue;
            }

        }
    }
    /// <summary>
    /// Keeps the first element for a type. Returns false after logging when the type is already
    /// present.
    /// </summary>
    bool _addItem(int Type, CData_HolidayDate_Element element)
    {
        int key = Type;
        if (m_Data.ContainsKey(key))
        {
            string szError = "error:table[HolidayDate]" + "Type[" + Type + "] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[key] = element;
        return true;
    }
    public Dictionary<int, CData_HolidayDate_Element> GetAll()
    {
        // Returns the live dictionary, so changes made by callers are seen by every later lookup.
        return m_Data;
    }
    public CData_HolidayDate_Element GetValue_ByType(int Type)
    {
        if (m_Data.ContainsKey(Type))
        {
            return m_Data[Type];
        }
        // An unknown type yields a new element that is not stored. Its GetError() is true.
        CData_HolidayDate_Element element = new CData_HolidayDate_Element();
        return element;

    }
    #endregion
    #region 序列化表
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        // Reads records back to back until the position reaches the end. The field order must
        // match Serialize, or later records shift.
        while (sPack.Position < sPack.Size)
        {
            CData_HolidayDate_Element data = new CData_HolidayDate_Element();
            data.SetError(false);
            data.UnSerialize(sPack);
            // The return value is ignored, so a repeated type in the packet keeps the earlier
            // record.
            _addItem(data.m_Type, data);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
       // Writes every record with no key or count. LoadData(byte[]) relies on reading to the end
       // and recovers keys from m_Type.
       foreach (KeyValuePair<int, CData_HolidayDate_Element> iter in m_Data)
       {
           iter.Value.Serialize(ref sPack);
       }

    }
    #endregion
} 
