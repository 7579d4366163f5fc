/// <summary>
/// 钱币ID
/// </summary>
public enum MoneyID
{
    /// <summary>
    /// Numbers 50 to 64 are sparse; 57, 59 and 62 onward differ from MoneyType, so the two enums
    /// cannot be cast into each other freely.
    /// </summary>
    Money_ID_None = 0,
    Money_ID_Diamond = 50,   //钻石
    Money_ID_Gold = 51,  //金币
    Money_ID_Fatigue = 52,   //体力
    Money_ID_ArenaGold = 53, //竞技场代币
    Money_ID_BossGold = 54,  //Boss代币
    Money_ID_MedalGold = 55, //勋章
    Money_ID_HunterMoney = 56,//星海追猎
    Money_ID_KingMedal = 58, //王者勋章
    Money_ID_HolidayMoney1 = 60, //节日抽奖消耗道具1
    Money_ID_HolidayMoney2 = 61, //节日抽奖消耗道具2
    Money_ID_Union = 62, //公会币
    Money_ID_EquipMoney1 = 63, //装备代币1
    Money_ID_EquipMoney2 = 64, //装备代币2
}
