/*
 * Server message that reads a single unsigned 16-bit type code.
 */
using UnityEngine;

class Receive_ShowMsg : Wrapper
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
