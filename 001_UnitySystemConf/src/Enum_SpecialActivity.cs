/// <summary>
/// 节日活动表(HolidayDate)的类型 (CTools.IsSpecialAct)
/// </summary>
internal enum Enum_SpecialActivity
{
    SA_ReturnFriend = 2,        //老友回归: 副本掉落节日奖励
}
