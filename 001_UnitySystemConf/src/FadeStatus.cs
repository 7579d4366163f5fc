/// <summary>
/// Implicit values 0, 1 and 2 follow the phase order of fade, wait, then fade again. Inserting a
/// member shifts the ones after it.
/// </summary>
public enum FadeStatus
{
    /// <summary>
    /// 渐出
    /// </summary>
    FadeIn,

    /// <summary>
    /// 等待
    /// </summary>
    FadeWaiting,

    /// <summary>
    /// 渐隐
    /// </summary>
    FadeOut,
}
