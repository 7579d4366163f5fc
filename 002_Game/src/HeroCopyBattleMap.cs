/*
 * Battle start, battle end and world map entry requests. The begin-battle and map structs are
 * fixed-layout bodies. The battle-over message serializes its pass ID as an int, then five result
 * bytes in declaration order, then the client verification info.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgBeginBattle_Req
{
    /// <summary>
    /// Marshals as exactly 10 inline bytes; the constructor stores the passed array itself.
    /// </summary>
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[]        m_HeroList;                // 出场英雄顺序
    public int           m_uiAngerID;               // 玩家当前使用的怒气炮ID
    public   int           m_uiPassID;                // 关卡ID
    public   byte          m_ucHeroSoulID;             // 英雄珠ID

    public C2SMsgBeginBattle_Req(byte[] list, int angerID, int passID, byte heroSoulID)
    {
        m_HeroList = list;
        m_uiAngerID = angerID;
        m_uiPassID = passID;
        m_ucHeroSoulID = heroSoulID;
    }
}

/// <summary>
/// The bytes sent come from the explicit Put calls in Serialize, in the order those calls appear.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
class C2SMsgBattleOver_Req : Wrapper
{
    public int            m_uiPassID;                // 关卡ID
    public byte           m_ucIsWIn;                 // 战斗结果0胜利  大于0失败
    public byte           m_ucConditions;            // 完成占领条件  当发送胜利的时候采用
    public byte           m_ucDarkHuntHurtPercent;   // 玩家在暗黑通关中受到的伤害比例（对服务端而言就是不需要扣除的药水比例）
    public byte           m_ucComboMax;              // 最大连击数
    public byte           m_ucBreakCnt;              // 怒气破坏的数量 着魔的怪破坏的建筑也算在内
    public ClientVerifyInfo verifyinfo;

    public override void Serialize(Packet pack)
    {
        pack.PutInt(m_uiPassID);
        pack.PutByte(m_ucIsWIn);
        pack.PutByte(m_ucConditions);
        pack.PutByte(m_ucDarkHuntHurtPercent);
        pack.PutByte(m_ucComboMax);
        pack.PutByte(m_ucBreakCnt);
        // Verification data goes last, after the five bytes, and the packet is passed by reference
        // to Pack.
        verifyinfo.Pack(ref pack);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// Has no StructLayout attribute, so it uses the default sequential struct layout.
/// </summary>
struct C2SMsgEnterWorldMap_Req
{
    public byte m_ucMapType;           // 地图类型

    public C2SMsgEnterWorldMap_Req(byte mapType)
    {
        m_ucMapType = mapType;
    }
}
