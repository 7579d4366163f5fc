/*
 * Holds the lord configuration table: one CData_Lords_Element per lord level, with level, stage,
 * required total power, name, name sprite, experience, item count, four crit rates and forty
 * combat stats. CData_Lords is a lazily created singleton whose Init empties the cache and
 * requests "Lords.unity3d" through ConfFact, with LoadData as the callback. Rows arrive in one of
 * two forms. The text form is split into a table by SystemTextManager.GetTableArray and parsed
 * column by column. The binary form is a Packet read record by record through UnSerialize. Both
 * paths store elements in m_Data keyed by m_LordLv and refuse duplicate levels, while Serialize
 * writes the cache back in the field order UnSerialize reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
#region struct define
//武将配置表
public class CData_Lords_Element
{
    /// <summary>
    /// Reports m_bError, which starts true and changes only through SetError; both loaders call
    /// SetError(false) on each element before filling it, so true marks an element that came from
    /// neither loader, such as the placeholder GetValue_ByLordLv returns for a missing level.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }

    /// <summary>
    /// The loaders pass false before any field is parsed, so the flag is already cleared on
    /// elements that later fail to parse, but such elements are dropped and never reach m_Data.
    /// </summary>
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// Indexes into m_EnumAttr, one value per stat field, in the same order the stat fields are
    /// declared, read from the text table and read from a Packet. Values run from EA_Hp = 0 to
    /// EA_DevilHurtSub = 39, so the field comments numbered 1 to 40 sit one above their enum value:
    /// m_Crit is marked 10 and maps to EA_Crit = 9.
    /// </summary>
    public enum emAttr
    {
        EA_Hp,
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
        /// <summary>
        /// emAttr_Max equals 40, the count of stat entries before it, and sizes m_EnumAttr; a new
        /// stat must go above it and also be added to both loaders and to Serialize at the matching
        /// position.
        /// </summary>
        emAttr_Max,
    }

    /// <summary>
    /// Stores by assignment: a second call with the same nType replaces the earlier value rather
    /// than summing. nType must lie in 0..emAttr_Max-1, since anything else throws
    /// IndexOutOfRangeException from the array access.
    /// </summary>
    public void AddEnumAttr(int nType,int nValue)
    {
         m_EnumAttr[nType]=nValue;
    }

    /// <summary>
    /// Returns the mirrored stat for an emAttr index, or 0 for a slot never written because the
    /// array starts zero-filled; the same 0..39 range applies as in AddEnumAttr.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
         return m_EnumAttr[nType];
    }

    /// <summary>
    /// Reads one record from the current Packet position in fixed order: three ints, the name and
    /// name-sprite strings, six ints (experience, item count and the four crit rates), then forty
    /// stat ints. Records carry no field tags, so this order must match Serialize exactly; one
    /// field out of step shifts every later value and every later record.
    /// </summary>
    public  void UnSerialize(Packet sPack)
    {
        m_LordLv = sPack.GetInt();
        m_LordStage = sPack.GetInt();
        m_NeedAllAbility = sPack.GetInt();
        m_LordName = sPack.GetString();
            // The raw packet string is replaced by its CLanguage.getLanStr result, so m_LordName
            // holds the looked-up text rather than the value stored in the packet.
            m_LordName = CLanguage.getLanStr(m_LordName);
        m_LordNamePic = sPack.GetString();
        m_LordExp = sPack.GetInt();
        m_OneTimeUseItemNum = sPack.GetInt();
        m_1rate = sPack.GetInt();
        m_2rate = sPack.GetInt();
        m_3rate = sPack.GetInt();
        m_10rate = sPack.GetInt();
        m_Hp = sPack.GetInt();
        // Each stat is copied into m_EnumAttr right after being read. The array is a snapshot, so
        // a later write to a field such as m_Hp does not reach the array; the two must be set
        // together.
        AddEnumAttr((int)emAttr.EA_Hp ,m_Hp);
        m_Att = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Att ,m_Att);
        m_LightDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDef ,m_LightDef);
        m_DarkDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDef ,m_DarkDef);
        m_LightThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightThrough ,m_LightThrough);
        m_DarkThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkThrough ,m_DarkThrough);
        m_HitOdds = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HitOdds ,m_HitOdds);
        m_Dodge = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Dodge ,m_Dodge);
        m_Sorb = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Sorb ,m_Sorb);
        m_Crit = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Crit ,m_Crit);
        m_CritSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritSub ,m_CritSub);
        m_CritMultAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultAdd ,m_CritMultAdd);
        m_CritMultSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultSub ,m_CritMultSub);
        m_TreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_TreatAdd ,m_TreatAdd);
        m_BeTreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BeTreatAdd ,m_BeTreatAdd);
        m_HpPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPer ,m_HpPer);
        m_AttPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttPer ,m_AttPer);
        m_LightDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDefPer ,m_LightDefPer);
        m_DarkDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDefPer ,m_DarkDefPer);
        m_LightHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtAdd ,m_LightHurtAdd);
        m_DarkHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtAdd ,m_DarkHurtAdd);
        m_LightHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtSub ,m_LightHurtSub);
        m_DarkHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtSub ,m_DarkHurtSub);
        m_FloatRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_FloatRes ,m_FloatRes);
        m_SilenceRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_SilenceRes ,m_SilenceRes);
        m_DizzyRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DizzyRes ,m_DizzyRes);
        m_PushRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_PushRes ,m_PushRes);
        m_Block = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Block ,m_Block);
        m_RealDamage = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_RealDamage ,m_RealDamage);
        m_BaseMp = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BaseMp ,m_BaseMp);
        m_HpPassGrowth = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPassGrowth ,m_HpPassGrowth);
        m_MpPassGrowth = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MpPassGrowth ,m_MpPassGrowth);
        m_HumanHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtAdd ,m_HumanHurtAdd);
        m_BloodHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtAdd ,m_BloodHurtAdd);
        m_WolfHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtAdd ,m_WolfHurtAdd);
        m_DevilHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtAdd ,m_DevilHurtAdd);
        m_HumanHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtSub ,m_HumanHurtSub);
        m_BloodHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtSub ,m_BloodHurtSub);
        m_WolfHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtSub ,m_WolfHurtSub);
        m_DevilHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtSub ,m_DevilHurtSub);
    }
    /// <summary>
    /// Writes the element in exactly the order UnSerialize reads it. m_EnumAttr is not written
    /// because UnSerialize rebuilds it from the stat values, so only the named fields need to stay
    /// in step between the two methods.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_LordLv);
        sPack.PutInt(m_LordStage);
        sPack.PutInt(m_NeedAllAbility);
        // m_LordName is written as currently held, which after either loader is the
        // CLanguage.getLanStr result; reading this record back passes that text through getLanStr
        // a second time.
        sPack.PutStringNoZeroEnd(m_LordName);
        sPack.PutStringNoZeroEnd(m_LordNamePic);
        sPack.PutInt(m_LordExp);
        sPack.PutInt(m_OneTimeUseItemNum);
        sPack.PutInt(m_1rate);
        sPack.PutInt(m_2rate);
        sPack.PutInt(m_3rate);
        sPack.PutInt(m_10rate);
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
    /// <summary>
    /// Starts true so an element created without loading reports an error through GetError; both
    /// loaders set it false before filling the element.
    /// </summary>
    public bool m_bError=true;
    public int m_LordLv;                     //                  【武将等级】
    public int m_LordStage;                  //                  【武将阶段】
    public int m_NeedAllAbility;             //                  【武将所需总战力】
    public string m_LordName;                //                  【武将名称】
    public string m_LordNamePic;             //                  【武将名称Sprite资源ID】
    public int m_LordExp;                    //                  【单个武将等级经验】
    public int m_OneTimeUseItemNum;          //                  【一次性使用道具数量】
    public int m_1rate;                      //                  【1倍暴击几率】
    public int m_2rate;                      //                  【2倍暴击几率】
    public int m_3rate;                      //                  【3倍暴击几率】
    public int m_10rate;                     //                  【10倍暴击几率】
    /// <summary>
    /// The stat fields from m_Hp to m_DevilHurtSub follow the emAttr order exactly; the number in
    /// each field comment is the enum value plus one.
    /// </summary>
    public int m_Hp;                         //                  【1:Hp】
    public int m_Att;                        //                  【2:动态的_Att】
    public int m_LightDef;                   //                  【3:动态的_LightDef】
    public int m_DarkDef;                    //                  【4:动态的_DarkDef】
    public int m_LightThrough;               //                  【5:动态的_LightThrough】
    public int m_DarkThrough;                //                  【6:动态的_DarkThrough】
    public int m_HitOdds;                    //                  【7:动态的_HitOdds】
    public int m_Dodge;                      //                  【8:动态的_Dodge】
    public int m_Sorb;                       //                  【9:动态的_Sorb】
    public int m_Crit;                       //                  【10:静态的_Crit】
    public int m_CritSub;                    //                  【11:静态的_CritSub】
    public int m_CritMultAdd;                //                  【12:动态的_CritMultAdd】
    public int m_CritMultSub;                //                  【13:动态的_CritMultSub】
    public int m_TreatAdd;                   //                  【14:动态的_TreatAdd】
    public int m_BeTreatAdd;                 //                  【15:动态的_BeTreatAdd】
    public int m_HpPer;                      //                  【16:动态的_HpPer】
    public int m_AttPer;                     //                  【17:动态的_AttPer】
    public int m_LightDefPer;                //                  【18:动态的_LightDefPer(废弃)】
    public int m_DarkDefPer;                 //                  【19:动态的_DarkDefPer(废弃)】
    public int m_LightHurtAdd;               //                  【20:动态的_LightHurtAdd】
    public int m_DarkHurtAdd;                //                  【21:动态的_DarkHurtAdd】
    public int m_LightHurtSub;               //                  【22:动态的_LightHurtSub】
    public int m_DarkHurtSub;                //                  【23:动态的_DarkHurtSub】
    public int m_FloatRes;                   //                  【24:静态的_FloatRes】
    public int m_SilenceRes;                 //                  【25:静态的_SilenceRes】
    public int m_DizzyRes;                   //                  【26:静态的_DizzyRes】
    public int m_PushRes;                    //                  【27:静态的_PushRes】
    public int m_Block;                      //                  【28:静态的_Block】
    public int m_RealDamage;                 //                  【29:静态的_RealDamage】
    public int m_BaseMp;                     //                  【30:静态的_BaseMp(废弃)】
    public int m_HpPassGrowth;               //                  【31:动态的_HpPassGrowth(废弃)】
    public int m_MpPassGrowth;               //                  【32:动态的_MpPassGrowth】
    public int m_HumanHurtAdd;               //                  【33:动态的_HumanHurtAdd】
    public int m_BloodHurtAdd;               //                  【34:动态的_BloodHurtAdd】
    public int m_WolfHurtAdd;                //                  【35:动态的_WolfHurtAdd】
    public int m_DevilHurtAdd;               //                  【36:动态的_DevilHurtAdd】
    public int m_HumanHurtSub;               //                  【37:动态的_HumanHurtSub】
    public int m_BloodHurtSub;               //                  【38:动态的_BloodHurtSub】
    public int m_WolfHurtSub;                //                  【39:动态的_WolfHurtSub】
    public int m_DevilHurtSub;               //                  【40:动态的_DevilHurtSub】
    /// <summary>
    /// Sized to emAttr_Max, so every EA_ value from 0 to 39 is a valid index; filled alongside the
    /// stat fields by UnSerialize and by the text loader, and left all zero on an element that was
    /// never loaded.
    /// </summary>
    public int [] m_EnumAttr=new int[(int)emAttr.emAttr_Max];
}


#endregion

#region Data

//武将配置表
public class CData_Lords : CData_VirBase
{
    /// <summary>
    /// The single shared instance; m_Data lives on it, so every caller going through GetInstance
    /// sees the same cache.
    /// </summary>
    static CData_Lords m_Instance;
    /// <summary>
    /// Creates the instance on the first call, and every later call returns that same object.
    /// </summary>
    public static CData_Lords GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new CData_Lords();
        return m_Instance;
    }
    /// <summary>
    /// Empties the cache before requesting the table. Neither LoadData overload clears m_Data, so
    /// reloading into a filled cache would send every repeated level into _addItem's duplicate
    /// check.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the singleton's LoadData, not necessarily this object's, so
        // data always lands in the shared cache; the LoadData overload chosen is the one whose
        // signature matches OnReqBytesCallback.
        ConfFact.ReqConf("Lords.unity3d", new ResMgr.Resource.OnReqBytesCallback(CData_Lords.GetInstance().LoadData));
    }

    /// <summary>
    /// Parses the text form. Rows 1 and 2 hold a per-column mark and id, used to spot spacer
    /// columns and to label errors, and data rows start at 3. Within a row, index walks the columns
    /// left to right, one field per step, stepping over a column whose mark and id are both empty.
    /// A parsed row is stored keyed by level. A duplicate level or a badly formatted cell stops the
    /// whole load, while a row that runs out of columns is logged and skipped.
    /// </summary>
    public override void LoadData(string szText)
    {
        // Data cells are read with the same index as header rows 1 and 2, so header columns and
        // data columns must line up one to one.
        string[][] tableArray = SystemTextManager.GetTableArray(szText);
        // Starting at 3 skips the header rows; rows 1 and 2 are still consulted on every field to
        // check for spacer columns.
        for (int row = 3; row < tableArray.Length; row++)
        {
			// A row whose first cell is just a newline is treated as blank and skipped; any other
			// content in that cell means the row is parsed.
			if (tableArray [row] [0].Equals ("\n"))
				continue;
            // A fresh element per row; it reaches m_Data only if every field parses and its level
            // is not already stored.
            CData_Lords_Element element = new CData_Lords_Element();
            element.SetError(false);
            // index is the current column for this row and is also read by the FormatException
            // handler to locate the failing cell.
            int index = 0;
            string mark="";
            string id = "";
            try
            {
                // Both header cells empty marks a spacer column, so index steps past it before the
                // field is read. At most one column is stepped over per field. Example: if column
                // 0 has an empty mark and id, index becomes 1, the level is read from column 1,
                // and index ends at 2.
                mark= tableArray[1][index];
                id= tableArray[2][index];
                if(mark == "" && id == "")
                {
                   index++;
                }
                // This only catches index beyond the header row length. When index equals that
                // length, the read below throws IndexOutOfRangeException, which is logged before
                // moving to the next row. Either way the partly filled element is dropped.
                if (index > tableArray[1].Length)
                    continue;
                // index is advanced past the column before the value is converted, so the column
                // just read is always index - 1.
                string str20 = tableArray[row][index++];
                // Newlines are stripped from the level cell only. Convert.ToInt32 already
                // tolerates leading and trailing white space in the other numeric cells, but an
                // empty cell throws FormatException.
                str20 = str20.Replace("\n", "");
                // A value outside the int range raises OverflowException, which neither catch
                // clause handles, so it leaves LoadData and ends the load.
                element.m_LordLv = Convert.ToInt32(str20);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str17 = tableArray[row][index++];
                element.m_LordStage = Convert.ToInt32(str17);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str18 = tableArray[row][index++];
                element.m_NeedAllAbility = Convert.ToInt32(str18);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str19 = tableArray[row][index++];
                // The name cell goes through CLanguage.getLanStr instead of being stored raw.
                element.m_LordName = CLanguage.getLanStr(str19);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                // The sprite id is stored as text with no conversion, so an empty cell is accepted
                // here where a numeric field would throw.
                string str = tableArray[row][index++];
                element.m_LordNamePic = str;

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str21 = tableArray[row][index++];
                element.m_LordExp = Convert.ToInt32(str21);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str22 = tableArray[row][index++];
                element.m_OneTimeUseItemNum = Convert.ToInt32(str22);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str23 = tableArray[row][index++];
                // The four rate cells are read in the order 1, 2, 3 and 10, matching the order
                // Serialize writes and UnSerialize reads.
                element.m_1rate = Convert.ToInt32(str23);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str24 = tableArray[row][index++];
                element.m_2rate = Convert.ToInt32(str24);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str25 = tableArray[row][index++];
                element.m_3rate = Convert.ToInt32(str25);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str26 = tableArray[row][index++];
                element.m_10rate = Convert.ToInt32(str26);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str27 = tableArray[row][index++];
                // From here each of the forty stats is read the same way and copied into
                // m_EnumAttr under its emAttr value, in enum order. A stat added to the table
                // needs its block placed at the matching position here, in UnSerialize and in
                // Serialize.
                element.m_Hp = Convert.ToInt32(str27);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Hp ,element.m_Hp);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str28 = tableArray[row][index++];
                element.m_Att = Convert.ToInt32(str28);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Att ,element.m_Att);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str29 = tableArray[row][index++];
                element.m_LightDef = Convert.ToInt32(str29);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightDef ,element.m_LightDef);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str30 = tableArray[row][index++];
                element.m_DarkDef = Convert.ToInt32(str30);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkDef ,element.m_DarkDef);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str31 = tableArray[row][index++];
                element.m_LightThrough = Convert.ToInt32(str31);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightThrough ,element.m_LightThrough);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str32 = tableArray[row][index++];
                element.m_DarkThrough = Convert.ToInt32(str32);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkThrough ,element.m_DarkThrough);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str33 = tableArray[row][index++];
                element.m_HitOdds = Convert.ToInt32(str33);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HitOdds ,element.m_HitOdds);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str34 = tableArray[row][index++];
                element.m_Dodge = Convert.ToInt32(str34);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Dodge ,element.m_Dodge);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str35 = tableArray[row][index++];
                element.m_Sorb = Convert.ToInt32(str35);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Sorb ,element.m_Sorb);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str36 = tableArray[row][index++];
                element.m_Crit = Convert.ToInt32(str36);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Crit ,element.m_Crit);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str37 = tableArray[row][index++];
                element.m_CritSub = Convert.ToInt32(str37);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_CritSub ,element.m_CritSub);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str38 = tableArray[row][index++];
                element.m_CritMultAdd = Convert.ToInt32(str38);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_CritMultAdd ,element.m_CritMultAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str39 = tableArray[row][index++];
                element.m_CritMultSub = Convert.ToInt32(str39);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_CritMultSub ,element.m_CritMultSub);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str40 = tableArray[row][index++];
                element.m_TreatAdd = Convert.ToInt32(str40);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_TreatAdd ,element.m_TreatAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str41 = tableArray[row][index++];
                element.m_BeTreatAdd = Convert.ToInt32(str41);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BeTreatAdd ,element.m_BeTreatAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str42 = tableArray[row][index++];
                element.m_HpPer = Convert.ToInt32(str42);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HpPer ,element.m_HpPer);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str43 = tableArray[row][index++];
                element.m_AttPer = Convert.ToInt32(str43);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_AttPer ,element.m_AttPer);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str44 = tableArray[row][index++];
                element.m_LightDefPer = Convert.ToInt32(str44);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightDefPer ,element.m_LightDefPer);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str45 = tableArray[row][index++];
                element.m_DarkDefPer = Convert.ToInt32(str45);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkDefPer ,element.m_DarkDefPer);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str46 = tableArray[row][index++];
                element.m_LightHurtAdd = Convert.ToInt32(str46);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightHurtAdd ,element.m_LightHurtAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str47 = tableArray[row][index++];
                element.m_DarkHurtAdd = Convert.ToInt32(str47);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkHurtAdd ,element.m_DarkHurtAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str48 = tableArray[row][index++];
                element.m_LightHurtSub = Convert.ToInt32(str48);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightHurtSub ,element.m_LightHurtSub);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str49 = tableArray[row][index++];
                element.m_DarkHurtSub = Convert.ToInt32(str49);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkHurtSub ,element.m_DarkHurtSub);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str50 = tableArray[row][index++];
                // The fields marked static in their declarations are parsed and mirrored exactly
                // like the others; the loader makes no distinction.
                element.m_FloatRes = Convert.ToInt32(str50);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_FloatRes ,element.m_FloatRes);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str51 = tableArray[row][index++];
                element.m_SilenceRes = Convert.ToInt32(str51);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_SilenceRes ,element.m_SilenceRes);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str52 = tableArray[row][index++];
                element.m_DizzyRes = Convert.ToInt32(str52);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DizzyRes ,element.m_DizzyRes);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str53 = tableArray[row][index++];
                element.m_PushRes = Convert.ToInt32(str53);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_PushRes ,element.m_PushRes);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str54 = tableArray[row][index++];
                element.m_Block = Convert.ToInt32(str54);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Block ,element.m_Block);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str55 = tableArray[row][index++];
                element.m_RealDamage = Convert.ToInt32(str55);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_RealDamage ,element.m_RealDamage);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str56 = tableArray[row][index++];
                element.m_BaseMp = Convert.ToInt32(str56);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BaseMp ,element.m_BaseMp);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str57 = tableArray[row][index++];
                element.m_HpPassGrowth = Convert.ToInt32(str57);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HpPassGrowth ,element.m_HpPassGrowth);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str58 = tableArray[row][index++];
                element.m_MpPassGrowth = Convert.ToInt32(str58);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_MpPassGrowth ,element.m_MpPassGrowth);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str59 = tableArray[row][index++];
                element.m_HumanHurtAdd = Convert.ToInt32(str59);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HumanHurtAdd ,element.m_HumanHurtAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str60 = tableArray[row][index++];
                element.m_BloodHurtAdd = Convert.ToInt32(str60);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BloodHurtAdd ,element.m_BloodHurtAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str61 = tableArray[row][index++];
                element.m_WolfHurtAdd = Convert.ToInt32(str61);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_WolfHurtAdd ,element.m_WolfHurtAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str62 = tableArray[row][index++];
                element.m_DevilHurtAdd = Convert.ToInt32(str62);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DevilHurtAdd ,element.m_DevilHurtAdd);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str63 = tableArray[row][index++];
                element.m_HumanHurtSub = Convert.ToInt32(str63);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HumanHurtSub ,element.m_HumanHurtSub);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str64 = tableArray[row][index++];
                element.m_BloodHurtSub = Convert.ToInt32(str64);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BloodHurtSub ,element.m_BloodHurtSub);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str65 = tableArray[row][index++];
                element.m_WolfHurtSub = Convert.ToInt32(str65);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_WolfHurtSub ,element.m_WolfHurtSub);

                mark = tableArray[1][index];
                id = tableArray[2][index];
                if (mark == "" && id == "")
                {
                    index++;
                }
                if (index > tableArray[1].Length)
                    continue;
                string str66 = tableArray[row][index++];
                // m_DevilHurtSub is the last column read; any further cells in the row are
                // ignored.
                element.m_DevilHurtSub = Convert.ToInt32(str66);
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DevilHurtSub ,element.m_DevilHurtSub);

                // The element is stored only after every field has parsed. A repeated level makes
                // _addItem log and return false, and break then abandons all remaining rows,
                // keeping those already stored.
                if (!_addItem(element.m_LordLv, element))
                    break;
            }
            catch (FormatException exception)
            {
				// Example: with no spacer columns, if the stage cell holds a non-number, index was
				// 2 after that read, so column 1 is reported along with its header mark and id.
				string str67 = tableArray[row][index - 1];
				// The mark from header row 1 is reported as "row" and the id from header row 2 as
				// "change", alongside the table row number and the raw cell text.
				string strError = "error:table[Lords]row[" + tableArray[1][index - 1] + "] line[" + row + "] data[" + str67 + "] change[" + tableArray[2][index - 1] + "]error!";
				Debug.LogError(strError);
                strError = exception.Message;
                // A format error ends the whole load rather than skipping the row, so rows after
                // the bad one are not stored even if valid.
                break;
            }
            catch (IndexOutOfRangeException)
            {
                // Reached when a column index runs past the data row or the header rows; the row
                // is skipped and loading continues with the next one.
                Debug.LogError("error:table[Lords] line[" + row + "] column count error!");
                continue;
            }
            if (m_Data.Count == 0)
            {
                string strError2 = "error:table[Lords size =0 error!";
                Debug.LogError(strError2);
                break;
            }
        }
    }

    /// <summary>
    /// Stores the element under its level only if that level is absent. On a duplicate it logs,
    /// leaves the existing entry untouched and returns false. The text loader treats false as a
    /// stop signal, while the byte loader ignores it and keeps reading.
    /// </summary>
    bool _addItem(int LordLv ,CData_Lords_Element element)
    {
        if (m_Data.ContainsKey(LordLv))
        {
            string strError = "error:table[Lords]LordLv[" + LordLv + "] repeat error!";
            Debug.LogError(strError);
            return false;
        }
           
        m_Data[LordLv] = element;
        return true;
    }

    /// <summary>
    /// Returns the cache dictionary itself, not a copy, so callers that add or remove entries
    /// change what GetValue_ByLordLv and Serialize see.
    /// </summary>
    public Dictionary<int, CData_Lords_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Looks up one level. A missing level yields a new default element, with GetError() true, zero
    /// stats and null strings, instead of null. Example: if levels 1 to 100 are loaded, a request
    /// for 0 returns such a placeholder. The placeholder is not cached, so each miss allocates a
    /// new one.
    /// </summary>
    public CData_Lords_Element GetValue_ByLordLv(int LordLv)
    {
        if (m_Data.ContainsKey(LordLv))
        {
            return m_Data[LordLv];
        }
        else
        {
	        CData_Lords_Element obj = new CData_Lords_Element();
	        return obj;
        }
    }

        /// <summary>
        /// Reads the binary form: consecutive records with no count or separator, each decoded by
        /// UnSerialize until the read position reaches the packet size. Like the text loader, it
        /// does not clear m_Data and relies on the caller, as Init does, having emptied it first.
        /// </summary>
        public override void LoadData(byte[] bytes)
        {
            Packet sPack = new Packet(bytes);
            while (sPack.Position < sPack.Size)
            {
                CData_Lords_Element element = new CData_Lords_Element();
                element.SetError(false);
                element.UnSerialize(sPack);
                // The _addItem result is discarded, so a duplicate level is logged and skipped
                // while later records still load, unlike the text path, which stops at the first
                // duplicate.
                this._addItem(element.m_LordLv, element);
            }
        }

        /// <summary>
        /// Appends every cached element to sPack back to back, giving the layout LoadData(byte[])
        /// reads. Dictionary enumeration order is not guaranteed, but each record carries its own
        /// m_LordLv, so reloading rebuilds the same keys whatever order they were written in.
        /// </summary>
        public override void Serialize(ref Packet sPack)
        {
            foreach (KeyValuePair<int, CData_Lords_Element> pair in this.m_Data)
            {
                pair.Value.Serialize(ref sPack);
            }
        }

    /// <summary>
    /// Cache of table rows keyed by m_LordLv, one element per level; filled by either LoadData
    /// overload and emptied only by Init.
    /// </summary>
    Dictionary<int, CData_Lords_Element> m_Data = new Dictionary<int, CData_Lords_Element>();
}
#endregion
