/// <summary>
/// 购买价格表(BuyPrice)的类型, 见 MallItemType
/// </summary>
internal enum EMoneyType
{
    NOMANLAND_TIME_BUY_BY_DIAMMOND = 5,     //钻石购买无人之地次数
    NOMANLAND_REFRESH_BY_DIAMMOND = 6,      //钻石刷新无人之地
}
