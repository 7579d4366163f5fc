/// <summary>
/// 世界公告类型(WorldNotice.m_ucNoticeType): 0 全局系统通知; 8 连杀
/// </summary>
internal enum WorldNoticeType
{
    SYSTEM = 0,
    WNTYPE_USERKILLMORE = 8,
}
