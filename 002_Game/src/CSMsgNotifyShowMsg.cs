/*
 * Reads a single ushort result ID from the packet and has nothing to send.
 */
using UnityEngine;

public class CSMsgNotifyShowMsg : Wrapper
{
    public ushort m_usResultID = 0;

    public CSMsgNotifyShowMsg()
    {

    }

    public override void Serialize(Packet pack)
    {
      
    }
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
    }

}
