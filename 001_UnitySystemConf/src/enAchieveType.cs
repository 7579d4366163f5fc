/// <summary>
/// 成就类型, 同 AchievementFrame.AchType: 11 累计充值(投资)
/// </summary>
internal enum enAchieveType
{
    enAchieveType_TouZi = 11,
}
