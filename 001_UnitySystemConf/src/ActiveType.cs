/// <summary>
/// 已开放功能ID(SystemData.m_vecFunctionIDs), 直接作为 ushort 参数传递: 4 抽奖
/// </summary>
internal static class ActiveType
{
    public const ushort AT_LUCKY_DRAW = 4;
}
