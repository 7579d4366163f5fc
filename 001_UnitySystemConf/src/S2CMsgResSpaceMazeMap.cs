/*
 * Reads the maze state reply section by section, each variable section prefixed by a UInt16 count:
 * area end rows, maze quality, four treasure counts, then an end time. An end time of 0 ends
 * reading there, leaving every later field at its default. Otherwise it reads the attacked
 * monster's HP list only when the map index is not UInt16.MaxValue, then hero HP proportions,
 * explored blocks, lit monsters and the remaining-use counts.
 */
using System;
using System.Collections.Generic;

#region Using System Libraries

#endregion

class S2CMsgResSpaceMazeMap : Wrapper
{
    public static int MAX_SPACEMAZE_MAP_ROW = 60;
    public static int MAX_SPACEMAZE_MAP_COL = 40;
    /// <summary>
    /// 60 rows times 40 columns gives 2400 blocks.
    /// </summary>
    public static int MAX_SPACEMAZE_MAP_BLOCK_NUM = MAX_SPACEMAZE_MAP_ROW * MAX_SPACEMAZE_MAP_COL;
    public static int MAX_SPACEMAZE_TREASURE_QUALITY_NUM = 4;
    public static int MAX_SPACEMAZE_MONSTER_QUALITY_NUM = 1;

    public List<byte> m_vecAreaEndRows = new List<byte>();
    public byte m_ucMazeQuality;
    public List<UInt16> m_vecRestTreasures = new List<UInt16>();

    public List<UInt16> m_vecMonsterLostHPProportions = new List<UInt16>();

    public Dictionary<byte, UInt16> m_mapHeroLostHPProportions = new Dictionary<byte, UInt16>();

    public UInt32 m_uiEndTime;
    public UInt16 m_usMapIdxAttacking;
    public UInt16 m_usMapBlockSize;
    public Dictionary<int, SpaceMazeMapBlock> m_astMapBlocks = new Dictionary<int, SpaceMazeMapBlock>();
    public Dictionary<UInt16, UInt32> m_mapMontsersExplored = new Dictionary<UInt16, UInt32>();
    public byte m_ucRestLights;
    public byte m_ucRestRevivals;
    public byte m_ucRestHPRecoveries;
    public byte m_ucRestAdjugements;
    public UInt16 m_usMapIdxLastDig;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        UInt16 usValidCount = 0;
        // 每个战区已完成最大探索深度
        usValidCount = pack.GetUShort();
        for (int i = 0; i < usValidCount; i++)		
        {
            m_vecAreaEndRows.Add(pack.GetByte());
        }

        // 迷宫品质(当前迷宫的宝藏配置)
        m_ucMazeQuality = pack.GetByte();
        // 还剩余的宝藏数量
        for (int i = 0; i < MAX_SPACEMAZE_TREASURE_QUALITY_NUM; i++)	
        {
            m_vecRestTreasures.Add(pack.GetUShort());
        }

        m_uiEndTime = pack.GetUInt();
        if (m_uiEndTime == 0)
        {
            return;
        }

        // 当前挑战怪物信息
        m_usMapIdxAttacking = pack.GetUShort();
        // When the index equals UInt16.MaxValue, both the count and the list are skipped, so the
        // packet must omit them too.
        if (m_usMapIdxAttacking != UInt16.MaxValue)
        {
            usValidCount = pack.GetUShort();
            for (int i = 0; i < usValidCount; i++)			
            {
                m_vecMonsterLostHPProportions.Add(pack.GetUShort());
            }
        }

        // 各英雄掉血比例，采用600为1的方式，小于600按小于600取
        usValidCount = pack.GetUShort();
        for (int i = 0; i < usValidCount; i++)			
        {
            byte ucHeroID = pack.GetByte();
            UInt16 uProportion = pack.GetUShort();

            // A repeated hero ID keeps its first proportion, but both values are still read to
            // keep the packet position right.
            if (!m_mapHeroLostHPProportions.ContainsKey(ucHeroID))
            {
                m_mapHeroLostHPProportions.Add(ucHeroID, uProportion);
            }
        }
					
        // 已探索的区格信息
        m_usMapBlockSize = pack.GetUShort();
        // Blocks are keyed by arrival order 0 to n-1, not by map index, unlike
        // S2CMsgResSpaceMazeStart which reads an index per block.
        for (int i = 0; i < m_usMapBlockSize; i++)	
        {
            SpaceMazeMapBlock stMapBlock = new SpaceMazeMapBlock();
            // SpaceMazeMapBlock.Serialize reads one byte from the packet rather than writing.
            stMapBlock.Serialize(pack);

            m_astMapBlocks.Add(i, stMapBlock);
        }

        // 点亮的怪物ID
        usValidCount = pack.GetUShort();			
        for (int i = 0; i < usValidCount; i++)		
        {
            UInt16 usMonsterID = pack.GetUShort();
            UInt32 uiExploredTime = pack.GetUInt();

            // A repeated monster ID keeps the first explored time.
            if (!m_mapMontsersExplored.ContainsKey(usMonsterID))
            {
                m_mapMontsersExplored.Add(usMonsterID, uiExploredTime);
            }
        }
		
        m_ucRestLights = pack.GetByte();
        m_ucRestRevivals = pack.GetByte();
        m_ucRestHPRecoveries = pack.GetByte();
        m_ucRestAdjugements = pack.GetByte();
        // Read last; its bytes sit after the four remaining-use counts.
        m_usMapIdxLastDig = pack.GetUShort();
    }
}
