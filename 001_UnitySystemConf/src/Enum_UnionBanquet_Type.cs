/// <summary>
/// 公会标志(UnionInfo.m_uiBitFlag)的位: 0-3 进度宝箱已领取, 4 今日已祈福
/// </summary>
internal enum Enum_UnionBanquet_Type
{
    Pray = 4,
}
