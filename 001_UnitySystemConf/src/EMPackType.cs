/// <summary>
/// 竞技场奖励表(PVPArenaReward)的类型: 1 天梯
/// </summary>
internal enum EMPackType
{
    EMPT_Ladder = 1,
}
