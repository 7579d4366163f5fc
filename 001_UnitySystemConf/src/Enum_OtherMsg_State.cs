/// <summary>
/// 异域漩涡提示的提示表(ShowMessage)ID
/// </summary>
internal enum Enum_OtherMsg_State
{
    /// <summary>
    /// Values are ShowMessage table IDs and must match that table.
    /// </summary>
    Enum_SweepLock = 13030,             //该世界未解锁
    Enum_SweepRewardComplete = 13031,   //该世界已全部通关
    Enum_SweepBattleNotCount = 13032,   //挑战次数不足
}
