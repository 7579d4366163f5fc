/*
 * Incoming message that reads a single ushort into ucType and writes nothing.
 */
using UnityEngine;

internal class Receive_ShowMsg: Wrapper
{
    public ushort ucType;

    public override void Serialize(Packet pack)
    {
       
    }

    public override void UnSerialize(Packet pack)
    {
        ucType = pack.GetUShort();
   }
}
