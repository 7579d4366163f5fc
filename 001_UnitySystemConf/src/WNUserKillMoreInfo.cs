/// <summary>
/// 连杀公告 m_uiValue 的下标: 2 剩余播放次数
/// </summary>
internal enum WNUserKillMoreInfo
{
    WNUKM_SUCCTYPE = 2,
}
