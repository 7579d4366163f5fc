/// <summary>
/// Holds one row of table data: a level, a picture string, item, material and money amounts, a
/// skill rate and id, an ability value and 40 integer stats. UnSerialize reads the row from a
/// Packet in a fixed order. As it reads each stat, it also stores the value in m_EnumAttr at that
/// stat's emAttr index, so callers can get a stat by number through GetEnumAttr. Serialize writes
/// the named fields back in the same order and never reads m_EnumAttr. The array and the fields
/// therefore agree only after UnSerialize, unless a caller updates both.
/// </summary>
public class CData_HeroQuality_Element
{
    public int m_ID;
    public int m_QualityLv;
    /// <summary>
    /// The only string in the row; it stays null until UnSerialize assigns it.
    /// </summary>
    public string m_QualityPicture;
    public int m_CostItemID;
    public int m_CostItemNum;
    public int m_MaterialItemID;
    public int m_MaterialItemNum;
    /// <summary>
    /// A second item/amount pair, read and written right after the first pair.
    /// </summary>
    public int m_MaterialItemID1;
    public int m_MaterialItemNum1;
    public int m_MoneyID;
    public int m_Money;
    public int m_UnlockPowerSkillRate;
    public int m_PowerSkillId;
    /// <summary>
    /// Read and written like the stats, but it has no emAttr slot, so GetEnumAttr cannot return it.
    /// </summary>
    public int m_Ability;
    /// <summary>
    /// From here to m_DevilHurtSub, the fields match emAttr one to one and in the same order: m_Hp
    /// is index 0 and m_DevilHurtSub is index 39.
    /// </summary>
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
    /// Returns the flag as it stands; it starts true, and UnSerialize does not change it.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }

    /// <summary>
    /// The only shown code that changes m_bError; a caller must pass false here to clear the
    /// initial true.
    /// </summary>
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    //属性加具体的属性类型，属性具体的数值
    public void AddEnumAttr(int nType, int nValue)
    {
        // Overwrites the slot rather than adding to it, so calling it twice with the same type
        // keeps only the last value. nType must be 0 to 39 (emAttr_Max is 40), or the array access
        // throws IndexOutOfRangeException. It does not update the matching named field, so
        // Serialize will not write a value set only here.
        m_EnumAttr[nType] = nValue;
    }

    //属性加具体的属性类型，属性具体的数值
    public int GetEnumAttr(int nType)
    {
        // Same 0 to 39 range as AddEnumAttr. A slot that was never set returns 0, because a new
        // int array starts zeroed.
        return m_EnumAttr[nType];
    }

    /// <summary>
    /// Reads 13 ints, then one string, then 40 stat ints, 54 values in all, and assigns them in
    /// this order. Serialize writes the same sequence, so a field added or moved here must move
    /// there too, or every later value shifts.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_QualityLv = sPack.GetInt();
        m_QualityPicture = sPack.GetString();
        m_CostItemID = sPack.GetInt() ;
        m_CostItemNum = sPack.GetInt() ;
        m_MaterialItemID = sPack.GetInt() ;
        m_MaterialItemNum = sPack.GetInt() ;
        m_MaterialItemID1 = sPack.GetInt();
        m_MaterialItemNum1 = sPack.GetInt();
        m_MoneyID = sPack.GetInt() ;
        m_Money = sPack.GetInt() ;
        m_UnlockPowerSkillRate = sPack.GetInt();
        m_PowerSkillId = sPack.GetInt() ;
        m_Ability =  sPack.GetInt();
		// From here, each stat is read and then copied into m_EnumAttr at its enum index. For
		// example, m_Hp goes to slot 0 and m_Att to slot 1. All 40 slots get written, so values
		// left from an earlier row are replaced.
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

