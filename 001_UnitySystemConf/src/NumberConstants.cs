/// <summary>
/// 常用数字常量
/// </summary>
internal static class NumberConstants
{
    /// <summary>
    /// Each constant's value is the number its name spells, from zero up to one hundred.
    /// </summary>
    public const int ZERO = 0;
    public const int ONE = 1;
    public const int TWO = 2;
    public const int THREE = 3;
    public const int FOUR = 4;
    public const int FIVE = 5;
    public const int SIX = 6;
    public const int THIRTY = 30;
    public const int ONE_HUNDRED = 100;
}
