/// <summary>
/// 成就类型, 直接作为 short 参数传递, 同 AchievementFrame.AchType: 13 强化(原力之巅)
/// </summary>
internal static class AchievementExptType
{
    public const short PerfectEquip = 13;
}
