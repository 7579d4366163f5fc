/*
 * Defines more Wrapper messages for group boss skills, world and elite stage flags, pets, chat,
 * sweep rewards, sharing, gun upgrades, territory patrols and group money. Requests write their
 * public fields to a Packet in Serialize, and responses read them back in the same order in
 * UnSerialize, so the call order is the wire format. Some responses use arrays whose
 * constructor-set length fixes how many values are read. Others read a count first and then build
 * nested entries, such as SpringHuntingSweepInfo holding AwardItemInfo or TerritoryInfo holding
 * TerritoryEvent. TerritoryInfo also consults a data table while reading, to derive a rate that is
 * not on the wire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using GameFramework;
using Module.Log;
using Network;
using TABLE;
using ComponentAbout;

public class CSMsgReqUpGroupBossSkill : Wrapper
{
    public UInt16 m_usSkillType;
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
        // The skill type, written as a ushort, is the request's only field.
        pack.PutUShort(m_usSkillType);
    }
}
public class CSMsgResUpGroupBossSkill : Wrapper
{
    public enum EnumUpGroupBossSkill
    {
        /// <summary>
        /// The only named result; an m_ucRes of 0 corresponds to this success value.
        /// </summary>
        eUP_GB_SKILL_SUCCESS = 0,
    }

    public byte m_ucRes;
    public UInt16 m_usSkillType;
    public UInt16 m_usLevel;
    public override void UnSerialize(Packet pack)
    {
        // Reads a result byte, then the skill type and level as two ushorts, in that order.
        m_ucRes = pack.GetByte();
        m_usSkillType = pack.GetUShort();
        m_usLevel = pack.GetUShort();
    }
    public override void Serialize(Packet pack)
    {

    }
}
/// <summary>
/// 军团boss技能信息获取req
/// </summary>
public class CSMsgReqGroupSkillInfo : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {

    }
}
/// <summary>
/// 军团boss技能信息获取ack
/// </summary>
public class CCSMsgResGroupSkillInfo : Wrapper
{
    public List<GroupSkillInfo> m_vecSkillInfos = new List<GroupSkillInfo>();
    public override void UnSerialize(Packet pack)
    {
        // A ushort count precedes the entries. Each entry reads itself through
        // GroupSkillInfo.UnSerialize, and entries are appended to the list created at
        // construction.
        UInt16 usCount = pack.GetUShort();
        for (int i = 0; i < usCount; i++)
        {
            GroupSkillInfo skillInfo = new GroupSkillInfo();
            skillInfo.UnSerialize(pack);
            m_vecSkillInfos.Add(skillInfo);
        }
    }

    public override void Serialize(Packet pack)
    {
    }
}

//地图信息请求
public class CCSMsgResponseWorld : Wrapper
{
    public byte		    m_ucType;		        //是否为活动副本
    public uint         m_uiNormalAward;        //普通副本领奖标志
    public uint         m_uiEliteAward;	        //精英副本领奖标志
    public byte[]		m_ucNormalPass;         //不同场景是否通关了普通
    public byte[]		m_ucElitePass;	        //不同场景是否通关了精英
    public byte[]		m_ucEliteCount;	        //不同场景当天精英副本次数
    public byte[]		m_ucEliteBuy;	        //不同玩家某个奖励是否购买过
    /// <summary>
    /// The array sizes set here are the wire layout. UnSerialize reads exactly Length bytes into
    /// each array, so 23 + 12 + 12 + 48 = 95 bytes follow the type byte and two uints. Resizing an
    /// array here changes how much of the packet is consumed.
    /// </summary>
    public CCSMsgResponseWorld()
    {
        m_ucType 			= 0;
        m_uiNormalAward		= 0;
        m_uiEliteAward		= 0;
        m_ucNormalPass		= new byte[23];
        m_ucElitePass		= new byte[12];
        m_ucEliteCount		= new byte[12];
        m_ucEliteBuy		= new byte[48];
    }
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        m_ucType = pack.GetByte();
        m_uiNormalAward = pack.GetUInt();
        m_uiEliteAward = pack.GetUInt();
        // Arrays are filled in declaration order; each loop depends on the previous one having
        // consumed exactly its own length.
        for (int i = 0; i < m_ucNormalPass.Length; ++i)
        {
            m_ucNormalPass[i] = pack.GetByte();
        }
        for (int i = 0; i < m_ucElitePass.Length; ++i)
        {
            m_ucElitePass[i] = pack.GetByte();
        }
        for (int i = 0; i < m_ucEliteCount.Length; ++i)
        {
            m_ucEliteCount[i] = pack.GetByte();
        }

        for (int i = 0; i < m_ucEliteBuy.Length; ++i)
        {
            m_ucEliteBuy[i] = pack.GetByte();
        }
    }
}
//购买结果
public class S2CMsgBuyResEctypeCount_Ret : Wrapper
{
    public byte ucResult;
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        // A single result byte is the whole body.
        ucResult = pack.GetByte();
    }
}


//精英副本通关记
public class CSMsgRequestEliteFlag : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
public class CSMsgResponseEliteFlag : Wrapper
{
    public byte[][] m_ucEliteFlag;
    public CSMsgResponseEliteFlag()
    {
        // Only the outer array of three rows exists after construction; each row stays null until
        // UnSerialize allocates it.
        m_ucEliteFlag = new byte[3][];
    }
    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Reads 3 rows of 6 bytes, 18 in all, row by row. Every call allocates fresh rows, replacing
    /// any earlier ones.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        for (int i = 0; i < 3; i++)
        {
            m_ucEliteFlag[i] = new byte[6];
            for (int j = 0; j < 6; j++)
            {
                m_ucEliteFlag[i][j] = pack.GetByte();
            }
        }
    }
}

/// <summary>
/// 请求开启宠物
/// </summary>
public class C2SMsgReqOpenPet : Wrapper
{
    public byte m_ucPetID;			/*宠物id*/
    public override void Serialize(Packet pack)
    {
        // The pet ID byte is the whole request.
        pack.PutByte(m_ucPetID);
    }
    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// 开启宠物返回
