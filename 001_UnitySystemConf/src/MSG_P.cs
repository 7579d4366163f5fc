/*
 * Message classes for ranked PVP and a few unrelated requests: entering a fight by rank, reporting
 * the result, changing the PVP and grade defence line-ups, registering a name, querying the total
 * charge and claiming seven-day rewards. Requests write fixed-size bodies, and most line-ups are
 * exactly five hero bytes. The enter reply holds a full opponent profile only on success, keyed by
 * rank. The end reply arrives as a status plus a win or loss code.
 */
using System.Collections.Generic;
using UnityEngine;

class C2SMsgEnterPVP : Wrapper
{
    public System.UInt16 m_usRank;

    public override void Serialize(Packet pack)
    {
        // The target rank is the whole body, two bytes.
        pack.PutUShort(m_usRank);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgEnterPVP : Wrapper
{
    public byte m_ucRet;
    public System.UInt16 m_usRank;
    /// <summary>
    /// Return codes count up from EP_Success = 0, so EP_Failed is 1 and so on through
    /// EP_BeAttacking at 5.
    /// </summary>
    public enum emEnterPVPRet
    {
        EP_Success      =  0  ,                     //成功
        EP_Failed       ,                               //失败
        EP_NoCount      ,                             //无挑战次数
        EP_RankChange   ,                          //排名变化了
        EP_InCD         ,                                //正在pvpcd中
        EP_BeAttacking  ,                          //正在被攻击
    };
    
    public Dictionary<int, PoolHeroDataDB> m_PlayerInfos = new Dictionary<int, PoolHeroDataDB>();

    public static int MAX_RELATION_COUNT = 3;                            //装备缘分的最大数量
    public static int MAX_AURA_NUM = 4;												  //宠物光环数量
    public static int MAX_GRID_NUM = 5;                                          //点亮等级装备上限
    public static int MAX_SKILL_NUM = 4;											//装备技能的最大数量
    public static byte HERO_VERSION = 1;
    public static byte SHOW_VERSION = 2;													//展示数据的版本
    /// <summary>
    /// Each hero here carries 18 cheat bytes, two fewer than in the multi-player start reply, so
    /// each hero entry is 40 bytes.
    /// </summary>
    public static byte Hero_CHEATSNUM = 18;		                              //秘籍数量上限
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Result and rank are always read; on any non-zero result the body ends there and
        // m_PlayerInfos stays empty.
        m_ucRet = pack.GetByte();
        m_usRank = pack.GetUShort();

        if (m_ucRet == (byte)emEnterPVPRet.EP_Success)
        {
            PoolHeroDataDB PoolInfo = new PoolHeroDataDB();
            PoolInfo.m_uiAccountID = pack.GetUInt();
            PoolInfo.m_szSrcName = pack.GetString();
            PoolInfo.m_ucHeadID = pack.GetByte();
            PoolInfo.m_ucFrameID = pack.GetByte();
            PoolInfo.m_ucLevel = pack.GetByte();
            PoolInfo.m_ucCommandLv = pack.GetByte();

            PoolInfo.m_ucPetID = pack.GetByte();
            PoolInfo.m_ucPetLv = pack.GetByte();
            PoolInfo.m_ucPetAuraLv = pack.GetByte();

            PoolInfo.m_ucGunID = pack.GetByte();
            PoolInfo.m_ucGunLv = pack.GetByte();
            PoolInfo.m_ucGunMasterLv = pack.GetByte();

            // Hero entries have a fixed layout: header bytes with a 32-bit experience, then 5
            // intensify, 4 skill, 3 relation and 18 cheat bytes, and finally the cheat order byte.
            byte HeroNum = pack.GetByte();
            for (int j = 0; j < HeroNum; j++)
            {
                UnitySystemConf.SystemData.HeroKeyInfo heroinfo = new UnitySystemConf.SystemData.HeroKeyInfo();
                heroinfo.Init();

                heroinfo.m_heroID = pack.GetByte();
                heroinfo.m_heroLevel = pack.GetByte();
                heroinfo.m_heroExp = (int)pack.GetUInt();
                heroinfo.m_heroQuality = pack.GetByte();
                heroinfo.m_heroStage = pack.GetByte();
                heroinfo.m_heroEquips = pack.GetByte();

                int nIDNum = MAX_GRID_NUM;
                heroinfo.m_heroEquipIntensify = new List<int>();
                for (int j1 = 0; j1 < nIDNum; j1++)
                {
                    int nID = pack.GetByte();
                    heroinfo.m_heroEquipIntensify.Add(nID);
                }

                int nSkillNum = MAX_SKILL_NUM;
                heroinfo.m_heroSkills = new List<int>();
                for (int j1 = 0; j1 < nSkillNum; j1++)
                {
                    int nID = pack.GetByte();
                    heroinfo.m_heroSkills.Add(nID);
                }

                for (int j1 = 0; j1 < MAX_RELATION_COUNT; j1++)
                {
                    // m_ucRelationLevel is written by index and must already hold
                    // MAX_RELATION_COUNT slots.
                    heroinfo.m_ucRelationLevel[j1] = pack.GetByte();
                }

                for (int j1 = 0; j1 < Hero_CHEATSNUM; j1++)
                {
                    byte cheat_skillid = pack.GetByte();
                    heroinfo.m_vecCheatSkill.Add(cheat_skillid);
                }

                heroinfo.m_ucCheatOrder = pack.GetByte();

                // Duplicate hero ids are consumed from the packet, but only the first is kept.
                if (!PoolInfo.m_heroInfos.ContainsKey(heroinfo.m_heroID))
                {
                    PoolInfo.m_heroInfos.Add(heroinfo.m_heroID, heroinfo);
                }
            }

            byte treasureNum = pack.GetByte();
            for (int i = 0; i < treasureNum; i++)
            {
                PoolInfo.m_vecTreasure.Add(pack.GetByte());
            }

            PoolInfo.m_stFashion.m_ucFashionID = pack.GetByte();
            PoolInfo.m_stFashion.m_uiHaveFashion = pack.GetUInt();
            // The fashion block is the fashion id, a 32-bit m_uiHaveFashion value, then four
            // unsigned-short random attributes in a freshly allocated array.
            PoolInfo.m_stFashion.m_vecRandAttr = new System.UInt16[4];
            for (int i = 0; i < 4; ++i)
            {
                PoolInfo.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
            }

            // The profile is stored under the rank echoed in this reply, so a lookup must use
            // m_usRank from the reply rather than the requested rank.
            if (!m_PlayerInfos.ContainsKey((int)m_usRank))
            {
                m_PlayerInfos.Add((int)m_usRank, PoolInfo);
            }
        }

    }
};

class C2SMsgPVPEnd : Wrapper{
    public byte m_ucWin;        //1为胜利
    public byte[] m_arrHeros = new byte[5];
    public byte m_ucGunID;