        // The four race damage bonuses fill slots 32 to 35.
        m_HumanHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtAdd, m_HumanHurtAdd);

		m_BloodHurtAdd = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_BloodHurtAdd, m_BloodHurtAdd);

		m_WolfHurtAdd = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_WolfHurtAdd, m_WolfHurtAdd);

		m_DevilHurtAdd = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_DevilHurtAdd, m_DevilHurtAdd);

        // The four race damage reductions fill slots 36 to 39.
        m_HumanHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtSub, m_HumanHurtSub);

		m_BloodHurtSub = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_BloodHurtSub, m_BloodHurtSub);

		m_WolfHurtSub = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_WolfHurtSub, m_WolfHurtSub);

		m_DevilHurtSub = sPack.GetInt();
		// Slot 39 is the last one the array holds.
		AddEnumAttr((int)emAttr.EA_DevilHurtSub, m_DevilHurtSub);
    }

    /// <summary>
    /// Writes only the named fields, in exactly the order UnSerialize reads them, with the string
    /// third. m_EnumAttr and m_bError are not written.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_QualityLv);
        // Uses a different Packet call from GetString in UnSerialize; the shown code does not say
        // how the two lay out the string.
        sPack.PutStringNoZeroEnd(m_QualityPicture);
        sPack.PutInt(m_CostItemID);
        sPack.PutInt(m_CostItemNum);
        sPack.PutInt(m_MaterialItemID);
        sPack.PutInt(m_MaterialItemNum);
        sPack.PutInt(m_MaterialItemID1);
        sPack.PutInt(m_MaterialItemNum1);
        sPack.PutInt(m_MoneyID);
        sPack.PutInt(m_Money);
        sPack.PutInt(m_UnlockPowerSkillRate);
        sPack.PutInt(m_PowerSkillId);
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
	/// Starts true for every new instance, and nothing but SetError changes it.
	/// </summary>
	public bool m_bError = true;

	/// <summary>
	/// Its length comes from emAttr_Max, which is 40. A member added to emAttr before emAttr_Max
	/// grows this array and shifts the index of every later stat.
	/// </summary>
	public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];

	/// <summary>
	/// The members have no explicit values after EA_Hp = 0, so each is one more than the one before
	/// it, running 0 to 39. Reordering the members changes which slot each stat uses in m_EnumAttr
	/// but not the Packet order, which is fixed by the statement order in UnSerialize and
	/// Serialize.
	/// </summary>
	public enum emAttr : int
	{
		EA_Hp = 0,
        EA_Att,
		EA_LightDef,
		EA_DarkDef,
        EA_LightThrough,
        EA_DarkThrough,
		EA_HitOdds		,	//命中
		EA_Dodge		,	//闪避
		EA_Sorb			,	//吸收
		EA_Crit			,	//暴击
		EA_CritSub		,	//削弱暴击概率
		EA_CritMultAdd	,	//暴击伤害加成
        EA_CritMultSub	,	//暴击伤害减成
		EA_TreatAdd		,	//治疗增益
		EA_BeTreatAdd	,	//受治疗效果
		EA_HpPer		,	//生命加成比例
		EA_AttPer		,	//物理强度加成比例
		EA_LightDefPer	,	//光魔抗性加成比例
		EA_DarkDefPer	,	//暗魔抗性加成比例
        EA_LightHurtAdd	,	//光魔伤害加成
		EA_DarkHurtAdd	,	//暗魔伤害加成
		EA_LightHurtSub	,	//光魔伤害抵抗
		EA_DarkHurtSub	,	//暗魔伤害抵抗
		EA_FloatRes		,	//浮空免疫
		EA_SilenceRes	,	//沉默免疫
        EA_DizzyRes		,	//眩晕免疫
		EA_PushRes		,	//击飞免疫
		EA_Block,                //格挡
        EA_RealDamage,            //真实伤害
        EA_BaseMp,                //初始怒气
        EA_HpPassGrowth,               //被动生命百分比加成
        EA_MpPassGrowth,               //被动普通防御百分比加成
        EA_HumanHurtAdd,		//人族伤害加成
		EA_BloodHurtAdd,		//血族伤害加成
		EA_WolfHurtAdd,			//狼族伤害加成
		EA_DevilHurtAdd,		//恶魔族伤害加成
        EA_HumanHurtSub,		//人族伤害减免
		EA_BloodHurtSub,		//血族伤害减免
		EA_WolfHurtSub,			//狼族伤害减免
		EA_DevilHurtSub ,       //恶魔族伤害减免
		/// <summary>
		/// A count, not a stat; passing 40 to GetEnumAttr or AddEnumAttr throws.
		/// </summary>
		emAttr_Max,
	}

	// The stat types as ints, for AddEnumAttr.
	public const int enum_Hp = (int)emAttr.EA_Hp;
	/// <summary>
	/// Each constant is fixed at compile time from its enum member, so it follows any renumbering
	/// of emAttr automatically.
	/// </summary>
	public const int enum_Att = (int)emAttr.EA_Att;
	public const int enum_LightDef = (int)emAttr.EA_LightDef;
	public const int enum_DarkDef = (int)emAttr.EA_DarkDef;
	public const int enum_LightThrough = (int)emAttr.EA_LightThrough;
	public const int enum_DarkThrough = (int)emAttr.EA_DarkThrough;
	public const int enum_HitOdds = (int)emAttr.EA_HitOdds;
	public const int enum_Dodge = (int)emAttr.EA_Dodge;
	public const int enum_Sorb = (int)emAttr.EA_Sorb;
	public const int enum_Crit = (int)emAttr.EA_Crit;
	public const int enum_CritSub = (int)emAttr.EA_CritSub;
	public const int enum_CritMultAdd = (int)emAttr.EA_CritMultAdd;
	public const int enum_CritMultSub = (int)emAttr.EA_CritMultSub;
	public const int enum_TreatAdd = (int)emAttr.EA_TreatAdd;
	public const int enum_BeTreatAdd = (int)emAttr.EA_BeTreatAdd;
	public const int enum_HpPer = (int)emAttr.EA_HpPer;
	public const int enum_AttPer = (int)emAttr.EA_AttPer;
	public const int enum_LightDefPer = (int)emAttr.EA_LightDefPer;
	public const int enum_DarkDefPer = (int)emAttr.EA_DarkDefPer;
	public const int enum_LightHurtAdd = (int)emAttr.EA_LightHurtAdd;
	public const int enum_DarkHurtAdd = (int)emAttr.EA_DarkHurtAdd;
	public const int enum_LightHurtSub = (int)emAttr.EA_LightHurtSub;
	public const int enum_DarkHurtSub = (int)emAttr.EA_DarkHurtSub;
	public const int enum_FloatRes = (int)emAttr.EA_FloatRes;
	public const int enum_SilenceRes = (int)emAttr.EA_SilenceRes;
	public const int enum_DizzyRes = (int)emAttr.EA_DizzyRes;
	public const int enum_PushRes = (int)emAttr.EA_PushRes;
	public const int enum_Block = (int)emAttr.EA_Block;
	public const int enum_RealDamage = (int)emAttr.EA_RealDamage;
	public const int enum_BaseMp = (int)emAttr.EA_BaseMp;
	public const int enum_HpPassGrowth = (int)emAttr.EA_HpPassGrowth;
	public const int enum_MpPassGrowth = (int)emAttr.EA_MpPassGrowth;
	public const int enum_HumanHurtAdd = (int)emAttr.EA_HumanHurtAdd;
	public const int enum_BloodHurtAdd = (int)emAttr.EA_BloodHurtAdd;
	public const int enum_WolfHurtAdd = (int)emAttr.EA_WolfHurtAdd;
	public const int enum_DevilHurtAdd = (int)emAttr.EA_DevilHurtAdd;
	public const int enum_HumanHurtSub = (int)emAttr.EA_HumanHurtSub;
	public const int enum_BloodHurtSub = (int)emAttr.EA_BloodHurtSub;
	public const int enum_WolfHurtSub = (int)emAttr.EA_WolfHurtSub;
	/// <summary>
	/// 39, the highest index these constants reach.
	/// </summary>
	public const int enum_DevilHurtSub = (int)emAttr.EA_DevilHurtSub;
};
