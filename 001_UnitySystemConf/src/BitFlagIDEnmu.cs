/// <summary>
/// 永久活动标志(ActivityWrap.m_ucForever)的字节数
/// </summary>
internal enum BitFlagIDEnmu
{
    FID_MAX = 6,
}
