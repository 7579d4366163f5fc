/// <summary>
/// 主城弹窗的序号(UI_CityMainLogic.PopOutStep): 2 每日充值
/// </summary>
internal enum NoticeToday
{
    day_rechagre = 2,
}
