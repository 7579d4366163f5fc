/// <summary>
/// 任务条件类型(TaskFrame.RefreshTask). 已用: 2 技能, 8 天梯, 9 抽奖, 10 春日狩猎扫荡, 11 购买体力, 13 开宝箱, 16 领主, 18
/// </summary>
internal enum TaskStateType
{
    EctypeCompleteTime = 1,     //完成副本次数
    WustAccumulative = 3,       //精英副本累计次数
}
