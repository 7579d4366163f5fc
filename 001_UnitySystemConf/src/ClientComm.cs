
/// <summary>
/// Holds shared constants: a 22-character hero name cap and a 1000 percent base.
/// </summary>
public class ClientComm
{

    // 英雄名字的最大长度
    public static int m_MAXNAMELENGTH = 22;

    public static float m_PercentBase = 1000;	
}
