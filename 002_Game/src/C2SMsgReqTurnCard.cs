/*
 * Covers a card-flip exchange: the request sends a count byte, one notice writes four shown items
 * into the static UnitySystemConf.SystemData.TurnCardItemInfos table, another builds a list of
 * award items, and a reply carries a result byte. S2CMsgNotifyTurnCard keeps nothing on itself;
 * its effect is that shared table.
 */
using System.Collections.Generic;
using UnityEngine;

internal class C2SMsgReqTurnCard : Wrapper
{
    public byte m_ucNum;
    public C2SMsgReqTurnCard()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucNum);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgNotifyTurnCard : Wrapper
{
    public S2CMsgNotifyTurnCard()
    {

    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        UnitySystemConf.SystemData.ItemShowInfo stInfo = new UnitySystemConf.SystemData.ItemShowInfo();
        // Each pass reads a ushort item ID and then an int count, filling slots 0 through 3 of the
        // table.
        for (int i = 0; i < 4; i++)
        {
            stInfo.itemId = pack.GetUShort();
            stInfo.itemNum = pack.GetInt();
            UnitySystemConf.SystemData.TurnCardItemInfos[i] = stInfo;
        }
    }
}

internal class CCSMsgNotifyChestItem : Wrapper
{
    public List<AwardItemInfo> m_vecItem = new List<AwardItemInfo>();

    public CCSMsgNotifyChestItem()
    {
    }
    public override void Serialize(Packet pack)
    {

    }
    public override void UnSerialize(Packet pack)
    {
        // The count is a single byte, so at most 255 items; each AwardItemInfo reads its own
        // fields from the same packet.
        byte cLen = pack.GetByte();
        for (int i = 0; i < cLen; i++)
        {
            AwardItemInfo stInfo = new AwardItemInfo();
            stInfo.UnSerialize(pack);
            m_vecItem.Add(stInfo);
        }
    }
}



internal class S2CMsgResTurnCard : Wrapper
{
    public byte ucResult = 0;
    public enum RetType
    {
        Rt_Sucess,
        RT_Failed,
    }

    public S2CMsgResTurnCard()
    {

    }

    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        ucResult = pack.GetByte();
    }
}
