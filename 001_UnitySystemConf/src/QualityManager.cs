/// <summary>
/// 画质管理常量
/// </summary>
public static class QualityManager
{
    /// <summary>
    /// 画质等级, 与 ePreformanceLv 相同: 1 低
    /// </summary>
    public enum QualityLevel
    {
        Low = 1,
    }
}
