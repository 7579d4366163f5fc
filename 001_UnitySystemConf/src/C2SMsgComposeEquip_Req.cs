/*
 * The request writes one uint item ID. The reply reads a result byte, whose codes are listed in
 * RetType, followed by the uint item ID.
 */
using UnityEngine;

class C2SMsgComposeEquip_Req:Wrapper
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
        Ret_Success = 0,
        Ret_Enough_Item,
        Ret_Enough_Money,
        Ret_Error,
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
