/// <summary>
/// 物品管理常量
/// </summary>
internal static class ItemMgr
{
    /// <summary>
    /// 货币类物品ID (同 MoneyType): 50 钻石, 51 金币, 54 军团, 55 英勇, 57 帐号经验
    /// </summary>
    public enum Enum_ItemType
    {
        Diamond = 50,
        Coins = 51,
        Medal = 54,
        Honor = 55,
        Exp = 57,
    }
}
