/// <summary>
/// 全局数值
/// </summary>
internal enum GlobalValue
{
    PresentID_Shared = 1,       //分享奖励的礼包物品ID (礼包表 Present)
}
