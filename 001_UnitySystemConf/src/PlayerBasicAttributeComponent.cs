/// <summary>
/// 玩家基础属性
/// </summary>
internal static class PlayerBasicAttributeComponent
{
    /// <summary>
    /// 玩家头像表(PlayerHead)的类型, 直接作为 int 参数传递: 2 头像框
    /// </summary>
    public static class EnumAttribute
    {
        public const int FRAME = 2;
    }
}
