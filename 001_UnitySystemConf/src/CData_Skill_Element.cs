//	技能
//	ID | 技能名称 |    技能ICON |   因等级解锁LV |  施放技能SE | 技能命中SE | 技能命中时绑定目标SE | 冲击值 | 充气技能背景 | 技能费（绑定）|绑金币等级|绑角色等级|绑拥有技能数| 需要道具ID（绑定）|道具数量|施放效果类型|技能LUA判断|LUA判断|技能激活条件|条件参数（绑定）|目标标签获取类型|是否法术技能|施法者技能位置属性|施法者位置偏移[3]|攻击时目标技能位置属性|目标位置偏移[3]|攻击时间|子弹释放模式|子弹释放位置|子弹击中目标时释放的模型|子弹命中时目标位置属性|用于施放技能后继技能开始的攻击动作|动作播放速度|释放技能动作（无限循环）|动作播放速度|结尾技能攻击动作（技能有伤害则攻击动作）|动作播放速度|残留的施法动作（无限循环）|动作播放速度|技能开始时攻击者特效名字|对攻击者位置|绑定|技能循环过程中出现的特效名字|对攻击者位置|绑定|技能结束时攻击过程中出现的特效名字|对攻击者位置|绑定|播放次数|残留的施法动作出现的特效名字|对攻击者位置|绑定|开始吟唱时攻击者特效名字|对攻击者位置|绑定|技能吟唱过程中出现的特效名字|对攻击者位置|绑定|播放次数|技能激活条件|等级|吟唱预处理时间（毫秒）|中断时播放模型（通用）|持续吟唱时间(毫秒)|中断时播放模型（持续）|吟唱次数|中断时播放模型（吟唱）|技能子弹飞行速度|子弹的模型或特效（通用）|子弹类型|子弹释放位置|高度|子弹击中目标时释放的模型|摄像机晃动|消耗血量|召唤的技能|召唤生物位置|召唤生物的出生方式|召唤生物的生存时间|技能创建持续生物的初始位置特效名称|对召唤物体|绑定|创建目标时附带得BUFF|技能作用区域|存储目标|目标选择方式|预留参数|预留参数|预留参数|预留参数|预留参数|预留参数|技能随机触发的Buff1|几率|技能随机触发的Buff2|几率|技能随机触发的Buff3|几率|技能描述|描述中针对技能动态变化的数值|命中率描述|灵玉描述|Buff触发提示描述|开启战斗相机的特效ID|关闭战斗相机的值|施法后多久取消战斗相机减速|是否开启残影|残影参数|残影颜色|是否显示技能名称

using System.Text;

using UnityEngine;

