/// <summary>
/// 其他常量: 每章精英副本进入次数的字节数, 同服务器 CCSMsgResponseWorld.m_ucEliteCount
/// </summary>
internal enum OtherDefine
{
    ONECHAPTERSECTIONNUMELITE = 12,
}
