/*
 * Outgoing message: Serialize writes the pass ID as an int, then five single bytes in field order,
 * then lets verifyinfo pack itself into the same packet last. UnSerialize reads nothing.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// 客户端通知服务器，当前副本PASS
/// </summary>
class C2SMsgBattleOver_Req : Wrapper
{
    public int m_uiPassID;
    public byte m_ucIsWIn;
    public byte m_ucConditions;
    public byte m_ucDarkHuntHurtPercent;//only 暗影狩猎有效
    public byte m_ucComboMax;
    public byte m_ucBreakCnt;
    public ClientVerifyInfo verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutInt(m_uiPassID);
        pack.PutByte(m_ucIsWIn);
        pack.PutByte(m_ucConditions);
        pack.PutByte(m_ucDarkHuntHurtPercent);
        pack.PutByte(m_ucComboMax);
        pack.PutByte(m_ucBreakCnt);

        verifyinfo.Pack(ref pack);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
