/*
 * Defines the fields of one hero row and the binary layout used to store it in a Packet. Serialize
 * writes each field in a fixed order: ints and floats through the matching Write overload, strings
 * through Write(string), and each int array as its length followed by its items. UnSerialize reads
 * the same sequence back with ReadInt, ReadFloat and ReadString. There are no field tags or
 * version marker, so statement order alone defines the layout, and any field added, removed or
 * retyped must change in both methods at the same position.
 */
using UnityEngine;

public partial class CData_Hero_Element
{
	/// <summary>
	/// When true, Serialize writes nothing for this element. The flag is not part of the layout, so
	/// it is neither written nor read, and both CData_Hero loaders set it to false before filling
	/// the element.
	/// </summary>
	private bool m_isError;
	/// <summary>
	/// The key CData_Hero stores this element under; a second element with an ID already stored is
	/// rejected there.
	/// </summary>
	public int m_ID; //Key，武将ID
	public string m_Name; //武将名字
	public int m_StarHeroLogo; //稀有武将标识
	public string m_GetHeroBG; //获得界面背景
	public int m_HeroSing; //武将性别
	public int m_CampType; //武将阵营类型
	public string m_HeroMainUIBG; //武将主界面背景图
	public string m_PowerSkillTypePic; //武将类型ID
	public string m_PowerSkillTypeText; //武将类型名称
	/// <summary>
	/// First of the seven int-array fields. Each is written as a count plus its items and rebuilt
	/// as a new array when read.
	/// </summary>
	public int[] m_PowerSkillTypeColar; //被动技名颜色
	public int m_Sex; //武将性默认
	public int m_Pose; //动作形态默认
	public int[] m_AbilityMap; //特性表现方式
	public int m_HeroSoul; //魂魄类型
	public int m_Nation; //民族标示
	public int m_Family; //国家标示
	public int m_Element; //属性标示
	public int m_Weapon; //职业标示
	public int m_Sort; //排序标示
	public string m_HeadPic; //武将头像
	public int m_MaxQuality; //基础品质
	public int m_UseSkill; //初始武力成长
	public int[] m_NormalSkill; //默认普通技
	public int[] m_BornSkill; //默认必修技
	public int[] m_Skill; //可修炼技能
	public int[] m_RelationShip; //默认羁绊关系
	public int[] m_chatwords; //武将说话ID
	public string m_UnitName; //武将模型名
	public string m_HeroStory; //武将简介
	/// <summary>
	/// First of the float fields. In the text table these are parsed with the invariant culture,
	/// and in the packet they use the float Write overload and ReadFloat.
	/// </summary>
	public float m_HeroScale; //武将模型大小
	public string m_CraneProfeb; //武将形象
	public float m_CraneScale; //武将丹顶缩放
	public float m_Modelcicun; //界面缩放
	public float m_Model360; //界面缩放
	public float m_GetHeroModelcicun; //获得界面缩放
	public float m_GetHeroModel360; //获得界面缩放
	public float m_CloseCameraPX; //镜头调整
	public float m_CloseCameraPY; //镜头调整
	public float m_CloseCameraPZ; //镜头调整
	public float m_CloseCameraRX; //镜头调整
	public float m_CloseCameraRY; //镜头调整
	public float m_CloseCameraRZ; //镜头调整
	public int m_CloseCameraBG; //近景背景
	public int m_BeatGameBuffAdd; //通关加成
	public int m_HelperBaseMp; //助战怒气上限
	/// <summary>
	/// This field and each int field after it down to m_ElementSub6 are also passed to AddEnumAttr
	/// by the text loader, with indices 0 for this field through 65 for m_ElementSub6, in
	/// declaration order.
	/// </summary>
	public int m_HpGrowth; //生命成长
	public int m_AttGrowth; //普通攻击成长
	public int m_LightDefGrowth; //光法防御成长
	public int m_DarkDefGrowth; //暗法防御成长
	public int m_AttSpeed; //速度
	public int m_Mp; //怒气上限
	public int m_MpTimeGrowth; //怒气增加时间成长(<=)
	public int m_MpTimeGrowthPer; //怒气增加时间成长(>)
	public int m_Ability; //潜力
	public int m_Hp; //生命值
	public int m_Att; //普通攻击
	public int m_LightDef; //光法防御
	public int m_DarkDef; //暗法防御
	public int m_LightThrough; //光法穿透
	public int m_DarkThrough; //暗法穿透
	public int m_HitOdds; //必杀率
	public int m_Dodge; //闪避率
	public int m_Sorb; //吸血
	public int m_Crit; //暴击率
	public int m_CritSub; //暴击率抵抗
	public int m_CritMultAdd; //暴击伤害加深
	public int m_CritMultSub; //暴击伤害降低
	public int m_TreatAdd; //治疗强度
	public int m_BeTreatAdd; //被治疗强度
	public int m_HpPer; //生命值百分比
	public int m_AttPer; //普通攻击百分比
	public int m_LightDefPer; //光法防御百分比
	public int m_DarkDefPer; //暗法防御百分比
	public int m_LightHurtAdd; //光法伤害加深
	public int m_DarkHurtAdd; //暗法伤害加深
	public int m_LightHurtSub; //光法伤害抵抗
	public int m_DarkHurtSub; //暗法伤害抵抗
	public int m_FloatRes; //浮空抵抗
	public int m_SilenceRes; //沉默抵抗
	public int m_DizzyRes; //眩晕抵抗
	public int m_PushRes; //击退抵抗
	public int m_Block; //无视护盾
	public int m_RealDamage; //无视必杀
	public int m_BaseMp; //基础怒气
	public int m_HpPassGrowth; //生命值传承
	public int m_MpPassGrowth; //怒气值传承
	public int m_HumanHurtAdd; //对人族伤害加深
	public int m_BloodHurtAdd; //对血魔伤害加深
	public int m_WolfHurtAdd; //对兽魔伤害加深
	public int m_DevilHurtAdd; //对鬼魔伤害加深
	public int m_HumanHurtSub; //对人族伤害降低
	public int m_BloodHurtSub; //对血魔伤害降低
	public int m_WolfHurtSub; //对兽魔伤害降低
	public int m_DevilHurtSub; //对鬼魔伤害降低
	public int m_KickOffRes; //击飞抵抗
	public int m_BitOffRes; //击退抵抗
	public int m_ComboSuss; //连击率
	public int m_ComboRes; //连击抵抗
	public int m_TotalHurtSub; //伤害降低
	public int m_ElementAdd1; //土属伤害加深
	public int m_ElementAdd2; //金属伤害加深
	public int m_ElementAdd3; //水属伤害加深
	public int m_ElementAdd4; //木属伤害加深
	public int m_ElementAdd5; //火属伤害加深
	public int m_ElementAdd6; //无属伤害加深
	public int m_ElementSub1; //土属伤害减免
	public int m_ElementSub2; //金属伤害减免
	public int m_ElementSub3; //水属伤害减免
	public int m_ElementSub4; //木属伤害减免
	public int m_ElementSub5; //火属伤害减免
	public int m_ElementSub6; //无属伤害减免
	public string m_HeroSound; //战斗音效
	public string m_HeroUISound; //UI语音
	public string m_HeroGetSound; //获得语音
	public string m_MingqiangSound; //命墙语音
	public string m_BigMapSound; //大世界语音

