/*
 * Holds an equipment-intensify table in memory, keyed first by m_Type and then by m_IntenLv, and
 * fills it either from a text table or from a packed stream of ints. Each row becomes a
 * CData_EquipIntensify_Element whose 40 attribute columns are kept both in named fields and in an
 * array indexed by emAttr. Init clears the table and requests the resource, with the singleton's
 * LoadData as the callback. Both loaders hand each finished element to _addItem, which refuses a
 * repeated (Type, IntenLv) pair. Serialize writes every element back in the same field order that
 * UnSerialize reads, so the two must change together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One table row: eleven identity and cost fields, then 40 attribute values. Each attribute is
/// stored twice, once in its named field and once in m_EnumAttr at its emAttr position, so callers
/// can read it by name or by index.
/// </summary>
public class CData_EquipIntensify_Element
{
    /// <summary>
    /// A row that came through either loader returns false here, because both loaders clear the
    /// flag before filling the element.
    /// </summary>
    public bool						GetError()						{ return m_bError; }
    public void						SetError(bool bError)			{ m_bError = bError; }
 
    /// <summary>
    /// Starts true, so an element built with new and never loaded reads as an error.
    /// GetValue_ByTypeAndIntenLv relies on this for its not-found result.
    /// </summary>
    public bool						m_bError = true;
    /// <summary>
    /// Indexes into m_EnumAttr. emAttr_Max sizes the array, so a new attribute must go before
    /// emAttr_Max and needs a matching read in both loaders.
    /// </summary>
    public enum emAttr
    {
        /// <summary>
        /// EA_Hp=0 starts the numbering, so each later entry's value is its position; for example
        /// EA_Att is 1 and EA_DevilHurtSub is 39.
        /// </summary>
        EA_Hp=0,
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
    /// This is a count, not an attribute; its value is 40, one past EA_DevilHurtSub.
    /// </summary>
    emAttr_Max
}

    /// <summary>
    /// Length 40 (emAttr_Max); every slot stays 0 until a loader mirrors a value into it.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    
    /// <summary>
    /// Assigns the slot and replaces any earlier value rather than summing. nType must be in 0..39,
    /// or the array access throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType,int nValue)
    {	
        m_EnumAttr[nType]	=	nValue;
    }
    
    /// <summary>
    /// Same index range as AddEnumAttr; an attribute that no loader has set returns 0.
    /// </summary>
    public int GetEnumAttr(int nType)
    {	
         return m_EnumAttr[nType];
    }
    
	//--------表中的元素----------------------------------------
    public	int				m_Type;
    /// <summary>
    /// Second half of the lookup key: _addItem files each element under m_Data[m_Type][m_IntenLv].
    /// </summary>
    public	int				m_IntenLv;
    public	int				m_Needlv;
    public	int				m_Needstage;
    public	int				m_DoubleRate;
    public	int				m_CostItemID1;
    public	int				m_CostItemNum1;
    public	int				m_MoneyID;
    public	int				m_Money;
    public	int				m_Percent;
    public	int				m_Ability;
    /// <summary>
    /// From here down, each field has an emAttr entry in the same order, and both loaders copy the
    /// value into m_EnumAttr as soon as it is read.
    /// </summary>
    public	int				m_Hp;
    public	int				m_Att;
    public	int				m_LightDef;
    public	int				m_DarkDef;
    public	int				m_LightThrough;
    public	int				m_DarkThrough;
    public	int				m_HitOdds;
    public	int				m_Dodge;
    public	int				m_Sorb;
    public	int				m_Crit;
    public	int				m_CritSub;
    public	int				m_CritMultAdd;
    public	int				m_CritMultSub;
    public	int				m_TreatAdd;
    public	int				m_BeTreatAdd;
    public	int				m_HpPer;
    public	int				m_AttPer;
    public	int				m_LightDefPer;
    public	int				m_DarkDefPer;
    public	int				m_LightHurtAdd;
    public	int				m_DarkHurtAdd;
    public	int				m_LightHurtSub;
    public	int				m_DarkHurtSub;
    public	int				m_FloatRes;
    public	int				m_SilenceRes;
    public	int				m_DizzyRes;
    public	int				m_PushRes;
    public	int				m_Block;
    public	int				m_RealDamage;
    public	int				m_BaseMp;
    public	int				m_HpPassGrowth;
    public	int				m_MpPassGrowth;
    public	int				m_HumanHurtAdd;
    public	int				m_BloodHurtAdd;
    public	int				m_WolfHurtAdd;
    public	int				m_DevilHurtAdd;
    public	int				m_HumanHurtSub;
    public	int				m_BloodHurtSub;
    public	int				m_WolfHurtSub;
    public	int				m_DevilHurtSub;
    //----------------------------------------------------------

    public void UnSerialize(Packet sPack)
    {
        // Reads exactly 51 ints in a fixed order: the 11 non-attribute fields, then the 40
        // attributes. Each attribute is mirrored into m_EnumAttr right after it is read. This
        // order must match Serialize field for field, or every later value lands in the wrong
        // field; m_bError is not part of the stream.
        m_Type							= sPack.GetInt();
        m_IntenLv						= sPack.GetInt();
        m_Needlv						= sPack.GetInt();
        m_Needstage						= sPack.GetInt();
        m_DoubleRate					= sPack.GetInt();
        m_CostItemID1					= sPack.GetInt();
        m_CostItemNum1					= sPack.GetInt();
        m_MoneyID						= sPack.GetInt();
        m_Money							= sPack.GetInt();
        m_Percent						= sPack.GetInt();
        m_Ability						= sPack.GetInt();
        m_Hp							= sPack.GetInt();
        // Mirrors the value into the indexed array; for example, a packet value of 120 for m_Hp
        // makes GetEnumAttr(0) return 120.
        AddEnumAttr((int)emAttr.EA_Hp,m_Hp);
        m_Att							= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Att,m_Att);
        m_LightDef						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDef,m_LightDef);
        m_DarkDef						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDef,m_DarkDef);
        m_LightThrough					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightThrough,m_LightThrough);
        m_DarkThrough					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkThrough,m_DarkThrough);
        m_HitOdds						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HitOdds,m_HitOdds);
        m_Dodge							= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Dodge,m_Dodge);
        m_Sorb							= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Sorb,m_Sorb);
        m_Crit							= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Crit,m_Crit);
        m_CritSub						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritSub,m_CritSub);
        m_CritMultAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultAdd,m_CritMultAdd);
        m_CritMultSub					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultSub,m_CritMultSub);
        m_TreatAdd						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_TreatAdd,m_TreatAdd);
        m_BeTreatAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BeTreatAdd,m_BeTreatAdd);
        m_HpPer							= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPer,m_HpPer);
        m_AttPer						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttPer,m_AttPer);
        m_LightDefPer					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDefPer,m_LightDefPer);
        m_DarkDefPer					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDefPer,m_DarkDefPer);
        m_LightHurtAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtAdd,m_LightHurtAdd);
        m_DarkHurtAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtAdd,m_DarkHurtAdd);
        m_LightHurtSub					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtSub,m_LightHurtSub);
        m_DarkHurtSub					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtSub,m_DarkHurtSub);
        m_FloatRes						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_FloatRes,m_FloatRes);
        m_SilenceRes					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_SilenceRes,m_SilenceRes);
        m_DizzyRes						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DizzyRes,m_DizzyRes);
        m_PushRes						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_PushRes,m_PushRes);
        m_Block							= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Block,m_Block);
        m_RealDamage					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_RealDamage,m_RealDamage);
        m_BaseMp						= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BaseMp,m_BaseMp);
        m_HpPassGrowth					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPassGrowth,m_HpPassGrowth);
        m_MpPassGrowth					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MpPassGrowth,m_MpPassGrowth);
        m_HumanHurtAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtAdd,m_HumanHurtAdd);
        m_BloodHurtAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtAdd,m_BloodHurtAdd);
        m_WolfHurtAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtAdd,m_WolfHurtAdd);
        m_DevilHurtAdd					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtAdd,m_DevilHurtAdd);
        m_HumanHurtSub					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtSub,m_HumanHurtSub);
        m_BloodHurtSub					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtSub,m_BloodHurtSub);
        m_WolfHurtSub					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtSub,m_WolfHurtSub);
        m_DevilHurtSub					= sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtSub,m_DevilHurtSub);
    }

    //序列化
    public void Serialize(ref Packet sPack)
    {
        // Writes the same 51 ints in the order UnSerialize reads them. Only the named fields are
        // written, so a value placed in m_EnumAttr through AddEnumAttr alone is not saved.
        sPack.PutInt(m_Type);
        sPack.PutInt(m_IntenLv);
        sPack.PutInt(m_Needlv);
        sPack.PutInt(m_Needstage);
        sPack.PutInt(m_DoubleRate);
        sPack.PutInt(m_CostItemID1);
        sPack.PutInt(m_CostItemNum1);
        sPack.PutInt(m_MoneyID);
        sPack.PutInt(m_Money);
        sPack.PutInt(m_Percent);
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

/*
	装备打造数据类型转换。
*/