/// </summary>
public class S2CMsgResOpenPet : Wrapper
{
    public byte m_ucResult;				/*结果0success*/
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

/// <summary>
/// 请求设置宠物
/// </summary>
public class C2SMsgReqSetPet : Wrapper
{
    public byte m_ucPetID;			/*宠物id*/
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucPetID);
    }
    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// 设置玩家宠物信息
/// </summary>
public class S2CMsgNotifyPetInfo : Wrapper
{
    public byte m_ucPetID;				/*宠物id*/
    public byte m_ucPetLv;				/*宠物等级*/
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        // Pet ID first, then level, both single bytes.
        m_ucPetID = pack.GetByte();
        m_ucPetLv = pack.GetByte();
    }
}


/// <summary>
/// 请求全局随机信息
/// </summary>
public class CSMsgRequestWorldRand : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {

    }
}
public class CSMsgResponseWorldRand : Wrapper
{
    public uint m_uiBloodParty;			/*是否转出浴血派对*/
    public uint[] m_uiBoxID;			/*野外开出的宝箱ID*/
    /// <summary>
    /// Two box slots; UnSerialize reads one uint per slot after the blood-party uint, three uints
    /// in total.
    /// </summary>
    public CSMsgResponseWorldRand()
    {
        m_uiBloodParty = 0;
        m_uiBoxID = new uint[2];
    }
    public override void UnSerialize(Packet pack)
    {
        m_uiBloodParty = pack.GetUInt();
        for (int i = 0; i < m_uiBoxID.Length; ++i)
        {
            m_uiBoxID[i] = pack.GetUInt();
        }
    }

