/*
 * Reads the maze quality byte, then one UInt16 per treasure quality, the count taken from
 * S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_TREASURE_QUALITY_NUM, which is 4.
 */
using System;
using System.Collections.Generic;

#region Using System Libraries

#endregion

class S2CMsgResSpaceMazeRefresh : Wrapper
{
    public List<UInt16> m_ausTotalTreasures = new List<UInt16>();
    public byte m_ucMazeQuality;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucMazeQuality = pack.GetByte();
        for (int i = 0; i < S2CMsgResSpaceMazeMap.MAX_SPACEMAZE_TREASURE_QUALITY_NUM; i++)		
        {
            m_ausTotalTreasures.Add(pack.GetUShort());
        }
    }
}