public class CData_EquipIntensify : CData_VirBase
{
     //--------------管理器逻辑处理-------------
	//单件
    private static CData_EquipIntensify						m_Instance;
	/// <summary>
	/// Creates the instance on the first call, and each later call returns that same object. Its
	/// m_Data is therefore shared by all callers.
	/// </summary>
	public static CData_EquipIntensify						GetInstance()
	{
		if( m_Instance == null )
			m_Instance							= new CData_EquipIntensify();
		return m_Instance;
	}

	//初始化
	public void												    Init()
	{
		// Clearing comes first because _addItem refuses keys already present; reloading without it
		// would log repeat errors and keep the old rows.
		m_Data.Clear();
        // Loading finishes in the callback, not here. The callback is bound to the object
        // GetInstance returns, so rows always go into the singleton's table.
        ConfFact.ReqConf("EquipIntensify.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
	}

	//从表格者源数据中加载
	override public void									    LoadData( string szText )
	{
        // Splits the text into rows of cells. Rows 1 and 2 give each column's two header cells and
        // data starts at row 3, so row 0 is never read.
        string[][] chars = SystemTextManager.GetTableArray(szText);
            int rows = chars.Length;
            for (int i = 3; i < rows; ++i)
            {
                // A row whose first cell is only a newline counts as blank and adds nothing.
                if (chars[i][0].Equals("\n"))
                {
                    continue;
                }

                // A fresh element per row. If any column fails, a catch block skips _addItem, so
                // the half-filled element is dropped.
                CData_EquipIntensify_Element element = new CData_EquipIntensify_Element();
            
                // Cleared up front, because only rows that reach _addItem are kept and those must
                // read as loaded.
                element.SetError(false);
                // j is the column cursor shared by every field below. Each field advances it by
                // one, plus one more when that column's header cells are both empty.
                int  j = 0;
                string	szTable,szTableCol,szTableRow,szDataError,szChange = "";

                try
                {

                    // The two header cells are only tested for emptiness here; the FormatException
                    // handler also uses them in its log.
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    // A column whose header cells are both empty is skipped as a spacer, but only
                    // one column per field. For example, with empty headers at column 0, j moves
                    // to 1 and Type is read from column 1; two spacers side by side would make
                    // Type read the second spacer's cell.
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    // This check uses >, so j equal to chars[1].Length still passes and the reads
                    // that follow would throw IndexOutOfRangeException, which the catch below
                    // handles by dropping the row.
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    // Only Type's cell has newline characters removed before parsing. Text that is
				    // not an integer, such as "abc" or an empty string, raises FormatException,
				    // which the catch below handles.
				    int Type						=	System.Convert.ToInt32( chars[i][j].Replace("\n","") );
				    element.m_Type							=	Type;
				
                    // From here through m_Ability, j is advanced before the header check. From
                    // m_Hp on, it is advanced right after the parse instead; both ways give the
                    // same column order.
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    // With Type this forms the lookup key, so a second row with the same (Type,
				    // IntenLv) is refused in _addItem.
				    int	IntenLv						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_IntenLv							=	IntenLv;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Needlv						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Needlv							=	Needlv;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Needstage						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Needstage							=	Needstage;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DoubleRate						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DoubleRate							=	DoubleRate;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    // From m_CostItemID1 through m_Ability the values have no emAttr slot, so they
				    // can only be read through their named fields.
				    int	CostItemID1						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_CostItemID1							=	CostItemID1;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	CostItemNum1						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_CostItemNum1							=	CostItemNum1;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	MoneyID						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_MoneyID							=	MoneyID;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Money						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Money							=	Money;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Percent						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Percent							=	Percent;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Ability						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Ability							=	Ability;
				
                    ++j;    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Hp						=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Hp			=	Hp;
                    // Advancing here, before AddEnumAttr, has no effect on the mirror, since
                    // AddEnumAttr does not use j.
                    ++j;
                    // Mirrors the value into m_EnumAttr at EA_Hp (0). Callers may read either the
                    // field or the slot, so the two must agree.
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_Hp, element.m_Hp);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    // Every attribute below follows the same pattern: header check, parse, store
				    // the named field, advance, mirror. A column is bound to its field only by
				    // position, so a new column in the table shifts every later field unless a
				    // read block is added here in the same place.
				    int	Att					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Att				=	Att;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_Att, element.m_Att);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	LightDef					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_LightDef				=	LightDef;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_LightDef, element.m_LightDef);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DarkDef					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DarkDef				=	DarkDef;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DarkDef, element.m_DarkDef);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	LightThrough					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_LightThrough				=	LightThrough;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_LightThrough, element.m_LightThrough);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DarkThrough					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DarkThrough				=	DarkThrough;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DarkThrough, element.m_DarkThrough);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	HitOdds					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_HitOdds				=	HitOdds;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_HitOdds, element.m_HitOdds);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Dodge					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Dodge				=	Dodge;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_Dodge, element.m_Dodge);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Sorb					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Sorb				=	Sorb;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_Sorb, element.m_Sorb);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Crit					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Crit				=	Crit;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_Crit, element.m_Crit);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	CritSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_CritSub				=	CritSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_CritSub, element.m_CritSub);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	CritMultAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_CritMultAdd				=	CritMultAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_CritMultAdd, element.m_CritMultAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	CritMultSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_CritMultSub				=	CritMultSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_CritMultSub, element.m_CritMultSub);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	TreatAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_TreatAdd				=	TreatAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_TreatAdd, element.m_TreatAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	BeTreatAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_BeTreatAdd				=	BeTreatAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_BeTreatAdd, element.m_BeTreatAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	HpPer					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_HpPer				=	HpPer;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_HpPer, element.m_HpPer);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	AttPer					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_AttPer				=	AttPer;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_AttPer, element.m_AttPer);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    // Percentage attributes are read like the flat ones above; the value is stored
				    // as the raw integer from the cell, with no scaling.
				    int	LightDefPer					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_LightDefPer				=	LightDefPer;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_LightDefPer, element.m_LightDefPer);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DarkDefPer					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DarkDefPer				=	DarkDefPer;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DarkDefPer, element.m_DarkDefPer);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	LightHurtAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_LightHurtAdd				=	LightHurtAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_LightHurtAdd, element.m_LightHurtAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DarkHurtAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DarkHurtAdd				=	DarkHurtAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DarkHurtAdd, element.m_DarkHurtAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	LightHurtSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_LightHurtSub				=	LightHurtSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_LightHurtSub, element.m_LightHurtSub);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DarkHurtSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DarkHurtSub				=	DarkHurtSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DarkHurtSub, element.m_DarkHurtSub);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	FloatRes					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_FloatRes				=	FloatRes;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_FloatRes, element.m_FloatRes);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	SilenceRes					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_SilenceRes				=	SilenceRes;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_SilenceRes, element.m_SilenceRes);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DizzyRes					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DizzyRes				=	DizzyRes;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DizzyRes, element.m_DizzyRes);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	PushRes					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_PushRes				=	PushRes;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_PushRes, element.m_PushRes);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	Block					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_Block				=	Block;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_Block, element.m_Block);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	RealDamage					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_RealDamage				=	RealDamage;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_RealDamage, element.m_RealDamage);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    // Reading continues in emAttr order, so EA_BaseMp's slot (29) receives the
				    // 30th attribute column read.
				    int	BaseMp					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_BaseMp				=	BaseMp;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_BaseMp, element.m_BaseMp);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	HpPassGrowth					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_HpPassGrowth				=	HpPassGrowth;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_HpPassGrowth, element.m_HpPassGrowth);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	MpPassGrowth					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_MpPassGrowth				=	MpPassGrowth;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_MpPassGrowth, element.m_MpPassGrowth);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	HumanHurtAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_HumanHurtAdd				=	HumanHurtAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_HumanHurtAdd, element.m_HumanHurtAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	BloodHurtAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_BloodHurtAdd				=	BloodHurtAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_BloodHurtAdd, element.m_BloodHurtAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	WolfHurtAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_WolfHurtAdd				=	WolfHurtAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_WolfHurtAdd, element.m_WolfHurtAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	DevilHurtAdd					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DevilHurtAdd				=	DevilHurtAdd;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DevilHurtAdd, element.m_DevilHurtAdd);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	HumanHurtSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_HumanHurtSub				=	HumanHurtSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_HumanHurtSub, element.m_HumanHurtSub);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	BloodHurtSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_BloodHurtSub				=	BloodHurtSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_BloodHurtSub, element.m_BloodHurtSub);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    int	WolfHurtSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_WolfHurtSub				=	WolfHurtSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_WolfHurtSub, element.m_WolfHurtSub);
                    
                    szTable     = chars[1][j];
                    szTableRow  = chars[2][j];
                    if(szTable == "" && szTableRow == "")
                    {
                        ++j;
                    }
                    if(j > chars[1].Length)
                    {
				        continue;
				    }
				    // Last column read. Any further columns in the table are ignored.
				    int	DevilHurtSub					=	System.Convert.ToInt32( chars[i][j] );
				    element.m_DevilHurtSub				=	DevilHurtSub;
                    ++j;
                    element.AddEnumAttr((int)CData_EquipIntensify_Element.emAttr.EA_DevilHurtSub, element.m_DevilHurtSub);

            }
            catch (System.FormatException e)
            {
                // j still points at the failed column, because it only moves past a column after a
                // successful parse. The log therefore names that column's two header cells, the
                // row index i and the text that failed, and the row is dropped.
                szDataError         = chars[i][j];
                szTableCol          = chars[1][j];
                szTableRow          = chars[2][j];
                // For example, text "x" in row 7 under headers H1 and H2 logs
                // error:table[EquipIntensify]row[H1] line[7] data[x] change[H2]error!.
                szChange        = "error:table[EquipIntensify]" + "row[" + szTableCol + "]" + " line[" + i  + "] " + "data[" + szDataError + "] change[" + szTableRow + "]" + "error!";
                Debug.LogError( szChange );
                string exceptionMessage  = e.Message;
                continue;	
            }
            catch (System.IndexOutOfRangeException)
            {
                // Also raised when a data row has fewer cells than the columns read need. Only the
                // row index is logged.
                Debug.LogError( "error:table[EquipIntensify]" + " line[" + i + "] " + "error!" );
                continue;
            }

            //加入容器
            if(!_addItem(element.m_Type,element.m_IntenLv,element) )
                continue ;
        }

            // Runs once, after the row loop. An empty table is logged, but LoadData still returns
            // normally, so callers see empty lookups rather than an exception. Since m_Data is not
            // cleared here, rows from an earlier load also count.
            if(m_Data.Count == 0)
            {
                string errorText = "error:table[EquipIntensify size =0 error!";
                Debug.LogError( errorText );
                return;
            }        
    }

	//添加数据项
	bool										    _addItem( int Type,int IntenLv,CData_EquipIntensify_Element element)
	{
		// The outer key is Type and the inner key is IntenLv. The first element for a pair is
		// kept; a later duplicate is logged and refused with false.
		int _key									=	IntenLv;
		if( m_Data.ContainsKey(Type) )
		{
			Dictionary<int,CData_EquipIntensify_Element> data	=	m_Data[Type];
			if( data.ContainsKey(_key) )	
			{            
				string errorText ;
				errorText = "error:table[EquipIntensify]" + "Type[" + Type + "]" + "IntenLv[" + IntenLv + "] repeat error!";
				Debug.LogError( errorText );
				return false;
			}
		}
		else
		{
			 // The inner dictionary is created the first time a Type is seen.
			 m_Data[Type] 	=	new Dictionary<int,CData_EquipIntensify_Element>();
		}
		
		// Stores the element reference itself, so later changes to the element show through every
		// lookup.
		m_Data[Type][_key]							=	element;
        return true;
	}

	//获得所有数据（调试时用）
	public Dictionary<int,Dictionary<int,CData_EquipIntensify_Element>>			GetAll()
	{
		// Returns the live nested dictionary, not a copy; changes made by callers alter the table
		// itself.
		return m_Data;
	}

	//取得某项数据
	public CData_EquipIntensify_Element         GetValue_ByTypeAndIntenLv( int Type, int IntenLv )
	{
        Dictionary<int, CData_EquipIntensify_Element> data;
        int _key;
		// A miss at either level falls through to a new default element, whose fields are all 0
		// and whose GetError() is true. It is not null and is not added to m_Data. For example, an
		// unknown Type 99 returns such an element, so callers should test GetError() rather than
		// null.
		if( m_Data.ContainsKey(Type) )
		{
			data		=	m_Data[Type];
			_key		=	IntenLv;
			if( data.ContainsKey(_key) )	
			{
				// Returns the stored element itself, so edits by the caller change the table.
				return data[_key];
            }
		}

		CData_EquipIntensify_Element element			=	new CData_EquipIntensify_Element();
		return element;
		
	}

	//取得某项数据
	public Dictionary<int,CData_EquipIntensify_Element>			GetValue_ByType( int Type )
	{
		// Returns the table's own inner dictionary for this Type, keyed by IntenLv.
		if( m_Data.ContainsKey(Type) )
		{
            return m_Data[Type];
		}

        // For an unknown Type this is a new empty dictionary that is not stored, so adding to it
        // does not change the table.
        Dictionary<int, CData_EquipIntensify_Element> data = new Dictionary<int, CData_EquipIntensify_Element>();
		return data;
		
	}

	override public void								    LoadData(byte[] bytes)
	{
		// The stream is a plain run of elements with no count or header. Each pass consumes one
		// element's 51 ints through UnSerialize, until Position reaches Size.
		Packet pack = new Packet(bytes);
		while(pack.Position < pack.Size)
		{
            CData_EquipIntensify_Element info = new CData_EquipIntensify_Element();
			// Cleared before reading because the stream carries no error flag.
			info.SetError(false);
			// The bool that _addItem returns is ignored, so a duplicate pair is logged and skipped
			// while reading goes on. Unlike the text loader, this one neither clears m_Data first
			// nor checks for an empty result.
			info.UnSerialize(pack);
			//加入容器
			_addItem(info.m_Type,info.m_IntenLv,info);
		}
	}

	//序列化
	override public void								    Serialize(ref Packet sPack)
	{
        // Walks every Type and every IntenLv under it, writing each element's 51 ints back to back
        // with no count, which is the layout LoadData(byte[]) reads. Element order follows
        // dictionary enumeration, which does not matter on reload, since each row is filed again
        // by its own Type and IntenLv.
        foreach (KeyValuePair<int, Dictionary<int, CData_EquipIntensify_Element>> element in m_Data)
        {
            foreach (KeyValuePair<int, CData_EquipIntensify_Element> value in element.Value)
            {
                value.Value.Serialize(ref sPack);
            }
        }
    }


	
    /// <summary>
    /// Outer key m_Type, inner key m_IntenLv. Shared through the singleton and emptied only by
    /// Init.
    /// </summary>
    private Dictionary<int,Dictionary<int,CData_EquipIntensify_Element>>  	m_Data = new Dictionary<int,Dictionary<int,CData_EquipIntensify_Element>>();

}