    public ClientVerifyInfo verifyinfo;

    /// <summary>
    /// Layout is the win byte, exactly five hero bytes, the gun id, then the verify info;
    /// m_arrHeros must keep at least five entries.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        for (int i = 0; i < 5; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }
        pack.PutByte(m_ucGunID);

        verifyinfo.Pack(ref pack);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgPVPEnd : Wrapper{
    public enum emPVPEnd
    {
        PE_Success              = 0,                   //成功
        PE_Failed               ,                              
        PE_TimeOut              ,                         //request中的超时结果会重发request，response中的超时为数据错误
        PE_NoHero               ,
        PE_WrongTarget          ,                         //选中的目标错误（可能已经挑战过了）
        /// <summary>
        /// PE_Lost takes the next value, 102, which is what m_ucWin holds on a loss.
        /// </summary>
        PE_Win                  = 101,                 //赢了，会收到PE_Success和PE_Win两条消息
        PE_Lost                                        //输了，收到PE_Success和PE_Lost两条消息
    };

    public byte m_ucRet;        //先收到的是PE_Success
    public byte m_ucWin;        //是胜利还是失败  PE_Win     或者  PE_Lost=102
    public System.UInt16 m_usRank;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Status, outcome and rank are read in this order whatever the status value is.
        m_ucRet = pack.GetByte();
        m_ucWin = pack.GetByte();
        m_usRank = pack.GetUShort();
    }
};

class C2SMsgChangePVPDefence : Wrapper{
    public byte[] m_ucHeros = new byte[5];
    public byte m_ucGunID;
    public byte m_ucPetID;

