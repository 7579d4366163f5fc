/*
 * Holds one hero skill row: two key integers, a picture string, a jagged level array, item and
 * money columns, and a run of integer attributes. Each attribute is kept both as a named field and
 * in m_EnumAttr at its emAttr index. UnSerialize and Serialize fix the binary layout field by
 * field in the same order, and UnSerialize rebuilds m_EnumAttr as it reads because the array
 * itself is never written. m_bError starts true, so an element that no loader has filled can be
 * told apart from a loaded one.
 */
using UnityEngine;

public class CData_HeroCheats_Element
{
	
 //英雄属性，用于conf_t内枚举方便查找，
public enum emAttr
{
	/// <summary>
	/// Values run without gaps from 0 to 39, so each is a valid index into m_EnumAttr. The order
	/// matches the attribute order in UnSerialize, in Serialize and in the text loader.
	/// </summary>
	EA_Hp = 0, 	//生命上限
	EA_Att = 1, 	//攻击
	EA_LightDef = 2, 	//光系物防
	EA_DarkDef = 3, 	//暗系物防
	EA_LightThrough = 4, 	//光穿
	EA_DarkThrough = 5, 	//暗穿
	EA_HitOdds = 6, 	//命中
	EA_Dodge = 7, 	//闪躲
	EA_Sorb = 8, 	//吸血
	EA_Crit = 9, 	//暴击
	EA_CritSub = 10, 	//格挡
	EA_CritMultAdd = 11, 	//暴击加成
	EA_CritMultSub = 12, 	//格挡减免
	EA_TreatAdd = 13, 	//治疗效果加成
	EA_BeTreatAdd = 14, 	//接受治疗效果加成
	EA_HpPer = 15, 	//血量百分比
	EA_AttPer = 16, 	//攻击力百分比
	EA_LightDefPer = 17,	//光防御百分比
	EA_DarkDefPer = 18,	//暗防御百分比
	EA_LightHurtAdd = 19,		//受到光系的伤害加成比例
	EA_DarkHurtAdd = 20,	//受到暗系的伤害加成比例
	EA_LightHurtSub = 21, 	//受到光系的伤害减免比例
	EA_DarkHurtSub = 22, 	//受到暗系的伤害减免比例
	EA_FloatRes  = 23, 	//浮空抵抗
	EA_SilenceRes = 24,		//沉默抵抗
	EA_DizzyRes = 25, 	//晕眩抵抗
	EA_PushRes = 26, 	//击飞抵抗
	EA_Block = 27, 	//免怒
	EA_RealDamage = 28, 	//真实伤害
	EA_BaseMp = 29, 	//初始怒气
	EA_HpPassGrowth = 30, 		//战前每秒回血
	EA_MpPassGrowth = 31, 	//战前每秒回蓝
	EA_HumanHurtAdd = 32, 		//受到人类伤害加成比重
	EA_BloodHurtAdd = 33, 	//受到血族伤害加成比重
	EA_WolfHurtAdd = 34, 	//受到狼族伤害加成比重
	EA_DevilHurtAdd = 35, 	//受到恶魔伤害加成比重
	EA_HumanHurtSub = 36,		//受到人类伤害减免比重
	EA_BloodHurtSub = 37,		//受到血族伤害减免比重
	EA_WolfHurtSub = 38, 	//受到狼族伤害减免比重
	EA_DevilHurtSub = 39, 	//受到恶魔伤害减免比重
	
	/// <summary>
	/// emAttr_Max is the slot count, 40, not an attribute. Every attribute value must stay below
	/// it, or AddEnumAttr and GetEnumAttr would index past the array.
	/// </summary>
	emAttr_Max = 40,
}


