/*
 * Request that writes a single use-type byte: 0 for Use_Once, 1 for Use_More.
 */
using UnityEngine;

class C2SMsgUseHandGoldReq:Wrapper
{
    public enum UseType
    {
        Use_Once=0,
        Use_More,
    }

    public byte m_ucUseTyp;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucUseTyp);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
