/*
 * Holds two gun skill configuration tables and the binary record format of a third, master-level
 * table. CData_Gunskill and CData_GunSkillLevel are lazily created singletons. Init clears each
 * one and asks ConfFact for its asset, with LoadData as the callback. The text LoadData reads a
 * table whose first three rows are headers, converts each later row into an element, and stores it
 * through _addItem, which rejects duplicate keys. The byte LoadData and Serialize read and write
 * the same elements as packed fields in one fixed order, so data written by Serialize can be read
 * back.
 */
using System;
using System.Collections.Generic;

using LitJson;

using UnityEngine;


/// <summary>
/// 玩家系统表数据
/// </summary>
public class CData_Gunskill: CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call. Init, the load callback and every lookup all go
    /// through this one object, so they share the same m_Data.
    /// </summary>
    private static CData_Gunskill m_Instance;
    public static CData_Gunskill GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Gunskill();
        }
        return m_Instance;
    }
    //--------------------------------------------------------------
    public void Init()
    {
        // The dictionary is emptied before reloading because _addItem rejects a GunID that is
        // already present. Without this, a second Init would log a repeat error on the first row
        // and the text loader would stop there.
        m_Data.Clear();
        //调用引导接口
        ConfFact.ReqConf("Gunskill.unity3d", GetInstance().LoadData);
    }
    //--------------------------------------------------------------
    public override void LoadData(string szText)
    {
        // Row 1 of the result holds each column's value type and row 2 holds its help text. The
        // data rows start at index 3, which is where the loop below begins.
        string[][] tableDataArr = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableDataArr.Length; i++)
        {
            // A row whose first cell is only a newline is skipped before any parsing is done.
            if (tableDataArr[i][0].Equals("\n") == true)
            {
                continue;
            }
            // Each row gets a fresh element, and its error flag is cleared before any field is
            // read.
            CData_Gunskill_Element element = new CData_Gunskill_Element();
            element.SetError(false);
            // col indexes the header rows and the data row together, so a column's type and help
            // always describe the cell being parsed.
            int col = 0;
            try {
                string valueType = tableDataArr[1][col];
                string valuehelp = tableDataArr[2][col];
                // A column whose type and help cells are both empty is treated as a spacer and
                // stepped over once. For example, if column 0 is blank in rows 1 and 2, GunID is
                // read from column 1. Two blank columns side by side would shift every later
                // field.
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                string stringValue = tableDataArr[i][col];
                // Newlines are removed from the key cell before conversion, so a cell of "12\n"
                // gives GunID 12 rather than a format error.
                stringValue = stringValue.Replace("\n","");
                element.m_GunID = Convert.ToInt32(stringValue);
                // The same advance-and-skip block repeats for each field. The order of assignments
                // below must match the sheet's column order from left to right.
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // The raw cell is passed through CLanguage.getLanStr, and the element keeps the
                // result rather than the raw cell text.
                element.m_GunName = CLanguage.getLanStr(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_EvolutionGunName = CLanguage.getLanStr(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric cell, and the
                // catch below reports it. An OverflowException is not caught in this method.
                element.m_GunskillID = Convert.ToInt32(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_EvolutionLv = Convert.ToInt32(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_EvolutionKillID = Convert.ToInt32(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // The picture and model cells are stored as raw strings, without any conversion.
                element.m_GunPic = stringValue;
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_GunModel = stringValue;
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // The cell is split on ';' by OnGetStringArray, and StringToVector3 then builds
                // the model position from the pieces.
                element.m_GunModlePos = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(stringValue,';'));
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // The rotation is parsed the same way as the position: a ';'-separated cell turned
                // into a Vector3.
                element.m_GunModleRot = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(stringValue,';'));
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // float.Parse uses the invariant culture, so the decimal separator in the sheet is
                // '.'. A bad value throws FormatException and is handled by the catch below.
                element.m_GunModleScale = (float)(float.Parse(stringValue, System.Globalization.CultureInfo.InvariantCulture));
                col = col + 1;
                // A false result means the GunID is already loaded. In that case the whole load
                // returns, so the remaining rows are never read, but the rows added before it
                // stay.
                if (_addItem((int)element.m_GunID , element) == false)
                {
                    return;
                }
            } catch(FormatException ex) {
                // col still points at the failing cell, so the log names that column's type, the
                // row index, the bad text and the column's help. The break ends the load, and only
                // rows added before this one remain in m_Data.
                string error = tableDataArr[i][col];				
                string name = tableDataArr[1][col];
                string explain = tableDataArr[2][col];
                string description = "error:table[Gunskill]row[" + name 
                                    + "] line[" + i + "] data[" + error 
                                    + "] change[" + explain + "]error!";
                Debug.LogError(description);
                description = ex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string description = "error:table[Gunskill size =0 error!";
                Debug.LogError(description);
                break;
            }
        }
    }
    //--------------------------------------------------------------
    private bool _addItem(int GunID, CData_Gunskill_Element element)
    {
        //判断是否有重复GunID
        if(m_Data.ContainsKey(GunID))
        {
            // The first row with a given GunID is kept. A later row with the same GunID is logged
            // and refused here.
            string description ="error:table[Gunskill]GunID[" + GunID + "] repeat error!";
            Debug.LogError(description);
            return false;
        }
        //添加数据
        m_Data[GunID] = element;
        //返回
        return true;
    }
    //--------------------------------------------------------------
    public Dictionary<int,CData_Gunskill_Element> GetAll()
    {
        // Returns the live dictionary, not a copy, so any change a caller makes alters the table
        // for every other user.
        return m_Data;
    }
    //--------------------------------------------------------------
    public CData_Gunskill_Element GetValue_ByGunID(int GunID)
    {
       
      // Looks the GunID up directly in the single-level table.
      if (m_Data.ContainsKey(GunID) == true )
      {
          return m_Data[GunID];
      }      
      //创建默认
      CData_Gunskill_Element element = new CData_Gunskill_Element(); 
      // A miss returns a new element that is never stored. Edits to it are lost, and each miss
      // returns a different object.
      return element;    
    }
    //--------------------------------------------------------------
    private Dictionary<int, CData_Gunskill_Element> m_Data = new Dictionary<int, CData_Gunskill_Element>();
   
    //--------------------------------------------------------------
    public override void LoadData(byte[] bytes)
    {
        // The buffer is read as a sequence of records laid end to end, and the loop runs until the
        // read position reaches the size.
        Packet sPack = new Packet(bytes);
        //读取缓冲数据
        while (sPack.Position < sPack.Size)
        {
            CData_Gunskill_Element element = new CData_Gunskill_Element();
            element.SetError(false);
            // UnSerialize consumes exactly one record's fields, which moves the packet position
            // forward for the next pass of the loop.
            element.UnSerialize(sPack);
            // The result is ignored here. A duplicate GunID is logged and that record is dropped,
            // but reading continues, unlike in the text loader.
            _addItem((int)element.m_GunID, element);
        }
    }
    //--------------------------------------------------------------
    public override void Serialize(ref Packet sPack)
    {
        // Records are written one after another, with no count or separator, in the dictionary's
        // enumeration order. LoadData(byte[]) depends on this layout and reads until the end of
        // the buffer.
        foreach (KeyValuePair<int, CData_Gunskill_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }
    
}
/// <summary>
/// 技能等级数据
/// </summary>
public class CData_GunSkillLevel_Element
{
    /// <summary>
    /// Defaults to true, and both loaders set it to false. An element returned by a failed lookup
    /// therefore still reports GetError() as true, which lets callers recognise a miss.
    /// </summary>
    public bool m_bError = true;
    public int m_GunID;														// 技能ID
    public int m_GunSillLv;											// 技能等级
    public int m_NeedLv;										// 需求等级
    public int m_Ability;										// 属性修正值
    /// <summary>
    /// Filled from a ';'-separated cell in the text table, and written to and read from packets as
    /// an int array.
    /// </summary>
    public int[] m_NeedItem1;											// 需求物品类型1
    public int[] m_NeedItem2;											// 需求物品类型2
    public int m_Needmoney;										// 需求金钱
    //--------------------------------------------------------------
    public bool GetError()
    {
        return this.m_bError;
    }
    //--------------------------------------------------------------
    public void SetError(bool bError)
    {
        this.m_bError = bError;
    }
    //--------------------------------------------------------------
    public  void UnSerialize(Packet sPack)
    {
        // The fields are read in the same order that Serialize writes them. Changing one method
        // without the other would misalign every later record in the buffer.
        this.m_GunID = sPack.GetInt();
        this.m_GunSillLv = sPack.GetInt();
        this.m_NeedLv = sPack.GetInt();
        this.m_Ability = sPack.GetInt();
        this.m_NeedItem1 = sPack.GetIntAry1();
        this.m_NeedItem2 = sPack.GetIntAry1();
        this.m_Needmoney = sPack.GetInt();
    }
    //--------------------------------------------------------------
    public  void Serialize(ref Packet sPack)
    {
                // The write order here must match UnSerialize field for field, including the two
                // array fields.
                sPack.PutInt(this.m_GunID);
        sPack.PutInt(this.m_GunSillLv);
        sPack.PutInt(this.m_NeedLv);
        sPack.PutInt(this.m_Ability);
        sPack.PutIntAry1(this.m_NeedItem1);
        sPack.PutIntAry1(this.m_NeedItem2);
        sPack.PutInt(this.m_Needmoney);
    }
}
public class CData_GunSkillLevel: CData_VirBase
{
    /// <summary>
    /// A separate singleton with its own two-level m_Data, independent of CData_Gunskill.
    /// </summary>
    private static CData_GunSkillLevel m_Instance;
    public static CData_GunSkillLevel GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_GunSkillLevel();
        }
        return m_Instance;
    }
    //--------------------------------------------------------------
    public void Init()
    {
        // The table is cleared first for the same reason as in CData_Gunskill: a repeated GunID
        // and level pair stops the text load.
        m_Data.Clear();
        //调用引导接口
        ConfFact.ReqConf("GunSkillLevel.unity3d", GetInstance().LoadData);
    }
    //--------------------------------------------------------------
    public override void LoadData(string szText)
    {
        string[][] tableDataArr = SystemTextManager.GetTableArray(szText);
        // Data rows begin after the three header rows, exactly as in the gun skill loader.
        for (int i = 3; i < tableDataArr.Length; i++)
        {
            if (tableDataArr[i][0].Equals("\n") == true)
            {
                continue;
            }
            CData_GunSkillLevel_Element element = new CData_GunSkillLevel_Element();
            element.SetError(false);
            int col = 0;
            try {
                string valueType = tableDataArr[1][col];
                string valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                string stringValue = tableDataArr[i][col];
                stringValue = stringValue.Replace("\n","");
                // Only the first cell has its newlines stripped before conversion.
                element.m_GunID = Convert.ToInt32(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // The level is the second key. Together with GunID, it decides where the row is
                // stored.
                element.m_GunSillLv = Convert.ToInt32(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_NeedLv = Convert.ToInt32(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_Ability = Convert.ToInt32(stringValue);
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                // The ';'-separated cell is turned into an int array through OnGetStringArray and
                // StringToIntArr.
                element.m_NeedItem1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(stringValue,';'));
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_NeedItem2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(stringValue,';'));
                col = col + 1;
                valueType = tableDataArr[1][col];
                valuehelp = tableDataArr[2][col];
                if((valueType == "")&&(valuehelp == ""))
                {
                    col = col + 1;
                }
                if(col > tableDataArr[1].Length)
                {
                    continue;
                }
                stringValue = tableDataArr[i][col];
                element.m_Needmoney = Convert.ToInt32(stringValue);
                col = col + 1;
                // Rows are keyed by GunID first and then by level. A rejected pair ends the whole
                // text load.
                if (_addItem((int)element.m_GunID,(int)element.m_GunSillLv , element) == false)
                {
                    return;
                }
            } catch(FormatException ex) {
                // Reports the column that failed and stops reading further rows. Rows added before
                // the failure are kept.
                string error = tableDataArr[i][col];				
                string name = tableDataArr[1][col];
                string explain = tableDataArr[2][col];
                string description = "error:table[GunSkillLevel]row[" + name 
                                    + "] line[" + i + "] data[" + error 
                                    + "] change[" + explain + "]error!";
                Debug.LogError(description);
                description = ex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string description = "error:table[GunSkillLevel size =0 error!";
                Debug.LogError(description);
                break;
            }
        }
    }
    //--------------------------------------------------------------
    private bool _addItem(int GunID ,int GunSillLv, CData_GunSkillLevel_Element element)
    {
        //判断是否有重复
        if (m_Data.ContainsKey(GunID))
        {
            // Only the full pair must be unique. GunID 5 at levels 1 and 2 are both stored, but a
            // second row for GunID 5 at level 1 is logged and rejected.
            int  _GunSillLv = GunSillLv;
            if (m_Data[GunID].ContainsKey(_GunSillLv))
            {
                string description = "error:table[GunSkillLevel]GunID["+ GunID + "]GunSillLv["+ GunSillLv + "] repeat error!";
                Debug.LogError(description);
                return false;
            }
        }
        else
        {
            // The inner dictionary is created the first time a GunID appears, so the write below
            // always finds it.
            m_Data[GunID] = new Dictionary<int, CData_GunSkillLevel_Element>();
        }
        //添加数据
        int  _GunSillLv1 = GunSillLv;
        // The element is stored under its level inside its GunID's inner dictionary.
        m_Data[GunID][_GunSillLv1] = element;
        //返回
        return true;
    }
    //--------------------------------------------------------------
    public Dictionary<int, Dictionary<int, CData_GunSkillLevel_Element>> GetAll()
    {
        // Returns the live nested dictionary, so changes made by a caller affect the shared table.
        return m_Data;
    }
    //--------------------------------------------------------------
    public CData_GunSkillLevel_Element GetValue_ByGunIDAndGunSillLv(int GunID , int GunSillLv)
    {
        // Both keys must be present. If either the GunID or the level is missing, the call falls
        // through to the default below.
        if ((m_Data.ContainsKey(GunID) == true ))
        {
            Dictionary<int, CData_GunSkillLevel_Element> childDic = 
                        m_Data[GunID];
            int  _GunSillLv = GunSillLv;
            
            if (childDic.ContainsKey(_GunSillLv) == true)
            {
                return childDic[_GunSillLv];
            }
        }  
        //创建默认
        CData_GunSkillLevel_Element element = new CData_GunSkillLevel_Element();
        // The new element keeps m_bError set to true and is not added to m_Data.
        return element;
    }
    //--------------------------------------------------------------
    public Dictionary<int, CData_GunSkillLevel_Element> GetValue_ByGunID(int GunID)
    {
        // Returns that GunID's live inner dictionary, which holds every level loaded for it.
        if (m_Data.ContainsKey(GunID) == true )
        {
            return m_Data[GunID];
        }      
        //创建默认
        Dictionary<int, CData_GunSkillLevel_Element> itemList = new Dictionary<int, CData_GunSkillLevel_Element>();
        // For an unknown GunID this is a fresh, empty dictionary that is not stored, so adding to
        // it does not change the table.
        return itemList;    
    }
    //--------------------------------------------------------------
    private Dictionary<int, Dictionary<int, CData_GunSkillLevel_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_GunSkillLevel_Element>>();
   
    //--------------------------------------------------------------
    public override void LoadData(byte[] bytes)
    {
        // Reads records until the packet is used up. Each record provides both keys through its
        // own fields.
        Packet sPack = new Packet(bytes);
        //读取缓冲数据
        while (sPack.Position < sPack.Size)
        {
            CData_GunSkillLevel_Element element = new CData_GunSkillLevel_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // A duplicate pair is logged and skipped, and the loop goes on with the next record.
            _addItem((int)element.m_GunID,(int)element.m_GunSillLv, element);
        }
    }
    //--------------------------------------------------------------
    public override void Serialize(ref Packet sPack)
    {
        // Walks the table GunID by GunID, writing every level of one GunID before moving to the
        // next. The output order follows dictionary enumeration.
        foreach (KeyValuePair<int, Dictionary<int, CData_GunSkillLevel_Element>> pair in m_Data)
        {  
            foreach (KeyValuePair<int, CData_GunSkillLevel_Element> pair2 in pair.Value)
            {
                pair2.Value.Serialize(ref sPack);
            }
        }
    }
    
}
/// <summary>
/// 技能大师等级数据
/// </summary>
public class CData_GunsMaster_Element
{
    /// <summary>
    /// Starts as true, the same convention as in CData_GunSkillLevel_Element.
    /// </summary>
    public bool m_bError = true;
    /// <summary>
    /// m_MasterLv, m_NeedTatalLv and m_Ability are packed but have no slot in m_EnumAttr.
    /// </summary>
    public int m_MasterLv;
    public int m_NeedTatalLv;
    public int m_Ability;
    public int m_Hp;
    public int m_Att;
    public int m_LightDef;
    public int m_DarkDef;
    public int m_LightThrough;
    public int m_DarkThrough;
    public int m_HitOdds;
    public int m_Dodge;
    public int m_Sorb;
    public int m_Crit;
    public int m_CritSub;
    public int m_CritMultAdd;
    public int m_CritMultSub;
    public int m_TreatAdd;
    public int m_BeTreatAdd;
    public int m_HpPer;
    public int m_AttPer;
    public int m_LightDefPer;
    public int m_DarkDefPer;
    public int m_LightHurtAdd;
    public int m_DarkHurtAdd;
    public int m_LightHurtSub;
    public int m_DarkHurtSub;
    public int m_FloatRes;
    public int m_SilenceRes;
    public int m_DizzyRes;
    public int m_PushRes;
    public int m_Block;
    public int m_RealDamage;
    public int m_BaseMp;
    public int m_HpPassGrowth;
    public int m_MpPassGrowth;
    public int m_HumanHurtAdd;
    public int m_BloodHurtAdd;
    public int m_WolfHurtAdd;
    public int m_DevilHurtAdd;
    public int m_HumanHurtSub;
    public int m_BloodHurtSub;
    public int m_WolfHurtSub;
    public int m_DevilHurtSub;
    /// <summary>
    /// The values 0 to 39 follow the field order from m_Hp to m_DevilHurtSub, and emAttr_Max, which
    /// is 40, is the array length. A new attribute needs an enum value, a field, and matching lines
    /// in both UnSerialize and Serialize.
    /// </summary>
    public enum emAttr
    {
        EA_Hp = 0,
        EA_Att = 1,
        EA_LightDef = 2,
        EA_DarkDef = 3,
        EA_LightThrough = 4,
        EA_DarkThrough = 5,
        EA_HitOdds = 6,
        EA_Dodge = 7,
        EA_Sorb = 8,
        EA_Crit = 9,
        EA_CritSub = 10,
        EA_CritMultAdd = 11,
        EA_CritMultSub = 12,
        EA_TreatAdd = 13,
        EA_BeTreatAdd = 14,
        EA_HpPer = 15,
        EA_AttPer = 16,
        EA_LightDefPer = 17,
        EA_DarkDefPer = 18,
        EA_LightHurtAdd = 19,
        EA_DarkHurtAdd = 20,
        EA_LightHurtSub = 21,
        EA_DarkHurtSub = 22,
        EA_FloatRes = 23,
        EA_SilenceRes = 24,
        EA_DizzyRes = 25,
        EA_PushRes = 26,
        EA_Block = 27,
        EA_RealDamage = 28,
        EA_BaseMp = 29,
        EA_HpPassGrowth = 30,
        EA_MpPassGrowth = 31,
        EA_HumanHurtAdd = 32,
        EA_BloodHurtAdd = 33,
        EA_WolfHurtAdd = 34,
        EA_DevilHurtAdd = 35,
        EA_HumanHurtSub = 36,
        EA_BloodHurtSub = 37,
        EA_WolfHurtSub = 38,
        EA_DevilHurtSub = 39,
        emAttr_Max = 40,
    }
    /// <summary>
    /// Gives index-based access to the 40 attribute fields. It is a separate array, so assigning a
    /// field directly does not update it, and writing the array does not update the field.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    //--------------------------------------------------------------
    public bool GetError()
    {
        return this.m_bError;
    }
    //--------------------------------------------------------------
    public void SetError(bool bError)
    {
        this.m_bError = bError;
    }
    //--------------------------------------------------------------
    public void AddEnumAttr(int nType, int nValue)
    {
        // Overwrites the slot rather than adding to it. Any index outside 0 to 39 throws
        // IndexOutOfRangeException.
        m_EnumAttr[nType] = nValue;
    }
    //--------------------------------------------------------------
    public int GetEnumAttr(int nType)
    {
        // Returns 0 for a slot that was never written, because the array starts zeroed.
        return m_EnumAttr[nType];
    }
    //--------------------------------------------------------------
    public  void UnSerialize(Packet sPack)
    {
        // The first three ints are plain fields only. Each attribute after them is read into its
        // field and then copied into its m_EnumAttr slot.
        this.m_MasterLv = sPack.GetInt();
        this.m_NeedTatalLv = sPack.GetInt();
        this.m_Ability = sPack.GetInt();
        this.m_Hp = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
        this.m_Att = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_Att, m_Att);
        this.m_LightDef = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
        this.m_DarkDef = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
        this.m_LightThrough = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
        this.m_DarkThrough = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
        this.m_HitOdds = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
        this.m_Dodge = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
        this.m_Sorb = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
        this.m_Crit = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
        this.m_CritSub = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
        this.m_CritMultAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
        this.m_CritMultSub = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
        this.m_TreatAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
        this.m_BeTreatAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
        this.m_HpPer = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_HpPer, m_HpPer);
        this.m_AttPer = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_AttPer, m_AttPer);
        this.m_LightDefPer = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_LightDefPer, m_LightDefPer);
        this.m_DarkDefPer = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_DarkDefPer, m_DarkDefPer);
        this.m_LightHurtAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_LightHurtAdd, m_LightHurtAdd);
        this.m_DarkHurtAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_DarkHurtAdd, m_DarkHurtAdd);
        this.m_LightHurtSub = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_LightHurtSub, m_LightHurtSub);
        this.m_DarkHurtSub = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_DarkHurtSub, m_DarkHurtSub);
        this.m_FloatRes = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_FloatRes, m_FloatRes);
        this.m_SilenceRes = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_SilenceRes, m_SilenceRes);
        this.m_DizzyRes = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_DizzyRes, m_DizzyRes);
        this.m_PushRes = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_PushRes, m_PushRes);
        this.m_Block = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_Block, m_Block);
        this.m_RealDamage = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
        this.m_BaseMp = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_BaseMp, m_BaseMp);
        this.m_HpPassGrowth = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_HpPassGrowth, m_HpPassGrowth);
        this.m_MpPassGrowth = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_MpPassGrowth, m_MpPassGrowth);
        this.m_HumanHurtAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_HumanHurtAdd, m_HumanHurtAdd);
        this.m_BloodHurtAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_BloodHurtAdd, m_BloodHurtAdd);
        this.m_WolfHurtAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_WolfHurtAdd, m_WolfHurtAdd);
        this.m_DevilHurtAdd = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_DevilHurtAdd, m_DevilHurtAdd);
        this.m_HumanHurtSub = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_HumanHurtSub, m_HumanHurtSub);
        this.m_BloodHurtSub = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_BloodHurtSub, m_BloodHurtSub);
        this.m_WolfHurtSub = sPack.GetInt();
        this.AddEnumAttr((int)emAttr.EA_WolfHurtSub, m_WolfHurtSub);
        this.m_DevilHurtSub = sPack.GetInt();
        // After this line, all 40 slots of m_EnumAttr match their fields, as read from the packet.
        this.AddEnumAttr((int)emAttr.EA_DevilHurtSub, m_DevilHurtSub);
    }
    //--------------------------------------------------------------
    public  void Serialize(ref Packet sPack)
    {
        // Writes 43 ints in the same order that UnSerialize reads them. m_EnumAttr is not written,
        // because UnSerialize rebuilds it from the fields.
        sPack.PutInt(this.m_MasterLv);
        sPack.PutInt(this.m_NeedTatalLv);
        sPack.PutInt(this.m_Ability);
        sPack.PutInt(this.m_Hp);
        sPack.PutInt(this.m_Att);
        sPack.PutInt(this.m_LightDef);
        sPack.PutInt(this.m_DarkDef);
        sPack.PutInt(this.m_LightThrough);
        sPack.PutInt(this.m_DarkThrough);
        sPack.PutInt(this.m_HitOdds);
        sPack.PutInt(this.m_Dodge);
        sPack.PutInt(this.m_Sorb);
        sPack.PutInt(this.m_Crit);
        sPack.PutInt(this.m_CritSub);
        sPack.PutInt(this.m_CritMultAdd);
        sPack.PutInt(this.m_CritMultSub);
        sPack.PutInt(this.m_TreatAdd);
        sPack.PutInt(this.m_BeTreatAdd);
        sPack.PutInt(this.m_HpPer);
        sPack.PutInt(this.m_AttPer);
        sPack.PutInt(this.m_LightDefPer);
        sPack.PutInt(this.m_DarkDefPer);
        sPack.PutInt(this.m_LightHurtAdd);
        sPack.PutInt(this.m_DarkHurtAdd);
        sPack.PutInt(this.m_LightHurtSub);
        sPack.PutInt(this.m_DarkHurtSub);
        sPack.PutInt(this.m_FloatRes);
        sPack.PutInt(this.m_SilenceRes);
        sPack.PutInt(this.m_DizzyRes);
        sPack.PutInt(this.m_PushRes);
        sPack.PutInt(this.m_Block);
        sPack.PutInt(this.m_RealDamage);
        sPack.PutInt(this.m_BaseMp);
        sPack.PutInt(this.m_HpPassGrowth);
        sPack.PutInt(this.m_MpPassGrowth);
        sPack.PutInt(this.m_HumanHurtAdd);
        sPack.PutInt(this.m_BloodHurtAdd);
        sPack.PutInt(this.m_WolfHurtAdd);
        sPack.PutInt(this.m_DevilHurtAdd);
        sPack.PutInt(this.m_HumanHurtSub);
        sPack.PutInt(this.m_BloodHurtSub);
        sPack.PutInt(this.m_WolfHurtSub);
        sPack.PutInt(this.m_DevilHurtSub);
    }
}
