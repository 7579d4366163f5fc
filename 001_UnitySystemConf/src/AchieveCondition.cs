/// <summary>
/// 战斗中累计的成就类型, 同 AchievementFrame.AchType (从 1 开始, achievesInfo[类型-1])
/// </summary>
internal enum AchieveCondition
{
    BloodPass = 3,      //掠夺城堡(血战)
    Combood = 6,        //连击
    Breaker = 7,        //打断
    DarkHunter = 8,     //黑暗狩猎
}
