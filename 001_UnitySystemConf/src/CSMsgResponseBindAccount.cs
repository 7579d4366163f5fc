/*
 * Reads a single UInt16 result code into m_usResult; nothing is written.
 */
using System;

#region Using System Libraries

#endregion

//后台返回绑定平台账号
public class CSMsgResponseBindAccount : Wrapper
{
    public UInt16 m_usResult;

    public override void Serialize(Packet pack)
    {
        // 客户端无用
    }

    public override void UnSerialize(Packet pack)
    {
        m_usResult = pack.GetUShort();
    }
}
