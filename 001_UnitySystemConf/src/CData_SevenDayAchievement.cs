/*
 * Holds the seven-day goal table. Each element holds integer fields plus one description string
 * passed through CLanguage.getLanStr. CData_SevenDayAchievement stores elements keyed by m_Type
 * and then m_Index. Init clears the store and requests SevenDayAchievement.unity3d with LoadData
 * as the callback. The text overload parses rows from index 3 using header rows 1 and 2, and the
 * byte overload reads elements packed by Serialize until the buffer ends. Both go through
 * _addItem, which rejects a repeated type/index pair.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

//七日登录目标
public class CData_SevenDayAchievement_Element
{
    public int m_Type;
    public int m_Index;
    public int m_ActiveDay;
    public int m_Value;
    public string m_Describe;
    public int m_ValueVisiable;
    public int m_RewardDiamond;
    public int m_RewardItem;
    public int m_RewardItemNum;
    /// <summary>
    /// Defaults to true, and the loaders clear it with SetError(false), so an element returned for
    /// a lookup miss still reports GetError() true.
    /// </summary>
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    
    /// <summary>
    /// Field order here must match Serialize exactly, because fields are read by position alone.
    /// Only m_Describe is translated on reading.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_Type = sPack.GetInt();
        m_Index = sPack.GetInt();
        m_ActiveDay = sPack.GetInt();
        m_Value = sPack.GetInt();
        m_Describe = sPack.GetString();
        m_Describe = CLanguage.getLanStr(m_Describe);
        m_ValueVisiable = sPack.GetInt();
        m_RewardDiamond = sPack.GetInt();
        m_RewardItem = sPack.GetInt();
        m_RewardItemNum = sPack.GetInt();
    }
    /// <summary>
    /// Writes nine fields in the order UnSerialize reads them. m_Describe goes out as currently
    /// held, which is already translated.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Type);
        sPack.PutInt(m_Index);
        sPack.PutInt(m_ActiveDay);
        sPack.PutInt(m_Value);
        sPack.PutStringNoZeroEnd(m_Describe);
        sPack.PutInt(m_ValueVisiable);
        sPack.PutInt(m_RewardDiamond);
        sPack.PutInt(m_RewardItem);
        sPack.PutInt(m_RewardItemNum);
    }
}

public class CData_SevenDayAchievement : CData_VirBase
{
    //-----------------------------------------------------
    static private CData_SevenDayAchievement m_Instance = null;
    //-----------------------------------------------------
    static public CData_SevenDayAchievement GetInstance()
    {
      // Created on first call and reused afterward, so every caller works on the same m_Data.
      if (m_Instance == null)
        m_Instance = new CData_SevenDayAchievement();

      return m_Instance;
    }

    public void Init()
    {
        // Clearing first keeps a repeated Init from tripping the duplicate check in _addItem.
        m_Data.Clear();

        ConfFact.ReqConf("SevenDayAchievement.unity3d", GetInstance().LoadData);
    }

    //-----------------------------------------------------
    public override void LoadData(string szText)
    {
        // Only header rows 1 and 2 are checked, for spacer columns. Data is read from row 3
        // onward.
        string[][] ss = SystemTextManager.GetTableArray(szText);
        
        for (int i = 3; i < ss.Length; ++i)
        {
            // A row whose first cell is exactly a newline is skipped silently.
            if (ss[i][0].Equals("\n", StringComparison.Ordinal))
            {
                continue;
            }

            CData_SevenDayAchievement_Element element = new CData_SevenDayAchievement_Element();
            element.SetError(false);

            int col = 0; //表格中处理的列号
            string str;
            string str1;
            string str2;
            try
            {

              // Skips at most one column whose header cells are both empty before each field. An
              // out-of-range col is caught below and skips the row.
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              // Newlines are stripped from the key cell only.
              str = str.Replace("\n", "");
              // An empty or non-numeric cell throws FormatException and ends the load. A number
              // outside int range throws OverflowException, which no handler here catches.
              element.m_Type = System.Convert.ToInt32( str );
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              element.m_Index = System.Convert.ToInt32( str );
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              element.m_ActiveDay = System.Convert.ToInt32( str );
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              element.m_Value = System.Convert.ToInt32( str );
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              // The description is the only string field and the only one not converted to int,
              // and it passes through CLanguage.getLanStr.
              element.m_Describe = CLanguage.getLanStr(str);
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              element.m_ValueVisiable = System.Convert.ToInt32( str );
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              element.m_RewardDiamond = System.Convert.ToInt32( str );
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              element.m_RewardItem = System.Convert.ToInt32( str );
              col++;
              str1 = ss[1][col];
              str2 = ss[2][col];
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              element.m_RewardItemNum = System.Convert.ToInt32( str );
              col++;
              
    			// A duplicate (Type, Index) pair ends the text load at this row, and earlier rows
    			// remain in m_Data.
    			if ( !_addItem( element.m_Type, element.m_Index, element ) )
					return;

            }
            catch (System.FormatException)
            {
              // Logs the header cells and the offending cell for the failing column, then stops
              // reading further rows.
              string strRow = ss[i][col];
              string strLine = ss[1][col];
              string strLine2 = ss[2][col];
              string strError = "error:table[SevenDayAchievement]row[" + strLine + "] line[" + i + "] data[" + strRow + "] change[" + strLine2 + "]error!";
              Debug.LogError(strError);
              return;
            }
            catch (System.IndexOutOfRangeException)
            {
              // Short rows are logged and skipped, and the loop carries on.
              Debug.LogError("error:table[SevenDayAchievement] line[" + i + "] column count error!");
              continue;
            }

            if (m_Data.Count == 0)
            {
                string strError = "error:table[SevenDayAchievement size =0 error!";
                Debug.LogError(strError);
                break;
            }
        }
    }

    /// <summary>
    /// For example, rows with Type 2 and Index 1, then Type 2 and Index 2, share one inner
    /// dictionary created for the first row. A later row with Type 2 and Index 1 is rejected with
    /// false.
    /// </summary>
    private bool _addItem(int Type,int Index,CData_SevenDayAchievement_Element element)
    {
        int key = Index;
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_SevenDayAchievement_Element> childDic = m_Data[Type];
            if (childDic.ContainsKey(key))
            {
                string strError = "error:table[SevenDayAchievement]Type["+Type+"]Index[" + Index + "] repeat error!";
                Debug.LogError(strError);
                return false;
            }
        }
        else
        {
            m_Data[Type] = new Dictionary<int, CData_SevenDayAchievement_Element>();
        }
        m_Data[Type][key] = element;
        return true;
    }

    /// <summary>
    /// Returns the live store, not a copy.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_SevenDayAchievement_Element >> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing entry comes back as a new element with m_bError true and zero numbers rather than
    /// null.
    /// </summary>
    public CData_SevenDayAchievement_Element GetValue_ByTypeAndIndex(int Type, int Index)
    {
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_SevenDayAchievement_Element> childDic = m_Data[Type];
            int key = Index;
            if (childDic.ContainsKey(key))
            {
                return childDic[key];
            }
        }
        CData_SevenDayAchievement_Element none = new CData_SevenDayAchievement_Element();
        return none;
    }
    /// <summary>
    /// A known Type returns the stored inner dictionary. An unknown Type gets a new empty one that
    /// is never stored.
    /// </summary>
    public Dictionary <int, CData_SevenDayAchievement_Element> GetValue_ByType(int Type)
    {
        if (m_Data.ContainsKey(Type))
        {
            return m_Data[Type];
        }
        Dictionary<int, CData_SevenDayAchievement_Element> none = new Dictionary<int, CData_SevenDayAchievement_Element>();
        return none;
    }

    //-----------------------------------------------------
    public override void LoadData(Byte[] bytes)
    {
        // Reads packed elements until Position reaches Size, because no count precedes them.
        Packet pak = new Packet(bytes);
        while (pak.Position < pak.Size)
        {
            CData_SevenDayAchievement_Element element = new CData_SevenDayAchievement_Element();
            element.SetError(false);
            element.UnSerialize(pak);
            // The result is ignored, so a duplicate is logged and skipped while loading continues.
            _addItem(element.m_Type, element.m_Index, element);
        }
    }
    //-----------------------------------------------------
    public override void Serialize(ref Packet sPack)
    {
        // Writes elements grouped by Type in dictionary enumeration order with no count, which is
        // the layout LoadData(Byte[]) consumes.
        foreach (KeyValuePair<int, Dictionary<int, CData_SevenDayAchievement_Element>> i in m_Data)
        {
            foreach (KeyValuePair<int, CData_SevenDayAchievement_Element> j in i.Value)
            {
                j.Value.Serialize(ref sPack);
            }
        }
    }

    //构建一个私有变量用于存放数据
    private Dictionary<int, Dictionary<int, CData_SevenDayAchievement_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_SevenDayAchievement_Element>>();
}
