/*
 * Loads a per-hero, per-level table of item costs, money, ability and forty attribute values, and
 * keeps it in one shared CData_HeroCheatsOder instance. The table can come from text split by
 * SystemTextManager.GetTableArray or from a packed binary stream. Each row becomes a
 * CData_HeroCheatsOder_Element whose attribute fields are also copied into an array indexed in
 * emAttr order, so callers can read attributes by number. Rows are stored by m_HeroId and then by
 * m_CheatsOderLv, and _addItem refuses a pair that is already present. Init clears the store and
 * requests the config with LoadData as the callback; Serialize writes elements in the same field
 * order UnSerialize reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One table row: nine leading ints (ids, two item cost pairs, money, ability) followed by forty
/// attribute ints, which are kept twice, as named fields and in m_EnumAttr.
/// </summary>
public class CData_HeroCheatsOder_Element
{
	//EA_BeginAttachedPropField
	public enum emAttr
	{
		EA_Hp,		//初始生命
		EA_Att,		//初始攻击力
		EA_LightDef,		//初始光防
		EA_DarkDef,		//初始暗防
		EA_LightThrough,		//初始光穿
		EA_DarkThrough,		//初始暗穿
		EA_HitOdds,		//初始命中
		EA_Dodge,		//初始闪避
		EA_Sorb,		//初始吸血
		EA_Crit,		//初始暴击
		EA_CritSub,		//初始反暴
		EA_CritMultAdd,		//初始暴击伤害增强
		EA_CritMultSub,		//初始反暴击伤害增强
		EA_TreatAdd,		//初始受治疗增强
		EA_BeTreatAdd,		//初始治疗效果增强
		EA_HpPer,		//初始生命比%
		EA_AttPer,		//初始攻击力比%
		EA_LightDefPer,		//初始光防比%
		EA_DarkDefPer,		//初始暗防比%
		EA_LightHurtAdd,		//对光增伤
		EA_DarkHurtAdd,		//对暗增伤
		EA_LightHurtSub,		//对光减伤
		EA_DarkHurtSub,		//对暗减伤
		EA_FloatRes,		//浮空抗性
		EA_SilenceRes,		//禁止抗性
		EA_DizzyRes,		//眩晕抗性
		EA_PushRes,		//击退抗性
		EA_Block,		//格档概率
		EA_RealDamage,		//真实伤害
		EA_BaseMp,		//基础魔法
		EA_HpPassGrowth,		//PASS增加生命
		EA_MpPassGrowth,		//PASS增加魔法
		EA_HumanHurtAdd,		//对人类种族增伤
		EA_BloodHurtAdd,		//对尸族种族增伤
		EA_WolfHurtAdd,		//对邪魔族种族增伤
		EA_DevilHurtAdd,		//对恶魔族种族增伤
		EA_HumanHurtSub,		//对人类种族减伤
		EA_BloodHurtSub,		//对尸族种族减伤
		EA_WolfHurtSub,		//对邪魔族种族减伤
		EA_DevilHurtSub,		//对恶魔族种族减伤
		/// <summary>
		/// Not an attribute itself: its value, 40, is the number of members above and sizes
		/// m_EnumAttr, so valid indices run 0 to 39; a new member also needs matching reads and
		/// writes in UnSerialize, Serialize and LoadData before its slot is filled.
		/// </summary>
		emAttr_Max,
	}
	//EA_EndAttachedPropField
    

    public bool GetError()
    {
        // m_bError starts true and the loaders below clear it with SetError(false), while the
        // fallback from GetValue_ByHeroIdAndCheatsOderLv keeps the default, so true marks an
        // element that did not come from the table.
        return m_bError;
    }
    /// <summary>
    /// Both loaders call this with false before filling the element, so anything they store reports
    /// GetError() false.
    /// </summary>
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

	//EA_BeginAttachedAttrAdd
	public void AddEnumAttr(int nType,int nValue)
	{
		// Overwrites the slot rather than adding to it; nType must be an emAttr value cast to int
		// (0 to 39), and any other index throws IndexOutOfRangeException.
		m_EnumAttr[nType] = nValue;
	}
	public int GetEnumAttr(int nType)
	{
		// Slots are filled only by AddEnumAttr, so on an element that was never loaded every index
		// returns 0.
		return m_EnumAttr[nType];
	}
	//EA_EndAttachedAttrAdd

	public void UnSerialize(Packet sPack)
	 {
		 // Reads exactly 49 ints in a fixed order that must match Serialize field for field; any
		 // shift misplaces every later value and misaligns every element that follows in the
		 // stream.
		 m_HeroId = sPack.GetInt();
		 m_CheatsOderLv = sPack.GetInt();
		 m_NeedLv = sPack.GetInt();
		 m_OderItemID = sPack.GetInt();
		 m_OderItemNum = sPack.GetInt();
		 m_OderItemID2 = sPack.GetInt();
		 m_OderItemNum2 = sPack.GetInt();
		 m_Money = sPack.GetInt();
		 m_Ability = sPack.GetInt();
		 m_Hp = sPack.GetInt();
		// Each attribute is copied to the index of its emAttr member, for example m_Hp to 0
		// (EA_Hp) and m_DevilHurtSub to 39 (EA_DevilHurtSub), so these indices must follow the
		// enum order.
		AddEnumAttr(0,m_Hp);
		 m_Att = sPack.GetInt();
		AddEnumAttr(1,m_Att);
		 m_LightDef = sPack.GetInt();
		AddEnumAttr(2,m_LightDef);
		 m_DarkDef = sPack.GetInt();
		AddEnumAttr(3,m_DarkDef);
		 m_LightThrough = sPack.GetInt();
		AddEnumAttr(4,m_LightThrough);
		 m_DarkThrough = sPack.GetInt();
		AddEnumAttr(5,m_DarkThrough);
		 m_HitOdds = sPack.GetInt();
		AddEnumAttr(6,m_HitOdds);
		 m_Dodge = sPack.GetInt();
		AddEnumAttr(7,m_Dodge);
		 m_Sorb = sPack.GetInt();
		AddEnumAttr(8,m_Sorb);
		 m_Crit = sPack.GetInt();
		AddEnumAttr(9,m_Crit);
		 m_CritSub = sPack.GetInt();
		AddEnumAttr(10,m_CritSub);
		 m_CritMultAdd = sPack.GetInt();
		AddEnumAttr(11,m_CritMultAdd);
		 m_CritMultSub = sPack.GetInt();
		AddEnumAttr(12,m_CritMultSub);
		 m_TreatAdd = sPack.GetInt();
		AddEnumAttr(13,m_TreatAdd);
		 m_BeTreatAdd = sPack.GetInt();
		AddEnumAttr(14,m_BeTreatAdd);
		 m_HpPer = sPack.GetInt();
		AddEnumAttr(15,m_HpPer);
		 m_AttPer = sPack.GetInt();
		AddEnumAttr(16,m_AttPer);
		 m_LightDefPer = sPack.GetInt();
		AddEnumAttr(17,m_LightDefPer);
		 m_DarkDefPer = sPack.GetInt();
		AddEnumAttr(18,m_DarkDefPer);
		 m_LightHurtAdd = sPack.GetInt();
		AddEnumAttr(19,m_LightHurtAdd);
		 m_DarkHurtAdd = sPack.GetInt();
		AddEnumAttr(20,m_DarkHurtAdd);
		 m_LightHurtSub = sPack.GetInt();
		AddEnumAttr(21,m_LightHurtSub);
		 m_DarkHurtSub = sPack.GetInt();
		AddEnumAttr(22,m_DarkHurtSub);
		 m_FloatRes = sPack.GetInt();
		AddEnumAttr(23,m_FloatRes);
		 m_SilenceRes = sPack.GetInt();
		AddEnumAttr(24,m_SilenceRes);
		 m_DizzyRes = sPack.GetInt();
		AddEnumAttr(25,m_DizzyRes);
		 m_PushRes = sPack.GetInt();
		AddEnumAttr(26,m_PushRes);
		 m_Block = sPack.GetInt();
		AddEnumAttr(27,m_Block);
		 m_RealDamage = sPack.GetInt();
		AddEnumAttr(28,m_RealDamage);
		 m_BaseMp = sPack.GetInt();
		AddEnumAttr(29,m_BaseMp);
		 m_HpPassGrowth = sPack.GetInt();
		AddEnumAttr(30,m_HpPassGrowth);
		 m_MpPassGrowth = sPack.GetInt();
		AddEnumAttr(31,m_MpPassGrowth);
		 m_HumanHurtAdd = sPack.GetInt();
		AddEnumAttr(32,m_HumanHurtAdd);
		 m_BloodHurtAdd = sPack.GetInt();
		AddEnumAttr(33,m_BloodHurtAdd);
		 m_WolfHurtAdd = sPack.GetInt();
		AddEnumAttr(34,m_WolfHurtAdd);
		 m_DevilHurtAdd = sPack.GetInt();
		AddEnumAttr(35,m_DevilHurtAdd);
		 m_HumanHurtSub = sPack.GetInt();
		AddEnumAttr(36,m_HumanHurtSub);
		 m_BloodHurtSub = sPack.GetInt();
		AddEnumAttr(37,m_BloodHurtSub);
		 m_WolfHurtSub = sPack.GetInt();
		AddEnumAttr(38,m_WolfHurtSub);
		 m_DevilHurtSub = sPack.GetInt();
		AddEnumAttr(39,m_DevilHurtSub);
	}

	/// <summary>
	/// Writes the same 49 ints in the order UnSerialize reads them; m_EnumAttr and m_bError are not
	/// written, because UnSerialize rebuilds the array from the named fields.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		 sPack.PutInt(m_HeroId);
		 sPack.PutInt(m_CheatsOderLv);
		 sPack.PutInt(m_NeedLv);
		 sPack.PutInt(m_OderItemID);
		 sPack.PutInt(m_OderItemNum);
		 sPack.PutInt(m_OderItemID2);
		 sPack.PutInt(m_OderItemNum2);
		 sPack.PutInt(m_Money);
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

    /// <summary>
    /// Defaults to true, so a freshly constructed element counts as not loaded until a loader
    /// clears it.
    /// </summary>
    public bool m_bError = true;
   public int m_HeroId;
   public int m_CheatsOderLv;
   public int m_NeedLv;
   public int m_OderItemID;
   public int m_OderItemNum;
   public int m_OderItemID2;
   public int m_OderItemNum2;
   public int m_Money;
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

	//EA_BeginAttachedPropField_4
	//EA_BeginAttachedData_4
	public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
	//EA_EndAttachedData_4
	//EA_EndAttachedPropField_4
}

/// <summary>
/// Singleton holding the whole table; it must be filled through Init or a LoadData overload before
/// the getters are used, or they only see an empty store.
/// </summary>
public class CData_HeroCheatsOder : CData_VirBase
{
    /// <summary>
    /// 实例
    /// </summary>
    private static CData_HeroCheatsOder m_Instance = null;
	/// <summary>
	/// Outer key is m_HeroId, inner key is m_CheatsOderLv, and each pair maps to exactly one
	/// element.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_HeroCheatsOder_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_HeroCheatsOder_Element>>();
    /// <summary>
    /// 获取实例
    /// </summary>
    public static CData_HeroCheatsOder GetInstance()
    {
        // Created lazily on the first call, with no locking.
        if (m_Instance == null)
        {
            m_Instance = new CData_HeroCheatsOder();
        }
        return m_Instance;
    }
	//EA_BeginAttachedFunc_4
	public void Init()
	{
		// Clearing first makes a reload replace the table instead of merging into it; the binary
		// LoadData does not clear on its own.
		m_Data.Clear();
		// The singleton's LoadData is passed as the callback that receives the requested config.
		ConfFact.ReqConf("HeroCheatsOder.unity3d", GetInstance().LoadData);
	}
	
	//EA_EndAttachedFunc_4
	public override void LoadData(string szText)
	{
		//EA_BeginAttachedFunc_1
		string[][] tables = SystemTextManager.GetTableArray(szText);
		// Data rows start at index 3, and rows 1 and 2 act as two label rows for each column; a
		// column whose two labels are both empty is a spacer. For each field, j moves to the next
		// column, skips at most one spacer, reads the cell and converts it with Convert.ToInt32,
		// so the columns must appear in the same order as the assignments below.
		for (int i = 3; i < tables.Length; i++)
		{
		   //EA_BeginAttachedParam
		   if (tables[i][0].Equals("\n"))
			{
				// A row whose first cell is only a newline is treated as blank and produces no
				// element.
				continue;
			}
			CData_HeroCheatsOder_Element element = new CData_HeroCheatsOder_Element();
			// Cleared before parsing so that a stored element reports GetError() false.
			element.SetError(false);
			// j is the column cursor shared by every field of this row; it only moves forward, one
			// column per field plus any skipped spacer.
			int j = 0;
			string keyNow = "";
			string keyNext = "";
			string value = "";
			string errorInfo;
			try
			{
				// Example: if column 0 is empty in both label rows, j becomes 1 and HeroId is read
				// from column 1; only one spacer is skipped per field, so a second adjacent spacer
				// would be parsed as data.
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				// When j passes the label row's length, continue drops the partly filled element
				// and moves on to the next row without storing anything.
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				// Only this first cell has newline characters removed; later cells go to
				// Convert.ToInt32 as they are, and an empty or non-numeric cell raises
				// FormatException.
				value = value.Replace("\n", "");
				element.m_HeroId = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_CheatsOderLv = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_NeedLv = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_OderItemID = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_OderItemNum = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_OderItemID2 = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_OderItemNum2 = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Money = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Ability = Convert.ToInt32(value);
				j++;
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Hp = Convert.ToInt32(value);
				j++;
				// Uses the value already stored in m_Hp, so it does not matter that j was advanced
				// first; every later field follows the same pattern with the next emAttr index.
				element.AddEnumAttr(0,element.m_Hp);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Att = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(1,element.m_Att);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_LightDef = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(2,element.m_LightDef);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DarkDef = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(3,element.m_DarkDef);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_LightThrough = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(4,element.m_LightThrough);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DarkThrough = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(5,element.m_DarkThrough);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_HitOdds = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(6,element.m_HitOdds);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Dodge = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(7,element.m_Dodge);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Sorb = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(8,element.m_Sorb);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Crit = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(9,element.m_Crit);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_CritSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(10,element.m_CritSub);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_CritMultAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(11,element.m_CritMultAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_CritMultSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(12,element.m_CritMultSub);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_TreatAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(13,element.m_TreatAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_BeTreatAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(14,element.m_BeTreatAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_HpPer = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(15,element.m_HpPer);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_AttPer = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(16,element.m_AttPer);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_LightDefPer = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(17,element.m_LightDefPer);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DarkDefPer = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(18,element.m_DarkDefPer);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_LightHurtAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(19,element.m_LightHurtAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DarkHurtAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(20,element.m_DarkHurtAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_LightHurtSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(21,element.m_LightHurtSub);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DarkHurtSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(22,element.m_DarkHurtSub);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_FloatRes = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(23,element.m_FloatRes);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_SilenceRes = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(24,element.m_SilenceRes);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DizzyRes = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(25,element.m_DizzyRes);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_PushRes = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(26,element.m_PushRes);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_Block = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(27,element.m_Block);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_RealDamage = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(28,element.m_RealDamage);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_BaseMp = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(29,element.m_BaseMp);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_HpPassGrowth = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(30,element.m_HpPassGrowth);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_MpPassGrowth = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(31,element.m_MpPassGrowth);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_HumanHurtAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(32,element.m_HumanHurtAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_BloodHurtAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(33,element.m_BloodHurtAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_WolfHurtAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(34,element.m_WolfHurtAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DevilHurtAdd = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(35,element.m_DevilHurtAdd);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_HumanHurtSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(36,element.m_HumanHurtSub);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_BloodHurtSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(37,element.m_BloodHurtSub);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_WolfHurtSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(38,element.m_WolfHurtSub);
				keyNow = tables[1][j];
				keyNext = tables[2][j];
				if (keyNow == "" && keyNext == "")
				{
					j++;
				}
				if (j > tables[1].Length)
				{
					continue;
				}
				value = tables[i][j];
				element.m_DevilHurtSub = Convert.ToInt32(value);
				j++;
				element.AddEnumAttr(39,element.m_DevilHurtSub);
				// The element is stored only after all 49 columns parse; a duplicate HeroId and
				// CheatsOderLv pair makes _addItem return false, and this break ends the whole
				// load, so no later row is read.
				if( !_addItem(element.m_HeroId,element.m_CheatsOderLv,element) )
				{
					break;
				}
			}
			catch (FormatException er)
			{
				// j still points at the column whose cell failed, so the message gives that
				// column's two labels, the row index i and the bad text. Only FormatException is
				// caught; a number outside the Int32 range makes Convert.ToInt32 raise
				// OverflowException, which passes through.
				string data = tables[i][j];
				string row = tables[1][j];
				string change = tables[2][j];
				errorInfo = "error:table[HeroCheatsOder]row[" + row + "] line[" + i + "] data[" + data + "] change[" + change + "]error!";
				Debug.LogError(errorInfo);
				errorInfo = er.Message;
				// A single bad cell ends the load; rows stored before it stay in m_Data.
				break;
			}
			if( m_Data.Count == 0 )
			{
				errorInfo = "error:table[HeroCheatsOder size =0 error!";
				Debug.LogError(errorInfo);
				break;
			}

		}
		//EA_EndAttachedFunc_1
	}


    //EA_BeginAttachedFunc_2
    //EA_EndAttachedFunc_2
    bool _addItem(int HeroId, int CheatsOderLv,CData_HeroCheatsOder_Element element)
    {
    	// Files the element under HeroId and then CheatsOderLv, creating the inner dictionary the
    	// first time a hero appears. An existing pair is never replaced: the error is logged, the
    	// first element stays and false is returned.
    	int iKey = CheatsOderLv;
		if( m_Data.ContainsKey(HeroId))
		{
			Dictionary<int,CData_HeroCheatsOder_Element> dic;
			dic = m_Data[HeroId];
			if (dic.ContainsKey(iKey))
			{
				string errorInfo = "error:table[HeroCheatsOder]" + "HeroId[" + HeroId + "]" + "CheatsOderLv[" + CheatsOderLv + "] repeat error!";
				Debug.LogError(errorInfo);
				// The text loader stops completely on this false, while the binary loader ignores
				// it and keeps reading.
				return false;
			}
		}
		else
		{
			m_Data[HeroId] = new Dictionary<int, CData_HeroCheatsOder_Element>();
		}
	     // Example: adding (HeroId 5, level 2) and then (5, 3) leaves m_Data[5] holding keys 2 and
	     // 3; adding (5, 2) again is rejected by the check above.
	     m_Data[HeroId][iKey] = element;
    	
    	//EA_BeginAttachedFunc_3
    	//EA_EndAttachedFunc_3
    	return true;
    }
    //EA_BeginAttachedFunc_5
	public Dictionary<int, Dictionary<int, CData_HeroCheatsOder_Element>> GetAll()
	{
		// Returns the live store, not a copy, so any change a caller makes is seen by every other
		// getter.
		return m_Data;
	}
	/// <summary>
	/// Never returns null: when the hero or the level is absent it returns a new all-zero element
	/// whose GetError() is true, so callers must check GetError to tell a miss from a row whose
	/// values are zero.
	/// </summary>
	public CData_HeroCheatsOder_Element GetValue_ByHeroIdAndCheatsOderLv(int HeroId,int CheatsOderLv)
	{
		int iKey;
		if( m_Data.ContainsKey(HeroId))
		{
			Dictionary<int,CData_HeroCheatsOder_Element> dic = m_Data[HeroId];
			iKey = CheatsOderLv;
			if (dic.ContainsKey(iKey))
			{
				return dic[iKey];
			}
		}
		// A new object is built for each miss, so editing it does not touch the table.
		return new CData_HeroCheatsOder_Element();
	}
	/// <summary>
	/// Returns the hero's live inner dictionary keyed by level, or a new empty dictionary when the
	/// hero is absent, never null; only that empty fallback is detached from the table.
	/// </summary>
	public Dictionary<int,CData_HeroCheatsOder_Element> GetValue_ByHeroId(int HeroId)
	{
		if( m_Data.ContainsKey(HeroId))
		{
			return m_Data[HeroId];
		}
		return new Dictionary<int,CData_HeroCheatsOder_Element>(); 
	}
    //EA_EndAttachedFunc_5
    public override void LoadData(byte[] bytes)
    {
		// Binary counterpart of the text loader: elements are read back to back until the packet
		// position reaches its size, with no count or header, which is the layout Serialize
		// produces.
		Packet sPack = new Packet(bytes);
		while (sPack.Position < sPack.Size)
		{
			CData_HeroCheatsOder_Element element = new CData_HeroCheatsOder_Element();
			element.SetError(false);
			// UnSerialize fills m_EnumAttr as well; unlike the text path, the result of the
			// _addItem call below is ignored, so a duplicate pair is logged and skipped while
			// loading goes on.
			element.UnSerialize(sPack);
			//EA_BeginAttachedUnPack
			_addItem(element.m_HeroId,element.m_CheatsOderLv,element);
			//EA_EndAttachedUnPack
		}
    }

    /// <summary>
    /// Writes every element, hero by hero and level by level in dictionary enumeration order, as
    /// consecutive 49-int records with nothing between them; LoadData(byte[]) depends on this by
    /// reading until the end of the packet.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        //EA_BeginAttachedPack
		foreach(KeyValuePair<int,Dictionary<int,CData_HeroCheatsOder_Element>> kv in m_Data)
		{
			foreach(KeyValuePair<int,CData_HeroCheatsOder_Element> kv1 in kv.Value)
			{
				// Each element appends its own fields to the same packet, which is passed by ref
				// so every record lands in one stream.
				kv1.Value.Serialize(ref sPack);
			}
		}
        //EA_EndAttachedPack
    }
}
