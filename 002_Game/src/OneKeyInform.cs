/*
 * Equipment compose messages. Single compose sends a uint item ID and reads back a result byte
 * plus the item ID. One-key compose sends a byte count followed by that many ushort item IDs, and
 * its reply is read in the same count-prefixed form.
 */
using System;

//合成1个装备
class C2SMsgComposeEquip_Req : Wrapper
{
    public uint m_uiItemID;

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(m_uiItemID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgComposeEquip_Ret : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,                    // 成功
        Ret_Enough_Item = 1,				// 道具不足
        Ret_Enough_Money = 2,				// 金钱不足
        Ret_Error = 3,					    // 出错
    }

    public byte m_ucRet;
    public uint m_uiItemID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_uiItemID = pack.GetUInt();
    }
}

class C2SMsgOnKeyComposeEquip_Req : Wrapper
{
    public ushort[] m_vecItem;

    public override void Serialize(Packet pack)
    {
        // The count is cast to byte, so more than 255 items wraps around: 300 items sends a count
        // of 44 and only the first 44 IDs.
        Byte byNum = (byte)m_vecItem.Length;
        pack.PutByte(byNum);
        for (Byte i = 0; i < byNum; ++i)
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
        // 成功返回合成成功的指令编号
        int num = pack.GetByte();

        // A count of zero yields an empty array.
        m_vecItem = new ushort[num];

        for (int i = 0; i < num; ++i)
        {
            m_vecItem[i] = pack.GetUShort();
        }

    }
}
