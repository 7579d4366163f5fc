/// <summary>
/// 玩家头像表(PlayerHead)的类型: 2 头像框
/// </summary>
internal enum EHeadType
{
    Head_HeadFrame = 2,
}
