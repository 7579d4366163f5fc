using UnityEngine;

/// <summary>
/// 三次贝塞尔曲线: 起点, 两个控制点, 终点
/// </summary>
public class Bezier
{
    private Vector3 m_p0;
    private Vector3 m_p1;
    private Vector3 m_p2;
    private Vector3 m_p3;

    public Bezier(Vector3 start, Vector3 control, Vector3 control2, Vector3 end)
    {
        m_p0 = start;
        m_p1 = control;
        m_p2 = control2;
        m_p3 = end;
    }

    /// <summary>
    /// t 从 0(起点) 到 1(终点)
    /// </summary>
    public Vector3 GetPointAtTime(float t)
    {
        float u = 1f - t;
        return m_p0 * (u * u * u) + m_p1 * (3f * u * u * t) + m_p2 * (3f * u * t * t) + m_p3 * (t * t * t);
    }
}