	/// <summary>
	/// m_HeroId and m_SkillType are the outer and inner keys that CData_HeroCheats stores this
	/// element under.
	/// </summary>
	public int 			m_HeroId;
	public int 			m_SkillType;
	public int 			m_HeroType;
	public string 		m_SkillPicture;
	public int 			m_ProgressId;
	public int 			m_SkillLvLimited;
	/// <summary>
	/// Filled by the text loader's OnGetIntArrya call or by GetIntAry2, and null in an element that
	/// no loader filled.
	/// </summary>
	public int[][] 		m_HeroLvReq ;
	public int 			m_BeforeSkill;
	public int 			m_BeforeSkilllv;
	public int 			m_CheatsOderLv;
	public int 			m_SkillItemID;
	public int 			m_SkillItemNum;
	public int 			m_SkillItemNumAdd;
	public int 			m_SkillItemID2;
	public int 			m_SkillItemNum2;
	public int 			m_SkillItemNumAdd2;
	public int 			m_Money;
	public int 			m_MoneyAdd;
	public int 			m_Ability;
	public int 			m_Hp;
	public int 			m_Att;
	public int 			m_LightDef;
	public int 			m_DarkDef;
	public int 			m_LightThrough;
	public int 			m_DarkThrough;
	public int 			m_HitOdds;
	public int 			m_Dodge;
	public int 			m_Sorb;
	public int 			m_Crit;
	public int 			m_CritSub;
	public int 			m_CritMultAdd;
	public int 			m_CritMultSub;
	public int 			m_TreatAdd;
	public int 			m_BeTreatAdd;
	public int 			m_HpPer;
	public int 			m_AttPer;
	public int 			m_LightDefPer;
	public int 			m_DarkDefPer;
	public int 			m_LightHurtAdd;
	public int 			m_DarkHurtAdd;
	public int 			m_LightHurtSub;
	public int 			m_DarkHurtSub;
	public int 			m_FloatRes;
	public int 			m_SilenceRes;
	public int 			m_DizzyRes;
	public int 			m_PushRes;
	public int 			m_Block;
	public int 			m_RealDamage;
	public int 			m_BaseMp;
	public int 			m_HpPassGrowth;
	public int 			m_MpPassGrowth;
	public int 			m_HumanHurtAdd;
	public int 			m_BloodHurtAdd;
	public int 			m_WolfHurtAdd;
	public int 			m_DevilHurtAdd;
	public int 			m_HumanHurtSub;
	public int 			m_BloodHurtSub;
	public int 			m_WolfHurtSub;
	public int 			m_DevilHurtSub;

	/// <summary>
	/// Sized by emAttr_Max, so indices 0 to 39 are valid. The array is not serialized; UnSerialize
	/// or the text loader refills it from the named fields.
	/// </summary>
	public int[]       m_EnumAttr = new int[(int)emAttr.emAttr_Max];
	
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError( bool bError ) 				//Set error flag
	{
		m_bError = bError;
	}
	/// <summary>
	/// Has no bounds check, so an nType outside 0 to 39 throws IndexOutOfRangeException. Only the
	/// array slot is written; the matching named field keeps its own value.
	/// </summary>
	public void AddEnumAttr( int nType,int nValue )
	{
		m_EnumAttr[nType] = nValue;
	}

