/*
 * The request writes a shop ID byte and a grid ID byte. The reply reads a result byte, then the
 * shop and grid IDs.
 */
using UnityEngine;

class C2SMsgBuyPlayerShopItem:Wrapper
{
    public byte m_ucShopID;
    public byte m_ucGridID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucShopID);
        pack.PutByte(m_ucGridID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}


public class S2CMsgBuyPlayerShopItemRet : Wrapper
{
    /// <summary>
    /// These values run from Ret_Success at 0 to Ret_Error at 4, matching the byte stored in
    /// m_uiRet.
    /// </summary>
    public enum RetType
    {
        Ret_Success = 0,
        Ret_Bag_Full,
        Ret_Enough_Money,
        Ret_Empty,
        Ret_Error,
    }

    public byte m_uiRet;
    public byte m_ucShopID;
    public byte m_ucGridID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiRet = pack.GetByte();
        m_ucShopID = pack.GetByte();
        m_ucGridID = pack.GetByte();
    }
}
