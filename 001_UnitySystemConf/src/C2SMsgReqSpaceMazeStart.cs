/*
 * Sends the m_vecHeroIDs list as a UInt16 count followed by one byte per entry, in list order;
 * nothing is read back.
 */
using System;
using System.Collections.Generic;

#region Using System Libraries

#endregion

class C2SMsgReqSpaceMazeStart : Wrapper
{
    public List<byte> m_vecHeroIDs = new List<byte>();
    public override void Serialize(Packet pack)
    {
        pack.PutUShort((UInt16)m_vecHeroIDs.Count);
        for (int i = 0; i < m_vecHeroIDs.Count; i++)
        {
            pack.PutByte(m_vecHeroIDs[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
