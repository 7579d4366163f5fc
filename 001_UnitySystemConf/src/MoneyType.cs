/// <summary>
/// 货币类型定义
/// </summary>
public enum MoneyType
{
    /// <summary>
    /// Shares 50 to 55 with MoneyID, but 57 and 59 have no MoneyID counterpart.
    /// </summary>
    diamond = 50, //钻石
    coin    = 51, //金币
    fatigue = 52, //体力
    battle  = 53, //军工
    brand   = 54, //军团
    medal   = 55, //英勇
    AccountExp =57,//帐号经验
    HunterExp = 59,//星海追猎经验
}