	/// <summary>
	/// Reads the mirrored copy, which holds 0 for any attribute no loader set.
	/// </summary>
	public int GetEnumAttr( int nType )
	{
		return m_EnumAttr[nType];
	}
	/// <summary>
	/// Reads fields in the exact order Serialize writes them. The packet carries no field names, so
	/// a mismatch shifts every later field. Each attribute is mirrored into m_EnumAttr right after
	/// it is read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_HeroId = sPack.GetInt();
		m_SkillType = sPack.GetInt();
		m_HeroType = sPack.GetInt();
		// The picture is read with GetString, while Serialize writes it with PutStringNoZeroEnd.
		// The two must agree on layout for the fields after it to line up.
		m_SkillPicture = sPack.GetString();
		m_ProgressId = sPack.GetInt();
		m_SkillLvLimited = sPack.GetInt();
		m_HeroLvReq = sPack.GetIntAry2();
		m_BeforeSkill = sPack.GetInt();
		m_BeforeSkilllv = sPack.GetInt();
		m_CheatsOderLv = sPack.GetInt();
		m_SkillItemID = sPack.GetInt();
		m_SkillItemNum = sPack.GetInt();
		m_SkillItemNumAdd = sPack.GetInt();
		m_SkillItemID2 = sPack.GetInt();
		m_SkillItemNum2 = sPack.GetInt();
		m_SkillItemNumAdd2 = sPack.GetInt();
		m_Money = sPack.GetInt();
		m_MoneyAdd = sPack.GetInt();
		m_Ability = sPack.GetInt();
		m_Hp = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
		m_Att = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Att, m_Att);
		m_LightDef = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
		m_DarkDef = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
		m_LightThrough = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
		m_DarkThrough = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
		m_HitOdds = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
		m_Dodge = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
		m_Sorb = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
		m_Crit = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
		m_CritSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
		m_CritMultAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
		m_CritMultSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
		m_TreatAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
		m_BeTreatAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
		m_HpPer = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_HpPer, m_HpPer);
		m_AttPer = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_AttPer, m_AttPer);
		m_LightDefPer = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightDefPer, m_LightDefPer);
		m_DarkDefPer = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkDefPer, m_DarkDefPer);
		m_LightHurtAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightHurtAdd, m_LightHurtAdd);
		m_DarkHurtAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkHurtAdd, m_DarkHurtAdd);
		m_LightHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightHurtSub, m_LightHurtSub);
		m_DarkHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkHurtSub, m_DarkHurtSub);
		m_FloatRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_FloatRes, m_FloatRes);
		m_SilenceRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_SilenceRes, m_SilenceRes);
		m_DizzyRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DizzyRes, m_DizzyRes);
		m_PushRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_PushRes, m_PushRes);
		m_Block = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Block, m_Block);
		m_RealDamage = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
		m_BaseMp = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_BaseMp, m_BaseMp);
		m_HpPassGrowth = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_HpPassGrowth, m_HpPassGrowth);
		m_MpPassGrowth = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_MpPassGrowth, m_MpPassGrowth);
		m_HumanHurtAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_HumanHurtAdd, m_HumanHurtAdd);
		m_BloodHurtAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_BloodHurtAdd, m_BloodHurtAdd);
		m_WolfHurtAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_WolfHurtAdd, m_WolfHurtAdd);
		m_DevilHurtAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DevilHurtAdd, m_DevilHurtAdd);
		m_HumanHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_HumanHurtSub, m_HumanHurtSub);
		m_BloodHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_BloodHurtSub, m_BloodHurtSub);
		m_WolfHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_WolfHurtSub, m_WolfHurtSub);
		m_DevilHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DevilHurtSub, m_DevilHurtSub);
		
	}
	/// <summary>
	/// Only the named fields are written; m_EnumAttr is left out because UnSerialize rebuilds it
	/// from them.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		
		sPack.PutInt( m_HeroId );
		sPack.PutInt( m_SkillType );
		sPack.PutInt( m_HeroType );
		sPack.PutStringNoZeroEnd( m_SkillPicture );
		sPack.PutInt( m_ProgressId );
		sPack.PutInt( m_SkillLvLimited );
		sPack.PutIntAry2( m_HeroLvReq );
		sPack.PutInt( m_BeforeSkill );
		sPack.PutInt( m_BeforeSkilllv );
		sPack.PutInt( m_CheatsOderLv );
		sPack.PutInt( m_SkillItemID );
		sPack.PutInt( m_SkillItemNum );
		sPack.PutInt( m_SkillItemNumAdd );
		sPack.PutInt( m_SkillItemID2 );
		sPack.PutInt( m_SkillItemNum2 );
		sPack.PutInt( m_SkillItemNumAdd2 );
		sPack.PutInt( m_Money );
		sPack.PutInt( m_MoneyAdd );
		sPack.PutInt( m_Ability );
		sPack.PutInt( m_Hp );
		sPack.PutInt( m_Att );
		sPack.PutInt( m_LightDef );
		sPack.PutInt( m_DarkDef );
		sPack.PutInt( m_LightThrough );
		sPack.PutInt( m_DarkThrough );
		sPack.PutInt( m_HitOdds );
		sPack.PutInt( m_Dodge );
		sPack.PutInt( m_Sorb );
		sPack.PutInt( m_Crit );
		sPack.PutInt( m_CritSub );
		sPack.PutInt( m_CritMultAdd );
		sPack.PutInt( m_CritMultSub );
		sPack.PutInt( m_TreatAdd );
		sPack.PutInt( m_BeTreatAdd );
		sPack.PutInt( m_HpPer );
		sPack.PutInt( m_AttPer );
		sPack.PutInt( m_LightDefPer );
		sPack.PutInt( m_DarkDefPer );
		sPack.PutInt( m_LightHurtAdd );
		sPack.PutInt( m_DarkHurtAdd );
		sPack.PutInt( m_LightHurtSub );
		sPack.PutInt( m_DarkHurtSub );
		sPack.PutInt( m_FloatRes );
		sPack.PutInt( m_SilenceRes );
		sPack.PutInt( m_DizzyRes );
		sPack.PutInt( m_PushRes );
		sPack.PutInt( m_Block );
		sPack.PutInt( m_RealDamage );
		sPack.PutInt( m_BaseMp );
		sPack.PutInt( m_HpPassGrowth );
		sPack.PutInt( m_MpPassGrowth );
		sPack.PutInt( m_HumanHurtAdd );
		sPack.PutInt( m_BloodHurtAdd );
		sPack.PutInt( m_WolfHurtAdd );
		sPack.PutInt( m_DevilHurtAdd );
		sPack.PutInt( m_HumanHurtSub );
		sPack.PutInt( m_BloodHurtSub );
		sPack.PutInt( m_WolfHurtSub );
		sPack.PutInt( m_DevilHurtSub );
	}
	/// <summary>
	/// Starts true. Both loaders clear it, but the fallback from GetValue_ByHeroIdAndSkillType
	/// keeps it, so GetError() returning true marks a row that was not found.
	/// </summary>
	public bool m_bError  = true;
};
