/// <summary>
/// 奖励货币的物品ID (同 MoneyType): 50 钻石, 51 金币, 54 军团, 57 经验
/// </summary>
internal enum eAttDef
{
    Diamond = 50,
    CoinGame = 51,
    Brand = 54,
    VortexExp = 57,
}
