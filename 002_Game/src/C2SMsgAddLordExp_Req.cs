/*
 * Sends how many experience items to use as one byte, and reads back the count actually used, the
 * total experience added and how many items were under double experience, as byte, uint, byte in
 * that order.
 */
using UnityEngine;

internal class C2SMsgAddLordExp_Req : Wrapper
{
    public byte m_ucUseCount;

	public C2SMsgAddLordExp_Req ()
	{
	}

	public override void Serialize (Packet pack)
    {
        pack.PutByte(m_ucUseCount);
	}

	public override void UnSerialize (Packet pack)
	{
	}
}

public class S2CMsgAddLordExp_Ret: Wrapper
{
    public byte m_ucUseCount = 0;           //道具使用成功的数量
    public uint m_uiAddExp = 0;             //增加的经验总值
    public byte m_ucDoubleCount = 0;        //处于双倍经验状态的道具数量

	public S2CMsgAddLordExp_Ret ()
	{
	}

	public override void Serialize (Packet pack)
	{
	}

	public override void UnSerialize (Packet pack)
	{
        m_ucUseCount = pack.GetByte();
        m_uiAddExp = pack.GetUInt();
        m_ucDoubleCount = pack.GetByte();
	}
}
