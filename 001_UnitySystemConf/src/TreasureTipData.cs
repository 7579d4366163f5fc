using UnityEngine;
/// <summary>
/// 宝物提示数据
/// </summary>
public class TreasureTipData
{
    /// <summary>
    /// Position is given in world space. TreasureTip converts it into GUI-root local space.
    /// </summary>
    private Vector3 m_dstPos;
    /// <summary>
    /// 宝物ID
    /// </summary>
    private int m_treasureID;
    /// <summary>
    /// 宝物碎片ID
    /// </summary>
    private int m_chip;

    /// <summary>
    /// 目的位置
    /// </summary>
    public Vector3 DstPos
    {
        get
        {
            return m_dstPos;
        }
    }
    /// <summary>
    /// 宝物ID
    /// </summary>
    public int TreaureID
    {
        get
        {
            return m_treasureID;
        }
    }
    /// <summary>
    /// 宝物碎片ID
    /// </summary>
    public int Chip
    {
        get
        {
            return m_chip;
        }
    }
    public TreasureTipData(Vector3 dstPos, int treasureID, int chip)
    {
        m_dstPos = dstPos;
        m_treasureID = treasureID;
        m_chip = chip;
    }
}
