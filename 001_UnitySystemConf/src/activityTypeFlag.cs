/// <summary>
/// 永久活动标志(ActivityWrap.m_ucForever)的位, 同 S2CMsgActivity.ActForever: 0 首充
/// </summary>
internal enum activityType
{
    ACTIVITY_EveryRecharge = 0,
}
