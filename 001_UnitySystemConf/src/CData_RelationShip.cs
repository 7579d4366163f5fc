/*
 * Holds the relationship table. Each element carries integer fields, a translated name and info, a
 * hero ID array, and three attribute type/value pairs that are also mirrored into an array indexed
 * by emAttr. CData_RelationShip keeps elements in a dictionary keyed by m_RelationID and then
 * m_RelationLv. Init clears it and requests RelationShip.unity3d from ConfFact with LoadData as
 * the callback. The text overload parses header-guided table rows, and the byte overload reads
 * packed elements written by Serialize. Both add through _addItem, which refuses a repeated
 * ID/level pair.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CData_RelationShip_Element
{
    public int m_RelationID;
    public int m_RelationLv;
    public int m_RelationMaster;
    public string m_RelationName;
    public string m_RelationInfo;
    public int[] m_RelationHero;
    public int m_attrtype1; 
    public int m_val1; 
    public int m_attrtype2; 
    public int m_val2; 
    public int m_attrtype3; 
    public int m_val3; 

    /// <summary>
    /// Indexes into m_EnumAttr. emAttr_Max is 6 and sizes that array, so values 0 to 5 are the
    /// valid slots.
    /// </summary>
    public enum emAttr
    {
	EA_attrtype1 = 0,
	EA_val1 = 1,
	EA_attrtype2 = 2,
	EA_val2 = 3,
	EA_attrtype3 = 4,
	EA_val3 = 5,
	emAttr_Max,
    };
    
    /// <summary>
    /// Holds the same six numbers as the m_attrtype and m_val fields so they can be read by emAttr
    /// index. Both UnSerialize and the text parser fill it.
    /// </summary>
    public int[] m_EnumAttr = new int[(int) emAttr.emAttr_Max ];

    /// <summary>
    /// Starts true, so an element built directly, such as the one returned for a lookup miss,
    /// reports an error until SetError(false) is called. Both load paths make that call.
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
    /// nType must be 0 to 5, since any other value throws IndexOutOfRangeException from the
    /// fixed-size array.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    } 
    
    /// <summary>
    /// Reads fields in the exact order Serialize writes them. Name and info pass through
    /// CLanguage.getLanStr after reading, and each attribute field is copied into its emAttr slot.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_RelationID = sPack.GetInt();
        m_RelationLv = sPack.GetInt();
        m_RelationMaster = sPack.GetInt();
        m_RelationName = sPack.GetString();
        m_RelationName = CLanguage.getLanStr(m_RelationName);
        m_RelationInfo = sPack.GetString();
        m_RelationInfo = CLanguage.getLanStr(m_RelationInfo);
        m_RelationHero = sPack.GetIntAry1();
        m_attrtype1 = sPack.GetInt();
        AddEnumAttr(0,m_attrtype1);
        m_val1 = sPack.GetInt();
        AddEnumAttr(1,m_val1);
        m_attrtype2 = sPack.GetInt();
        AddEnumAttr(2,m_attrtype2);
        m_val2 = sPack.GetInt();
        AddEnumAttr(3,m_val2);
        m_attrtype3 = sPack.GetInt();
        AddEnumAttr(4,m_attrtype3);
        m_val3 = sPack.GetInt();
        AddEnumAttr(5,m_val3);
    }
    /// <summary>
    /// Strings are written as held, that is, after translation, so a packet made here reloads with
    /// getLanStr applied to text that was already translated.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_RelationID);
        sPack.PutInt(m_RelationLv);
        sPack.PutInt(m_RelationMaster);
        sPack.PutStringNoZeroEnd(m_RelationName);
        sPack.PutStringNoZeroEnd(m_RelationInfo);
        sPack.PutIntAry1(m_RelationHero);
        sPack.PutInt(m_attrtype1);
        sPack.PutInt(m_val1);
        sPack.PutInt(m_attrtype2);
        sPack.PutInt(m_val2);
        sPack.PutInt(m_attrtype3);
        sPack.PutInt(m_val3);
    }
}

//兵种关系表
public class CData_RelationShip : CData_VirBase
{
    //-----------------------------------------------------
    static private CData_RelationShip m_Instance = null;
    //-----------------------------------------------------
    static public CData_RelationShip GetInstance()
    {
      // Created on first call and shared afterward, so Init, the loaders and the lookups all use
      // one m_Data.
      if (m_Instance == null)
        m_Instance = new CData_RelationShip();

      return m_Instance;
    }

    public void Init()
    {
        // Clearing avoids repeat errors from _addItem when Init runs again.
        m_Data.Clear();

        ConfFact.ReqConf("RelationShip.unity3d", GetInstance().LoadData);
    }

    //-----------------------------------------------------
    public override void LoadData(string szText)
    {
        // Data rows start at index 3, while rows 1 and 2 supply the header cells checked for empty
        // spacer columns.
        string[][] ss = SystemTextManager.GetTableArray(szText);
        
        for (int i = 3; i < ss.Length; ++i)
        {
            if (ss[i][0].Equals("\n", StringComparison.Ordinal))
            {
                continue;
            }

            CData_RelationShip_Element element = new CData_RelationShip_Element();
            element.SetError(false);

            int col = 0; //表格中处理的列号
            string str;
            string str1;
            string str2;
            // Only FormatException is caught in this loop. A row with too few cells raises
            // IndexOutOfRangeException, which leaves LoadData and ends the load.
            try
            {

              str1 = ss[1][col];
              str2 = ss[2][col];
              // Steps over one column per field when both header cells there are empty. For
              // example, with no earlier skips, empty ss[1][3] and ss[2][3] make m_RelationName
              // come from column 4 instead of 3.
              if(str1 == "" && str2 == "")
              {
                col++;
              }

              if (col > ss[1].Length)
              {
                continue;
              }

              str = ss[i][col];

              // Newlines are removed from the key cell only before converting.
              str = str.Replace("\n", "");
              element.m_RelationID = System.Convert.ToInt32( str );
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

              element.m_RelationLv = System.Convert.ToInt32( str );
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

              element.m_RelationMaster = System.Convert.ToInt32( str );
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

              element.m_RelationName = CLanguage.getLanStr(str);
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

              element.m_RelationInfo = CLanguage.getLanStr(str);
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

              // A cell such as 101;102 is split on ';', and the parts are turned into an int array
              // by SystemOperation.StringToIntArr.
              element.m_RelationHero = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str,';'));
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

              element.m_attrtype1 = System.Convert.ToInt32( str );
              // The attribute is mirrored into m_EnumAttr slot 0 (EA_attrtype1) right after
              // parsing, matching UnSerialize. The other five values follow the same pattern in
              // slots 1 to 5.
              col++;            element.AddEnumAttr(0,element.m_attrtype1);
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

              element.m_val1 = System.Convert.ToInt32( str );
              col++;            element.AddEnumAttr(1,element.m_val1);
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

              element.m_attrtype2 = System.Convert.ToInt32( str );
              col++;            element.AddEnumAttr(2,element.m_attrtype2);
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

              element.m_val2 = System.Convert.ToInt32( str );
              col++;            element.AddEnumAttr(3,element.m_val2);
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

              element.m_attrtype3 = System.Convert.ToInt32( str );
              col++;            element.AddEnumAttr(4,element.m_attrtype3);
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

              element.m_val3 = System.Convert.ToInt32( str );
              col++;            element.AddEnumAttr(5,element.m_val3);
              
    			// A repeated (RelationID, RelationLv) pair stops the whole text load, and earlier
    			// rows stay loaded.
    			if ( !_addItem( element.m_RelationID, element.m_RelationLv, element ) )
					return;

            }
            catch (System.FormatException)
            {
              // Logs the two header cells and the data cell at the failing column, with the row
              // index, then abandons the remaining rows.
              string strRow = ss[i][col];
              string strLine = ss[1][col];
              string strLine2 = ss[2][col];
              string strError = "error:table[RelationShip]row[" + strLine + "] line[" + i + "] data[" + strRow + "] change[" + strLine2 + "]error!";
              Debug.LogError(strError);
              return;
            }

            if (m_Data.Count == 0)
            {
                string strError = "error:table[RelationShip size =0 error!";
                Debug.LogError(strError);
                break;
            }
        }
    }

    /// <summary>
    /// RelationID picks the inner dictionary, which is created when the ID is first seen, and
    /// RelationLv keys the element within it. A level already present under that ID is logged and
    /// rejected with false.
    /// </summary>
    private bool _addItem(int RelationID,int RelationLv,CData_RelationShip_Element element)
    {
        int key = RelationLv;
        if (m_Data.ContainsKey(RelationID))
        {
            Dictionary<int, CData_RelationShip_Element> childDic = m_Data[RelationID];
            if (childDic.ContainsKey(key))
            {
                string strError = "error:table[RelationShip]RelationID["+RelationID+"]RelationLv[" + RelationLv + "] repeat error!";
                Debug.LogError(strError);
                return false;
            }
        }
        else
        {
            m_Data[RelationID] = new Dictionary<int, CData_RelationShip_Element>();
        }
        m_Data[RelationID][key] = element;
        return true;
    }

    /// <summary>
    /// Returns the stored dictionary itself, so callers share it and can change it.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_RelationShip_Element >> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Falls back to a new element whose m_bError is still true, so GetError() tells a miss apart
    /// from a loaded entry.
    /// </summary>
    public CData_RelationShip_Element GetValue_ByRelationIDAndRelationLv(int RelationID, int RelationLv)
    {
        if (m_Data.ContainsKey(RelationID))
        {
            Dictionary<int, CData_RelationShip_Element> childDic = m_Data[RelationID];
            int key = RelationLv;
            if (childDic.ContainsKey(key))
            {
                return childDic[key];
            }
        }
        CData_RelationShip_Element none = new CData_RelationShip_Element();
        return none;
    }
    /// <summary>
    /// A known ID returns the live inner dictionary, meaning every level of that relation. An
    /// unknown ID gets a fresh empty dictionary that is not stored.
    /// </summary>
    public Dictionary <int, CData_RelationShip_Element> GetValue_ByRelationID(int RelationID)
    {
        if (m_Data.ContainsKey(RelationID))
        {
            return m_Data[RelationID];
        }
        Dictionary<int, CData_RelationShip_Element> none = new Dictionary<int, CData_RelationShip_Element>();
        return none;
    }

    //-----------------------------------------------------
    public override void LoadData(Byte[] bytes)
    {
        // Reads elements back to back until Position reaches Size, because there is no count
        // prefix.
        Packet pak = new Packet(bytes);
        while (pak.Position < pak.Size)
        {
            CData_RelationShip_Element element = new CData_RelationShip_Element();
            element.SetError(false);
            element.UnSerialize(pak);
            // The return value is ignored, so a duplicate is logged and dropped while loading
            // continues.
            _addItem(element.m_RelationID, element.m_RelationLv, element);
        }
    }
    //-----------------------------------------------------
    public override void Serialize(ref Packet sPack)
    {
        // Emits elements grouped by RelationID in dictionary enumeration order with no count,
        // matching the read-to-end loop in LoadData(Byte[]).
        foreach (KeyValuePair<int, Dictionary<int, CData_RelationShip_Element>> i in m_Data)
        {
            foreach (KeyValuePair<int, CData_RelationShip_Element> j in i.Value)
            {
                j.Value.Serialize(ref sPack);
            }
        }
    }

    //构建一个私有变量用于存放数据
    private Dictionary<int, Dictionary<int, CData_RelationShip_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_RelationShip_Element>>();
}
