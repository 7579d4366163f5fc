/*
 * Loads the recharge table into a two-level dictionary keyed first by m_Type and then by
 * m_ChargeID, and serves lookups from it. Init clears the store and asks ConfFact for
 * RechargeText.unity3d, passing LoadData as the callback. The text overload parses table rows
 * field by field, guided by two header rows. The byte overload reads packed elements until the
 * buffer ends. Both send each element through _addItem, which rejects a repeated key pair, and
 * Serialize writes the stored elements in the layout the byte overload reads back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


//充值方式
public class CData_RechargeText : CData_VirBase
{
    //-----------------------------------------------------
    static private CData_RechargeText m_Instance = null;
    //-----------------------------------------------------
    static public CData_RechargeText GetInstance()
    {
      // Created on first call, and every later call returns the same instance, so Init, the
      // loaders and the lookups all share one m_Data.
      if (m_Instance == null)
        m_Instance = new CData_RechargeText();

      return m_Instance;
    }

    public void Init()
    {
        // Clearing first matters: a second Init would otherwise feed the same keys to _addItem,
        // which reports them as repeats and stops the text load.
        m_Data.Clear();

        ConfFact.ReqConf("RechargeText.unity3d", GetInstance().LoadData);
    }

    //-----------------------------------------------------
    public override void LoadData(string szText)
    {
        // Rows 1 and 2 are header rows, used below to detect empty spacer columns, and data starts
        // at row 3, so a table with three or fewer rows adds nothing. Row 0 isn't read.
        string[][] ss = SystemTextManager.GetTableArray(szText);
        
        for (int i = 3; i < ss.Length; ++i)
        {
            // Lines whose first cell is exactly a newline are skipped without logging.
            if (ss[i][0].Equals("\n", StringComparison.Ordinal))
            {
                continue;
            }

            CData_RechargeText_Element element = new CData_RechargeText_Element();
            element.SetError(false);

            int col = 0; //表格中处理的列号
            string str;
            string str1;
            string str2;
            try
            {

              str1 = ss[1][col];
              str2 = ss[2][col];
              // Before each field, one column whose two header cells are both empty is stepped
              // over. For example, if ss[1][0] and ss[2][0] are empty, m_Type is read from column
              // 1. Only one such column is skipped per field.
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              // This bound allows col to equal the header length, which still indexes past the
              // end. An index out of range is caught below and skips the row.
              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              // Newlines are removed from this first cell only.
              str = str.Replace("\n", "");
              // Convert.ToInt32 throws FormatException for empty or non-numeric text, which is
              // handled below. It throws OverflowException for values outside int range, which no
              // handler here catches, so that exception leaves LoadData.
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

              element.m_ChargeID = System.Convert.ToInt32( str );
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

              // Name and description cells pass through CLanguage.getLanStr, so the stored text is
              // whatever that lookup returns for the cell.
              element.m_RechargeName = CLanguage.getLanStr(str);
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

              element.m_Description = CLanguage.getLanStr(str);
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

              element.m_Quality = System.Convert.ToInt32( str );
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

              element.m_atlas = System.Convert.ToInt32( str );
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

              // Icon and first-logo cells are kept as raw strings with no conversion, so they
              // cannot raise FormatException.
              element.m_Icon = str;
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

              element.m_FirstLogo = str;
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

              element.m_PrimePrice = System.Convert.ToInt32( str );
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

              element.m_Discount = System.Convert.ToInt32( str );
              col++;

    			// A repeated (m_Type, m_ChargeID) pair ends the whole text load. Rows after it are
    			// not read, while rows already added stay in m_Data.
    			if ( !_addItem( element.m_Type, element.m_ChargeID, element ) )
					return;

            }
            catch (System.FormatException)
            {
              // Logs both header cells and the data cell at the column that failed to convert,
              // with the row index, then abandons the rest of the table.
              string strRow = ss[i][col];
              string strLine = ss[1][col];
              string strLine2 = ss[2][col];
              string strError = "error:table[RechargeText]row[" + strLine + "] line[" + i + "] data[" + strRow + "] change[" + strLine2 + "]error!";
              Debug.LogError(strError);
              return;
            }
            catch (System.IndexOutOfRangeException)
            {
              // A row with fewer cells than the header layout needs is logged and skipped, and
              // loading continues with the next row.
              Debug.LogError("error:table[RechargeText] line[" + i + "] column count error!");
              continue;
            }

            if (m_Data.Count == 0)
            {
                string strError = "error:table[RechargeText size =0 error!";
                Debug.LogError(strError);
                break;
            }
        }
    }

    /// <summary>
    /// Creates the inner dictionary for a new Type on demand. It returns false without storing when
    /// the ChargeID already exists under that Type; for example, of two rows with Type 1 and
    /// ChargeID 6, only the first is kept.
    /// </summary>
    private bool _addItem(int Type,int ChargeID,CData_RechargeText_Element element)
    {
        int key = ChargeID;
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_RechargeText_Element> childDic = m_Data[Type];
            if (childDic.ContainsKey(key))
            {
                string strError = "error:table[RechargeText]Type["+Type+"]ChargeID[" + ChargeID + "] repeat error!";
                Debug.LogError(strError);
                return false;
            }
        }
        else
        {
            m_Data[Type] = new Dictionary<int, CData_RechargeText_Element>();
        }
        m_Data[Type][key] = element;
        return true;
    }

    /// <summary>
    /// Returns the live store, so changes made by a caller alter what every later lookup sees.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_RechargeText_Element >> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss returns a freshly constructed element instead of null, and that element is not added
    /// to m_Data.
    /// </summary>
    public CData_RechargeText_Element GetValue_ByTypeAndChargeID(int Type, int ChargeID)
    {
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_RechargeText_Element> childDic = m_Data[Type];
            int key = ChargeID;
            if (childDic.ContainsKey(key))
            {
                return childDic[key];
            }
        }
        CData_RechargeText_Element none = new CData_RechargeText_Element();
        return none;
    }
    /// <summary>
    /// A found Type yields the stored inner dictionary itself. An unknown Type yields a new empty
    /// dictionary that is not stored, so adding to it leaves m_Data unchanged.
    /// </summary>
    public Dictionary <int, CData_RechargeText_Element> GetValue_ByType(int Type)
    {
        if (m_Data.ContainsKey(Type))
        {
            return m_Data[Type];
        }
        Dictionary<int, CData_RechargeText_Element> none = new Dictionary<int, CData_RechargeText_Element>();
        return none;
    }

    //-----------------------------------------------------
    public override void LoadData(Byte[] bytes)
    {
        // Elements are packed back to back with no count, so reading continues until Position
        // reaches Size. Each UnSerialize call must consume exactly what the matching Serialize
        // wrote.
        Packet pak = new Packet(bytes);
        while (pak.Position < pak.Size)
        {
            CData_RechargeText_Element element = new CData_RechargeText_Element();
            element.SetError(false);
            element.UnSerialize(pak);
            // The result is ignored here, so a duplicate key is logged and that element dropped,
            // and loading goes on, unlike the text path.
            _addItem(element.m_Type, element.m_ChargeID, element);
        }
    }
    //-----------------------------------------------------
    public override void Serialize(ref Packet sPack)
    {
        // Writes every element in dictionary enumeration order without a count or separator, and
        // LoadData(Byte[]) reads them back by consuming the packet to its end.
        foreach (KeyValuePair<int, Dictionary<int, CData_RechargeText_Element>> i in m_Data)
        {
            foreach (KeyValuePair<int, CData_RechargeText_Element> j in i.Value)
            {
                j.Value.Serialize(ref sPack);
            }
        }
    }

    //构建一个私有变量用于存放数据
    private Dictionary<int, Dictionary<int, CData_RechargeText_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_RechargeText_Element>>();
}
