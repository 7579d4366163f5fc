/// <summary>
/// 分享标志(SystemData.m_ucShareFlag)的位, 直接作为 ulong 参数传递: 1 小包下载奖励已领取
/// </summary>
internal static class SystemFunctionStarState
{
    public const ulong SFSS_LittlePachSuccess = 1;
}
