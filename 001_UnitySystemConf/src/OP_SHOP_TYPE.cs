/// <summary>
/// 活动兑换商店ID: 100 以上不是活动兑换商店
/// </summary>
internal enum OP_SHOP_TYPE
{
    OPST_NADOSHOP = 100,
}