/// <summary>
/// Holds one skill record as a flat set of public fields. UnSerialize fills it from a Packet and
/// Serialize writes it back, both walking the fields in one fixed sequence. The packet carries no
/// field names, so each value is identified only by its position.
/// </summary>
public class CData_Skill_Element
{
    /// <summary>
    /// Read first and written first, so it is the leading int of every record.
    /// </summary>
    public int m_SkillID;
    /// <summary>
    /// Holds the text returned by CLanguage.getLanStr for the string read from the packet, not the
    /// raw packet string.
    /// </summary>
    public string m_SkillName;
    public string m_SkillIcon;
    public int m_SkillLV;
    /// <summary>
    /// Read and written as a plain string, like m_SkillSE2 and m_SkillSEBindTarget that follow it.
    /// </summary>
    public string m_SkillSE1;
    public string m_SkillSE2;
    //技能命中时绑定目标切换的人物动作
    public string m_SkillSEBindTarget;
    //冲气值
    public int m_AddPower;
    /// <summary>
    /// Plain int fields like this one and m_NeedGold carry one packet int each, and no range is
    /// checked when they are read.
    /// </summary>
    public int m_PowerSkillBG;
    public int m_NeedGold;
    //开启技能需要的金币等级
    public int m_NeedGoldLv;
    //开启技能需要的角色等级
    public int m_NeedEquipLv;
    /// <summary>
    /// Sits between m_NeedEquipLv and m_NeedItem in the packet sequence.
    /// </summary>
    public int m_MaxLvLimit;
    //开启技能需要的道具
    public int m_NeedItem;
    //开启技能需要的道具数量
    public int m_NeedItemNum;
    //技能施放类型(1：法术, 2： 物理， 3: 长兵器， 4：近战）
    public int m_SpellEffType;
    //是否使用lua判断
    public int m_UseLua;
    //lua判断条件
    public string[] m_LuaCon;
    //技能激活条件
	public int m_SkillActiveCon;
	/// <summary>
	/// Int array read with GetIntAry1 right after m_SkillActiveCon; its length comes from the
	/// packet, not from this class.
	/// </summary>
	public int[] m_SkillActive;
    //目标标签获取类型
	public int m_HoldTarget;
    //是否不能被冲气技能替换掉
    public int m_DisablePowerSkill;
    /// <summary>
    /// Read between m_DisablePowerSkill and m_HaloSkillArea.
    /// </summary>
    public int m_Target;       
    //技能作用区域
    public int[] m_HaloSkillArea;
    /// <summary>
    /// Each animation string is followed on the wire by its float speed, so these name/speed pairs
    /// must stay interleaved in both methods.
    /// </summary>
    public string m_SkillStart;
    public float m_SkillStartSpeed;
    public string m_SkillLoop;
    public float m_SkillLoopSpeed;
    public string m_SkillAttack;
    public float m_SkillAttackSpeed;
    public string m_SkillLoopAttack;
    public float m_SkillLoopAttackSpeed;
    /// <summary>
    /// Two-level string arrays read with GetStringAry2; nothing here fixes their shape, so inner
    /// rows may differ in length.
    /// </summary>
    public string[][] m_SkillStartEffect;
    public string[][] m_SkillLoopEffect;
    public string[][] m_SkillAttackEffect;
    /// <summary>
    /// This int sits between m_SkillAttackEffect and m_SkillLoopAttackEffect, so the effect arrays
    /// are not contiguous on the wire.
    /// </summary>
    public int m_AttackEffectLoop;
    public string[][] m_SkillLoopAttackEffect;
    //触发者身上特效
    public string[][] m_StartBindTargetEffect;
    //目标身上特效
    public string[][] m_BindTargetEffect;
    /// <summary>
    /// Follows m_BindTargetEffect directly on the wire.
    /// </summary>
    public int m_BindTargetEffectLoop;
    /// <summary>
    /// m_SkillLock and m_SkillCD are consecutive ints read just before m_SingTime.
    /// </summary>
    public int m_SkillLock;
    public int m_SkillCD;
    //预处理时间
    public int m_SingTime;
    //预处理中断时的类型
    public int[] m_SingBrackType;
    //持续吟唱时间
    public int m_ChanTime;
    /// <summary>
    /// Read between m_ChanTime and m_ChanCount.
    /// </summary>
    public int m_TotalChanTime;
    //吟唱次数
    public int m_ChanCount;
    //吟唱中断时的类型
    public int[] m_ChanBrackType;  
    /// <summary>
    /// Float, read with GetFloat and written with PutFloat.
    /// </summary>
    public float m_FlySpeed;
	/// <summary>
	/// Two-level string array, read after m_FlySpeed and before m_BulletType.
	/// </summary>
	public string[][] m_Bullet;
    /// <summary>
    /// Declared float and read with GetFloat, unlike the int fields around it. Changing its type
    /// needs matching changes to both GetFloat and PutFloat, or every later field is misread.
    /// </summary>
    public float m_BulletType;
    //子弹从起始位置(0=攻击者脚下，1=攻击者模型挂节点，2=攻击者头部)   
    public int m_FireBulletPos;
    /// <summary>
    /// Read as one Vector3 through GetVector3 and written through PutVector3.
    /// </summary>
    public Vector3 m_FireBulletHight;
    //子弹命中目标时间位置
    public int m_BulletHitTargetPos;    
    //震动特效
    public int m_Shake;
    /// <summary>
    /// m_NeedHp and m_SummonSkill are consecutive ints that precede m_SummonPos.
    /// </summary>
    public int m_NeedHp;
    public int m_SummonSkill;
    //召唤位置
    public Vector3 m_SummonPos;
    //召唤物的出生方式
    public int m_SummonBornType;
    //召唤生物的生存时间
    public int m_SummonLifeTime;
    /// <summary>
    /// Read after m_SummonLifeTime.
    /// </summary>
    public string[][] m_SummonPosEffect;
    /// <summary>
    /// Four consecutive ints, ending with m_TagSelType, precede the m_Value group.
    /// </summary>
    public int m_CreateAtt;
    public int m_FireRange;
    public int m_SaveTaget;
    public int m_TagSelType;
	//预留参数
	public int m_Value0;
	/// <summary>
	/// m_Value0 to m_Value3 and m_Value5 are ints, but m_Value4 is a string, and that mixed type
	/// must be kept at this slot in both methods.
	/// </summary>
	public int m_Value1;
	public int m_Value2;
	public int m_Value3;
    public string m_Value4;
    public int m_Value5;
    //技能随机触发的Buff
    public int m_EffectID1;
    /// <summary>
    /// Each buff id is followed by its probability, giving three id/probability pairs in a row.
    /// </summary>
    public int m_Probability1;
    public int m_EffectID2;
    public int m_Probability2;
    public int m_EffectID3;
    public int m_Probability3;
    //技能描述
    public string m_SkillTipText;
    //描述中针对技能动态变化的数值
    public string m_SkillTipValue;
    //命中率描述
    public string m_SkillHitRateTip;
    //灵玉不足描述
    public string m_SkillLingYuTip;
    //Buff触发描述
    public string m_SkillTriggerTipText;
    //是否开启战斗相机
    public int m_SkillCameraEffectID;
    //关闭战斗相机的值
    public Vector3 m_CloseCamera;
    //施法后多久取消战斗相机减速
    public int[] m_SlowCamera;
    //是否开启残影
    public int m_Afterimage;
    //残影参数
    public float[] m_AfterimageInfo;
    //残影颜色
    public float[] m_AfterimageColor;
    //是否显示技能名称
    public int m_ShowSkillName;
	/// <summary>
	/// Starts true on every new instance; this class changes it only through SetError.
	/// </summary>
	public bool	m_bError = true;
	/// <summary>
	/// Returns the flag as last set; neither UnSerialize nor Serialize reads or changes it.
	/// </summary>
	public bool GetError()
	{return m_bError;}
	