    public override void Serialize(Packet pack)
    {
    }
}
public class CSMsgNotifyNewHorn : Wrapper
{
    public byte m_ucNewFlag;
    public override void UnSerialize(Packet pack)
    {
        // The single byte is the whole notification.
        m_ucNewFlag = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {

    }
}

public class S2CMsgResBuyAchieveShopItem : Wrapper
{
    public byte m_Num;
    public override void UnSerialize(Packet pack)
    {
        // A single byte is the whole body.
        m_Num = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {

    }
}

public class C2SMsgReqBuyAchieveShopItem : Wrapper
{
    public byte m_ucGoodsId;
    public override void Serialize(Packet pack)
    {
        // The goods ID byte is the whole request.
        pack.PutByte(m_ucGoodsId);
    }
    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// 购买活动副本次数
/// </summary>
public class CSMsgRequestCrusadeRestart : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
	}

	public override void Serialize(Packet pack)
	{
	}
}

public class CSMsgResponseCrusadeRestart : Wrapper
{
	public byte		m_ucResult;	//返回信息:0表示购买成功
	public override void Serialize(Packet pack)
	{
        // This response writes its result in Serialize and reads it back in UnSerialize, so the
        // client gets the m_ucResult value from a received packet.
        pack.PutByte(m_ucResult);
	}

    public override void UnSerialize(Packet pack)
    {
        // Reads back the one byte that Serialize writes.
        m_ucResult = pack.GetByte();
	}
}

//收到聊天
class CCSMsgNotifyTalk : Wrapper
{
    public UInt16 m_usResultID;
    public byte m_ucType;		//聊天类型
    public UInt32 m_uiSrcAccID;	//聊天发送者ID
    public byte m_ucSrcLevel;	//发送者等级
    public byte m_ucSrcVipLevel;//发送者VIP等级
    public byte m_ucSrcHeadID;	//发送者头像ID
    public byte m_ucSrcFrameID;	//发送者框架ID
    public UInt16 m_usContentLen;	//内容长度
    public String m_szContent;//聊天内容
    public String m_sSrcName;//玩家名
    /// <summary>
    /// Read order differs from declaration order: the sender name string comes right after the
    /// account ID and before the four level and image bytes. m_usContentLen is read as its own
    /// ushort, and the content is then read with GetString, so the length is not used to size the
    /// content read here.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_uiSrcAccID = pack.GetUInt();
        m_sSrcName = pack.GetString();
        m_ucSrcLevel = pack.GetByte();
        m_ucSrcVipLevel = pack.GetByte();
        m_ucSrcHeadID = pack.GetByte();
        m_ucSrcFrameID = pack.GetByte();
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }

    public override void Serialize(Packet pack)
    {
    }
}

/// <summary>
/// One sweep result: a bool flag, then a byte count and that many AwardItemInfo entries.
/// </summary>
public class SpringHuntingSweepInfo : Wrapper
{
    /** 是否是奖励箱子*/
    public Boolean m_bIsBox;
    /** 奖励数量*/
    public List<AwardItemInfo> m_vecItem = new List<AwardItemInfo>();

    public override void UnSerialize(Packet pack)
    {
        m_bIsBox = pack.GetBool();
        byte nAwardCount = pack.GetByte();
        for (int i = 0; i < nAwardCount; ++i)
        {
            AwardItemInfo info = new AwardItemInfo();
            info.UnSerialize(pack);
            m_vecItem.Add(info);
        }
    }

    public override void Serialize(Packet pack)
    {
    }
}
public class AwardItemInfo : Wrapper
{
    public UInt32 uiItemID;
    public UInt32 uiItemNum;

    /// <summary>
    /// Item ID is read before quantity, both as uints.
    /// </summary>
    public override void UnSerialize (Packet pack)
    {
	    uiItemID = pack.GetUInt();
	    uiItemNum = pack.GetUInt();
	}

