/*
 * The batch request writes a one-byte count followed by that many ushort item IDs. The reply reads
 * the same shape back into a newly allocated array, which is empty when the count is 0.
 */
using UnityEngine;

class C2SMsgOnKeyComposeEquip_Req:Wrapper
{
    public ushort[] m_vecItem;

    public override void Serialize(Packet pack)
    {
        // The count is cast to a byte, so 300 items become 44 and only the first 44 are written.
        byte len = (byte)(m_vecItem.Length);
        pack.PutByte(len);
        for (int i = 0; i < len; ++i)
        {
            pack.PutUShort(m_vecItem[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgOnKeyComposeEquip_Ret : Wrapper
{
    public ushort[] m_vecItem;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        int count = (int)(pack.GetByte());
        m_vecItem = new ushort[count];
        for (int i = 0; i < count;++i)
        {
            m_vecItem[i] = pack.GetUShort();
        }
    }

}
