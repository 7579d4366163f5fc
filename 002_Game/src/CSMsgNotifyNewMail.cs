/*
 * Decodes a notice with an empty body; neither method reads or writes data.
 */
using UnityEngine;

public class CSMsgNotifyNewMail:Wrapper
{
    public CSMsgNotifyNewMail()
    {

    }

    public override void Serialize(Packet pack)
    {
      
    }
    public override void UnSerialize(Packet pack)
    {
       
    }
}
