/*
 * Messages for the shop screens. The two requests write their byte fields into a Packet in
 * declaration order through Serialize, and the purchase reply reads its three bytes back in a
 * fixed order through UnSerialize. The unused direction of each class is left empty.
 */
using UnityEngine;

//打开黑市请求
public class C2SMsgOpenPlayerShop_Req : Wrapper
{
    public enum ReqType
    {
        ReqType_Open = 0,       // 打开
        ReqType_Refresh = 1     // 刷新
    }
   
    public byte m_ucShopID;                     // 商店ID --- 0(黑市), 1(神秘商店)，2(大宝箱)
    public byte m_ucType;                       // 请求类型 -- 普通请求/刷新请求  -- 刷新时用

    public override void Serialize(Packet pack)
    {
        // The wire order is shop ID, then request type; swapping these two calls changes the
        // message bytes.
        pack.PutByte(m_ucShopID);
        pack.PutByte(m_ucType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

class C2SMsgBuyPlayerShopItem : Wrapper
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

// 购买商品返回
public class S2CMsgBuyPlayerShopItemRet : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,                    // 操作成功
        Ret_Bag_Full = 1,                   // 背包已满
        Ret_Enough_Money = 2,               // 钱不够
        Ret_Empty = 3,                      // 购买空格子
        Ret_Error = 4                       // 出错
    }

    /// <summary>
    /// Holds a RetType value as a raw byte, so compare it against the enum members cast to byte.
    /// </summary>
    public byte m_uiRet;
    public byte m_ucShopID;
    public byte m_ucGridID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads are sequential, so this order of result, shop and grid must match the sender's
        // layout.
        m_uiRet = pack.GetByte();
        m_ucShopID = pack.GetByte();
        m_ucGridID = pack.GetByte();
    }
}