	public override void Serialize(Packet pack)
    {
	}
}
/// <summary>
/// 扫荡返回
/// </summary>
public class CCSMsgResponseCrusadeSweep : Wrapper
{
    public List<SpringHuntingSweepInfo> m_vecSweepInfo = new List<SpringHuntingSweepInfo>();
    /// <summary>
    /// Counts are nested: a byte count of sweeps, and inside each sweep another byte count of
    /// awards. For example, a count of 2 where the first sweep lists 1 award and the second lists 3
    /// means 4 AwardItemInfo reads, interleaved with each sweep's flag and count. Byte counts cap
    /// each level at 255 entries.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        byte nCount = pack.GetByte();
        for (int i = 0; i < nCount; ++i)
        {
            SpringHuntingSweepInfo info = new SpringHuntingSweepInfo();
            info.UnSerialize(pack);
            m_vecSweepInfo.Add(info);
        }
    }
    public override void Serialize(Packet pack)
    {
    }
}

public class CSMsgReqCrusadeSweep : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }

    public override void Serialize(Packet pack)
    {
    }
}

/// <summary>
/// 购买昨日行走奖励返回
/// </summary>
public class CSMsgResponseBuyYdayCrusadeReward : Wrapper
{
    public byte m_ucResult;
    public override void UnSerialize(Packet pack)
    {
        // A single result byte is the whole body.
        m_ucResult = pack.GetByte();
    }

    public override void Serialize(Packet pack)
    {
    }
}

public class CSMsgRequestShare : Wrapper
{
    public byte m_ucType;		/*分享类型 0成长计划 1月基金 2成迷爅会*/
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
    }
    public override void UnSerialize(Packet pack)
    {
	}
}

public class CSMsgResponseShare : Wrapper
{
    public byte m_ucResult;    /*返回结果0成功*/
    public byte m_ucType;	    /*分享类型 0成长计划 1月基金 2成迷爅会*/
    public byte m_ucShareFlag;/*0可以分享 1不可分享*/
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        // Result, type and share flag are read in this order, one byte each.
        m_ucResult = pack.GetByte();
        m_ucType = pack.GetByte();
        m_ucShareFlag = pack.GetByte();
    }
}

/// <summary>
/// 升级枪支
/// </summary>
public class CSMsgRequestUpGun : Wrapper
{
    public byte		m_ucGunID;	//被升级的枪械
    public override void Serialize(Packet pack)
    {
        // The gun ID byte is the whole request.
        pack.PutByte(m_ucGunID);
    }
    public override void UnSerialize(Packet pack)
    {
	}
}

/// <summary>
/// 升级枪支结果
/// </summary>
public class CSMsgResponseUpGun : Wrapper
{
    public byte	m_ucGunID;	//枪械
    public UInt32 m_uiSkillID;//技能ID
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        // Gun ID byte first, then the skill ID as a uint.
        m_ucGunID = pack.GetByte();
        m_uiSkillID = pack.GetUInt();
    }
}


//外传效果-宠物列表
public class CSMsgRequestPetInfo : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
    }
}

public class CCSMsgResponsePetInfo : Wrapper
{
    /// <summary>
    /// Plain holder filled only by UnSerialize below; it is not a Wrapper and has no read or write
    /// of its own.
    /// </summary>
    public class PetInfo
    {
        public byte m_ucPetID;//宠物ID
        public byte m_ucPetLevel;//宠物等级
        public UInt32 m_uiPetExp;//宠物经验
    };
    public byte m_ucPet;
    public override void Serialize(Packet pack)
    {
    }
    public PetInfo[] m_vecPet;
    /// <summary>
    /// Reads m_ucPet, then a ushort count that sizes a new array, replacing any earlier one. Each
    /// slot gets a new PetInfo read as ID byte, level byte and experience uint. A count of 0 yields
    /// an empty array, not null.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucPet = pack.GetByte();
        m_vecPet = new PetInfo[pack.GetUShort()];
        for (int i = 0; i < m_vecPet.Length; ++i)
        {
            m_vecPet[i] = new PetInfo();
            m_vecPet[i].m_ucPetID = pack.GetByte();
            m_vecPet[i].m_ucPetLevel = pack.GetByte();
            m_vecPet[i].m_uiPetExp = pack.GetUInt();
        }
    }
}
#region 领土孵化

