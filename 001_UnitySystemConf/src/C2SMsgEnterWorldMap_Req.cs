/*
 * Struct holding one byte map type, set through its constructor.
 */
using UnityEngine;

struct C2SMsgEnterWorldMap_Req
{
	public byte m_ucMapType;

    public C2SMsgEnterWorldMap_Req(byte mapType)
    {
        m_ucMapType = mapType;
    }
}
