/// <summary>
/// 异域漩涡配置
/// </summary>
internal static class VortexCnf
{
    /// <summary>
    /// 副本表的 m_EctypeDifficulty, 同 EctypeType.Vortex
    /// </summary>
    public enum VortexType
    {
        VortexEx = 26,
    }
}