public class TerritoryEvent : Wrapper
{
    public byte			m_ucID;			/*随机事件ID,对应CData_TerritoryEvent表*/
    public uint			m_uiHeroID;		/*触发事件英雄ID*/
    public uint		    m_uiItemID;		/*消耗物品ID*/
    public uint		    m_uiItemCount;	/*消耗物品数量*/
    /// <summary>
    /// Reads the event ID byte, then hero, item and count as three uints, in that order.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
        m_uiHeroID = pack.GetUInt();
        m_uiItemID = pack.GetUInt();
        m_uiItemCount = pack.GetUInt();
    }
    public TerritoryEvent()
    {
        m_ucID = 0;
        m_uiHeroID = 0;
        m_uiItemID = 0;
        m_uiItemCount = 0;
    }
    public override void Serialize(Packet pack)
    {
    }
}
public class TerritoryInfo : Wrapper
{
    public byte			m_ucID;					/*领土巡逻ID,对应表CData_TerritoryPatrol*/
    public byte			m_ucPatrolType;			//领土巡逻类型	0	:	初级	1	:	中级	2	:	顶级
    public uint			m_uiBeginTime;			/*开始巡逻时间*/
    /// <summary>
    /// Not read from the packet. It is set from the territory reward table at the end of
    /// UnSerialize, and stays 0 on a new instance when that lookup fails.
    /// </summary>
    public int          m_nGap;                 /*生产速率 单位 分钟/铅粉*/
    public List<uint>	m_vecHeroID = new List<uint>();		/*参与巡逻英雄*/
    public List<TerritoryEvent>	m_vecEvent = new List<TerritoryEvent>();	    /*事件详情*/
    public List<AwardItemInfo>	m_vecReward = new List<AwardItemInfo>();	    /*奖励领取情况*/
    public TerritoryInfo()
    {
        m_ucID = 0;
        m_ucPatrolType = 0;
        m_uiBeginTime = 0;
    }
    /// <summary>
    /// Reads ID, patrol type and begin time, then three byte-counted sections in fixed order: hero
    /// IDs as uints, TerritoryEvent entries, and AwardItemInfo rewards. Each count is a byte, so a
    /// section holds at most 255 entries. Entries are appended to the lists created at
    /// construction.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
        m_ucPatrolType = pack.GetByte();
        m_uiBeginTime = pack.GetUInt();
        //英雄ID
        byte ucHeroCount = pack.GetByte();
        for (int i = 0; i < ucHeroCount; ++i)
        {
            m_vecHeroID.Add(pack.GetUInt());
        }
        //事件详情
        byte ucEventCount = pack.GetByte();
        for (int i = 0; i < ucEventCount; ++i)
        {
            TerritoryEvent info = new TerritoryEvent();
            info.UnSerialize(pack);
            m_vecEvent.Add(info);
        }
        //奖励领取情况
        byte ucRewardCount = pack.GetByte();
        for (int i = 0; i < ucRewardCount; ++i)
        {
            AwardItemInfo info = new AwardItemInfo();
            info.UnSerialize(pack);
            m_vecReward.Add(info);
        }
        // The row is looked up by patrol ID and by the hero count just read from the packet, not
        // by the list's Count. With ID 2 and 3 heroes, the row for that pair supplies m_Efficiency
        // as the gap. When GetError reports a failed lookup, m_nGap keeps its previous value.
        CData_TerritoryReward_Element data = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(m_ucID, ucHeroCount);
        if (!data.GetError())
        {
            m_nGap = data.m_Efficiency;
        }
    }
    public override void Serialize(Packet pack)
    {
    }
}
public class CSMsgRequestEndTerritoryPatrol : Wrapper
{
    public byte m_ucID;              /*领土巡逻ID,对应表CData_TerritoryPatrol*/

