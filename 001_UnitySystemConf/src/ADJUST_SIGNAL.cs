/// <summary>
/// 统计事件的状态序号, 直接作为 int 参数传递, 与 adjustToken 序号一致
/// </summary>
internal static class ADJUST_SIGNAL
{
    public const int HIT_CARD5 = 5;     //抽到5号卡
}
