/*
 * Holds a unit's stats in two float arrays indexed by HeroProKind: m_originalPro keeps base values
 * loaded from configuration, and m_CurPro holds the values used in battle. InitPro must run first.
 * It fills m_originalPro from a fixed level row, records the pet and halo level, and copies the
 * array into m_CurPro. Count then rebuilds m_CurPro from m_originalPro, computes final HP, attack
 * and both defenses through Class_HeroProperty.FinalPro, and adds pet halo bonuses for the unit's
 * position. Most properties map to a single array slot, so the array a property uses decides
 * whether Count keeps or overwrites its value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;
using Game;


public class HeroProperty : MonoBehaviour
{
	//首先用InitPro从配置加载到m_originalPro, 然后把m_originalPro拷贝到m_CurPro
	public string heroName;
	public int heroID;
    public string heroPic;
    public string heroUnitName;//人物joint名
    public string m_CraneProfeb;//Crane名称
    public float m_CraneScale;//缩放
	
    //heroType 职业 0 补师 1 战士 2 法师 3 刺客;  
	//heroType 怪物  0 石头兵 1 雷电兵 2 火焰兵 3 冰霜兵 4 沙刑兵 5 岩波兵 
    public int heroType;
    public int monsterType;//1 英雄 2 小怪 3 大怪 4 boss
    public int m_beHurtType; //0为肉体攻击，1为远程打击类型
    /// <summary>
    /// Count matches this against the pet halo's position types to decide whether the halo applies.
    /// </summary>
    public int PoseType;				//英雄: 所在排位
    /// <summary>
    /// Set by InitPro from the configuration's level; Count passes heroLevel - 1 to FinalPro, so
    /// level 10 passes 9.
    /// </summary>
    public float heroLevel;
    public float sex;
    public int m_BossStage;
    //上下属性
    public int CampType;
    public int Nation;
    public int Family;
    public int Element;
    public int Weapon;

    [HideInInspector]
    public float curHP0; // 转生前保存hp值

    /// <summary>
    /// Kept outside both arrays, so Count leaves it alone; PlayerTeamAI.Revive sets it to 20% of
    /// maxHp.
    /// </summary>
    public float curHP;
    public float curMP;
	
    /// <summary>
    /// EmenyTeamAI.real2Die reads this and sets corpse time to -100 instead of 3 seconds.
    /// </summary>
    public bool BodyRetain;										//不播放死亡动画
	/// <summary>
	/// InitPro always sets this to true, and Count applies the pet halo only while it is true.
	/// </summary>
	public bool bePlayer;

    public float MpFullSum; //战场总怒气便签

    
	/// <summary>
	/// Both arrays have one slot per HeroProKind value below EndOfPro, and every stat property
	/// indexes into one of them.
	/// </summary>
	public float[] m_originalPro = new float[(int)HeroProKind.EndOfPro];  //原生属性列表
    /// <summary>
    /// InitPro and Count each replace this with a fresh clone, so references taken earlier keep
    /// pointing to the old array.
    /// </summary>
    public float[] m_CurPro = new float[(int)HeroProKind.EndOfPro];//当前属性列表
    //----------------------------------------------------
    public SystemData.HeroKeyInfo m_heroInfo = new SystemData.HeroKeyInfo();

    //参加比武的排名计算战力
    public float m_Ability	//战力不参与属性计算
    {
        // Lives in m_CurPro, so Count resets it to the m_originalPro value.
        get { return m_CurPro[(int)HeroProKind.Ability]; }
        set { m_CurPro[(int)HeroProKind.Ability] = value; }
    }

    /// <summary>
    /// These four read and write m_originalPro, the base values. Writing them changes what the next
    /// Count starts from; maxHp, maxAtt, maxLightDef and maxDarkDef hold the results.
    /// </summary>
    public float m_Hp //最小生命值
    {
        get { return m_originalPro[(int)HeroProKind.Hp]; }
        set { m_originalPro[(int)HeroProKind.Hp] = value; }
    }
    public float m_Att //最小物攻
    {
        get { return m_originalPro[(int)HeroProKind.Att]; }
        set { m_originalPro[(int)HeroProKind.Att] = value; }
    }

    public float m_LightDef  //最小光抗
    {
        get { return m_originalPro[(int)HeroProKind.LightDef]; }
        set { m_originalPro[(int)HeroProKind.LightDef] = value; }
    }

    public float m_DarkDef //最小暗抗
    {
        get { return m_originalPro[(int)HeroProKind.DarkDef]; }
        set { m_originalPro[(int)HeroProKind.DarkDef] = value; }
    }

    /// <summary>
    /// From here on, properties read and write m_CurPro. Count copies m_originalPro over them, so a
    /// value set directly here does not survive a Count.
    /// </summary>
    public float m_HpGrowth //生命术成长
    {
        get { return m_CurPro[(int)HeroProKind.HpGrowth]; }
        set { m_CurPro[(int)HeroProKind.HpGrowth] = value; }
    }
    public float m_AttGrowth //攻击术成长
    {
        get { return m_CurPro[(int)HeroProKind.AttGrowth]; }
        set { m_CurPro[(int)HeroProKind.AttGrowth] = value; }
    }

    public float m_LightDefGrowth  //光抗术成长
    {
        get { return m_CurPro[(int)HeroProKind.LightDefGrowth]; }
        set { m_CurPro[(int)HeroProKind.LightDefGrowth] = value; }
    }

    public float m_DarkDefGrowth //暗抗术成长
    {
        get { return m_CurPro[(int)HeroProKind.DarkDefGrowth]; }
        set { m_CurPro[(int)HeroProKind.DarkDefGrowth] = value; }
    }

    public float m_AttSpeed //攻击速度
    {
        get { return m_CurPro[(int)HeroProKind.AttSpeed]; }
        set { m_CurPro[(int)HeroProKind.AttSpeed] = value; }
    }


    public float m_Mp //怒气上限
    {
        get { return m_CurPro[(int)HeroProKind.Mp]; }
        set { m_CurPro[(int)HeroProKind.Mp] = value; }
    }

    public float m_MpTimeGrowth //每回合回复怒气上限
    {
        get { return m_CurPro[(int)HeroProKind.MpTimeGrowth]; }
        set { m_CurPro[(int)HeroProKind.MpTimeGrowth] = value; }
    }

    /// <summary>
    /// Stored as a float like every other slot; only its name says how it is meant to be read.
    /// </summary>
    public float m_MpTimeGrowthPer //每回合回复怒气上限范围是否按现有百分比修改
    {
        get { return m_CurPro[(int)HeroProKind.MpTimeGrowthPer]; }
        set { m_CurPro[(int)HeroProKind.MpTimeGrowthPer] = value; }
    }
    //result
    public float maxHp //当前最大生命值
    {
        // Shares the Hp index with m_Hp but reads m_CurPro; Count stores the FinalPro result here,
        // plus any halo HP bonus.
        get { return m_CurPro[(int)HeroProKind.Hp]; }
        set { m_CurPro[(int)HeroProKind.Hp] = value; }
    }
    public float maxAtt //当前最大物攻
    {
        get { return m_CurPro[(int)HeroProKind.Att]; }
        set { m_CurPro[(int)HeroProKind.Att] = value; }
    }

    public float maxLightDef  //当前最大光抗
    {
        get { return m_CurPro[(int)HeroProKind.LightDef]; }
        set { m_CurPro[(int)HeroProKind.LightDef] = value; }
    }

    public float maxDarkDef //当前最大暗抗
    {
        get { return m_CurPro[(int)HeroProKind.DarkDef]; }
        set { m_CurPro[(int)HeroProKind.DarkDef] = value; }
    }

    /// <summary>
    /// The properties from here to the end are plain m_CurPro slots with no calculation of their
    /// own.
    /// </summary>
    public float m_LightThrough//光抗穿透
    {
        get { return m_CurPro[(int)HeroProKind.LightThrough]; }
        set { m_CurPro[(int)HeroProKind.LightThrough] = value; }
    }

    public float m_DarkThrough//暗抗穿透
    {
        get { return m_CurPro[(int)HeroProKind.DarkThrough]; }
        set { m_CurPro[(int)HeroProKind.DarkThrough] = value; }
    }

    public float m_HitOdds//命中
    {
        get { return m_CurPro[(int)HeroProKind.HitOdds]; }
        set { m_CurPro[(int)HeroProKind.HitOdds] = value; }
    }
    public float m_Dodge//闪避
    {
        get { return m_CurPro[(int)HeroProKind.Dodge]; }
        set { m_CurPro[(int)HeroProKind.Dodge] = value; }
    }

    public float m_Sorb//吸取
    {
        get { return m_CurPro[(int)HeroProKind.Sorb]; }
        set { m_CurPro[(int)HeroProKind.Sorb] = value; }
    }


    public float m_Crit//暴击
    {
        get { return m_CurPro[(int)HeroProKind.Crit]; }
        set { m_CurPro[(int)HeroProKind.Crit] = value; }
    }
    //免疫暴击
    public float m_CritSub//免疫暴击
    {
        get { return m_CurPro[(int)HeroProKind.CritSub]; }
        set { m_CurPro[(int)HeroProKind.CritSub] = value; }
    }
    //暴击伤害增加
    public float m_CritMultAdd//暴击伤害增加
    {
        get { return m_CurPro[(int)HeroProKind.CritMultAdd]; }
        set { m_CurPro[(int)HeroProKind.CritMultAdd] = value; }
    }
    //暴击伤害免疫
    public float m_CritMultSub//暴击伤害免疫
    {
        get { return m_CurPro[(int)HeroProKind.CritMultSub]; }
        set { m_CurPro[(int)HeroProKind.CritMultSub] = value; }
    }

    public float m_Block//格挡
    {
        get { return m_CurPro[(int)HeroProKind.Block]; }
        set { m_CurPro[(int)HeroProKind.Block] = value; }
    }

    public float m_TreatAdd//治疗效果加成
    {
        get { return m_CurPro[(int)HeroProKind.TreatAdd]; }
        set { m_CurPro[(int)HeroProKind.TreatAdd] = value; }
    }

    public float m_BeTreatAdd//被治疗效果加成
    {
        get { return m_CurPro[(int)HeroProKind.BeTreatAdd]; }
        set { m_CurPro[(int)HeroProKind.BeTreatAdd] = value; }
    }
    public float m_HpPer //最大生命值百分比增加
    {
        get { return m_CurPro[(int)HeroProKind.HpPer]; }
        set { m_CurPro[(int)HeroProKind.HpPer] = value; }
    }
    public float m_AttPer //最大物攻百分比增加
    {
        get { return m_CurPro[(int)HeroProKind.AttPer]; }
        set { m_CurPro[(int)HeroProKind.AttPer] = value; }
    }

    public float m_LightDefPer  //最大光抗百分比增加
    {
        get { return m_CurPro[(int)HeroProKind.LightDefPer]; }
        set { m_CurPro[(int)HeroProKind.LightDefPer] = value; }
    }

    public float m_DarkDefPer //最大暗抗百分比增加
    {
        get { return m_CurPro[(int)HeroProKind.DarkDefPer]; }
        set { m_CurPro[(int)HeroProKind.DarkDefPer] = value; }
    }


    //光伤害加成百分比
    public float m_LightHurtAdd//光伤害加成百分比
    {
        get { return m_CurPro[(int)HeroProKind.LightHurtAdd]; }
        set { m_CurPro[(int)HeroProKind.LightHurtAdd] = value; }
    }
    //暗伤害加成百分比
    public float m_DarkHurtAdd//暗伤害加成百分比
    {
        get { return m_CurPro[(int)HeroProKind.DarkHurtAdd]; }
        set { m_CurPro[(int)HeroProKind.DarkHurtAdd] = value; }
    }
    //光伤害免疫
    public float m_LightHurtSub//光伤害免疫
    {
        get { return m_CurPro[(int)HeroProKind.LightHurtSub]; }
        set { m_CurPro[(int)HeroProKind.LightHurtSub] = value; }
    }
    //暗伤害免疫
    public float m_DarkHurtSub//暗伤害免疫
    {
        get { return m_CurPro[(int)HeroProKind.DarkHurtSub]; }
        set { m_CurPro[(int)HeroProKind.DarkHurtSub] = value; }
    }
    //浮空免疫
    public float m_FloatRes//浮空免疫
    {
        get { return m_CurPro[(int)HeroProKind.FloatRes]; }
        set { m_CurPro[(int)HeroProKind.FloatRes] = value; }
    }
    //控制免疫
    public float m_SilenceRes//控制免疫
    {
        get { return m_CurPro[(int)HeroProKind.SilenceRes]; }
        set { m_CurPro[(int)HeroProKind.SilenceRes] = value; }
    }
    //眩晕免疫
    public float m_DizzyRes//眩晕免疫
    {
        get { return m_CurPro[(int)HeroProKind.DizzyRes]; }
        set { m_CurPro[(int)HeroProKind.DizzyRes] = value; }
    }
    //强制移动免疫
    public float m_PushRes//强制移动免疫
    {
        get { return m_CurPro[(int)HeroProKind.PushRes]; }
        set { m_CurPro[(int)HeroProKind.PushRes] = value; }
    }
    /// <summary>
    /// Also a plain m_CurPro slot that Count resets.
    /// </summary>
    public float m_RealDamage //无视防御
    {
        get { return m_CurPro[(int)HeroProKind.RealDamage]; }
        set { m_CurPro[(int)HeroProKind.RealDamage] = value; }
    }
    public float m_BaseMp //初始怒气
    {
        get { return m_CurPro[(int)HeroProKind.BaseMp]; }
        set { m_CurPro[(int)HeroProKind.BaseMp] = value; }
    }

    public float m_HpPassGrowth //被动战斗回复生命成长
    {
        get { return m_CurPro[(int)HeroProKind.HpPassGrowth]; }
        set { m_CurPro[(int)HeroProKind.HpPassGrowth] = value; }
    }
    public float m_MpPassGrowth //被动战斗回复怒气成长
    {
        get { return m_CurPro[(int)HeroProKind.MpPassGrowth]; }
        set { m_CurPro[(int)HeroProKind.MpPassGrowth] = value; }
    }

	//添加伤害类型属性
    public float m_HumanHurtAdd//人类伤害增加
    {
        get { return m_CurPro[(int)HeroProKind.HumanHurtAdd]; }
        set { m_CurPro[(int)HeroProKind.HumanHurtAdd] = value; }
    }
    public float m_BloodHurtAdd//吸血鬼伤害增加
    {
        get { return m_CurPro[(int)HeroProKind.BloodHurtAdd]; }
        set { m_CurPro[(int)HeroProKind.BloodHurtAdd] = value; }
    }
    public float m_WolfHurtAdd//狼人伤害增加
    {
        get { return m_CurPro[(int)HeroProKind.WolfHurtAdd]; }
        set { m_CurPro[(int)HeroProKind.WolfHurtAdd] = value; }
    }
    public float m_DevilHurtAdd//恶魔伤害增加
    {
        get { return m_CurPro[(int)HeroProKind.DevilHurtAdd]; }
        set { m_CurPro[(int)HeroProKind.DevilHurtAdd] = value; }
    }
    public float m_HumanHurtSub//伤害人类降低
    {
        get { return m_CurPro[(int)HeroProKind.HumanHurtSub]; }
        set { m_CurPro[(int)HeroProKind.HumanHurtSub] = value; }
    }
    public float m_BloodHurtSub//伤害吸血鬼降低
    {
        get { return m_CurPro[(int)HeroProKind.BloodHurtSub]; }
        set { m_CurPro[(int)HeroProKind.BloodHurtSub] = value; }
    }
    public float m_WolfHurtSub//伤害狼人降低
    {
        get { return m_CurPro[(int)HeroProKind.WolfHurtSub]; }
        set { m_CurPro[(int)HeroProKind.WolfHurtSub] = value; }
    }
    public float m_DevilHurtSub//伤害恶魔降低
    {
        get { return m_CurPro[(int)HeroProKind.DevilHurtSub]; }
        set { m_CurPro[(int)HeroProKind.DevilHurtSub] = value; }
    }

    /// <summary>
    /// 击飞抵抗
    /// </summary>
    public float KickOffRes//击飞抵抗
    {
        get { return m_CurPro[(int)HeroProKind.KickOffRes]; }
        set { m_CurPro[(int)HeroProKind.KickOffRes] = value; }
    }

    /// <summary>
    /// 被击飞抵抗
    /// </summary>
    public float BitOffRes//被击飞抵抗
    {
        get { return m_CurPro[(int)HeroProKind.BitOffRes]; }
        set { m_CurPro[(int)HeroProKind.BitOffRes] = value; }
    }
    /// <summary>
    /// 连击成功率
    /// </summary>
    public float ComboSuss//连击成功率
    {
        get { return m_CurPro[(int)HeroProKind.ComboSuss]; }
        set { m_CurPro[(int)HeroProKind.ComboSuss] = value; }
    }
    /// <summary>
    /// 被连击成功率
    /// </summary>
    public float ComboRes//被连击成功率
    {
        get { return m_CurPro[(int)HeroProKind.ComboRes]; }
        set { m_CurPro[(int)HeroProKind.ComboRes] = value; }
    }

    /// <summary>
    /// Unlike the others it has no comment, but it is the same kind of plain m_CurPro slot.
    /// </summary>
    public float TotalHurtSub
    {
        get { return m_CurPro[(int)HeroProKind.TotalHurtSub]; }
        set { m_CurPro[(int)HeroProKind.TotalHurtSub] = value; }
    }

    /// <summary>
    /// 属性属性免疫
    /// </summary>
    public float ElementSub1//火属性免疫
    {
        // The six element slots follow the same pattern, one HeroProKind index each.
        get { return m_CurPro[(int)HeroProKind.ElementSub1]; }
        set { m_CurPro[(int)HeroProKind.ElementSub1] = value; }
    }
    public float ElementSub2//水属性免疫
    {
        get { return m_CurPro[(int)HeroProKind.ElementSub2]; }
        set { m_CurPro[(int)HeroProKind.ElementSub2] = value; }
    }
    public float ElementSub3//土属性免疫
    {
        get { return m_CurPro[(int)HeroProKind.ElementSub3]; }
        set { m_CurPro[(int)HeroProKind.ElementSub3] = value; }
    }
    public float ElementSub4//木属性免疫
    {
        get { return m_CurPro[(int)HeroProKind.ElementSub4]; }
        set { m_CurPro[(int)HeroProKind.ElementSub4] = value; }
    }
    public float ElementSub5//光属性免疫
    {
        get { return m_CurPro[(int)HeroProKind.ElementSub5]; }
        set { m_CurPro[(int)HeroProKind.ElementSub5] = value; }
    }
    public float ElementSub6//暗属性免疫
    {
        get { return m_CurPro[(int)HeroProKind.ElementSub6]; }
        set { m_CurPro[(int)HeroProKind.ElementSub6] = value; }
    }

    /// <summary>
    /// 属性能力加成
    /// </summary>
    public float ElementAdd1//火属性能力加成
    {
        get { return m_CurPro[(int)HeroProKind.ElementAdd1]; }
        set { m_CurPro[(int)HeroProKind.ElementAdd1] = value; }
    }
    public float ElementAdd2//水属性能力加成
    {
        get { return m_CurPro[(int)HeroProKind.ElementAdd2]; }
        set { m_CurPro[(int)HeroProKind.ElementAdd2] = value; }
    }
    public float ElementAdd3//土属性能力加成
    {
        get { return m_CurPro[(int)HeroProKind.ElementAdd3]; }
        set { m_CurPro[(int)HeroProKind.ElementAdd3] = value; }
    }
    public float ElementAdd4//木属性能力加成
    {
        get { return m_CurPro[(int)HeroProKind.ElementAdd4]; }
        set { m_CurPro[(int)HeroProKind.ElementAdd4] = value; }
    }
    public float ElementAdd5//光属性能力加成
    {
        get { return m_CurPro[(int)HeroProKind.ElementAdd5]; }
        set { m_CurPro[(int)HeroProKind.ElementAdd5] = value; }
    }
    public float ElementAdd6//暗属性能力加成
    {
        get { return m_CurPro[(int)HeroProKind.ElementAdd6]; }
        set { m_CurPro[(int)HeroProKind.ElementAdd6] = value; }
    }

    /// <summary>
    /// Set by InitPro and read by Count for the halo lookup; a pet id of 0 means no halo.
    /// </summary>
    int m_petId;
    int m_petHaloLv;

    public BaseUnitAI m_aiFter;

    //设置属性;
    public void InitPro(int heroId,PoolHeroDataDB pvpInfo=null)
    {
        bePlayer = true;
	    Class_HeroProperty info;
	    // Without pvpInfo, data comes from the local hero table and the current pet. With pvpInfo,
	    // a fresh Class_HeroProperty is built from it and the pet comes from pvpInfo.
	    if(null == pvpInfo)
	    {
	        info = Data_HeroProperty.GetData().m_Data[heroId];
	        m_heroInfo = info.m_HeroInfos[heroId];

	        m_petId = StaticMethod.GetCurPetID();
	        if (m_petId != 0)
	        {
	            CData_Pet_Element petInfo = LeadSummon.Instance().Pet(m_petId);
	            m_petHaloLv = petInfo.m_AttLv;
	        }
	    }
	    else
	    {
	        info = new Class_HeroProperty();	
	        info.Init(heroId,pvpInfo);
	        m_heroInfo = info.m_HeroInfos[heroId];
	        m_petId = pvpInfo.m_ucPetID;
            m_petHaloLv = pvpInfo.m_ucPetAuraLv;

            Dictionary<int, CData_Pet_Element> data = CData_Pet.GetInstance().GetValue_ByPetID(m_petId);
            // A halo level above the pet's entry count is logged and clamped to that count, so
            // Count's lookup asks for an existing level.
            if (m_petHaloLv > data.Count)
            {
                ILog.Warn("enemyGID=" + pvpInfo.m_ucGunID + "-----m_GID=" + SystemData.uID
                    + "-----curPassId=" + Mgr.Prop.WorldMap.PassID);
                ILog.Warn("m_petId=" + m_petId + "-----m_petHaloLv=" + m_petHaloLv);
                m_petHaloLv = data.Count;
            }

	    }
        // Row 24 of m_heroAllProperty is copied for every hero, whatever heroId or info.m_level
        // is.
        int selectLevel = 24;
        for (int i = 0; i < m_originalPro.Length; i++)
        {
            m_originalPro[i] = info.m_heroAllProperty[selectLevel, i];
        }

        info.CloneBase(this);

        heroLevel = info.m_level;
        // Cloned after CloneBase, so both arrays start equal and later writes to one do not reach
        // the other.
        m_CurPro = (float[])m_originalPro.Clone();
    }

    //------------------------------------------------------
    //临时属性计算属性 --- 战斗前一次性计算好，战斗中只受BUFF影响
    public void Count()
    {
        //光环属性:新增光环不改变DataBase中的属性值，所以操作m_CurPro
        float hp = m_Hp;
        float att = m_Att;
        float lightDef = m_LightDef;
        float darkDef = m_DarkDef;

        m_CurPro = (float[])m_originalPro.Clone();

        float level = heroLevel - 1;

        // Each final stat is built from base value, growth, level - 1 and percentage bonus, and
        // overwrites the cloned base value in m_CurPro.
        maxHp = Class_HeroProperty.FinalPro(hp, m_HpGrowth, level, m_HpPer);
        maxAtt = Class_HeroProperty.FinalPro(att, m_AttGrowth, level, m_AttPer);
        maxLightDef = Class_HeroProperty.FinalPro(lightDef, m_LightDefGrowth, level, m_LightDefPer);
        maxDarkDef = Class_HeroProperty.FinalPro(darkDef, m_DarkDefGrowth, level, m_DarkDefPer);

        //HAL属性
        if (bePlayer && m_petId != 0)
        {
            CData_Pet_Element data = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(m_petId, m_petHaloLv);
            // On a lookup error the method returns with the four final stats already set, so only
            // the halo is skipped.
            if (data.GetError())
            {
                ILog.Warn("m_petId=" + m_petId + "-----m_petHaloLv=" + m_petHaloLv);
                return;	//	应该不会存在这种情况
            }

            // m_EnumAttr is read as [kind, value] pairs. Example: {Hp, 50, Att, 20} adds 50 to
            // maxHp and 20 to maxAtt. Kinds other than the four base stats are ignored.
            int[] petLight = data.m_EnumAttr;
            foreach (int posType in data.m_HaloPosType)
            {
                if (posType == PoseType)
                {
                    for (int i = 0; i < petLight.Length; i += 2)
                    {
                        int attrTemp = petLight[i];
                        if (attrTemp == (int)HeroProKind.Hp || attrTemp == (int)HeroProKind.Att || attrTemp == (int)HeroProKind.LightDef || attrTemp == (int)HeroProKind.DarkDef)
                        {
                            m_CurPro[attrTemp] += petLight[i + 1];
                        }
                    }
                    // Returning after the first matching position applies the halo at most once;
                    // if PoseType is not listed, no bonus is added.
                    return;
                }
            }
        }
    }
}//end of class HeroProperty