    public override void Serialize(Packet pack)
    {
        // The patrol ID byte is the whole request.
        pack.PutByte(m_ucID);
    }
    public override void UnSerialize(Packet pack)
    {
	}
}
public class CSMsgResponseEndTerritoryPatrol : Wrapper
{
    public byte  m_ucID;                   /*领土巡逻ID,对应表CData_TerritoryPatrol*/
    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
public class CCSMsgResponseGetTerritoryInfo : Wrapper
{
    public List<TerritoryInfo> m_vecTerritory = new List<TerritoryInfo>();
    public override void UnSerialize(Packet pack)
    {
        // A byte count of territories, each read through TerritoryInfo.UnSerialize, which also
        // sets its gap from the table.
        byte ucCount = pack.GetByte();
        for (int i = 0; i < ucCount; ++i)
        {
            TerritoryInfo info = new TerritoryInfo();
            info.UnSerialize(pack);
            m_vecTerritory.Add(info);
        }
    }
    public override void Serialize(Packet pack)
    {
    }
}
public class CCSMsgRequestBeginTerritoryPatrol : Wrapper
{
    public byte   m_ucID;                   /*领土巡逻ID,对应表CData_TerritoryPatrol*/
    public byte   m_ucPatrolType;           /*巡逻种类*/
    public List<uint>   m_vecHeroID  = new List<uint>();      //英雄数量
    public override void UnSerialize(Packet pack)
    {
    }
    /// <summary>
    /// Writes the ID and patrol type, then the hero count cast to byte and one uint per hero. The
    /// cast keeps only the low 8 bits, so the count matches the IDs that follow only for lists of
    /// at most 255. A list of 256 would be announced as 0.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucID);
        pack.PutByte(m_ucPatrolType);
        pack.PutByte((byte)m_vecHeroID.Count);
        for (int i = 0; i < m_vecHeroID.Count; ++i)
        {
            pack.PutUInt(m_vecHeroID[i]);
        }
    }
}
public class CCSMsgResponseGetTerritoryReward : Wrapper
{
    public byte	m_ucID;			/*领土巡逻ID,对应表CData_TerritoryPatrol*/
    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {

    }
}
public class CSMsgRequestGetTerritoryInfo : Wrapper
{
    public override void UnSerialize(Packet pack)
    {
	}

	public override void Serialize(Packet pack)
	{

	}
}
public class CSMsgRequestGetTerritoryReward : Wrapper
{
    public byte   m_ucID;                   /*领土巡逻ID,对应表CData_TerritoryPatrol*/
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
        // The patrol ID byte is the whole request.
        pack.PutByte(m_ucID);
    }
}
public class CSMsgResponseBeginTerritoryPatrol : Wrapper
{
    public byte m_ucID;                   /*领土巡逻ID,对应表CData_TerritoryPatrol*/
    public override void UnSerialize(Packet pack)
    {
        m_ucID = pack.GetByte();
    }
    public override void Serialize(Packet pack)
    {
    }
}
#endregion

/// <summary>
/// 返回军团资产
/// </summary>
public class CSMsgResponseGetGroupMoney : Wrapper
{
    public uint m_iGroupMoney;
    public override void UnSerialize(Packet pack)
    {
        // Group money is read as a uint, the only field in the body.
        m_iGroupMoney = pack.GetUInt();
    }
    public override void Serialize(Packet pack)
    {
    }
}

/// <summary>
///请求军团资产
/// </summary>
public class CSMsgRequireGetGroupMoney : Wrapper
{
    /// <summary>
    /// Neither method touches the packet, so this request has no body.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
    }
    public override void Serialize(Packet pack)
    {
    }
}