    /// <summary>
    /// Five hero bytes, then gun id, then pet id; the reply mirrors this layout after a leading
    /// result byte.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        for (int i = 0; i < 5; i++)
        {
            pack.PutByte(m_ucHeros[i]);
        }
        pack.PutByte(m_ucGunID);
        pack.PutByte(m_ucPetID);
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgChangePVPDefence :  Wrapper{
    public byte m_ucResult;
    public byte[] m_ucHeros = new byte[5];
    public byte m_ucGunID;
    public byte m_ucPetID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        // Reads the result first, then the five heroes, gun and pet that the server reports.
        for (int i = 0; i < 5; i++)
        {
            m_ucHeros[i] = pack.GetByte();
        }
        m_ucGunID = pack.GetByte();
        m_ucPetID = pack.GetByte();
    }
};

class C2SMsgChangeGradeDefence : Wrapper
{
    public byte[] m_ucHeros = new byte[5];

    /// <summary>
    /// Grade defence sends only the five hero bytes, without gun or pet.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        for (int i = 0; i < 5; i++)
        {
            pack.PutByte(m_ucHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class S2CMsgChangeGradeDefence : Wrapper
{
    public byte m_ucResult;
    public byte[] m_ucHeros = new byte[5];

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        for (int i = 0; i < 5; i++)
        {
            m_ucHeros[i] = pack.GetByte();
        }
    }
};

//28.注册英雄昵称
public class C2SMsgRegisterName : Wrapper
    {
        public byte[] m_Username;
        public override void Serialize( Packet pack )
        {
            // m_Username has no initializer here, so callers must assign the encoded name bytes
            // before serializing.
            pack.PutBytes( m_Username );
        }
        public override void UnSerialize( Packet pack )
        {

        }
    };

//29.注册英雄昵称返回
public class S2CMsgRegisterName : Wrapper
    {		
        public byte[] m_Username = new byte[ClientComm.m_MAXNAMELENGTH];
        public System.UInt16 m_usResultID;
        public override void Serialize( Packet pack )
        {
        }

        public override void UnSerialize( Packet pack )
        {
            // The preallocated buffer of ClientComm.m_MAXNAMELENGTH bytes is handed to GetBytes
            // and the returned array replaces it; the result id follows the name.
            m_Username = pack.GetBytes( m_Username );
            m_usResultID = pack.GetUShort();
        }
    };

public class CSMsgRequestAllChargeNum : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseAllChargeNum : Wrapper
{
    public System.UInt32 m_uiAllChargeNum;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The whole reply is one unsigned 32-bit total.
        m_uiAllChargeNum = pack.GetUInt();
    }
};

/////////////////////////////////////////////////////
//	七日福利协议
/////////////////////////////////////////////////////
//	118.请求领取七日福利
//
public class C2SMsgReqSevenDay : Wrapper
{
    public byte m_ucDay;						//领取第几天的全服成就奖励
    public byte m_ucRewardType;				//奖励类型0-7日成就非登录奖励,1-7日成就登录奖励
    public byte m_ucAchieveType;   //成就分类 -1:全部 0:主要 1:将魂 2:美酒  3:物资  4:角色

    /// <summary>
    /// Three bytes go out in field order: day, reward type, achievement type. An achievement type
    /// of -1, cast to byte, goes on the wire as 255.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDay);
        pack.PutByte(m_ucRewardType);
        pack.PutByte(m_ucAchieveType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
};

//	119.回应领取七日福利
//	
public class S2CMsgResSevenDay : Wrapper
{
    public enum RetType
    {
        Ret_Success,								//成功
    };
    public byte m_ucResult;					//RetType

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Only Ret_Success (0) is named; any other result byte has no enum member here.
        m_ucResult = pack.GetByte();
    }
};
