/*
 * Reads one shop-refresh notice from a Packet: refresh time, shop ID and refresh count, then a
 * ushort-counted array of items. The nested ShopItem reads its four fields in wire order: uint,
 * ushort, byte, uint. Neither class writes anything in Serialize.
 */
using UnityEngine;

public class ShopReceiveWrap : Wrapper
{
    public class ShopItem : Wrapper//回收的物品
    {
        public uint uiItemID;           //物品ID，uiItemID（）=商店的ID（1,2,3,4）*10 +物品位置（3，8，4，6） + 物品品级（配置表里加I D区域位置1-3） 可用于扣币！及物品发放
        public ushort usItemNum;        //物品数量
        public byte ucMoneyID;          //购买的货币格式，如银子，金锭等
        public uint uiMoneyNum;         //购买需要的货币数量

        public override void Serialize(Packet pack)
        {
        }
        public override void UnSerialize(Packet pack)
        {
            uiItemID = pack.GetUInt();
            usItemNum = pack.GetUShort();
            ucMoneyID = pack.GetByte();
            uiMoneyNum = pack.GetUInt();
        }
    }
    //服务器发送需要刷新的商店
    public uint m_uiTime;	//刷新的时间
    public byte m_ucShopID;//商店ID
    public byte m_ucRefreshCount;//商店的刷新次数          
    public ShopItem[] m_vecShopItem;//当次刷新的物品及完成情况
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        m_uiTime = pack.GetUInt();
        m_ucShopID = pack.GetByte();
        m_ucRefreshCount = pack.GetByte();
        ushort itemCount = pack.GetUShort();      //长度，个数大小
        // A new array sized by the count replaces any earlier one; a count of 0 gives an empty
        // array, not null.
        m_vecShopItem = new ShopItem[itemCount];
        for (int i = 0; i < m_vecShopItem.Length; i++)
        {
            m_vecShopItem[i] = new ShopItem();
            m_vecShopItem[i].UnSerialize(pack);
        }
    }
}
