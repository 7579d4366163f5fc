/*
 * Sends the rookie step as one byte and reads nothing back.
 */
using UnityEngine;
public class C2SReqSaveRookieStep : Wrapper
{
    public byte m_ucRookieStep = 0;
    public C2SReqSaveRookieStep()
    {

    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucRookieStep);
    }
    public override void UnSerialize(Packet pack)
    {

    }
}