	/// <summary>
	/// The only setter for m_bError.
	/// </summary>
	public void SetError(bool bError)
	{m_bError = bError;}
 
    /// <summary>
    /// Fills every field by consuming sPack in the order the fields are declared. Each Get call
    /// advances through the packet, so inserting, removing or retyping one read shifts every later
    /// value.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_SkillID = sPack.GetInt();
        // The read value is replaced by the CLanguage.getLanStr result; the five tip strings near
        // the end follow the same read-then-look-up pattern.
        m_SkillName = sPack.GetString(); m_SkillName = CLanguage.getLanStr(m_SkillName);
        m_SkillIcon = sPack.GetString();
        m_SkillLV = sPack.GetInt();
        m_SkillSE1 = sPack.GetString();
        m_SkillSE2 = sPack.GetString();
        m_SkillSEBindTarget = sPack.GetString();
        m_AddPower = sPack.GetInt();
        m_PowerSkillBG = sPack.GetInt();
        m_NeedGold = sPack.GetInt();
        m_NeedGoldLv = sPack.GetInt();
        m_NeedEquipLv = sPack.GetInt();
        m_MaxLvLimit = sPack.GetInt();
        m_NeedItem = sPack.GetInt();
        m_NeedItemNum = sPack.GetInt();
        m_SpellEffType = sPack.GetInt();
        m_UseLua = sPack.GetInt();
        // Arrays come through the Ary1 and Ary2 helpers, which take their element counts from the
        // packet.
        m_LuaCon = sPack.GetStringAry1();
        m_SkillActiveCon = sPack.GetInt();
        m_SkillActive = sPack.GetIntAry1();
		m_HoldTarget = sPack.GetInt();
        m_DisablePowerSkill = sPack.GetInt();
        m_Target = sPack.GetInt();
        m_HaloSkillArea = sPack.GetIntAry1();
        m_SkillStart = sPack.GetString();
        m_SkillStartSpeed = sPack.GetFloat();
        m_SkillLoop = sPack.GetString();
        m_SkillLoopSpeed = sPack.GetFloat();
        m_SkillAttack = sPack.GetString();
        m_SkillAttackSpeed = sPack.GetFloat();
        m_SkillLoopAttack = sPack.GetString();
        m_SkillLoopAttackSpeed = sPack.GetFloat();
        m_SkillStartEffect = sPack.GetStringAry2();
        m_SkillLoopEffect = sPack.GetStringAry2();
        m_SkillAttackEffect = sPack.GetStringAry2();
        m_AttackEffectLoop = sPack.GetInt();
        m_SkillLoopAttackEffect = sPack.GetStringAry2();
        m_StartBindTargetEffect = sPack.GetStringAry2();
        m_BindTargetEffect = sPack.GetStringAry2();
        m_BindTargetEffectLoop = sPack.GetInt();
        m_SkillLock = sPack.GetInt();
        m_SkillCD = sPack.GetInt();
        m_SingTime = sPack.GetInt();
		m_SingBrackType = sPack.GetIntAry1();
        m_ChanTime = sPack.GetInt();
        m_TotalChanTime = sPack.GetInt();
		m_ChanCount = sPack.GetInt();
        m_ChanBrackType = sPack.GetIntAry1();
        m_FlySpeed = sPack.GetFloat();
        m_Bullet = sPack.GetStringAry2();
        m_BulletType = sPack.GetFloat();
        m_FireBulletPos = sPack.GetInt();
        // Vector3 values are read as one unit; Serialize writes them with PutVector3 at the same
        // position.
        m_FireBulletHight = sPack.GetVector3();
        m_BulletHitTargetPos = sPack.GetInt();
        m_Shake = sPack.GetInt();
        m_NeedHp = sPack.GetInt();
        m_SummonSkill = sPack.GetInt();
        m_SummonPos = sPack.GetVector3();
		m_SummonBornType = sPack.GetInt();
		m_SummonLifeTime = sPack.GetInt();
        m_SummonPosEffect = sPack.GetStringAry2();
        m_CreateAtt = sPack.GetInt();
        m_FireRange = sPack.GetInt();
        m_SaveTaget = sPack.GetInt();
		m_TagSelType = sPack.GetInt();
		m_Value0 = sPack.GetInt();
		m_Value1 = sPack.GetInt();
		m_Value2 = sPack.GetInt();
		m_Value3 = sPack.GetInt();
		m_Value4 = sPack.GetString();
        m_Value5 = sPack.GetInt();
        m_EffectID1 = sPack.GetInt();
        m_Probability1 = sPack.GetInt();
        m_EffectID2 = sPack.GetInt();
        m_Probability2 = sPack.GetInt();
        m_EffectID3 = sPack.GetInt();
        m_Probability3 = sPack.GetInt();
        // After these lookups the fields no longer hold the packet strings, so Serialize later
        // writes out the looked-up text.
        m_SkillTipText = sPack.GetString(); m_SkillTipText = CLanguage.getLanStr(m_SkillTipText);
        m_SkillTipValue = sPack.GetString(); m_SkillTipValue = CLanguage.getLanStr(m_SkillTipValue);
        m_SkillHitRateTip = sPack.GetString(); m_SkillHitRateTip = CLanguage.getLanStr(m_SkillHitRateTip);
        m_SkillLingYuTip = sPack.GetString(); m_SkillLingYuTip = CLanguage.getLanStr(m_SkillLingYuTip);
        m_SkillTriggerTipText = sPack.GetString(); m_SkillTriggerTipText = CLanguage.getLanStr(m_SkillTriggerTipText);
        m_SkillCameraEffectID = sPack.GetInt();
        m_CloseCamera = sPack.GetVector3();
        m_SlowCamera = sPack.GetIntAry1();
        m_Afterimage = sPack.GetInt();
        m_AfterimageInfo = sPack.GetFloatAry1();
        m_AfterimageColor = sPack.GetFloatAry1();
        // Last value read; anything appended to the record must come after this here and after
        // m_ShowSkillName in Serialize.
        m_ShowSkillName = sPack.GetInt();
    	}
	
    /// <summary>
    /// Writes every field to sPack in the same sequence UnSerialize reads them, so UnSerialize can
    /// read this output back into the same layout. sPack is passed by ref.
    /// </summary>
    public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_SkillID);
        // Strings go out through PutStringNoZeroEnd as they currently stand, which for the six
        // looked-up text fields is the CLanguage.getLanStr result.
        sPack.PutStringNoZeroEnd(m_SkillName);
        sPack.PutStringNoZeroEnd(m_SkillIcon);
        sPack.PutInt(m_SkillLV);
        sPack.PutStringNoZeroEnd(m_SkillSE1);
        sPack.PutStringNoZeroEnd(m_SkillSE2);
        sPack.PutStringNoZeroEnd(m_SkillSEBindTarget);
        sPack.PutInt(m_AddPower);
        sPack.PutInt(m_PowerSkillBG);
        sPack.PutInt(m_NeedGold);
        sPack.PutInt(m_NeedGoldLv);
        sPack.PutInt(m_NeedEquipLv);
        sPack.PutInt(m_MaxLvLimit);
        sPack.PutInt(m_NeedItem);
        sPack.PutInt(m_NeedItemNum);
        sPack.PutInt(m_SpellEffType);
        sPack.PutInt(m_UseLua);
        // The array helpers here mirror the GetStringAry1, GetIntAry1, GetStringAry2 and
        // GetFloatAry1 calls used for the same fields when reading.
        sPack.PutStringAry1(m_LuaCon);
        sPack.PutInt(m_SkillActiveCon);
        sPack.PutIntAry1(m_SkillActive);
		sPack.PutInt(m_HoldTarget);
        sPack.PutInt(m_DisablePowerSkill);
        sPack.PutInt(m_Target);
        sPack.PutIntAry1(m_HaloSkillArea);
		sPack.PutStringNoZeroEnd(m_SkillStart);
		sPack.PutFloat(m_SkillStartSpeed);
        sPack.PutStringNoZeroEnd(m_SkillLoop);
		sPack.PutFloat(m_SkillLoopSpeed);
        sPack.PutStringNoZeroEnd(m_SkillAttack);
		sPack.PutFloat(m_SkillAttackSpeed);
		sPack.PutStringNoZeroEnd(m_SkillLoopAttack);
		sPack.PutFloat(m_SkillLoopAttackSpeed);
        sPack.PutStringAry2(m_SkillStartEffect);
        sPack.PutStringAry2(m_SkillLoopEffect);
        sPack.PutStringAry2(m_SkillAttackEffect);
        sPack.PutInt(m_AttackEffectLoop);
        sPack.PutStringAry2(m_SkillLoopAttackEffect);
        sPack.PutStringAry2(m_StartBindTargetEffect);
        sPack.PutStringAry2(m_BindTargetEffect);
        sPack.PutInt(m_BindTargetEffectLoop);
		sPack.PutInt(m_SkillLock);
        sPack.PutInt(m_SkillCD);
        sPack.PutInt(m_SingTime);
		sPack.PutIntAry1(m_SingBrackType);
        sPack.PutInt(m_ChanTime);
        sPack.PutInt(m_TotalChanTime);
		sPack.PutInt(m_ChanCount);
        sPack.PutIntAry1(m_ChanBrackType);
        sPack.PutFloat(m_FlySpeed);
        sPack.PutStringAry2(m_Bullet);
        // Written as a float to match the GetFloat used when reading.
        sPack.PutFloat(m_BulletType);
        sPack.PutInt(m_FireBulletPos);
        sPack.PutVector3(m_FireBulletHight);
        sPack.PutInt(m_BulletHitTargetPos);
        sPack.PutInt(m_Shake);
        sPack.PutInt(m_NeedHp);
        sPack.PutInt(m_SummonSkill);
        sPack.PutVector3(m_SummonPos);
        sPack.PutInt(m_SummonBornType);
        sPack.PutInt(m_SummonLifeTime);
        sPack.PutStringAry2(m_SummonPosEffect);
        sPack.PutInt(m_CreateAtt);
        sPack.PutInt(m_FireRange);
        sPack.PutInt(m_SaveTaget);
        sPack.PutInt(m_TagSelType);
        sPack.PutInt(m_Value0);
        sPack.PutInt(m_Value1);
        sPack.PutInt(m_Value2);
        sPack.PutInt(m_Value3);
        // m_Value4 is the only string in the reserved group and is written as one here.
        sPack.PutStringNoZeroEnd(m_Value4);
        sPack.PutInt(m_Value5);
        sPack.PutInt(m_EffectID1);
        sPack.PutInt(m_Probability1);
        sPack.PutInt(m_EffectID2);
        sPack.PutInt(m_Probability2);
        sPack.PutInt(m_EffectID3);
        sPack.PutInt(m_Probability3);
        sPack.PutStringNoZeroEnd(m_SkillTipText);
        sPack.PutStringNoZeroEnd(m_SkillTipValue);
        sPack.PutStringNoZeroEnd(m_SkillHitRateTip);
        sPack.PutStringNoZeroEnd(m_SkillLingYuTip);
        sPack.PutStringNoZeroEnd(m_SkillTriggerTipText);
        sPack.PutInt(m_SkillCameraEffectID);
        sPack.PutVector3(m_CloseCamera);
        sPack.PutIntAry1(m_SlowCamera);
        sPack.PutInt(m_Afterimage);
        sPack.PutFloatAry1(m_AfterimageInfo);
        sPack.PutFloatAry1(m_AfterimageColor);
        // Last value written, matching the final GetInt in UnSerialize.
        sPack.PutInt(m_ShowSkillName);
    }
}
