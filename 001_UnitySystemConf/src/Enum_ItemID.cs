/// <summary>
/// 货币类物品ID (同 MoneyType/MoneyID): 50 钻石, 51 金币, 54 军团, 55 英勇, 57 帐号经验
/// </summary>
internal enum Enum_ItemID
{
    Diamond = 50,
    Coim = 51,
    Brand = 54,
    Medal = 55,
    Exp = 57,
}
