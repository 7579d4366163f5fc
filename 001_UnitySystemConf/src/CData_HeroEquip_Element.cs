/*
 * Holds one hero-equipment configuration row: an id, a level, a level picture string, a money id
 * and amount, six equipment ids and forty-one integer attributes. UnSerialize fills these from a
 * Packet in a fixed order. It also copies each attribute into m_EnumAttr at the index of the
 * matching emAttr member, so callers can fetch an attribute by enum value through GetEnumAttr.
 * Serialize writes the named fields back in the same order. An error flag, true until SetError
 * changes it, travels with the data.
 */
using UnityEngine;
public class CData_HeroEquip_Element 
{
	/// <summary>
	/// Members 0 to 40 match the literal indexes UnSerialize passes to AddEnumAttr, one per
	/// attribute field, in declaration order.
	/// </summary>
	public enum emAttr
	{
		EA_Ability= 0 	,
		EA_Hp= 1 	,
		EA_Att= 2 	,
		EA_LightDef= 3 	,
		EA_DarkDef= 4 	,
		EA_LightThrough= 5 	,
		EA_DarkThrough= 6 	,
		EA_HitOdds= 7 	,
		EA_Dodge= 8 	,
		EA_Sorb= 9 	,
		EA_Crit= 10 	,
		EA_CritSub= 11 	,
		EA_CritMultAdd= 12 	,
		EA_CritMultSub= 13 	,
		EA_TreatAdd= 14 	,
		EA_BeTreatAdd= 15 	,
		EA_HpPer= 16 	,
		EA_AttPer= 17 	,
		EA_LightDefPer= 18 	,
		EA_DarkDefPer= 19 	,
		EA_LightHurtAdd= 20 	,
		EA_DarkHurtAdd= 21 	,
		EA_LightHurtSub= 22 	,
		EA_DarkHurtSub= 23 	,
		EA_FloatRes= 24 	,
		EA_SilenceRes= 25 	,
		EA_DizzyRes= 26 	,
		EA_PushRes= 27 	,
		EA_Block= 28 	,
		EA_RealDamage= 29 	,
		EA_BaseMp= 30 	,
		EA_HpPassGrowth= 31 	,
		EA_MpPassGrowth= 32 	,
		EA_HumanHurtAdd= 33 	,
		EA_BloodHurtAdd= 34 	,
		EA_WolfHurtAdd= 35 	,
		EA_DevilHurtAdd= 36 	,
		EA_HumanHurtSub= 37 	,
		EA_BloodHurtSub= 38 	,
		EA_WolfHurtSub= 39 	,
		EA_DevilHurtSub= 40 	,

