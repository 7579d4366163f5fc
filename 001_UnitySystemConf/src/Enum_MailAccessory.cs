/// <summary>
/// 邮件/奖励附件的货币物品ID (同 MoneyType): 50 钻石, 51 金币, 54 军团, 55 英勇
/// </summary>
internal enum Enum_MailAccessory
{
    ENUM_MAILACCESSORY_DIAMOND = 50,
    ENUM_MAILACCESSORY_GOLD = 51,
    ENUM_MAILACCESSORY_BRAND = 54,
    ENUM_MAILACCESSORY_TOKEN = 55,
}
