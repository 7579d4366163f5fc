/// <summary>
/// Reads a shop's state from the server: its refresh time, its ID, how many refreshes have been
/// used, and its item list. Each item then reads its own fixed eleven-byte record after the header.
/// </summary>
public class ShopReceiveWrap : Wrapper
{

    public class ShopItem : Wrapper
    {
        public uint uiItemID;//物品ID   4
        public ushort usItemNum;//物品数量  2
        public byte ucMoneyID;   //货币ID      1
        public uint uiMoneyNum;  //兑换物品"号的个数  4

        public override void Serialize(Packet pack)
        {
        }

        public override void UnSerialize(Packet pack)
        {
            uiItemID = pack.GetUInt(); //物品ID   4
            usItemNum = pack.GetUShort();//物品数量  2
            ucMoneyID = pack.GetByte();   //货币ID      1
            uiMoneyNum = pack.GetUInt(); //兑换物品"号的个数  4
        }
    }

    public uint m_uiTime; //商店刷新时间 4
    public byte m_ucShopID; //商店ID  1
    public byte m_ucRefreshCount; //商店已刷新次数 1 // 该商店还可已刷新次数 = 总次数－已刷新次数
    // // 设计说明，商店中的N个商品和刷新的N次为一组
    public ShopItem[] m_vecShopItem;

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack) // ID数量不能确定
    {
        m_uiTime = pack.GetUInt(); //商店刷新时间 4
        m_ucShopID = pack.GetByte(); //商店ID  1
        m_ucRefreshCount = pack.GetByte(); //商店已刷新次数 1
        // The item count is two bytes; with 3 items the body is 8 header bytes plus 33 item bytes,
        // 41 in all.
        ushort Num = pack.GetUShort(); // ID数量  2
        // A new array is made on each read, so a count of 0 leaves an empty array.
        m_vecShopItem = new ShopItem[Num];
        for (int i = 0; i < m_vecShopItem.Length; i++)
        {
            m_vecShopItem[i] = new ShopItem();
            m_vecShopItem[i].UnSerialize(pack);
        }

    }

}
