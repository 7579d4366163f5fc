/// <summary>
/// 购买价格表(BuyPrice)的类型, 直接作为 int 参数传递 (0 体力, 1 精英副本次数)
/// </summary>
internal static class MallItemType
{
    public const int BUY_PVP_COUNT = 2;         //购买竞技次数
    public const int BUY_PVP_COUNT_CD = 3;      //清除竞技冷却
}
