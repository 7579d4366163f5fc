/*
 * Sign-in messages: three requests whose Serialize and UnSerialize are empty, and C2SMsgSign_Ret,
 * which reads the reply.
 */
using UnityEngine;
class C2SMsgSign_Req : Wrapper
{
    public override void Serialize(Packet pack)
    {
       
    }

    public override void UnSerialize(Packet pack)
    {

    }
};

class C2SMsgReceiveVipSignAward_Req : Wrapper
{
    public override void Serialize(Packet pack)
    {
      
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

class C2SMsgRetroactiveSign_Req : Wrapper
{
    public override void Serialize(Packet pack)
    {
       
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

public class C2SMsgSign_Ret : Wrapper
{
    /// <summary>
    /// Both enums are private, so code outside this class sees m_ucRet and m_ucSignType only as raw
    /// bytes.
    /// </summary>
    private enum RetType
    {
        Ret_Success = 0,
        Ret_Already_Sign,
        Ret_Sign_Full,
        Ret_Bag_Full,
        Ret_Error,
        Ret_No_Offset,
        Ret_Retroactive_Full,
    };

    private enum SignType
    {
        SignType_Sign = 0,
        SignType_ReceiveVipSign,
        SignType_RetroactiveSign,
    }; 

    public byte     m_ucRet;
    public byte     m_ucSignType;
    public byte     m_ucDays;
    public byte     m_ucSignFlag;
    public byte     m_ucRetroactive;
    /// <summary>
    /// The only multi-byte field, read last as a uint after the five single bytes.
    /// </summary>
    public uint     m_uiIsReceiveSignDouble;

    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Reads result, sign type, days, sign flag and m_ucRetroactive as one byte each, in declared
    /// order, then the uint.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucSignType = pack.GetByte();
        m_ucDays = pack.GetByte();
        m_ucSignFlag = pack.GetByte();
        m_ucRetroactive = pack.GetByte();
        m_uiIsReceiveSignDouble = pack.GetUInt();
    }
}
