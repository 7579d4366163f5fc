/*
 * Loads and holds the equipment configuration table. Each CData_Equip_Element is one row of 43
 * integers: an ID, a type, an ability value and 40 stats. Each stat is also copied into m_EnumAttr
 * so it can be read by emAttr index. CData_Equip is a lazily created singleton that keeps the rows
 * in a dictionary keyed by m_EquipID. Rows come either from a text table through LoadData(string),
 * which uses header rows 1 and 2 to skip spacer columns, or from a binary Packet through
 * LoadData(byte[]), which calls UnSerialize once per row. Serialize writes the stored rows back in
 * the field order UnSerialize reads, so the two must change together.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One equipment row. The 43 int fields are declared in the order UnSerialize and Serialize use on
/// the wire. The stat fields from m_Hp onward are duplicated in m_EnumAttr, so code that changes a
/// stat field after loading leaves the array holding the old value.
/// </summary>
public class CData_Equip_Element
{
    //resource type = INT;
    public int m_EquipID;
    //resource type = INT;
    public int m_Type;
    //resource type = INT;
    public int m_Ability;
    //resource type = INT;
    public int m_Hp;
    //resource type = INT;
    public int m_Att;
    //resource type = INT;
    public int m_LightDef;
    //resource type = INT;
    public int m_DarkDef;
    //resource type = INT;
    public int m_LightThrough;
    //resource type = INT;
    public int m_DarkThrough;
    //resource type = INT;
    public int m_HitOdds;
    //resource type = INT;
    public int m_Dodge;
    //resource type = INT;
    public int m_Sorb;
    //resource type = INT;
    public int m_Crit;
    //resource type = INT;
    public int m_CritSub;
    //resource type = INT;
    public int m_CritMultAdd;
    //resource type = INT;
    public int m_CritMultSub;
    //resource type = INT;
    public int m_TreatAdd;
    //resource type = INT;
    public int m_BeTreatAdd;
    //resource type = INT;
    public int m_HpPer;
    //resource type = INT;
    public int m_AttPer;
    //resource type = INT;
    public int m_LightDefPer;
    //resource type = INT;
    public int m_DarkDefPer;
    //resource type = INT;
    public int m_LightHurtAdd;
    //resource type = INT;
    public int m_DarkHurtAdd;
    //resource type = INT;
    public int m_LightHurtSub;
    //resource type = INT;
    public int m_DarkHurtSub;
    //resource type = INT;
    public int m_FloatRes;
    //resource type = INT;
    public int m_SilenceRes;
    //resource type = INT;
    public int m_DizzyRes;
    //resource type = INT;
    public int m_PushRes;
    //resource type = INT;
    public int m_Block;
    //resource type = INT;
    public int m_RealDamage;
    //resource type = INT;
    public int m_BaseMp;
    //resource type = INT;
    public int m_HpPassGrowth;
    //resource type = INT;
    public int m_MpPassGrowth;
    //resource type = INT;
    public int m_HumanHurtAdd;
    //resource type = INT;
    public int m_BloodHurtAdd;
    //resource type = INT;
    public int m_WolfHurtAdd;
    //resource type = INT;
    public int m_DevilHurtAdd;
    //resource type = INT;
    public int m_HumanHurtSub;
    //resource type = INT;
    public int m_BloodHurtSub;
    //resource type = INT;
    public int m_WolfHurtSub;
    //resource type = INT;
    public int m_DevilHurtSub;

    /// <summary>
    /// Starts as true, so any element built with new reads as an error until a loader calls
    /// SetError(false). The placeholder that GetValue_ByEquipID returns for an unknown ID is one
    /// such element.
    /// </summary>
    public bool m_bError = true;  //true表示内存中不存在该数据或者这条记录为错误记录，false表示该记录正确可用
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// One slot per emAttr value below emAttr_Max, which is 40, so indexes 0 to 39 are valid. Slots
    /// start at 0 and are filled only through AddEnumAttr.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    /// <summary>
    /// Overwrites the slot rather than adding to it, so a second call for the same type keeps only
    /// the last value. An nType outside 0 to 39 throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    /// <summary>
    /// Returns 0 for a stat that was never set, because a new int array is zero-filled. An index
    /// outside 0 to 39 throws, as in AddEnumAttr.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }
    /// <summary>
    /// The order follows the stat fields from m_Hp to m_DevilHurtSub, and emAttr_Max counts them
    /// because it comes last. A new stat must go before emAttr_Max. It must also be added at the
    /// matching position in the field list, UnSerialize, Serialize and the text loader, or the
    /// table columns and packet values feed the wrong fields.
    /// </summary>
    public enum emAttr
    {
        EA_Hp = 0,
        EA_Att,
        EA_LightDef,
        EA_DarkDef,
        EA_LightThrough,
        EA_DarkThrough,
        EA_HitOdds,
        EA_Dodge,
        EA_Sorb,
        EA_Crit,
        EA_CritSub,
        EA_CritMultAdd,
        EA_CritMultSub,
        EA_TreatAdd,
        EA_BeTreatAdd,
        EA_HpPer,
        EA_AttPer,
        EA_LightDefPer,
        EA_DarkDefPer,
        EA_LightHurtAdd,
        EA_DarkHurtAdd,
        EA_LightHurtSub,
        EA_DarkHurtSub,
        EA_FloatRes,
        EA_SilenceRes,
        EA_DizzyRes,
        EA_PushRes,
        EA_Block,
        EA_RealDamage,
        EA_BaseMp,
        EA_HpPassGrowth,
        EA_MpPassGrowth,
        EA_HumanHurtAdd,
        EA_BloodHurtAdd,
        EA_WolfHurtAdd,
        EA_DevilHurtAdd,
        EA_HumanHurtSub,
        EA_BloodHurtSub,
        EA_WolfHurtSub,
        EA_DevilHurtSub,
        emAttr_Max,
    };
    /// <summary>
    /// Reads exactly 43 ints in field order and mirrors each of the 40 stats into m_EnumAttr as it
    /// goes; m_EquipID, m_Type and m_Ability get no array slot. Nothing marks where a row ends, so
    /// the packet must be positioned at the start of a row and each row must carry all 43 values.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_EquipID = sPack.GetInt();
        m_Type = sPack.GetInt();
        m_Ability = sPack.GetInt();
        m_Hp = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
        m_Att = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Att, m_Att);
        m_LightDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
        m_DarkDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
        m_LightThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
        m_DarkThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
        m_HitOdds = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
        m_Dodge = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
        m_Sorb = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
        m_Crit = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
        m_CritSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
        m_CritMultAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
        m_CritMultSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
        m_TreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
        m_BeTreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
        m_HpPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPer, m_HpPer);
        m_AttPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttPer, m_AttPer);
        m_LightDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDefPer, m_LightDefPer);
        m_DarkDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDefPer, m_DarkDefPer);
        m_LightHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtAdd, m_LightHurtAdd);
        m_DarkHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtAdd, m_DarkHurtAdd);
        m_LightHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtSub, m_LightHurtSub);
        m_DarkHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtSub, m_DarkHurtSub);
        m_FloatRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_FloatRes, m_FloatRes);
        m_SilenceRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_SilenceRes, m_SilenceRes);
        m_DizzyRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DizzyRes, m_DizzyRes);
        m_PushRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_PushRes, m_PushRes);
        m_Block = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Block, m_Block);
        m_RealDamage = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
        m_BaseMp = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BaseMp, m_BaseMp);
        m_HpPassGrowth = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPassGrowth, m_HpPassGrowth);
        m_MpPassGrowth = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MpPassGrowth, m_MpPassGrowth);
        m_HumanHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtAdd, m_HumanHurtAdd);
        m_BloodHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtAdd, m_BloodHurtAdd);
        m_WolfHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtAdd, m_WolfHurtAdd);
        m_DevilHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtAdd, m_DevilHurtAdd);
        m_HumanHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtSub, m_HumanHurtSub);
        m_BloodHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtSub, m_BloodHurtSub);
        m_WolfHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtSub, m_WolfHurtSub);
        m_DevilHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtSub, m_DevilHurtSub);
    }
    /// <summary>
    /// Writes the same 43 ints in the order UnSerialize reads them, so a row written here and read
    /// back has equal field values. m_EnumAttr itself is not written, because UnSerialize rebuilds
    /// it from the stat fields.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_EquipID);
        sPack.PutInt(m_Type);
        sPack.PutInt(m_Ability);
        sPack.PutInt(m_Hp);
        sPack.PutInt(m_Att);
        sPack.PutInt(m_LightDef);
        sPack.PutInt(m_DarkDef);
        sPack.PutInt(m_LightThrough);
        sPack.PutInt(m_DarkThrough);
        sPack.PutInt(m_HitOdds);
        sPack.PutInt(m_Dodge);
        sPack.PutInt(m_Sorb);
        sPack.PutInt(m_Crit);
        sPack.PutInt(m_CritSub);
        sPack.PutInt(m_CritMultAdd);
        sPack.PutInt(m_CritMultSub);
        sPack.PutInt(m_TreatAdd);
        sPack.PutInt(m_BeTreatAdd);
        sPack.PutInt(m_HpPer);
        sPack.PutInt(m_AttPer);
        sPack.PutInt(m_LightDefPer);
        sPack.PutInt(m_DarkDefPer);
        sPack.PutInt(m_LightHurtAdd);
        sPack.PutInt(m_DarkHurtAdd);
        sPack.PutInt(m_LightHurtSub);
        sPack.PutInt(m_DarkHurtSub);
        sPack.PutInt(m_FloatRes);
        sPack.PutInt(m_SilenceRes);
        sPack.PutInt(m_DizzyRes);
        sPack.PutInt(m_PushRes);
        sPack.PutInt(m_Block);
        sPack.PutInt(m_RealDamage);
        sPack.PutInt(m_BaseMp);
        sPack.PutInt(m_HpPassGrowth);
        sPack.PutInt(m_MpPassGrowth);
        sPack.PutInt(m_HumanHurtAdd);
        sPack.PutInt(m_BloodHurtAdd);
        sPack.PutInt(m_WolfHurtAdd);
        sPack.PutInt(m_DevilHurtAdd);
        sPack.PutInt(m_HumanHurtSub);
        sPack.PutInt(m_BloodHurtSub);
        sPack.PutInt(m_WolfHurtSub);
        sPack.PutInt(m_DevilHurtSub);
    }
}



/// <summary>
/// Store for all equipment rows. It is filled through the LoadData overrides and written out
/// through Serialize, which override members of CData_VirBase.
/// </summary>
public class CData_Equip : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and then reused. The null check takes no lock, so two
    /// threads making the first call at once could each create an instance.
    /// </summary>
    private static CData_Equip m_Instance;
    public static CData_Equip GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new CData_Equip();
        return m_Instance;
    }
    /// <summary>
    /// Rows keyed by m_EquipID. _addItem is the only code here that inserts, so each key holds the
    /// first row seen with that ID.
    /// </summary>
    Dictionary<int, CData_Equip_Element> m_Data = new Dictionary<int, CData_Equip_Element>();
    /// <summary>
    /// Clears this instance's rows, then asks ConfFact for the Equip.unity3d resource. The callback
    /// is bound to the singleton rather than to this, so Init called on any other instance empties
    /// that instance while the loaded rows go into the singleton. The LoadData overload used is the
    /// one whose signature matches the delegate type.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Equip.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
    /// <summary>
    /// Parses the table returned by SystemTextManager.GetTableArray. Row 1 holds tip text, row 2
    /// holds debug labels, and data starts at row 3. For each field, when both header cells in the
    /// current column are empty, that column is treated as a spacer and skipped once before the
    /// data cell is read. The first FormatException or duplicate ID stops the whole load, and rows
    /// already stored stay in m_Data.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] TextString = SystemTextManager.GetTableArray(szText);

        // Index 3 passes over row 0 and the two header rows; row 0 is not read anywhere in this
        // method.
        for (int i = 3; i < TextString.Length; i++)
        {
            // A row whose first cell is exactly a newline counts as blank and creates no entry.
            if (TextString[i][0].Equals("\n"))
                continue;
            
            // A fresh element per row, so a row abandoned part way leaves no half-filled entry in
            // m_Data.
            CData_Equip_Element element = new CData_Equip_Element();
            element.SetError(false);
            // column indexes the current data row and both header rows at once, so a header cell
            // and its data cell are always read from the same index.
            int column = 0;
            String strTemp, strTip, strDebug;
                    
            try
            {   
                // strTip and strDebug are only tested for emptiness here. The catch below reads
                // them again from the column where parsing stopped.
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                // Only one spacer column is skipped per field. Example: if both header cells in
                // column 0 are empty, ID is read from column 1 and Type from column 2, with each
                // later field shifted right by one.
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                // Only the ID cell has newlines removed. The other cells go to Convert.ToInt32 as
                // they are, and it accepts leading and trailing white space.
                strTemp = strTemp.Replace("\n", "");
                // Convert.ToInt32 throws FormatException for an empty or non-numeric cell, which
                // the catch below reports. A number outside the int range throws OverflowException
                // instead, and a cell index past the end of a row throws IndexOutOfRangeException;
                // neither is caught in this method.
                element.m_EquipID = System.Convert.ToInt32(strTemp);
                column++;
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Type = System.Convert.ToInt32(strTemp);
                column++;
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Ability = System.Convert.ToInt32(strTemp);
                column++;
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Hp = System.Convert.ToInt32(strTemp);
                column++;
                // From m_Hp onward, each value is also copied into m_EnumAttr. The copy comes
                // after column++, which is harmless because the value is taken from the field, not
                // from the cell.
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_Hp, element.m_Hp);
                // Example with no spacer columns before this point: ID, Type, Ability and Hp come
                // from columns 0 to 3, leaving column at 4. If both header cells of column 4 are
                // empty, column becomes 5, Att is read from column 5, and the next field starts
                // its check at column 6.
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Att = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_Att, element.m_Att);
                // Each block repeats the same four steps: test the two header cells at column,
                // skip one spacer if both are empty, convert the data cell, then step past it.
                // Header rows and data rows must therefore share one column layout.
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_LightDef = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_LightDef, element.m_LightDef);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_DarkDef = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DarkDef, element.m_DarkDef);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_LightThrough = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_LightThrough, element.m_LightThrough);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_DarkThrough = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DarkThrough, element.m_DarkThrough);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                // The hit, dodge and critical stats that follow accept any value Convert.ToInt32
                // can parse, including negative numbers and 0. No range is checked at load time.
                element.m_HitOdds = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_HitOdds, element.m_HitOdds);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Dodge = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_Dodge, element.m_Dodge);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Sorb = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_Sorb, element.m_Sorb);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Crit = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_Crit, element.m_Crit);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_CritSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_CritSub, element.m_CritSub);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_CritMultAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_CritMultAdd, element.m_CritMultAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_CritMultSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_CritMultSub, element.m_CritMultSub);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_TreatAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_TreatAdd, element.m_TreatAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_BeTreatAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_BeTreatAdd, element.m_BeTreatAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                // Percentage fields are read from their own cells like the flat ones. Nothing here
                // combines m_HpPer with m_Hp, so each is stored exactly as written in the table.
                element.m_HpPer = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_HpPer, element.m_HpPer);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_AttPer = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_AttPer, element.m_AttPer);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_LightDefPer = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_LightDefPer, element.m_LightDefPer);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_DarkDefPer = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DarkDefPer, element.m_DarkDefPer);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_LightHurtAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_LightHurtAdd, element.m_LightHurtAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_DarkHurtAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DarkHurtAdd, element.m_DarkHurtAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_LightHurtSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_LightHurtSub, element.m_LightHurtSub);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_DarkHurtSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DarkHurtSub, element.m_DarkHurtSub);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_FloatRes = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_FloatRes, element.m_FloatRes);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_SilenceRes = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_SilenceRes, element.m_SilenceRes);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_DizzyRes = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DizzyRes, element.m_DizzyRes);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_PushRes = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_PushRes, element.m_PushRes);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_Block = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_Block, element.m_Block);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                // The array slot comes from the named emAttr value in each AddEnumAttr call, not
                // from the block's position. Reordering blocks therefore changes which column
                // feeds a field, but not which slot that field fills.
                element.m_RealDamage = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_RealDamage, element.m_RealDamage);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_BaseMp = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_BaseMp, element.m_BaseMp);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_HpPassGrowth = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_HpPassGrowth, element.m_HpPassGrowth);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_MpPassGrowth = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_MpPassGrowth, element.m_MpPassGrowth);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                // The race-named add and sub stats follow the same pattern. The table needs one
                // column per field in this exact sequence, counted from the ID, plus any spacer
                // columns.
                element.m_HumanHurtAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_HumanHurtAdd, element.m_HumanHurtAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_BloodHurtAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_BloodHurtAdd, element.m_BloodHurtAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_WolfHurtAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_WolfHurtAdd, element.m_WolfHurtAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_DevilHurtAdd = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DevilHurtAdd, element.m_DevilHurtAdd);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_HumanHurtSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_HumanHurtSub, element.m_HumanHurtSub);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_BloodHurtSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_BloodHurtSub, element.m_BloodHurtSub);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                element.m_WolfHurtSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_WolfHurtSub, element.m_WolfHurtSub);
                strTip = TextString[1][column];
                strDebug = TextString[2][column];
                if (strTip == "" && strDebug == "")
                {
                    column++;
                }
                if (column > TextString[1].Length)
                    continue;   
                strTemp = TextString[i][column];
                // m_DevilHurtSub is the 43rd value and the last cell consumed, so any cells
                // further right in the row are ignored.
                element.m_DevilHurtSub = System.Convert.ToInt32(strTemp);
                column++;
                element.AddEnumAttr((int)CData_Equip_Element.emAttr.EA_DevilHurtSub, element.m_DevilHurtSub);
       			// A duplicate ID makes _addItem return false, and break then abandons every
       			// remaining row, not just this one. Rows stored before it stay.
       			if(!_addItem(element.m_EquipID, element))
        			break;
            }
            catch(System.FormatException er)
            {
                // column still points at the cell that failed, so the logged tip, line and data
                // name that exact cell.
                string strData = TextString[i][column];
                strTip = TextString[1][column];//strTip为提示信息
                strDebug = TextString[2][column];//strDebug为debug为人看到的文字（debug信息）

                // The log gives the header tip of the failing column, the row index i, the raw
                // cell text and the debug label, which together locate the bad cell in the source
                // table.
                string strTemp2 = "error:table[Equip]row[" + strTip + "] line[" + i + "] data[" + strData + "] change[" + strDebug + "]error!";
                 UnityEngine.Debug.LogError(strTemp2);
                strTemp2 = er.Message;
                // break ends the whole load at the first bad cell, so later rows are never parsed;
                // rows before it remain in m_Data.
                break;
            }

            

            if (m_Data.Count == 0)
            {
                strTemp = "error:table[Equip size =0 error!";
                UnityEngine.Debug.LogError(strTemp);
                break;
            }
        }
    }
    /// <summary>
    /// Keeps the first row for an ID and logs each later duplicate. The text loader stops on a
    /// false result, while the binary loader ignores it and keeps reading.
    /// </summary>
    bool _addItem(int EquipID, CData_Equip_Element element)
    {
		if(m_Data.ContainsKey(EquipID))
		{
            string strTemp = "error:table[Equip]EquipID[" + EquipID + "] repeat error!";
            UnityEngine.Debug.LogError(strTemp);
            return false;
		}
		m_Data[EquipID] = element;
		return true;
    }

    /// <summary>
    /// Returns the live dictionary itself, so a caller that adds or removes entries changes what
    /// every later lookup sees.
    /// </summary>
    public Dictionary<int, CData_Equip_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// Never returns null. An unknown ID yields a new element whose fields are all 0 and whose
    /// GetError() is true. That element is not stored, so each miss creates a fresh object, and
    /// callers should check GetError() before using the values.
    /// </summary>
    public CData_Equip_Element GetValue_ByEquipID(int EquipID)
    {
        if (m_Data.ContainsKey(EquipID))
        {
            return m_Data[EquipID];
        }
        CData_Equip_Element element = new CData_Equip_Element();
        return element;
    }

    /// <summary>
    /// Reads rows back to back while Position is below Size. Each UnSerialize consumes 43 ints, so
    /// the packet holds rows only, with no count or header. m_Data is not cleared here, so calling
    /// this without Init adds to the rows already loaded.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        {
           Packet OP = new Packet(bytes);
            while (OP.Position < OP.Size)
            {
                CData_Equip_Element entity = new CData_Equip_Element();
                // Marked valid before reading, so every element that reaches _addItem reports no
                // error.
                entity.SetError(false);
                entity.UnSerialize(OP);
                _addItem(entity.m_EquipID, entity);
            }                    
        }
    }

    /// <summary>
    /// Writes every stored row in dictionary enumeration order with no count in front, matching
    /// LoadData(byte[]), which reads until the packet ends. Rows may come out in a different order
    /// from the source table, but lookups are by ID, so they return the same rows.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var entity in m_Data)
        {
            entity.Value.Serialize(ref sPack);            
        }
    }
}
