/*
 * Plain data holder for one story dialogue entry: a monster ID, font size, duration and a 3D
 * offset, each behind a get/set property that stores the value without checks.
 */
using UnityEngine;
/// <summary>
/// 剧情里面的对话，现在仅供Story类使用
/// </summary>
public class CTalk
{
    private int m_monID;
    public int FontSz
    {
        set { m_fontSz = value; }
        get { return m_fontSz; }
    }

    public int MonID
    {
        set { m_monID = value; }
        get { return m_monID; }
    }

    public float DurTm
    {
        set { m_durTm = value; }
        get { return m_durTm; }
    }

    public Vector3 OffSet
    {
        set { m_Offset = value; }
        get { return m_Offset; }
    }

    private int m_fontSz;
    private float m_durTm;
    private Vector3 m_Offset;

    public CTalk(int monID, int fontSz, float durTm, Vector3 offset)
    {
        FontSz = fontSz;
        MonID = monID;
        m_durTm = durTm;
        m_Offset = offset;
    }
    /// <summary>
    /// Three-argument form that leaves the offset at Vector3.zero, so the talk keeps its default
    /// placement.
    /// </summary>
    public CTalk(int monID, int fontSz, float durTm)
    {
        FontSz = fontSz;
        MonID = monID;
        m_durTm = durTm;
        m_Offset = Vector3.zero;
    }

}