	/// <summary>
	/// The only setter for m_isError; both loaders pass false.
	/// </summary>
	public void SetError(bool b)
	{
		m_isError = b;
	}
	/// <summary>
	/// Appends this element's record to sPack. The record has no length prefix, so the next record
	/// can be found only by reading this one field by field. The Write overload for each field is
	/// fixed by that field's declared type at compile time, so changing a field from int to float
	/// changes the bytes written.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		// A flagged element writes zero bytes, leaving the packet exactly as if the element did
		// not exist.
		if (m_isError == true)
		{
			return;
		}
		sPack.Write(m_ID);

		sPack.Write(m_Name);

		sPack.Write(m_StarHeroLogo);

		sPack.Write(m_GetHeroBG);

		sPack.Write(m_HeroSing);

		sPack.Write(m_CampType);

		sPack.Write(m_HeroMainUIBG);

		sPack.Write(m_PowerSkillTypePic);

		sPack.Write(m_PowerSkillTypeText);
		// Arrays go out as an int count and then that many ints, so an empty array takes just the
		// count, and {3, 7} is written as 2, 3, 7. The field must be non-null here, since its
		// Length is read.
		int iPowerSkillTypeColarCount = m_PowerSkillTypeColar.Length;
		sPack.Write(iPowerSkillTypeColarCount);
		for (int i = 0; i < iPowerSkillTypeColarCount; ++i)
		{
			sPack.Write(m_PowerSkillTypeColar[i]);
		}

		sPack.Write(m_Sex);

		sPack.Write(m_Pose);
		int iAbilityMapCount = m_AbilityMap.Length;
		sPack.Write(iAbilityMapCount);
		for (int i = 0; i < iAbilityMapCount; ++i)
		{
			sPack.Write(m_AbilityMap[i]);
		}

		sPack.Write(m_HeroSoul);

