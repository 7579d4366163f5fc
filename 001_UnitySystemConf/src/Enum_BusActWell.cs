/// <summary>
/// ActivityWrap.m_ucBusActFlag 的下标(奖励表类型减一): 1 今日消费, 2 今日挑战
/// </summary>
internal enum Enum_BusActWell
{
    ENUM_BUSINESSFESTTIME = 1,
    ENUM_BUSINESSWELLTIME = 2,
}
