/*
 * Sends a fashion ID as one byte and reads back that ID followed by a 32-bit flag word.
 */
using UnityEngine;

internal class C2SMsgCallFashion_Req : Wrapper
{
    public byte m_ucFashionID;

    public C2SMsgCallFashion_Req()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucFashionID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgCallFashion_Ret : Wrapper
{
    public byte m_ucFashionID;
    /// <summary>
    /// For example, a value of 5 (binary 101) would mark the first and third heroes under the bit
    /// rule described here.
    /// </summary>
    public uint m_uiFashionFlag;            //时装助阵状态标志：右移信息->低字节到高的顺序对应英雄出现的顺序，相应为1表示助阵 例如｛0}表示第一个英雄还没有助阵，{7}表示低3位都为1,则表示前三个英雄的时装助阵形式已被开启

    public S2CMsgCallFashion_Ret()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucFashionID = pack.GetByte();
        m_uiFashionFlag = pack.GetUInt();
    }
}