		sPack.Write(m_Nation);

		sPack.Write(m_Family);

		sPack.Write(m_Element);

		sPack.Write(m_Weapon);

		sPack.Write(m_Sort);

		sPack.Write(m_HeadPic);

		sPack.Write(m_MaxQuality);

		sPack.Write(m_UseSkill);
		int iNormalSkillCount = m_NormalSkill.Length;
		sPack.Write(iNormalSkillCount);
		for (int i = 0; i < iNormalSkillCount; ++i)
		{
			sPack.Write(m_NormalSkill[i]);
		}
		int iBornSkillCount = m_BornSkill.Length;
		sPack.Write(iBornSkillCount);
		for (int i = 0; i < iBornSkillCount; ++i)
		{
			sPack.Write(m_BornSkill[i]);
		}
		int iSkillCount = m_Skill.Length;
		sPack.Write(iSkillCount);
		for (int i = 0; i < iSkillCount; ++i)
		{
			sPack.Write(m_Skill[i]);
		}
		int iRelationShipCount = m_RelationShip.Length;
		sPack.Write(iRelationShipCount);
		for (int i = 0; i < iRelationShipCount; ++i)
		{
			sPack.Write(m_RelationShip[i]);
		}
		int ichatwordsCount = m_chatwords.Length;
		sPack.Write(ichatwordsCount);
		for (int i = 0; i < ichatwordsCount; ++i)
		{
			sPack.Write(m_chatwords[i]);
		}

		sPack.Write(m_UnitName);

		sPack.Write(m_HeroStory);

		sPack.Write(m_HeroScale);

		sPack.Write(m_CraneProfeb);

		sPack.Write(m_CraneScale);

		sPack.Write(m_Modelcicun);

		sPack.Write(m_Model360);

		sPack.Write(m_GetHeroModelcicun);

		sPack.Write(m_GetHeroModel360);

		sPack.Write(m_CloseCameraPX);

		sPack.Write(m_CloseCameraPY);

		sPack.Write(m_CloseCameraPZ);

		sPack.Write(m_CloseCameraRX);

		sPack.Write(m_CloseCameraRY);

		sPack.Write(m_CloseCameraRZ);

		sPack.Write(m_CloseCameraBG);

		sPack.Write(m_BeatGameBuffAdd);

		sPack.Write(m_HelperBaseMp);

		sPack.Write(m_HpGrowth);

		sPack.Write(m_AttGrowth);

		sPack.Write(m_LightDefGrowth);

		sPack.Write(m_DarkDefGrowth);

		sPack.Write(m_AttSpeed);

		sPack.Write(m_Mp);

		sPack.Write(m_MpTimeGrowth);

		sPack.Write(m_MpTimeGrowthPer);

		sPack.Write(m_Ability);

		sPack.Write(m_Hp);

		sPack.Write(m_Att);

		sPack.Write(m_LightDef);

		sPack.Write(m_DarkDef);

		sPack.Write(m_LightThrough);

		sPack.Write(m_DarkThrough);

		sPack.Write(m_HitOdds);

		sPack.Write(m_Dodge);

		sPack.Write(m_Sorb);

		sPack.Write(m_Crit);

		sPack.Write(m_CritSub);

		sPack.Write(m_CritMultAdd);

		sPack.Write(m_CritMultSub);

		sPack.Write(m_TreatAdd);

		sPack.Write(m_BeTreatAdd);

		sPack.Write(m_HpPer);

		sPack.Write(m_AttPer);

		sPack.Write(m_LightDefPer);

		sPack.Write(m_DarkDefPer);

		sPack.Write(m_LightHurtAdd);

		sPack.Write(m_DarkHurtAdd);

		sPack.Write(m_LightHurtSub);

		sPack.Write(m_DarkHurtSub);

		sPack.Write(m_FloatRes);

		sPack.Write(m_SilenceRes);

		sPack.Write(m_DizzyRes);

		sPack.Write(m_PushRes);

		sPack.Write(m_Block);

		sPack.Write(m_RealDamage);

		sPack.Write(m_BaseMp);

		sPack.Write(m_HpPassGrowth);

		sPack.Write(m_MpPassGrowth);

		sPack.Write(m_HumanHurtAdd);

		sPack.Write(m_BloodHurtAdd);

		sPack.Write(m_WolfHurtAdd);

		sPack.Write(m_DevilHurtAdd);

		sPack.Write(m_HumanHurtSub);

		sPack.Write(m_BloodHurtSub);

		sPack.Write(m_WolfHurtSub);

		sPack.Write(m_DevilHurtSub);

		sPack.Write(m_KickOffRes);

