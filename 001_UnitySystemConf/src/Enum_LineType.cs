/// <summary>
/// 线条的类型
/// Null: 无
/// Nomal; 无精英关卡的光柱
/// Hard：精英关卡的光柱
/// </summary>
internal enum Enum_LineType
{
    /// <summary>
    /// Null is 0 and is the default.
    /// </summary>
    Null,
    Nomal,
    Hard
};
