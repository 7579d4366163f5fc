/// <summary>
/// 商业活动奖励表(BusActWell)的类型, 同 CBusAct.BusActWellType: 2 今日消费, 3 今日挑战
/// </summary>
internal enum Enum_BusActWellType
{
    Festival = 2,
    Challenge = 3,
}
