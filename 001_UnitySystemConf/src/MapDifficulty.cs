/// <summary>
/// 星级奖励表(EctypeStarReward)的 m_MapDifficulty: 26 异域漩涡的奖励 (同 EctypeType.Vortex)
/// </summary>
internal enum MapDifficulty
{
    MapMin = 26,
}
