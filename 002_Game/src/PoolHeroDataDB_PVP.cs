/*
 * Fills one PVP opponent's record from a network packet in a single pass that reads fields in a
 * fixed order: account bytes, a counted hero list, counted treasures, fashion data, then score,
 * power and rank pool index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf.SystemData;


//hero list的数据结构
public class PoolHeroDataDB_PVP
{
	public uint					m_uiScore;		// 玩家当前分数
	public uint					m_uiPower;		// 当前战力
	public byte					m_ucRankPoolIndex;	// 当前排行数字池下标
	public PoolHeroDataDB 		s_AccountInfo = new PoolHeroDataDB();
	public List<byte>			m_HeroList = new List<byte>();	// hero 列表

	public PoolHeroDataDB_PVP()
	{
	}

    public void unPack(ref Packet pack)
    {
		s_AccountInfo.m_uiAccountID = pack.GetUInt();
		s_AccountInfo.m_szSrcName = pack.GetString();
		s_AccountInfo.m_ucHeadID = pack.GetByte();
		s_AccountInfo.m_ucFrameID = pack.GetByte();
		s_AccountInfo.m_ucLevel = pack.GetByte();
		s_AccountInfo.m_ucCommandLv = pack.GetByte();
		s_AccountInfo.m_ucPetID = pack.GetByte();
		s_AccountInfo.m_ucPetLv = pack.GetByte();
		s_AccountInfo.m_ucPetAuraLv = pack.GetByte();
		s_AccountInfo.m_ucGunID = pack.GetByte();
		s_AccountInfo.m_ucGunLv = pack.GetByte();
		s_AccountInfo.m_ucGunMasterLv = pack.GetByte();

		// Cleared so that repeated unPack calls don't keep heroes from an earlier packet.
		m_HeroList.Clear();

		//	cHeroInfo
		Dictionary<int , HeroKeyInfo>	infoMap = new Dictionary<int , HeroKeyInfo>();
		byte	bSize = pack.GetByte();		
		// Every entry is read even when it is skipped, which keeps the packet aligned; the first
		// occurrence of an ID wins, so IDs 3, 5, 3 give the list [3, 5].
		for( int i = 0 ; i < bSize ; ++i )
		{
			HeroKeyInfo info = new HeroKeyInfo();
			info.SerializePVP( pack ); 
			
			if( false == infoMap.ContainsKey( info.m_heroID ) )
			{
				infoMap.Add( info.m_heroID , info );
			
				m_HeroList.Add((byte)info.m_heroID);
			}
		}

		s_AccountInfo.m_heroInfos = infoMap;

		//	Treasure
		byte	bTreasuerCount = pack.GetByte();
		for( int i = 0 ; i < bTreasuerCount ; ++i )
		{
			s_AccountInfo.m_vecTreasure.Add( pack.GetByte() );
		}

		//	Fashion
		s_AccountInfo.m_stFashion.m_ucFashionID = pack.GetByte();
		s_AccountInfo.m_stFashion.m_uiHaveFashion = pack.GetUInt();

		s_AccountInfo.m_stFashion.m_vecRandAttr = new ushort[4];
		// The attribute count is fixed at four rather than sent in the packet.
		for( int i = 0 ; i < 4 ; ++i )
		{
			s_AccountInfo.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
		}

		// These are read last, so they are correct only if every earlier read consumed the right
		// number of bytes.
		m_uiScore = pack.GetUInt();
		m_uiPower = pack.GetUInt();
		m_ucRankPoolIndex = pack.GetByte();
    }
}
