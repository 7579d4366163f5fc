/*
 * Inbound reply with three bytes and a uint money amount; Serialize writes nothing.
 */
using UnityEngine;
public class S2CMsgUseHandGoldRet : Wrapper {
    public enum RetType : int {
        Ret_Success = 0
    };

    public enum UseType : int {
        Use_Once = 0,
        Use_More = 1
    };

    public byte m_ucRet;
    public byte m_ucMulitple;
    public byte m_ucUseTyp;
    public uint m_uiMoneyNum;

    public override void Serialize(Packet pack) {

    }

    public override void UnSerialize(Packet pack) {
        m_ucRet = pack.GetByte();
        // Use type is read before the multiple, the reverse of the field declarations; the read
        // order here is the wire order.
        m_ucUseTyp = pack.GetByte();
        m_ucMulitple = pack.GetByte();
        m_uiMoneyNum = pack.GetUInt();
    }

};
