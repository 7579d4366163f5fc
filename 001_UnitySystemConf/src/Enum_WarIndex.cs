/// <summary>
/// 活动入口表(WarEnterCfg)的 WarID, 同 WarEnter.ActicityType: 6 异域漩涡
/// </summary>
internal enum Enum_WarIndex
{
    Enum_MoDying = 6,
}
