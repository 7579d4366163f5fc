/*
 * Sends a mall purchase as a shop type byte followed by goods ID, item ID and quantity uints. It
 * reads back a one-byte result, and a separate class decodes two equip money uints.
 */
using UnityEngine;

internal class CSMsgReqBuyMallItem : Wrapper
{
    public byte m_ucShopType;       //商店类型
    public uint m_uiGoodsID;        //货物id 
    public uint m_uiItemID;         //道具ID
    public uint m_uiNum;            //购买数量

    public CSMsgReqBuyMallItem()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The byte goes first and the three uints follow; swapping any two uints would still
        // compile but would send the wrong values.
        pack.PutByte(m_ucShopType);
        pack.PutUInt(m_uiGoodsID);
        pack.PutUInt(m_uiItemID);
        pack.PutUInt(m_uiNum);
    }
    public override void UnSerialize(Packet pack)
    {
        
    }
}

internal class CSMsgResBuyMallItem:Wrapper
{
    public byte m_ucRes;

    public CSMsgResBuyMallItem()
    {
    }
    public override void Serialize(Packet pack)
    {        
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRes = pack.GetByte();
    }
}

internal class CSMsgResEquipMoneys:Wrapper
{
    public uint m_uiEquipMoney1;
    public uint m_uiEquipMoney2;

    public CSMsgResEquipMoneys()
    {
    }

    public override void Serialize(Packet pack)
    {        
    }

    public override void UnSerialize(Packet pack)
    {
        m_uiEquipMoney1 = pack.GetUInt();
        m_uiEquipMoney2 = pack.GetUInt();
    }
}
