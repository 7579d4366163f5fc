/// <summary>
/// 购买价格表(BuyPrice)的类型, 见 MallItemType
/// </summary>
internal enum Enum_Money
{
    Enum_VortexCount = 4,       //购买异域漩涡次数
}