		/// <summary>
		/// Takes the value 41, one past the last attribute, and sizes m_EnumAttr; a member added
		/// before it grows the array but still needs its own read in UnSerialize and write in
		/// Serialize.
		/// </summary>
		emAttr_Max,
	};
	public int m_ID;
	public int m_Level;
	public string m_LevelPic;
	public int m_MoneyID;
	public int m_Money;
	public int m_EquipID1;
	public int m_EquipID2;
	public int m_EquipID3;
	public int m_EquipID4;
	public int m_EquipID5;
	public int m_EquipID6;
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
	/// Starts true for every new instance; only SetError changes it within this class.
	/// </summary>
	public bool m_bError = true;
	/// <summary>
	/// Holds 41 slots indexed by (int)emAttr, all zero until UnSerialize fills them.
	/// </summary>
	public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];	

	public bool GetError()
	{
		return m_bError;
	}
	public void SetError( bool bError )
	{
		this.m_bError = bError;
	}
	/// <summary>
	/// Overwrites rather than accumulates: AddEnumAttr(2, 5) followed by AddEnumAttr(2, 7) leaves
	/// slot 2 at 7. An nType outside 0 to 40 throws IndexOutOfRangeException.
	/// </summary>
	public void AddEnumAttr( int nType,int nValue )
	{
		this.m_EnumAttr[nType] = nValue;
	}
	/// <summary>
	/// Returns 0 for every attribute until UnSerialize or AddEnumAttr has set it, and has the same
	/// index range as AddEnumAttr.
	/// </summary>
	public int GetEnumAttr( int nType )
	{
		return this.m_EnumAttr[nType];
	}
	/// <summary>
	/// Each GetInt or GetString call advances the packet, so the reads must follow the exact order
	/// the data was written in. Reordering or skipping one line shifts every later field.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		this.m_ID = sPack.GetInt();
		this.m_Level = sPack.GetInt();
		this.m_LevelPic = sPack.GetString();
		this.m_MoneyID = sPack.GetInt();
		this.m_Money = sPack.GetInt();
		this.m_EquipID1 = sPack.GetInt();
		this.m_EquipID2 = sPack.GetInt();
		this.m_EquipID3 = sPack.GetInt();
		this.m_EquipID4 = sPack.GetInt();
		this.m_EquipID5 = sPack.GetInt();
		this.m_EquipID6 = sPack.GetInt();
		// From here on, each attribute is stored in its field and mirrored into m_EnumAttr. The
		// literal index must equal the emAttr value of the same name; for example, m_Crit goes to
		// slot 10, which is EA_Crit.
		this.m_Ability = sPack.GetInt();
		AddEnumAttr(  0,this.m_Ability );
		this.m_Hp = sPack.GetInt();
		AddEnumAttr(  1,this.m_Hp );
		this.m_Att = sPack.GetInt();
		AddEnumAttr(  2,this.m_Att );
		this.m_LightDef = sPack.GetInt();
		AddEnumAttr(  3,this.m_LightDef );
		this.m_DarkDef = sPack.GetInt();
		AddEnumAttr(  4,this.m_DarkDef );
		this.m_LightThrough = sPack.GetInt();
		AddEnumAttr(  5,this.m_LightThrough );
		this.m_DarkThrough = sPack.GetInt();
		AddEnumAttr(  6,this.m_DarkThrough );
		this.m_HitOdds = sPack.GetInt();
		AddEnumAttr(  7,this.m_HitOdds );
		this.m_Dodge = sPack.GetInt();
		AddEnumAttr(  8,this.m_Dodge );
		this.m_Sorb = sPack.GetInt();
		AddEnumAttr(  9,this.m_Sorb );
		this.m_Crit = sPack.GetInt();
		AddEnumAttr( 10,this.m_Crit );
		this.m_CritSub = sPack.GetInt();
		AddEnumAttr( 11,this.m_CritSub );
		this.m_CritMultAdd = sPack.GetInt();
		AddEnumAttr( 12,this.m_CritMultAdd );
		this.m_CritMultSub = sPack.GetInt();
		AddEnumAttr( 13,this.m_CritMultSub );
		this.m_TreatAdd = sPack.GetInt();
		AddEnumAttr( 14,this.m_TreatAdd );
		this.m_BeTreatAdd = sPack.GetInt();
		AddEnumAttr( 15,this.m_BeTreatAdd );
		this.m_HpPer = sPack.GetInt();
		AddEnumAttr( 16,this.m_HpPer );
		this.m_AttPer = sPack.GetInt();
		AddEnumAttr( 17,this.m_AttPer );
		this.m_LightDefPer = sPack.GetInt();
		AddEnumAttr( 18,this.m_LightDefPer );
		this.m_DarkDefPer = sPack.GetInt();
		AddEnumAttr( 19,this.m_DarkDefPer );
		this.m_LightHurtAdd = sPack.GetInt();
		AddEnumAttr( 20,this.m_LightHurtAdd );
		this.m_DarkHurtAdd = sPack.GetInt();
		AddEnumAttr( 21,this.m_DarkHurtAdd );
		this.m_LightHurtSub = sPack.GetInt();
		AddEnumAttr( 22,this.m_LightHurtSub );
		this.m_DarkHurtSub = sPack.GetInt();
		AddEnumAttr( 23,this.m_DarkHurtSub );
		this.m_FloatRes = sPack.GetInt();
		AddEnumAttr( 24,this.m_FloatRes );
		this.m_SilenceRes = sPack.GetInt();
		AddEnumAttr( 25,this.m_SilenceRes );
		this.m_DizzyRes = sPack.GetInt();
		AddEnumAttr( 26,this.m_DizzyRes );
		this.m_PushRes = sPack.GetInt();
		AddEnumAttr( 27,this.m_PushRes );
		this.m_Block = sPack.GetInt();
		AddEnumAttr( 28,this.m_Block );
		this.m_RealDamage = sPack.GetInt();
		AddEnumAttr( 29,this.m_RealDamage );
		this.m_BaseMp = sPack.GetInt();
		AddEnumAttr( 30,this.m_BaseMp );
		this.m_HpPassGrowth = sPack.GetInt();
		AddEnumAttr( 31,this.m_HpPassGrowth );
		this.m_MpPassGrowth = sPack.GetInt();
		AddEnumAttr( 32,this.m_MpPassGrowth );
		this.m_HumanHurtAdd = sPack.GetInt();
		AddEnumAttr( 33,this.m_HumanHurtAdd );
		this.m_BloodHurtAdd = sPack.GetInt();
		AddEnumAttr( 34,this.m_BloodHurtAdd );
		this.m_WolfHurtAdd = sPack.GetInt();
		AddEnumAttr( 35,this.m_WolfHurtAdd );
		this.m_DevilHurtAdd = sPack.GetInt();
		AddEnumAttr( 36,this.m_DevilHurtAdd );
		this.m_HumanHurtSub = sPack.GetInt();
		AddEnumAttr( 37,this.m_HumanHurtSub );
		this.m_BloodHurtSub = sPack.GetInt();
		AddEnumAttr( 38,this.m_BloodHurtSub );
		this.m_WolfHurtSub = sPack.GetInt();
		AddEnumAttr( 39,this.m_WolfHurtSub );
		this.m_DevilHurtSub = sPack.GetInt();
		// Index 40 is the last valid slot, EA_DevilHurtSub; one more entry would exceed the
		// 41-element array.
		AddEnumAttr( 40,this.m_DevilHurtSub );
	}
	/// <summary>
	/// Emits the fields in the same sequence UnSerialize reads them, writing the picture string
	/// with PutStringNoZeroEnd. Attribute values come from the named fields, not from m_EnumAttr,
	/// so values set only through AddEnumAttr are not written.
	/// </summary>
	public void Serialize( ref Packet sPack )
	{
		// The id and level come first, ahead of the string, matching the read order.
		sPack.PutInt(this.m_ID);
		sPack.PutInt(this.m_Level);
		sPack.PutStringNoZeroEnd(this.m_LevelPic);
		sPack.PutInt(this.m_MoneyID);
		sPack.PutInt(this.m_Money);
		sPack.PutInt(this.m_EquipID1);
		sPack.PutInt(this.m_EquipID2);
		sPack.PutInt(this.m_EquipID3);
		sPack.PutInt(this.m_EquipID4);
		sPack.PutInt(this.m_EquipID5);
		sPack.PutInt(this.m_EquipID6);
		// The attributes begin here, in emAttr order from EA_Ability at 0 through EA_DevilHurtSub
		// at 40.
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
		// This is the final write. A new attribute must be added here and in UnSerialize at the
		// same position, or the two sides fall out of step.
		sPack.PutInt(this.m_DevilHurtSub);
	}
}
