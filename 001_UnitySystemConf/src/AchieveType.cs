/// <summary>
/// 成就类型, 同 AchievementFrame.AchType: 1 等级
/// </summary>
internal enum AchieveType
{
    Achieve_Level = 1,
}
