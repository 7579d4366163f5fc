/// <summary>
/// 竞技排名奖励表(PvpRankReward)的类型: 4 按积分
/// </summary>
internal enum PackType
{
    PACK_PVP_NORMAL = 4,
}
