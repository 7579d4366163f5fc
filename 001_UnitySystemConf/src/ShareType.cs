/// <summary>
/// 分享消息类型(GameAllEx.SendShareMsg): 1 分享, 2 领取分享奖励, 3 查询标志
/// </summary>
internal enum ShareType
{
    ActivityShare = 2,
}
