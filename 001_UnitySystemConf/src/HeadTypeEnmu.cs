/// <summary>
/// 玩家头像表(PlayerHead)的类型, 直接作为 int 参数传递: 2 头像框
/// </summary>
internal static class HeadTypeEnmu
{
    public const int Type_Frame = 2;
}
