/// <summary>
/// 货币物品ID (同 MoneyID): 50 钻石, 51 金币
/// </summary>
internal enum Enum_GameMoney_Type
{
    GameDamondLk = 50,
    GameGold = 51,
}
