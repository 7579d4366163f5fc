/// <summary>
/// 今日是否弹出的标志(UI_CityMainLogic.RestPopOutFlag): 1 弹出, 0 不弹出
/// </summary>
internal enum ENoticeToday
{
    eHide = 0,
    eshow = 1,
}
