/*
 * Two fixed-layout structs rather than Wrapper messages. The first holds one floor byte with Pack
 * = 1, so it has no padding. The second holds a boss HP int and a hero array that is marshalled as
 * exactly five inline elements.
 */
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgReceiveBossTowerAward_Req
{
    byte m_ucBossTowerFloor;

    public C2SMsgReceiveBossTowerAward_Req(byte bossTowerFloor)
    {
        m_ucBossTowerFloor = bossTowerFloor;
    }
}
struct C2SMsgBossTowerReduceHP
{
    public int                              m_uiBossReduceHP;  
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public BossTowerHeroInfo[]              m_HeroReduceHP;
    public C2SMsgBossTowerReduceHP(int bossHP, BossTowerHeroInfo[] heroHP)
    {
        m_uiBossReduceHP = bossHP;
        m_HeroReduceHP = heroHP;
    }
}
