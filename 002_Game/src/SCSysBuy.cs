/*
 * Gold purchase request and reply. The request writes one use-type byte. The reply reads the
 * result, use type, multiple and an unsigned money amount.
 */
using UnityEngine;

// -----------------------
//  购买黄金请求
// -----------------------
class C2SMsgUseHandGoldReq : Wrapper
{
    public enum UseType
    {
        Use_Once = 0,           // 只点一次
        Use_More = 1            // 蓄力点击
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

// -----------------------
//  购买黄金回馈
// -----------------------
public class S2CMsgUseHandGoldRet : Wrapper
{
    public enum RetType
    {
        Ret_Success = 0,
    }

    public enum UseType
    {
        Use_Once = 0,           // 只点一次
        Use_More = 1            // 蓄力点击
    }

    public byte m_ucRet;
    public byte m_ucMulitple;
    public uint m_uiMoneyNum;
    public byte m_ucUseTyp;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        // On the wire the use type comes second, before the multiple, which differs from the order
        // in which the fields are declared.
        m_ucUseTyp = pack.GetByte();
        m_ucMulitple = pack.GetByte();
        m_uiMoneyNum = pack.GetUInt();
    }
}
