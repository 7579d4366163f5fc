/*
 * Reads the start-of-maze reply: end time, starting map index, a counted list of explored blocks
 * keyed by map index, a counted list of lit monster IDs with times, then four remaining-use bytes
 * and the last dug index.
 */
using System;
using System.Collections.Generic;

#region Using System Libraries

#endregion

class S2CMsgResSpaceMazeStart : Wrapper
{
    public Dictionary<int, SpaceMazeMapBlock> m_mapMapBlocksExplored = new Dictionary<int, SpaceMazeMapBlock>();
    public Dictionary<UInt16, UInt32> m_mapMontsersExplored = new Dictionary<UInt16, UInt32>();
    public UInt32 m_uiEndTime;
    public UInt16 m_usMapIdxStart;
    public byte m_ucRestLights;
    public byte m_ucRestRevivals;
    public byte m_ucRestHPRecoveries;
    public byte m_ucRestAdjudgements;
    public UInt16 m_usMapIdxLastDig;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        UInt16 usValidCount = 0;
        m_uiEndTime = pack.GetUInt();
        m_usMapIdxStart = pack.GetUShort();
        usValidCount = pack.GetUShort();
        // Each entry is a UInt16 map index followed by the block's single byte; Dictionary.Add
        // throws ArgumentException if the same index arrives twice.
        for (int i = 0; i < usValidCount; i++)		
        {
            UInt16 usMapIdx = pack.GetUShort();
            SpaceMazeMapBlock stMapBlock = new SpaceMazeMapBlock();
            stMapBlock.Serialize(pack);
            m_mapMapBlocksExplored.Add(usMapIdx, stMapBlock);
        }

        // 点亮的怪物ID
        usValidCount = pack.GetUShort();			
        for (int i = 0; i < usValidCount; i++)		
        {
            UInt16 usMonsterID = pack.GetUShort();
            UInt32 uiExploredTime = pack.GetUInt();

            // Unlike block indexes, repeated monster IDs are tolerated, and the first explored
            // time wins.
            if (!m_mapMontsersExplored.ContainsKey(usMonsterID))
            {
                m_mapMontsersExplored.Add(usMonsterID, uiExploredTime);
            }
        }

        m_ucRestLights = pack.GetByte();
        m_ucRestRevivals = pack.GetByte();
        m_ucRestHPRecoveries = pack.GetByte();
        m_ucRestAdjudgements = pack.GetByte();
        m_usMapIdxLastDig = pack.GetUShort();
    }
}