		sPack.Write(m_BitOffRes);

		sPack.Write(m_ComboSuss);

		sPack.Write(m_ComboRes);

		sPack.Write(m_TotalHurtSub);

		sPack.Write(m_ElementAdd1);

		sPack.Write(m_ElementAdd2);

		sPack.Write(m_ElementAdd3);

		sPack.Write(m_ElementAdd4);

		sPack.Write(m_ElementAdd5);

		sPack.Write(m_ElementAdd6);

		sPack.Write(m_ElementSub1);

		sPack.Write(m_ElementSub2);

		sPack.Write(m_ElementSub3);

		sPack.Write(m_ElementSub4);

		sPack.Write(m_ElementSub5);

		sPack.Write(m_ElementSub6);

		// The five sound strings close the record, and the next record in the packet starts right
		// after m_BigMapSound.
		sPack.Write(m_HeroSound);

		sPack.Write(m_HeroUISound);

		sPack.Write(m_HeroGetSound);

		sPack.Write(m_MingqiangSound);

		sPack.Write(m_BigMapSound);
	}

	/// <summary>
	/// Reads one record from the current position of sPack, advancing past it and mirroring
	/// Serialize statement by statement. It overwrites every field except m_isError and allocates
	/// new arrays, so reusing an element replaces its old arrays.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.ReadInt();

		m_Name = sPack.ReadString();

		m_StarHeroLogo = sPack.ReadInt();

		m_GetHeroBG = sPack.ReadString();

		m_HeroSing = sPack.ReadInt();

		m_CampType = sPack.ReadInt();

		m_HeroMainUIBG = sPack.ReadString();

		m_PowerSkillTypePic = sPack.ReadString();

		m_PowerSkillTypeText = sPack.ReadString();
		// The count comes from the stream and sizes a fresh array, and the loop then reads exactly
		// that many ints. For example, a count of 2 followed by 3 and 7 gives {3, 7}, and a count
		// of 0 gives an empty array.
		int iPowerSkillTypeColarCount = sPack.ReadInt();
		m_PowerSkillTypeColar = new int[iPowerSkillTypeColarCount];
		for (int i = 0; i < iPowerSkillTypeColarCount; ++i)
		{
			m_PowerSkillTypeColar[i] = sPack.ReadInt();
		}

		m_Sex = sPack.ReadInt();

		m_Pose = sPack.ReadInt();
		int iAbilityMapCount = sPack.ReadInt();
		m_AbilityMap = new int[iAbilityMapCount];
		for (int i = 0; i < iAbilityMapCount; ++i)
		{
			m_AbilityMap[i] = sPack.ReadInt();
		}

		m_HeroSoul = sPack.ReadInt();

		m_Nation = sPack.ReadInt();

		m_Family = sPack.ReadInt();

		m_Element = sPack.ReadInt();

		m_Weapon = sPack.ReadInt();

		m_Sort = sPack.ReadInt();

		m_HeadPic = sPack.ReadString();

		m_MaxQuality = sPack.ReadInt();

		m_UseSkill = sPack.ReadInt();
		int iNormalSkillCount = sPack.ReadInt();
		m_NormalSkill = new int[iNormalSkillCount];
		for (int i = 0; i < iNormalSkillCount; ++i)
		{
			m_NormalSkill[i] = sPack.ReadInt();
		}
		int iBornSkillCount = sPack.ReadInt();
		m_BornSkill = new int[iBornSkillCount];
		for (int i = 0; i < iBornSkillCount; ++i)
		{
			m_BornSkill[i] = sPack.ReadInt();
		}
		int iSkillCount = sPack.ReadInt();
		m_Skill = new int[iSkillCount];
		for (int i = 0; i < iSkillCount; ++i)
		{
			m_Skill[i] = sPack.ReadInt();
		}
		int iRelationShipCount = sPack.ReadInt();
		m_RelationShip = new int[iRelationShipCount];
		for (int i = 0; i < iRelationShipCount; ++i)
		{
			m_RelationShip[i] = sPack.ReadInt();
		}
		int ichatwordsCount = sPack.ReadInt();
		m_chatwords = new int[ichatwordsCount];
		for (int i = 0; i < ichatwordsCount; ++i)
		{
			m_chatwords[i] = sPack.ReadInt();
		}

		m_UnitName = sPack.ReadString();

		m_HeroStory = sPack.ReadString();

		m_HeroScale = sPack.ReadFloat();

		m_CraneProfeb = sPack.ReadString();

		m_CraneScale = sPack.ReadFloat();

		m_Modelcicun = sPack.ReadFloat();

		m_Model360 = sPack.ReadFloat();

		m_GetHeroModelcicun = sPack.ReadFloat();

		m_GetHeroModel360 = sPack.ReadFloat();

		m_CloseCameraPX = sPack.ReadFloat();

		m_CloseCameraPY = sPack.ReadFloat();

		m_CloseCameraPZ = sPack.ReadFloat();

		m_CloseCameraRX = sPack.ReadFloat();

		m_CloseCameraRY = sPack.ReadFloat();

		m_CloseCameraRZ = sPack.ReadFloat();

		m_CloseCameraBG = sPack.ReadInt();

		m_BeatGameBuffAdd = sPack.ReadInt();

		m_HelperBaseMp = sPack.ReadInt();

		// Only the field values are restored here. The AddEnumAttr calls that the text loader
		// makes for these attributes are not repeated on this path.
		m_HpGrowth = sPack.ReadInt();

		m_AttGrowth = sPack.ReadInt();

		m_LightDefGrowth = sPack.ReadInt();

		m_DarkDefGrowth = sPack.ReadInt();

		m_AttSpeed = sPack.ReadInt();

		m_Mp = sPack.ReadInt();

		m_MpTimeGrowth = sPack.ReadInt();

		m_MpTimeGrowthPer = sPack.ReadInt();

		m_Ability = sPack.ReadInt();

		m_Hp = sPack.ReadInt();

		m_Att = sPack.ReadInt();

		m_LightDef = sPack.ReadInt();

		m_DarkDef = sPack.ReadInt();

		m_LightThrough = sPack.ReadInt();

		m_DarkThrough = sPack.ReadInt();

		m_HitOdds = sPack.ReadInt();

		m_Dodge = sPack.ReadInt();

		m_Sorb = sPack.ReadInt();

		m_Crit = sPack.ReadInt();

		m_CritSub = sPack.ReadInt();

		m_CritMultAdd = sPack.ReadInt();

		m_CritMultSub = sPack.ReadInt();

		m_TreatAdd = sPack.ReadInt();

		m_BeTreatAdd = sPack.ReadInt();

		m_HpPer = sPack.ReadInt();

		m_AttPer = sPack.ReadInt();

		m_LightDefPer = sPack.ReadInt();

		m_DarkDefPer = sPack.ReadInt();

		m_LightHurtAdd = sPack.ReadInt();

		m_DarkHurtAdd = sPack.ReadInt();

		m_LightHurtSub = sPack.ReadInt();

		m_DarkHurtSub = sPack.ReadInt();

		m_FloatRes = sPack.ReadInt();

		m_SilenceRes = sPack.ReadInt();

		m_DizzyRes = sPack.ReadInt();

		m_PushRes = sPack.ReadInt();

		m_Block = sPack.ReadInt();

		m_RealDamage = sPack.ReadInt();

		m_BaseMp = sPack.ReadInt();

		m_HpPassGrowth = sPack.ReadInt();

		m_MpPassGrowth = sPack.ReadInt();

		m_HumanHurtAdd = sPack.ReadInt();

		m_BloodHurtAdd = sPack.ReadInt();

		m_WolfHurtAdd = sPack.ReadInt();

		m_DevilHurtAdd = sPack.ReadInt();

		m_HumanHurtSub = sPack.ReadInt();

		m_BloodHurtSub = sPack.ReadInt();

		m_WolfHurtSub = sPack.ReadInt();

		m_DevilHurtSub = sPack.ReadInt();

		m_KickOffRes = sPack.ReadInt();

		m_BitOffRes = sPack.ReadInt();

		m_ComboSuss = sPack.ReadInt();

		m_ComboRes = sPack.ReadInt();

		m_TotalHurtSub = sPack.ReadInt();

		m_ElementAdd1 = sPack.ReadInt();

		m_ElementAdd2 = sPack.ReadInt();

		m_ElementAdd3 = sPack.ReadInt();

		m_ElementAdd4 = sPack.ReadInt();

		m_ElementAdd5 = sPack.ReadInt();

		m_ElementAdd6 = sPack.ReadInt();

		m_ElementSub1 = sPack.ReadInt();

		m_ElementSub2 = sPack.ReadInt();

		m_ElementSub3 = sPack.ReadInt();

		m_ElementSub4 = sPack.ReadInt();

		m_ElementSub5 = sPack.ReadInt();

		m_ElementSub6 = sPack.ReadInt();

		m_HeroSound = sPack.ReadString();

		m_HeroUISound = sPack.ReadString();

		m_HeroGetSound = sPack.ReadString();

		m_MingqiangSound = sPack.ReadString();

		m_BigMapSound = sPack.ReadString();
	}
}
