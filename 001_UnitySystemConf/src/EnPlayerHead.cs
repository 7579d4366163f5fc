/// <summary>
/// 玩家头像表(PlayerHead)的类型: 1 头像, 2 头像框
/// </summary>
internal enum EnPlayerHead
{
    HeadType_1 = 1,
    HeadType_2 = 2,
}
