/// <summary>
/// 商业活动表(BusAct)的 WellID, 同 CBusAct.ActType: 3 今日消费, 5 今日挑战
/// </summary>
internal enum Enum_BusAct
{
    ENUM_BUSINESSFESTIVAL = 3,
    ENUM_BUSINESSCHALLENGE = 5,
}
